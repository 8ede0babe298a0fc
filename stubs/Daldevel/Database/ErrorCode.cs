// Stand-in for the maker's library (Daldevel): Daldevel.Utils.Sql, which callers import (and alias ErrorCode from) without using a member.
namespace Daldevel.Utils.Sql
{
    /// <summary>
    /// Provider error numbers; no caller reads one, so none is defined.
    /// </summary>
    public static class ErrorCode
    {
    }
}
