using System;
using System.Collections.Generic;
using System.Linq;
using BRIRARA.KB.Services.Contracts;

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

        public static bool StartsWith(string value, string filter)
        {
            return string.IsNullOrEmpty(filter) || (value ?? "").StartsWith(filter, StringComparison.OrdinalIgnoreCase);
        }

        public static bool Equal(string value, string filter)
        {
            return string.IsNullOrEmpty(filter) || string.Equals(value, filter, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// TotalEntries counts all matches; Entries holds at most limit of them, from index start.
        /// </summary>
        public static CollectionResponse<TList> Page<TList, TEntry>(IEnumerable<TEntry> matches, int limit, int start)
            where TList : List<TEntry>, new()
        {
            List<TEntry> all = matches.ToList();
            CollectionResponse<TList> response = new CollectionResponse<TList> { TotalEntries = all.Count };
            response.Entries.AddRange(all.Skip(start).Take(limit));
            return response;
        }

        /// <summary>
        /// The distinct values, sorted.
        /// </summary>
        public static string[] Distinct(IEnumerable<string> values)
        {
            return values.Distinct().OrderBy(value => value).ToArray();
        }
    }
}
