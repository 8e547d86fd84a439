/*
 * Filters and pages the entries in kbfaq.json, which is read again on every call; Categories
 * returns the distinct category names, sorted.
 */
using System.Linq;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class KBFaqService : IKBFaq
    {
        private static KBFaqEntries ReadEntries()
        {
            return Program.ReadData<KBFaqEntries>("kbfaq.json");
        }

        public CollectionResponse<KBFaqEntries> Lookup(int limit, int start, string category, string question, string answer, string relatedSearch)
        {
            // All four filters must hold. Category must match whole, and the other three match as
            // substrings, all ignoring case. An empty or null filter lets every entry through, so
            // a question filter of "dose" keeps any question containing "Dose".
            return Query.Page<KBFaqEntries, KBFaqEntry>(
                ReadEntries().Where(e => Query.Equal(e.Category, category)
                    && Query.Contains(e.Question, question)
                    && Query.Contains(e.Answer, answer)
                    && Query.Contains(e.RelatedSearch, relatedSearch)),
                limit,
                start);
        }

        public string[] Categories()
        {
            return Query.Distinct(ReadEntries().Select(e => e.Category));
        }
    }
}
