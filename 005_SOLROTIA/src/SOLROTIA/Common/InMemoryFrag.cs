/*
 * Pairs a fragment's bytes with its numeric ID; CompareTo orders by ID, so List.Sort puts
 * fragments in ascending ID order.
 */
using System.Collections.Generic;

namespace SOLROTIA.Common
{
    public class InMemoryFrag : System.IComparable<InMemoryFrag>
    {
        public int FragID;
        public byte[] FragData;

        public InMemoryFrag(byte[] fragData, int fragID)
        {
            FragID = fragID;
            FragData = fragData;
        }

        public int CompareTo(InMemoryFrag x)
        {
            return FragID.CompareTo(x.FragID);
        }

        /// <summary>
        /// Linear scan comparing IDs only; an empty list gives false.
        /// </summary>
        public static bool ExistInList(List<InMemoryFrag> frags, int FragID)
        {
            foreach (InMemoryFrag fr in frags)
            {
                if (FragID == fr.FragID)
                    return true;
            }
            return false;
        }
    }
}
