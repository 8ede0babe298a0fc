namespace SOLROTIA.Console.Common.Business
{
    /// <summary>
    /// The login type of a SQL Server data source, as reported in an instance's details. No caller
    /// names a value yet, so none is declared; the property keeps its numeric value.
    /// </summary>
    public enum SqlServerDataSourceType
    {
    }
}
