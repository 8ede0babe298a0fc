using System.Collections.Generic;

namespace SOLROTIA.Common
{
    /// <summary>
    /// Hands out subsets of sourceCount fragments from the available ones, one per call, until the
    /// combination sequence ends.
    /// </summary>
    public class InMemoryFrags
    {
        private List<InMemoryFrag> _frags;
        private int _sourceCount;
        private Combination combination;

        /// <summary>
        /// return true if there are more combinations that have not beed tried to reconstruct the original source data.
        /// </summary>
        public bool MoreCombinations
        {
            // Becomes false once Successor yields null after the last subset.
            get { return !(combination == null); }
        }

        public int FragLength
        {
            // Reads the first fragment, so it throws on an empty list.
            get { return _frags[0].FragData.Length; }
        }

        /// <summary>
        /// All the fragment nonmatcing should have the same length
        /// </summary>
        /// <param name="frags"></param>
        /// <param name="sourceCount"></param>
        public InMemoryFrags(List<InMemoryFrag> frags, int sourceCount)
        {
            _frags = frags;
            _sourceCount = sourceCount;
            combination = new Combination(_frags.Count, _sourceCount);
        }

        /// <summary>
        /// Return a combination that ha not been tested to use to reconstruct the original source data.
        /// </summary>
        ///<param name="fragNames">Out parameter that will contain a space for a list of fragNames.  Each index in the list coorsponds to an index in the returned list</param>
        /// <returns></returns>
        public List<byte[]> GetNextCombination(out int[] fragNames)
        {
            List<InMemoryFrag> frags = new List<InMemoryFrag>();
            // Check MoreCombinations first. Once exhausted, this throws NullReferenceException.
            if (combination != null)
            {
                frags = combination.ApplyTo(_frags);
                //not sure if this is necessary, but having them sorted should align with the shuffeling on pack
                frags.Sort();
                List<byte[]> nextCombination = new List<byte[]>();
                // Sized to sourceCount. fragNames[i] is the FragID of the i-th returned buffer,
                // and both are in FragID order.
                fragNames = new int[_sourceCount];

                int i = 0;
                foreach (InMemoryFrag inMemFrag in frags)
                {
                    nextCombination.Add(inMemFrag.FragData);
                    fragNames[i++] = inMemFrag.FragID;
                }
                // Advances only after building the result, so this call returns the current
                // subset.
                combination = combination.Successor();
                return nextCombination;
            }
            else
                throw new System.NullReferenceException();
        }
    }
}
