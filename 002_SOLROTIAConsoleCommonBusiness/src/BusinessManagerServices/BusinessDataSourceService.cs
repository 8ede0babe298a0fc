/*
 * Overrides BusinessDataSourceServiceBase with fixed answers: Guid.Empty as the data-source ID,
 * null settings, and no resolving of sensitive properties.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Services;
using System;

namespace SOLROTIA.Console.Common.Business.BusinessManagerServices
{
    public class BusinessDataSourceService : BusinessDataSourceServiceBase
    {
        #region Properties

        public override Guid? DataSourceID => Guid.Empty;

        public override DataSourceSettings DataSourceSettings => null;

        public override bool MustResolveSensitiveProperties => false;

        #endregion
    }
}
