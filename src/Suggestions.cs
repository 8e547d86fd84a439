/*
 * Data contracts for Suggest's answer: each suggestion is a word plus the id of its publication,
 * and the list serializes as a JSON array.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [CollectionDataContract]
    public class Suggestions : List<Suggestion>
    {
    }

    [DataContract]
    public class Suggestion
    {
        [DataMember(Name = "word")]
        public string Word { get; set; }

        [DataMember(Name = "publicationId")]
        public int PublicationId { get; set; }
    }
}
