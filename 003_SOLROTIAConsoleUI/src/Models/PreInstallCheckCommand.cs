using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using System;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// Pre-install check command; the window handle is kept in a field, but it is not read in this
/// method.
/// </summary>
public class PreInstallCheckCommand : BaseCliCommand<PreInstallCheckArguments> {
    private readonly IWin32Window parent;

    public PreInstallCheckCommand( PreInstallCheckArguments arguments, IWin32Window parent ) : base( arguments ) {
        this.parent = parent;
    }

    /// <summary>
    /// Any InstanceType other than Kestrel selects the IIS manager.
    /// </summary>
    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        PreInstallCheckConfiguration configuration = new PreInstallCheckConfiguration( Arguments, logger );
        // The Lazy is forced immediately by .Value below, so the manager is always created while
        // this method runs.
        Lazy<IInstanceManager> _instanceManager = new Lazy<IInstanceManager>( () => {
            return Arguments.InstanceType != InstanceType.Kestrel ? new IISInstanceManager( logger ) : new KestrelInstanceManager( logger );
        } );
        // Failures, warnings and information messages are routed to the logger's error, warning
        // and info channels. The current instance is looked up at the SOLROTIAPath given in the
        // arguments when the action is built, not when it executes.
        configuration.PreInstallCheckContext = new PreInstallCheckContext() {
            ShowCheckFailed = logger.LogError,
            ShowWarning = logger.LogWarning,
            ShowInformation = logger.LogInfo,
            CurrentInstanceInformation = _instanceManager.Value.GetInstance( Arguments.SOLROTIAPath ),
        };
        return new PreInstallCheckAction( configuration );
    }
}
