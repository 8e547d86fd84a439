/*
 * Data contracts for lab reference values from normallabvalues.json: each has a category,
 * sub-category, test name and value, all as text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    /// <summary>
    /// Serializes as a bare JSON array of entries, so the same type serves as the data file and the
    /// page body.
    /// </summary>
    [CollectionDataContract]
    public class NormalLabValueEntries : List<NormalLabValueEntry>
    {
    }

    [DataContract]
    public class NormalLabValueEntry
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "category")]
        public string Category { get; set; }

        [DataMember(Name = "subCategory")]
        public string SubCategory { get; set; }

        [DataMember(Name = "test")]
        public string Test { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
