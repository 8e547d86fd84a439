using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace BRIRARA.KB.Services.Contracts
{
    [Serializable()]
    [DataContractAttribute()]
    public class LookupResponse
    {
        private int _totalPhysicians;
        private PhysicianEntries _physicianEntries;

        public LookupResponse()
        {
            PhysicianEntries = new PhysicianEntries();
        }

        [DataMember(Name = "totalCount")]
        public int TotalPhysicians
        {
            get { return _totalPhysicians; }
            set { _totalPhysicians = value; }
        }

        [DataMember(Name = "physicians")]
        public PhysicianEntries PhysicianEntries
        {
            get { return _physicianEntries; }
            set { _physicianEntries = value; }
        }
    }

    [Serializable()]
    [CollectionDataContractAttribute]
    public class PhysicianEntries : List<PhysicianEntry>
    {
    }
}
