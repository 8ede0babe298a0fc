/*
 * Reads a BindingSource's DataSource as a sequence of instance summaries. The as cast yields null
 * rather than throwing when the source is anything else, so callers must handle null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Response.Interfaces;

namespace SOLROTIA.Console.UI.Extensions
{
    public static class BindingSourceExtension
    {
        public static IEnumerable<IInstanceSummary> GetInstances(this BindingSource bindingSource)
        {
            return bindingSource.DataSource as IEnumerable<IInstanceSummary>;
        }
    }
}
