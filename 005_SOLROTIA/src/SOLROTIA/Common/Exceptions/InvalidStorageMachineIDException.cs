/*
 * Exception carrying the rejected storage machine ID; the constructor overwrites the -1 default
 * with the given id.
 */
using System;

namespace SOLROTIA.Common.Exceptions
{
    public class InvalidStorageMachineIDException : Exception
    {
        public readonly int MachineID = -1;

        public InvalidStorageMachineIDException(int id) : base(String.Format("Invalid storage MachineID ID: {0}.", id))
        {
            MachineID = id;
        }
    }
}
