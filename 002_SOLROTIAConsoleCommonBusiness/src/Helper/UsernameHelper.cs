using SOLROTIA.Console.Common.Business.Helper.Log;
using System;

namespace SOLROTIA.Console.Common.Business.Helper;

public class UsernameHelper
{
    public static string FormatUsername(string value, ILogger logger = null)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        try
        {
            if (value.StartsWith(@".\"))
            {
                return Environment.MachineName + @"\" + value.Substring(2);
            }

            var index = value.IndexOf('@');
            // Converts only when there is exactly one '@' and it is neither the first nor the last
            // character, e.g. "a@b" gives "b\a".
            if (index > 0 && index == value.LastIndexOf('@') && index < value.Length - 1)
            {
                var userName = value.Substring(0, index);
                var domain = value[(index + 1)..];

                return $@"{domain}\{userName}";
            }
        }
        catch (Exception exception)
        {
            logger?.LogError(exception);
        }

        return value;
    }
}
