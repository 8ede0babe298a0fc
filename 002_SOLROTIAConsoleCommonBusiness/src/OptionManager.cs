/*
 * Keeps the application's options behind a lazily loaded value. The static constructor prepares
 * the first lazy load, and each read returns Clone of the cached object. Saving writes the file
 * and then replaces the lazy value, so the next read loads from disk again.
 */
using System;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Options;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business
{
    public static class OptionManager
    {
        static OptionManager()
        {
            RefreshOptions();
        }

        public static Options.Options Options => options.Value.Clone();

        public static async Task SaveOptions(Options.Options newOptions)
        {
            await Task.Run(() =>
            {
                SerializationUtils.SaveObjectToFile(FileLocationHelper.OptionsFileName, newOptions);
                // The refresh runs after the write inside the same task, so any read that starts
                // after SaveOptions completes loads the newly saved file.
                RefreshOptions();
            });
        }

        private static Options.Options LoadOptions()
        {
            // No options file yet (first start) gives the default options.
            return SerializationUtils.LoadObjectFromFile<Options.Options>(FileLocationHelper.OptionsFileName) ?? new Options.Options();
        }

        private static void RefreshOptions()
        {
            // Replacing the Lazy instead of loading at once defers the file read until the next
            // Options access.
            options = new Lazy<Options.Options>(LoadOptions);
        }

        private static Lazy<Options.Options> options;
    }
}
