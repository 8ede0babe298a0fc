namespace SOLROTIA.Console.Common.Business.Models;

/// <summary>
/// A setting that is either given on its own level or inherited from the parent level's setting.
/// </summary>
public class ValueResolver<T>
{
    private readonly ValueResolver<T>? parent;

    public ValueResolver(ValueResolver<T>? parent)
    {
        this.parent = parent;
    }

    public ResolutionMode ResolutionMode { get; set; }

    public T Value { get; set; }

    /// <summary>
    /// The parent's resolved value when inherited (default when there is no parent), else this level's value.
    /// </summary>
    public T ResolvedValue => ResolutionMode == ResolutionMode.Inherited
        ? (parent is null ? default : parent.ResolvedValue)
        : Value;
}
