namespace SOLROTIA.SupportPackage
{
    /// <summary>
    /// What a provider knows about the instance the support package is built for. Every value
    /// but Logger may be null when the package is built without an instance.
    /// </summary>
    public interface ISupportPackageContext
    {
        string ConnectionString { get; }

        string InstallationPath { get; }

        /// <summary>
        /// The instance object the context was made from (instance information or summary);
        /// providers test its type.
        /// </summary>
        object InstanceInformation { get; }

        string InstanceName { get; }

        IProviderLogger Logger { get; }

        string Version { get; }
    }
}
