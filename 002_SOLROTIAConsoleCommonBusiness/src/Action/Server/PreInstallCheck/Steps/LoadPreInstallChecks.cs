/*
 * Gets the pre-install information JSON in one of two ways: it extracts it from a supplied
 * installation zip, or it downloads it for the latest version of the chosen release type. The JSON
 * is deserialized and stored on the shared configuration, where the evaluation step picks it up. A
 * download is written into the temporary server directory and then read back. A 404 response or a
 * missing file becomes a support-contact error. Deserialization honours embedded type names but
 * limits them to the assembly that defines PreInstallInformation.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.Net;

namespace SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck.Steps;

public class LoadPreInstallChecks : TaskChainStep<IPreInstallConfiguration>
{
    private const string PreInstallInfoFileName = "PreInstallInfo.json";

    public LoadPreInstallChecks(IPreInstallConfiguration configuration) : base(configuration, false, null)
    {
    }

    protected override bool Run()
    {
        var preInstallFile = this.GetPreInstallFileContent();
        LogDone();

        var preInstallInformation = DeserializeInformation(preInstallFile);
        LogDone();

        // Run only ever returns true. Failures reach the caller as exceptions thrown while getting
        // or deserializing the content.
        this.Configuration.PreInstallInformation = preInstallInformation;

        return true;
    }

    private static string ReadFileContent(string preInstallInfoFilePath)
    {
        using var streamReader = new StreamReader(preInstallInfoFilePath);
        return streamReader.ReadToEnd();
    }


    private PreInstallInformation DeserializeInformation(string preInstallFile)
    {
        this.LogInfo("Reading pre install information...");

        // Blank or whitespace content yields an empty PreInstallInformation instead of null, so
        // the evaluation step still has an object to run.
        return string.IsNullOrWhiteSpace(preInstallFile)
            ? new PreInstallInformation()
            : JsonConvert.DeserializeObject<PreInstallInformation>(preInstallFile, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = new PreInstallTypeBinder()
            });
    }

    private sealed class PreInstallTypeBinder : DefaultSerializationBinder
    {
        /// <summary>
        /// The base binder resolves the type from its names. Any type outside
        /// PreInstallInformation's assembly is then rejected, so a "$type" entry in the JSON can
        /// only pick types defined there.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            var type = base.BindToType(assemblyName, typeName);
            if (type.Assembly != typeof(PreInstallInformation).Assembly)
            {
                throw new JsonSerializationException($"Type '{typeName}' is not allowed in pre install information.");
            }

            return type;
        }
    }

    private string DownloadPreInstallInformation()
    {
        this.LogInfo("Downloading pre install information...");

        var preInstallFilePath = System.IO.Path.Combine(this.Configuration.TempFolder.TempRootServerDirectory,
            PreInstallInfoFileName);

        try
        {
            this.Configuration.LatestVersion.DownloadPreInstallInformation(preInstallFilePath);
        }
        catch (WebException ex)
        {
            // Only an HTTP 404 is turned into the support message. Every other WebException is
            // rethrown unchanged with its original stack trace.
            if (ex.Response is HttpWebResponse response && response.StatusCode == HttpStatusCode.NotFound)
            {
                LogInfo("No Pre Install Information");
                throw new SolrotiaException($"{MsgResources.WeCannotValidateThatTheInstallationVersionIsSupportedOnYourConsolePleaseContactSupport}", ex);
            }

            throw;
        }

        // A download that threw nothing can still leave no file behind, so the file's presence is
        // checked explicitly before reading.
        if (!FileUtils.Exists(preInstallFilePath))
        {
            LogInfo($"The file has not been downloaded. Location:'{preInstallFilePath}'");
            throw new SolrotiaException($"{MsgResources.WeCannotValidateThatTheInstallationVersionIsSupportedOnYourConsolePleaseContactSupport}");
        }

        return ReadFileContent(preInstallFilePath);
    }

    private string ExtractPreInstallInfoFromInstallZip(string configurationInstallationZipPath)
    {
        LogInfo("Extracting pre install information...");

        return ZipHelper.ExtractFileContent(configurationInstallationZipPath, PreInstallInfoFileName);
    }

    private string GetPreInstallFileContent()
    {
        // A null, empty or whitespace zip path means the information is downloaded rather than
        // read from a local package.
        if (string.IsNullOrWhiteSpace(this.Configuration.InstallationZipPath))
        {
            return this.DownloadPreInstallInformation();
        }

        return this.ExtractPreInstallInfoFromInstallZip(this.Configuration.InstallationZipPath);
    }
}
