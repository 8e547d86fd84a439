/*
 * Filters and pages lab values from normallabvalues.json, read again on each call, and lists
 * distinct categories and the sub-categories within one category.
 */
using System.Linq;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class NormalLabValueService : INormalLabValue
    {
        private static NormalLabValueEntries ReadEntries()
        {
            return Program.ReadData<NormalLabValueEntries>("normallabvalues.json");
        }

        public CollectionResponse<NormalLabValueEntries> Lookup(int limit, int start, string category, string subCategory, string searchText)
        {
            // Category and sub-category must match whole, and the test name matches as a
            // substring, all ignoring case; empty filters let every entry through.
            return Query.Page<NormalLabValueEntries, NormalLabValueEntry>(
                ReadEntries().Where(e => Query.Equal(e.Category, category)
                    && Query.Equal(e.SubCategory, subCategory)
                    && Query.Contains(e.Test, searchText)),
                limit,
                start);
        }

        public string[] Categories()
        {
            return Query.Distinct(ReadEntries().Select(e => e.Category));
        }

        public string[] SubCategories(string category)
        {
            // This category comparison is exact and case-sensitive, unlike Lookup's, so "blood"
            // does not select "Blood".
            return Query.Distinct(ReadEntries().Where(e => e.Category == category).Select(e => e.SubCategory));
        }
    }
}
