/*
 * Holds a user's profile as a data contract, so the WCF data-contract and JSON serializers read
 * and write only the properties marked DataMember, under the quoted wire names rather than the C#
 * property names.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.ServiceModel.Web;
using System.Xml.Serialization;
 
namespace BRIRARA.KB.Services.Contracts
{
    [DataContract]
    public class BriraraProfile
    {
        [DataMember(Name = "firstName")]
        public string FirstName { get; set; }
        [DataMember(Name = "lastName")]
        public string LastName { get; set; }
        [DataMember(Name = "address")]
        public string Address { get; set; }
        [DataMember(Name = "city")]
        public string City { get; set; }
        [DataMember(Name = "state")]
        public string State { get; set; }
        /// <summary>
        /// Sent and received as zipCode, not Zip; renaming the property leaves the wire format
        /// unchanged, while changing Name breaks existing clients.
        /// </summary>
        [DataMember(Name = "zipCode")]
        public string Zip { get; set; }
        [DataMember(Name = "country")]
        public string Country { get; set; }
        /// <summary>
        /// A value type, so if companyId is missing from incoming data it stays 0, the same as an
        /// explicit zero.
        /// </summary>
        [DataMember(Name = "companyId")]
        public int CompanyId { get; set; }
        [DataMember(Name = "company")]
        public string Company { get; set; }
        [DataMember(Name = "workPhone")]
        public string WorkPhone { get; set; }
        [DataMember(Name = "homePhone")]
        public string HomePhone { get; set; }
        [DataMember(Name = "AHDI")]
        public string AHDI { get; set; }
        [DataMember(Name = "primaryWorkSetting")]
        public string PrimaryWorkSetting { get; set; }
        [DataMember(Name = "currentOccupationalStatus")]
        public string CurrentOccupationalStatus { get; set; }
        /// <summary>
        /// Wire names match case-sensitively, and this one and AHDI start with capitals unlike the
        /// rest, so clients must send them exactly so.
        /// </summary>
        [DataMember(Name = "PrimaryHealthcareDocumentationRole")]
        public string PrimaryHealthcareDocumentationRole { get; set; }
        [DataMember(Name = "mtField")]
        public bool MTField { get; set; }
        [DataMember(Name = "certification")]
        public string Certification { get; set; }
        [DataMember(Name = "timeZone")]
        public string Timezone { get; set; }
    }
}
