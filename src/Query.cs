using System;

namespace BRIRARA.KB.Services
{
    /// <summary>
    /// The matching rules that the services share: all ignore case, and an empty or absent filter
    /// matches everything.
    /// </summary>
    public static class Query
    {
        public static bool Contains(string value, string filter)
        {
            return string.IsNullOrEmpty(filter) || (value ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
