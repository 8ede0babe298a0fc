/*
 * Reads and edits the system.webServer section of the web.config in an installation folder: client
 * certificate negotiation through the sslFlags attribute, and a rewrite rule that forwards jet/
 * requests to a local gateway port. Each public method opens the configuration fresh, does nothing
 * when the file is missing, and catches and logs any exception. ReadWebServerElement and
 * SaveWebServerElement work as a pair. An element parsed from raw section XML is detached and
 * saved back through the configuration API, while one loaded from the file stays in its document
 * and is saved by writing that document.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SOLROTIA.Console.Common.Business.Helper;

public class WebConfigHelper
{
    private const string SslFlag = "Ssl";
    private const string SslNegotiateCertFlag = "SslNegotiateCert";

    private readonly string applicationName;
    private readonly ExeConfigurationFileMap fileMap;
    private readonly string webSiteName;

    public WebConfigHelper(string webSiteName, string applicationName, string installationPath, ILogger logger)
    {
        fileMap = new ExeConfigurationFileMap
        {
            ExeConfigFilename = Path.Combine(installationPath, "web.config")
        };

        Logger = logger;
        this.webSiteName = webSiteName;
        this.applicationName = applicationName;
    }

    private ILogger Logger { get; }

    public bool GetClientCertificateNegotiation()
    {
        try
        {
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            if (!File.Exists(fileMap.ExeConfigFilename))
            {
                return false;
            }

            var webServerElement = ReadWebServerElement(configuration);
            // True only when sslFlags lists SslNegotiateCert, ignoring case; a missing file or any
            // error gives false.
            return GetSslFlags(webServerElement).Any(flag => string.Equals(flag, SslNegotiateCertFlag, StringComparison.OrdinalIgnoreCase));
        }
        catch (Exception ex)
        {
            Logger.LogError(ex.ToString());
            return false;
        }
    }

    public bool SetClientCertificateNegotiation(bool enabled)
    {
        try
        {
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            if (!File.Exists(fileMap.ExeConfigFilename))
            {
                // A missing file counts as success, with nothing written.
                return true;
            }

            var webServerElement = ReadWebServerElement(configuration);
            var securityElement = webServerElement.Element("security");
            if (securityElement == null)
            {
                if (!enabled)
                {
                    // Disabling with no security element needs no change, so nothing is saved.
                    return true;
                }

                securityElement = new XElement("security");
                webServerElement.Add(securityElement);
            }

            var accessElement = securityElement.Element("access");
            // SslNegotiateCert is removed first and re-added only when enabling, so it never
            // appears twice; enabling also adds Ssl if absent. Enabling SslRequireCert gives
            // SslRequireCert, Ssl, SslNegotiateCert, and disabling Ssl, SslNegotiateCert gives
            // Ssl.
            var sslFlags = GetSslFlags(webServerElement).Where(flag => !string.Equals(flag, SslNegotiateCertFlag, StringComparison.OrdinalIgnoreCase)).ToList();
            if (enabled)
            {
                if (!sslFlags.Any(flag => string.Equals(flag, SslFlag, StringComparison.OrdinalIgnoreCase)))
                {
                    sslFlags.Add(SslFlag);
                }

                sslFlags.Add(SslNegotiateCertFlag);
            }

            // With no flags left the access element is dropped, and the security element too if it
            // then has no children.
            if (sslFlags.Count == 0)
            {
                accessElement?.Remove();
                if (!securityElement.HasElements)
                {
                    securityElement.Remove();
                }
            }
            else
            {
                if (accessElement == null)
                {
                    accessElement = new XElement("access");
                    securityElement.Add(accessElement);
                }

                accessElement.SetAttributeValue("sslFlags", string.Join(", ", sslFlags));
            }

            SaveWebServerElement(configuration, webServerElement);
            return true;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex.ToString());
            return false;
        }
    }

    public void SetDaldevelGatewayRewriteRule(int gatewayPort)
    {
        string rule =
             $"<rule name=\"Redirect Daldevel Gateway\" enabled=\"true\" stopProcessing=\"true\">" +
             $@"
                                                   <match url = ""jet/(.*)"" />
                                                   <conditions logicalGrouping=""MatchAll"" trackAllCaptures=""false"" />
                                                   <action type = ""Rewrite"" url=""http://localhost:{gatewayPort}/{{R:0}}"" appendQueryString=""true"" />
                                               </rule>";
        try
        {
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            if (!File.Exists(fileMap.ExeConfigFilename))
            {
                return;
            }

            var webServerElement = ReadWebServerElement(configuration);
            // The rewrite/rules element must already exist; otherwise this throws and the catch
            // logs it without saving.
            var rulesElement = webServerElement.Element("rewrite").Element("rules");
            var existingRules = rulesElement.Elements().Where(rule => rule.Attribute("name")?.Value != "Redirect Daldevel Gateway").ToList();
            // Any earlier rule of the same name is dropped first, so repeated calls keep one copy,
            // and the new rule goes to the second position. At least one other rule is needed,
            // since inserting at 1 into an empty list throws and the file is left unchanged.
            existingRules.Insert(1, XElement.Parse(rule));
            rulesElement.ReplaceAll(existingRules.ToArray());

            SaveWebServerElement(configuration, webServerElement);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex.ToString());
        }
    }

    private XElement ReadWebServerElement(Configuration configuration)
    {
        // The element parsed from this text has no Document, which SaveWebServerElement uses to
        // choose how to save.
        var rawXml = configuration.GetSection("system.webServer").SectionInformation.GetRawXml();
        if (rawXml != null)
        {
            return XElement.Parse(rawXml);
        }

        // Mono keeps no raw XML for system.webServer (its machine.config declares it an
        // IgnoreSection): the element is then taken from the file, still attached to its document.
        var root = XDocument.Load(fileMap.ExeConfigFilename).Root;
        if (root.Element("system.webServer") == null)
        {
            root.Add(new XElement("system.webServer"));
        }

        return root.Element("system.webServer");
    }

    private void SaveWebServerElement(Configuration configuration, XElement webServerElement)
    {
        // A Document means the element came from XDocument.Load, so the whole file is rewritten;
        // otherwise the section XML is set back and only modified sections are saved.
        if (webServerElement.Document != null)
        {
            webServerElement.Document.Save(fileMap.ExeConfigFilename);
            return;
        }

        configuration.GetSection("system.webServer").SectionInformation.SetRawXml(webServerElement.ToString());
        configuration.Save(ConfigurationSaveMode.Modified);
    }

    private static List<string> GetSslFlags(XElement webServerElement)
    {
        // A missing security, access or attribute gives an empty list; entries are trimmed and
        // empty ones dropped, so "Ssl, ,SslNegotiateCert" gives two flags.
        return (webServerElement.Element("security")?.Element("access")?.Attribute("sslFlags")?.Value ?? string.Empty)
            .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
    }
}
