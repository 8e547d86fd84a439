/*
 * Data contracts for FAQ entries, used both for kbfaq.json and for service answers; each
 * DataMember name is the JSON key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    /// <summary>
    /// CollectionDataContract makes the list serialize as a plain JSON array of entries.
    /// </summary>
    [CollectionDataContract]
    public class KBFaqEntries : List<KBFaqEntry>
    {
    }

    [DataContract]
    public class KBFaqEntry
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "category")]
        public string Category { get; set; }

        [DataMember(Name = "question")]
        public string Question { get; set; }

        [DataMember(Name = "answer")]
        public string Answer { get; set; }

        [DataMember(Name = "relatedSearch")]
        public string RelatedSearch { get; set; }
    }
}
