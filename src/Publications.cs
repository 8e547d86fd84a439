/*
 * Data contracts for the publications in reference.json: words refer to a publication by its
 * numeric id, while claims and feeds match it by name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [CollectionDataContract]
    public class Publications : List<Publication>
    {
    }

    [DataContract]
    public class Publication
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
