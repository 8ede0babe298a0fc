using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Instance.Enums;

namespace SOLROTIA.Console.Common.Business.Instance.Interfaces
{
    /// <summary>
    /// Looks up installed instances.
    /// </summary>
    public interface IInstanceManager
    {
        /// <summary>
        /// Get an <see cref="IInstanceInformation"/> using a specific id.
        /// </summary>
        /// <param name="id">Instance ID</param>
        /// <returns><see cref="IInstanceInformation"/></returns>
        IInstanceInformation GetInstance(string id);

        /// <summary>
        /// Gell all instances.
        /// </summary>
        /// <returns><see cref="IInstanceInformation"/></returns>
        IEnumerable<IInstanceInformation> GetInstances();
    }
}
