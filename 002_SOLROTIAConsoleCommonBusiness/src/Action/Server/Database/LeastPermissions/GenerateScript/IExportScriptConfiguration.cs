using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.GenerateScript
{
    /// <summary>
    /// A generated permission script and the callback it is handed to.
    /// </summary>
    public interface IExportScriptConfiguration : IActionConfiguration
    {
        Action<string> GenerateScriptCallBack { get; }

        string GeneratedScript { get; }
    }
}
