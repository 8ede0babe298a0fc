using System;

namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// Console modes: export, or run.
    /// </summary>
    public enum OptionConsole
    {
        /// <summary>
        /// The export option.
        /// </summary>
        Export,
        /// <summary>
        /// The run option.
        /// </summary>
        Run
    }

    /// <summary>
    /// Security provider actions; the Add options configure Auth0 or SAML2 providers locally or
    /// remotely.
    /// </summary>
    public enum UserOption
    {
        /// <summary>
        /// Configure local security provider of type 'Auth0' or 'SAML2'.
        /// </summary>
        AddLocal,

        /// <summary>
        /// Configure remote security provider of type 'Auth0' or 'SAML2'.
        /// </summary>
        AddRemote,

        /// <summary>
        /// Manage remote server configuration. Add or remove security provider.
        /// </summary>
        ManageRemote,

        /// <summary>
        /// Manage SOLROTIA server configuration. Add or remove security provider.
        /// </summary>
        ManageLocal
    }
}
