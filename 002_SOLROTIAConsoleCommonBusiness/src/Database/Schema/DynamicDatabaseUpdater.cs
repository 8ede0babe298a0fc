/*
 * Drives a database upgrade library that is loaded at run time from a file path, reaching its
 * updater and least-permissions manager types only through reflection. LoadFromFile only checks
 * that the file exists, and the constructor only wires up Lazy lookups, so the bytes are read and
 * the types and methods resolved on first use, then cached for the life of the instance. Each
 * public call creates a fresh reflected instance around the caller's IDatabaseUpdater context and
 * invokes one method on it. Most of these calls unwrap or rewrap TargetInvocationException, so
 * callers see the library's own exception or a SolrotiaApplyLeastPermissionsException. Where the
 * library offers an Ex overload with an extra contained flag, it is preferred over the
 * three-argument form.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;
using SOLROTIA.Console.Common.Business.Exceptions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SOLROTIA.Console.Common.Business.Database.Schema
{
    public class DynamicDatabaseUpdater
    {
        /// <summary>
        /// Names looked up by string in the loaded assembly. They must match the library exactly,
        /// because a mismatch yields a null Type or MethodInfo at run time rather than a compile
        /// error.
        /// </summary>
        private const string ApplyLeastPermissionsExMethodName = "ApplyLeastPermissionsEx";
        /// <summary>
        /// nameof gives the name of this class's own private ApplyLeastPermissions method, so
        /// renaming that method also changes the name searched for in the library.
        /// </summary>
        private const string ApplyLeastPermissionsMethodName = nameof(ApplyLeastPermissions);
        private const string ApplyMasterLeastPermissionsMethodName = "ApplyMasterLeastPermissions";
        private const string BuildUserLeastPermissionsQueryExMethodName = "BuildUserLeastPermissionsQueryEx";
        private const string BuildUserLeastPermissionsQueryMethodName = "BuildUserLeastPermissionsQuery";
        private const string DatabaseUpdaterTypeName = "Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater";
        private const string SOLROTIALeastPermissionsManagerTypeName = "Daldevel.DatabaseUpgrade.SOLROTIALeastPermissions.SOLROTIALeastPermissionsManager";
        private const string GetSchemaMethodName = "GetSchema";

        /// <summary>
        /// Each Lazy built from a factory uses the default thread-safe execution-and-publication
        /// mode. The lookup runs at most once per instance, and an exception thrown by the factory,
        /// such as a failed file read, is cached and rethrown on every later access.
        /// </summary>
        private readonly Lazy<MethodInfo> applyLeastPermissionExMethodInfo;
        private readonly Lazy<MethodInfo> applyLeastPermissionMethodInfo;
        private readonly Lazy<MethodInfo> applyMasterLeastPermissionsMethodInfo;
        private readonly Lazy<MethodInfo> buildLeastpermissionScriptMethodInfo;
        private readonly Lazy<MethodInfo> buildUserLeastPermissionsQueryExMethodInfo;
        private readonly Lazy<ConstructorInfo> databaseUpdaterConstructor;
        private readonly Lazy<Type> databaseUpdaterType;
        private readonly Lazy<Assembly> dllAssembly;
        private readonly Lazy<Type> solrotiaLeastPermissionsManagerType;
        private readonly Lazy<MethodInfo> getSchemaMethodInfo;

        private DynamicDatabaseUpdater(string dllPath)
        {
            dllAssembly = new Lazy<Assembly>(() =>
            {
                // Loading from the file's bytes rather than the path leaves the file itself
                // unlocked. Each DynamicDatabaseUpdater reads and loads the file again on its own
                // first use.
                return Assembly.Load(File.ReadAllBytes(dllPath));
            });

            solrotiaLeastPermissionsManagerType = new Lazy<Type>(() =>
            {
                // GetType with only a name returns null when the type is absent. That null then
                // flows through every lookup below that depends on it, through the ?. operators.
                return DllAssembly?.GetType(SOLROTIALeastPermissionsManagerTypeName);
            });

            databaseUpdaterType = new Lazy<Type>(() =>
            {
                return DllAssembly?.GetType(DatabaseUpdaterTypeName);
            });

            databaseUpdaterConstructor = new Lazy<ConstructorInfo>(() =>
            {
                // The (IDatabaseUpdater, bool) constructor is used only for PostgreSQL contexts in
                // CreateDatabaseUpdater. Other server types go through CreateInstance with the
                // context as the sole argument.
                return DatabaseUpdaterType?.GetConstructor(new Type[]
                {
                    typeof(IDatabaseUpdater),
                    typeof(bool)
                });
            });

            getSchemaMethodInfo = new Lazy<MethodInfo>(() =>
            {
                return DatabaseUpdaterType?.GetMethod(GetSchemaMethodName, new Type[]
                {
                    typeof(string),
                    typeof(bool)
                });
            });

            applyLeastPermissionMethodInfo = new Lazy<MethodInfo>(() =>
            {
                // With an exact parameter list, GetMethod returns null when the library's
                // signature differs. SupportsUserLeastPermissions and the Ex-first selection rely
                // on that null to detect which methods exist.
                return SOLROTIALeastPermissionsManagerType?.GetMethod(ApplyLeastPermissionsMethodName, new Type[]
                {
                    typeof(int),
                    typeof(string),
                    typeof(bool)
                });
            });

            applyLeastPermissionExMethodInfo = new Lazy<MethodInfo>(() =>
            {
                // The Ex form takes the same leading arguments plus the contained flag as a fourth
                // bool.
                return SOLROTIALeastPermissionsManagerType?.GetMethod(ApplyLeastPermissionsExMethodName, new Type[]
                {
                    typeof(int),
                    typeof(string),
                    typeof(bool),
                    typeof(bool)
                });
            });

            // Used only for non-contained users, and only when present, to prepare the master
            // catalog before the per-database step.
            applyMasterLeastPermissionsMethodInfo = new Lazy<MethodInfo>(() =>
            {
                return SOLROTIALeastPermissionsManagerType?.GetMethod(ApplyMasterLeastPermissionsMethodName, new Type[]
                {
                    typeof(int),
                    typeof(string),
                    typeof(bool)
                });
            });

            buildLeastpermissionScriptMethodInfo = new Lazy<MethodInfo>(() =>
            {
                return SOLROTIALeastPermissionsManagerType?.GetMethod(BuildUserLeastPermissionsQueryMethodName, new Type[]
                {
                    typeof(int),
                    typeof(string),
                    typeof(bool)
                });
            });

            buildUserLeastPermissionsQueryExMethodInfo = new Lazy<MethodInfo>(() =>
            {
                return SOLROTIALeastPermissionsManagerType?.GetMethod(BuildUserLeastPermissionsQueryExMethodName, new Type[]
                {
                    typeof(int),
                    typeof(string),
                    typeof(bool),
                    typeof(bool)
                });
            });
        }

        private MethodInfo ApplyLeastPermissionsExMethodInfo => applyLeastPermissionExMethodInfo.Value;

        private MethodInfo ApplyLeastPermissionsMethodInfo => applyLeastPermissionMethodInfo.Value;

        private MethodInfo ApplyMasterLeastPermissionsMethodInfo => applyMasterLeastPermissionsMethodInfo.Value;

        private MethodInfo BuildLeastPermissionsExMethodInfo => buildUserLeastPermissionsQueryExMethodInfo.Value;

        private MethodInfo BuildLeastPermissionsMethodInfo => buildLeastpermissionScriptMethodInfo.Value;

        private ConstructorInfo DatabaseUpdaterConstructor => databaseUpdaterConstructor.Value;

        private Type DatabaseUpdaterType => databaseUpdaterType.Value;

        private Assembly DllAssembly => dllAssembly.Value;

        private Type SOLROTIALeastPermissionsManagerType => solrotiaLeastPermissionsManagerType.Value;

        private MethodInfo GetSchemaMethodInfo => getSchemaMethodInfo.Value;

        /// <summary>
        /// Only existence is checked here. A file that is not a loadable assembly fails later, on
        /// first use of a member, because loading is deferred.
        /// </summary>
        public static DynamicDatabaseUpdater LoadFromFile(string dllPath)
        {
            if (!File.Exists(dllPath))
            {
                throw new ArgumentException("File doesn't exists : " + dllPath, nameof(dllPath));
            }

            return new DynamicDatabaseUpdater(dllPath);
        }

        /// <summary>
        /// The four public wrappers differ only in the SOLROTIAUserType they pass. Its value
        /// reaches the library as an int.
        /// </summary>
        public void ApplySchedulerUserLeastPermissions(IDatabaseUpdater context, string userName, bool windowsUser, bool contained)
        {
            ApplyLeastPermissions(context, SOLROTIAUserType.Scheduler, userName, windowsUser, contained);
        }

        public void ApplyVaultUserLeastPermissions(IDatabaseUpdater context, string userName, bool windowsUser, bool contained)
        {
            ApplyLeastPermissions(context, SOLROTIAUserType.Vault, userName, windowsUser, contained);
        }

        public string BuildSchedulerUserLeastPriviledgeUserAccesQuery(IDatabaseUpdater context, string userName, bool windowsUser, bool contained)
        {
            return BuildLeastPriviledgeUserAccesQuery(context, SOLROTIAUserType.Scheduler, userName, windowsUser, contained);
        }

        public string BuildVaultUserLeastPriviledgeUserAccesQuery(IDatabaseUpdater context, string userName, bool windowsUser, bool contained)
        {
            return BuildLeastPriviledgeUserAccesQuery(context, SOLROTIAUserType.Vault, userName, windowsUser, contained);
        }

        /// <summary>
        /// Returns null instead of throwing when the updater cannot be created or lacks GetSchema.
        /// An exception thrown inside the library's GetSchema is rethrown as its inner exception.
        /// </summary>
        public string GetSchema(IDatabaseUpdater context, string appVersion, bool isSqlAzure)
        {
            var updaterInstance = CreateDatabaseUpdater(context);

            if (updaterInstance == null)
            {
                context?.LogDebug(
                    "Failed to create DatabaseUpdater instance from assembly. Type 'Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater' not found or could not be instantiated.");
                return null;
            }

            try
            {
                var getSchemaMethodInfo = GetSchemaMethodInfo;
                if (getSchemaMethodInfo is null)
                {
                    context?.LogDebug(
                        "GetSchema method not found on type 'Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater'.");
                    return null;
                }

                var resultInstance = getSchemaMethodInfo.Invoke(updaterInstance, BindingFlags.Default, null, new object[]
                {
                    appVersion,
                    isSqlAzure
                }, Thread.CurrentThread.CurrentCulture);

                // A result that is not a string becomes null through the as cast.
                return resultInstance as string;
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Gets the total number of upgrade actions available in the current schema version.
        /// This indicates how many database upgrade scripts are available to run.
        /// </summary>
        /// <param name="context">The database updater context.</param>
        /// <returns>The total count of upgrade actions available, or null if it cannot be determined.</returns>
        public int? GetUpgradeActionCount(IDatabaseUpdater context)
        {
            // Reads UpgradeActionCount from a fresh updater instance. A missing property or a
            // value that is not an int gives null through the as int? cast. An exception from the
            // getter is not unwrapped here.
            var updaterInstance = CreateDatabaseUpdater(context);

            if (updaterInstance == null)
            {
                context?.LogDebug(
                    "Failed to create DatabaseUpdater instance from assembly. Type 'Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater' not found or could not be instantiated.");
                return null;
            }

            var upgradeActionCountProperty = updaterInstance.GetType().GetProperty("UpgradeActionCount");
            return upgradeActionCountProperty?.GetValue(updaterInstance) as int?;
        }

        /// <summary>
        /// Support is judged only by the three-argument apply and build methods. The Ex and master
        /// variants are optional extras, used when present.
        /// </summary>
        public bool SupportsUserLeastPermissions()
        {
            return ApplyLeastPermissionsMethodInfo != null && BuildLeastPermissionsMethodInfo != null;
        }

        /// <summary>
        /// Returns false rather than throwing for setup problems, and runs the library's Upgrade
        /// only when the instance reports at least one upgrade action.
        /// </summary>
        public bool Upgrade(IDatabaseUpdater context)
        {
            var updaterInstance = CreateDatabaseUpdater(context);

            if (updaterInstance == null)
            {
                context?.LogDebug(
                    "Failed to create DatabaseUpdater instance from assembly. Type 'Daldevel.RemoteDesktopManager.Business.DataSources.DatabaseUpdater' not found or could not be instantiated.");
                return false;
            }

            // An updater with zero actions, or without an int UpgradeActionCount, is treated as
            // not supporting the context's server type, so Upgrade is never invoked on it.
            if (!HasUpgradeScripts(updaterInstance))
            {
                context?.LogDebug(
                    $"The loaded Daldevel.DatabaseUpgrade.dll does not support server type '{context?.ServerType}'. " +
                    "Deploy a Daldevel.DatabaseUpgrade.dll that includes this server type to the instance folder.");
                return false;
            }

            try
            {
                var type = updaterInstance.GetType();
                // Looked up by name alone, so the two arguments passed below must fit the single
                // public Upgrade method that is found.
                var upgradeMethodInfo = type.GetMethod("Upgrade");

                if (upgradeMethodInfo == null)
                {
                    context?.LogDebug($"Upgrade method not found on type '{type.FullName}'.");
                    return false;
                }

                var resultInstance = upgradeMethodInfo.Invoke(updaterInstance, BindingFlags.Default, null, new object?[]
                {
                    true,
                    null
                }, Thread.CurrentThread.CurrentCulture);

                // Any result other than a bool true counts as failure. For example, a null result
                // gives false.
                var result = resultInstance is bool b && b;

                if (!result && context != null)
                {
                    context.LogDebug("Database upgrade completed but returned false. Check for errors in the upgrade scripts.");
                }

                return result;
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// For example, a count of 0 gives false and a count of 5 gives true. A missing property or
        /// a value that is not an int also gives false.
        /// </summary>
        private static bool HasUpgradeScripts(object updater)
        {
            var upgradeActionCountProperty = updater.GetType().GetProperty("UpgradeActionCount");
            if (upgradeActionCountProperty?.GetValue(updater) is int count)
            {
                return count > 0;
            }

            return false;
        }

        private void ApplyLeastPermissions(
            IDatabaseUpdater context,
            SOLROTIAUserType userType,
            string userName,
            bool windowsUser,
            bool contained)
        {
            // For non-contained users the master catalog is processed first, through a copy of the
            // updater pointed at master. This step is skipped when the library lacks the method or
            // the context is not a SOLROTIADatabaseUpdater.
            if (!contained && ApplyMasterLeastPermissionsMethodInfo != null &&
                context is SOLROTIADatabaseUpdater solrotiaDatabaseUpdater)
            {
                // The copy keeps the adapter and logger but points its connection string at
                // master. As a result, the manager created here runs its work against master, not
                // the user database.
                var masterInstance = CreateSOLROTIALeastPermissionsManager(new SOLROTIADatabaseUpdater(solrotiaDatabaseUpdater, forceMaster: true));

                try
                {
                    ApplyMasterLeastPermissionsMethodInfo.Invoke(masterInstance, BindingFlags.Default, null, new object[]
                    {
                        (int)userType,
                        userName,
                        windowsUser
                    }, Thread.CurrentThread.CurrentCulture);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    // The rewrapped exception carries context.Database, which is still the
                    // original catalog even though this step ran against master.
                    throw new SolrotiaApplyLeastPermissionsException(userName, context.Database, ex.InnerException.Message);
                }
            }

            // The per-database step always runs on the caller's context after the master step,
            // whether or not that step ran.
            var updaterInstance = CreateSOLROTIALeastPermissionsManager(context);

            try
            {
                // The parameter array must match the chosen method: four values for the Ex form,
                // three otherwise. The contained flag is dropped when only the older method
                // exists.
                var methodInfo = ApplyLeastPermissionsExMethodInfo ?? ApplyLeastPermissionsMethodInfo;
                var parameters = ApplyLeastPermissionsExMethodInfo != null
                    ? new object[]
                    {
                        (int)userType,
                        userName,
                        windowsUser,
                        contained
                    }
                    : new object[]
                    {
                        (int)userType,
                        userName,
                        windowsUser
                    };

                methodInfo.Invoke(updaterInstance, BindingFlags.Default, null, parameters, Thread.CurrentThread.CurrentCulture);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                throw new SolrotiaApplyLeastPermissionsException(userName, context.Database, ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Uses the same Ex-first selection as ApplyLeastPermissions but has no master step.
        /// Because of methodInfo?., a library with neither method returns null instead of a query.
        /// </summary>
        private string BuildLeastPriviledgeUserAccesQuery(
            IDatabaseUpdater context,
            SOLROTIAUserType userType,
            string userName,
            bool windowsUser,
            bool contained)
        {
            var updaterInstance = CreateSOLROTIALeastPermissionsManager(context);

            try
            {
                var methodInfo = BuildLeastPermissionsExMethodInfo ?? BuildLeastPermissionsMethodInfo;
                var parameters = BuildLeastPermissionsExMethodInfo != null
                    ? new object[]
                    {
                        (int)userType,
                        userName,
                        windowsUser,
                        contained
                    }
                    : new object[]
                    {
                        (int)userType,
                        userName,
                        windowsUser
                    };

                return methodInfo?.Invoke(updaterInstance, BindingFlags.Default, null, parameters, Thread.CurrentThread.CurrentCulture) as string;
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                // Build failures are reported with the same exception type as apply failures.
                throw new SolrotiaApplyLeastPermissionsException(userName, context.Database, ex.InnerException.Message);
            }
        }

        /// <summary>
        /// Any exception, including a failed assembly load cached by the Lazy, is logged through
        /// the context and turned into null. Callers report that null as an updater that could not
        /// be instantiated.
        /// </summary>
        private object CreateDatabaseUpdater(IDatabaseUpdater context)
        {
            try
            {
                // A null context skips this branch and reaches CreateInstance with a null
                // argument.
                if (context is { ServerType: ServerType.PostgreSQL })
                {
                    // If the constructor lookup found nothing, ?. yields null rather than
                    // throwing.
                    return DatabaseUpdaterConstructor?.Invoke([context, true]);
                }

                // The second argument makes the type-name match case-insensitive. CreateInstance
                // returns null when no such type exists.
                return DllAssembly.CreateInstance(DatabaseUpdaterTypeName, true, BindingFlags.Default, null,
                    new object[]
                    {
                        context
                    }, null, null);
            }
            catch (Exception e)
            {
                context?.LogDebug(e);
                return null;
            }
        }

        /// <summary>
        /// Unlike CreateDatabaseUpdater, this does not catch exceptions, so a failed load or a
        /// throwing constructor reaches the caller directly. A missing type yields null.
        /// </summary>
        private object CreateSOLROTIALeastPermissionsManager(IDatabaseUpdater context)
        {
            return DllAssembly.CreateInstance(SOLROTIALeastPermissionsManagerTypeName, true, BindingFlags.Default, null,
                new object[]
                {
                    context
                }, null, null);
        }
    }
}
