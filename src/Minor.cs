using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace BRIRARA.KB.Services.Contracts
{
    [Serializable()]
    [DataContractAttribute(Name = "minor")]
    public class Minor
    {
        private int _id;
        private string _description;
        private bool _hasContent;
        private int _entryId;
        private int _treeId;
        private bool _leaf;
                
        [DataMember(Name = "minorId")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember(Name = "text")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember(Name = "hasContent")]
        public bool HasContent
        {
            get { return _hasContent; }
            set { _hasContent = value; }
        }

        [DataMember(Name = "entryId")]
        public int EntryId
        {
            get { return _entryId; }
            set { _entryId = value; }
        }

        [DataMember(Name = "id")]
        public int TreeId
        {
            get { return _treeId; }
            set { _treeId = value; }
        }

        [DataMember(Name = "leaf")]
        public bool Leaf
        {
            get { return _leaf; }
            set { _leaf = value; }
        }
    }
}
