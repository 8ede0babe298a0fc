/*
 * Declares the one member a file system item must offer: its full path string.
 */
using System.Windows.Automation;
using SOLROTIA.Common.Utils;
using SOLROTIA.Common.Sends;
using SOLROTIA.Logging;
using SOLROTIA.Common.ExecutionWrapping;

namespace SOLROTIA.Common.DataTypes.FileExplorerDataModel
{
    public interface IFileSystemItem
    {
        string FullPath { get; }
    }
}
