// Stand-in for .NET Core's System.Runtime.Loader.AssemblyLoadContext: the default context only, its Resolving event and LoadFromAssemblyPath, over AppDomain.AssemblyResolve.
using System.Reflection;

namespace System.Runtime.Loader
{
    public class AssemblyLoadContext
    {
        private readonly object gate = new object();
        private Func<AssemblyLoadContext, AssemblyName, Assembly> resolving;

        private AssemblyLoadContext()
        {
        }

        public static AssemblyLoadContext Default { get; } = new AssemblyLoadContext();

        /// <summary>
        /// Raised when normal probing fails to find an assembly; the handlers are asked in the
        /// order they were added and the first assembly returned is used.
        /// </summary>
        public event Func<AssemblyLoadContext, AssemblyName, Assembly> Resolving
        {
            add
            {
                lock (gate)
                {
                    if (resolving == null)
                    {
                        AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
                    }

                    resolving += value;
                }
            }
            remove
            {
                lock (gate)
                {
                    resolving -= value;
                    if (resolving == null)
                    {
                        AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
                    }
                }
            }
        }

        /// <summary>
        /// As in .NET Core, the path must be absolute.
        /// </summary>
        public Assembly LoadFromAssemblyPath(string assemblyPath)
        {
            if (assemblyPath == null)
            {
                throw new ArgumentNullException(nameof(assemblyPath));
            }

            if (!Path.IsPathRooted(assemblyPath))
            {
                throw new ArgumentException("Absolute path information is required.", nameof(assemblyPath));
            }

            return Assembly.LoadFrom(assemblyPath);
        }

        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Func<AssemblyLoadContext, AssemblyName, Assembly> handlers;
            lock (gate)
            {
                handlers = resolving;
            }

            if (handlers == null)
            {
                return null;
            }

            var name = new AssemblyName(args.Name);
            foreach (Func<AssemblyLoadContext, AssemblyName, Assembly> handler in handlers.GetInvocationList())
            {
                var assembly = handler(this, name);
                if (assembly != null)
                {
                    return assembly;
                }
            }

            return null;
        }
    }
}
