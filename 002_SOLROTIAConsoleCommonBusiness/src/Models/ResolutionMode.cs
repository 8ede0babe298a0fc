namespace SOLROTIA.Console.Common.Business.Models;

/// <summary>
/// Controls how a claim's description is chosen; only Inherited changes _description.
/// </summary>
public enum ResolutionMode
{
    /// <summary>
    /// Claim uses the standard Claim.Description/Annotation(collections only). _description is unchanged
    /// </summary>
    Default = 0,

    /// <summary>
    /// Claim shows custom use when applicable, _description is unchanged
    /// </summary>
    Overriden = 1,

    /// <summary>
    /// Claim shows the field of the object it belongs to. _description is modified
    /// </summary>
    Inherited = 2
}
