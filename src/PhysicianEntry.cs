/*
 * Data contract for one physician, both in physicians.json and in Lookup pages. Six of these JSON
 * keys are also the sort names that PhysicianService accepts.
 */
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [DataContract]
    public class PhysicianEntry
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "firstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "lastName")]
        public string LastName { get; set; }

        [DataMember(Name = "specialty")]
        public string Specialty { get; set; }

        [DataMember(Name = "address")]
        public string Address { get; set; }

        [DataMember(Name = "city")]
        public string City { get; set; }

        [DataMember(Name = "state")]
        public string State { get; set; }

        [DataMember(Name = "zip")]
        public string Zip { get; set; }
    }
}
