using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace BRIRARA.KB.Services.Contracts
{
    [Serializable()]
    [DataContractAttribute(Name = "chapter")]
    public class Chapter
    {
        private int _id;
        private string _description;
        private List<Major> _majors;
        private int _entryId;
        private int _treeId;
        private bool _hasContent;

        [DataMember(Name = "chapterId")]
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

        [DataMember(Name = "children")]
        public List<Major> Majors
        {
            get { return _majors; }
            set { _majors = value; }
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

        [DataMember(Name = "hasContent")]
        public bool HasContent
        {
            get { return _hasContent; }
            set { _hasContent = value; }
        }

        [DataMember(Name = "leaf")]
        public bool Leaf
        {
            get
            {
                if (Majors == null || Majors.Count == 0)
                    return true;
                else
                    return false;
            }
            set
            {
                // default get only property
            }
        }

        [DataMember(Name = "singleClickExpand")]
        private bool SingleClickExpand
        {
            get
            {
                if (Majors == null || Majors.Count == 0)
                    return false;
                else
                    return true;
            }
            set
            {
                // default get only property
            }
        }
    }
}
