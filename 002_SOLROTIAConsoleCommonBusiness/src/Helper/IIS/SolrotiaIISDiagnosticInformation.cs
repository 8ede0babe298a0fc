/*
 * Gathers IIS diagnostic data about one web app, including its application pool snapshot and
 * server details. Most setters are internal, but the prerequisite features and server info can be
 * assigned from outside the assembly.
 */
namespace SOLROTIA.Console.Common.Business.Helper.IIS;

public class SolrotiaIISDiagnosticInformation
{
    /// <summary>
    ///Application path on IIS (CI\App\) 
    /// </summary>
    public string ApplicationPath { get; internal set; }

    public ApplicationPoolDiagnostic ApplicationPool { get; internal set; }

    public string[] CustomHeaders { get; internal set; }

    public IISFeature[] PrerequisiteFeatures { get; set; }

    public IISServerDiagnosticInformation Server { get; set; }

    public string WebsiteName { get; internal set; }

    public bool WindowsAuthEnabled { get; internal set; }
}
