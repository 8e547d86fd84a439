/*
 * Pages through every entry in qalerts.json without filtering, using Query.Page's skip-and-take
 * rule.
 */
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class GrammarService : IGrammar
    {
        public CollectionResponse<QAlertEntries> QAlert(int limit, int start)
        {
            return Query.Page<QAlertEntries, QAlertEntry>(Program.ReadData<QAlertEntries>("qalerts.json"), limit, start);
        }
    }
}
