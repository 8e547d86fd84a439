using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [Serializable()]
    [DataContract()]
    public class CollectionResponse<T> where T : System.Collections.IEnumerable, new()
    {
        private int _totalEntries;
        private T _entries;

        public CollectionResponse()
        {
            Entries = (default(T) != null) ? default(T) : new T();
        }

        [DataMember(Name = "totalEntries")]
        public int TotalEntries
        {
            get { return _totalEntries; }
            set { _totalEntries = value; }
        }

        [DataMember(Name = "entries")]
        public T Entries
        {
            get { return _entries; }
            set { _entries = value; }
        }
    }
}
