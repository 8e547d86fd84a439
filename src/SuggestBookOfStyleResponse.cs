using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BRIRARA.KB.Services.Contracts
{
    [DataContract()]
    public class SuggestBookOfStyleResponse
    {
        private int _totalSuggestions;
        private BookOfStyleSuggestions _searchTerms;

        public SuggestBookOfStyleResponse()
        {
            SearchTerms = new BookOfStyleSuggestions();
        }

        [DataMember(Name = "totalCount")]
        public int TotalSuggestions
        {
            get { return _totalSuggestions; }
            set { _totalSuggestions = value; }
        }

        [DataMember(Name = "suggestions")]
        public BookOfStyleSuggestions SearchTerms
        {
            get { return _searchTerms; }
            set { _searchTerms = value; }
        }
    }

    [CollectionDataContract()]
    public class BookOfStyleSuggestions : List<BookOfStyleSuggestion>
    {
    }

    [DataContract()]
    public class BookOfStyleSuggestion
    {
        private int _id;
        private string _searchTerm;

        [DataMember(Name = "id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember(Name = "searchTerm")]
        public string SearchTerm
        {
            get { return _searchTerm; }
            set { _searchTerm = value; }
        }
    }
}
