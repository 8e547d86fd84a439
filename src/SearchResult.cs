using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace BRIRARA.KB.Services.Contracts
{
    [Serializable()]
    [DataContractAttribute(Name = "searchResults")]
    public class SearchResult
    {
        private int _entryId;
        private string _description;

        [DataMember(Name = "entryId")]
        public int EntryId
        {
            get { return _entryId; }
            set { _entryId = value; }
        }

        [DataMember(Name = "text")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
