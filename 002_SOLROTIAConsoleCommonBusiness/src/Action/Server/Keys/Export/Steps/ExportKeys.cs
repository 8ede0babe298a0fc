/*
 * Exports the instance's encryption keys to a file, protected by the given password, and logs the
 * file's full path.
 */
using SOLROTIA.Common.Manager;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Export.Steps
{
	public class ExportKeys : TaskChainStep<ExportKeysConfiguration>
	{
		public ExportKeys(ExportKeysConfiguration configuration) : base(configuration, false)
		{ }

		protected override bool Run()
		{
			// If no path is given, the default file name is a relative path. FileInfo below
			// resolves it against the current directory for the log message.
			var filePath = string.IsNullOrWhiteSpace(Configuration.Arguments.FilePath) ? "EncryptionKeys.bin" : Configuration.Arguments.FilePath;

			EncryptionConfigManager.ExportKeysToFile(
				Configuration.CurrentInstanceInformation.InstallationPath,
				filePath,
				Configuration.Arguments.Password,
				!Configuration.Arguments.AsClearTextConfig);

			var fileInfo = new FileInfo(filePath);

			Logger.LogInfo($"Keys exported in {fileInfo.FullName}");

			return true;
		}
	}
}
