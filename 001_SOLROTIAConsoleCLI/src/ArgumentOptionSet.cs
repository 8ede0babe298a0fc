/*
 * Registers command-line options from property selectors: each entry binds its setter to the
 * option names read from the selected property of T. If the property also names a nonblank hidden
 * option, the same setter is bound under that name too.
 */
using System;
using System.Linq.Expressions;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Attributes.Interfaces;
using SOLROTIA.Console.Common.Attributes.Readers;

namespace SOLROTIA.Console.CLI
{
    public class ArgumentOptionSet<T> : OptionSet
    {
        /// <summary>
        /// Collection-initializer entries such as { x =&gt; x.SOLROTIAPath, a =&gt; ... } call this
        /// method, and both registrations share one action.
        /// </summary>
        public OptionSet Add(Expression<Func<T, object>> property, Action<string> action, bool hidden = false)
        {
            AddArgument(property, action);
            AddHiddenArgument(property, action); 
            return this;
        }

        private void AddArgument(Expression<Func<T, object>> property, Action<string> action)
        {
            var (option1, option2) = ArgumentAttributeReader.GetOptions(property);

            Add(option1, option2, action);
        }

        private void AddHiddenArgument(Expression<Func<T, object>> property, Action<string> action)
        {
            var option = ArgumentAttributeReader.GetHiddenOptions(property);
            if (!string.IsNullOrWhiteSpace(option))
            {
                Add(option, null, action, true);
            }
        }
    }
}
