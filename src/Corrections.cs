using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BRIRARA.KB.Services.Contracts
{
    [Serializable]
    [CollectionDataContract(Name = "Corrections", Namespace = "urn:benchmarkkb")]
    public class Corrections : List<Correction>
    {
        private long totalTimeToExecute;
        [DataMember(Name = "TotalTimeToExecute")]
        public long TotalTimeToExecute
        {
            get { return totalTimeToExecute; }
            set { totalTimeToExecute = value; }
        }
    }

    [Serializable]
    [DataContract(Name = "Correction", Namespace = "urn:benchmarkkb")]
    public class Correction
    {
        private WordSuggestions _wordSuggestions;
        private WordLocations _wordLocations;
        private string _word;

        public Correction()
        {
            this.WordSuggestions = new WordSuggestions();
            this.WordLocations = new WordLocations();
        }

        [DataMember(Name = "WordSuggestions", Order = 2)]
        public WordSuggestions WordSuggestions
        {
            get { return _wordSuggestions; }
            set { _wordSuggestions = value; }
        }

        [DataMember(Name = "WordLocations", Order = 1)]
        public WordLocations WordLocations
        {
            get { return _wordLocations; }
            set { _wordLocations = value; }
        }

        [DataMember(Name = "Word", Order = 0)]
        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }
    }

    [Serializable]
    [CollectionDataContract(Name = "WordLocations", Namespace = "urn:benchmarkkb")]
    public class WordLocations : List<WordLocation>
    {
        public void Add(WordLocation WordLocation)
        {
            base.Add(WordLocation);
        }
    }

    [Serializable]
    [DataContract(Name = "WordLocation", Namespace = "urn:benchmarkkb")]
    public class WordLocation
    {
        private int _location;
        private bool _capitalized;

        [DataMember(Name = "Location", Order = 0)]
        public int Location
        {
            get { return _location; }
            set { _location = value; }
        }

        [DataMember(Name = "Capitalized", Order = 1)]
        public bool Capitalized
        {
            get { return _capitalized; }
            set { _capitalized = value; }
        }
    }

    [Serializable]
    [CollectionDataContract(Name = "WordSuggestions", Namespace = "urn:benchmarkkb")]
    public class WordSuggestions : List<WordSuggestion>
    {
        Dictionary<string, WordSuggestion> quickLookup = new Dictionary<string, WordSuggestion>();

        public void Add(WordSuggestion WordSuggestion)
        {
            if (quickLookup.ContainsKey(WordSuggestion.Word))
                return;

            quickLookup.Add(WordSuggestion.Word, WordSuggestion);

                base.Add(WordSuggestion);
        }

        public bool Contains(string word)
        {
            if (quickLookup.ContainsKey(word))
                return true;
            else
                return false;
        }
    }

    [Serializable]
    [DataContract(Name = "WordSuggestion", Namespace = "urn:benchmarkkb")]
    public class WordSuggestion
    {
        private string _word;
        private int _editDistance;

        [DataMember(Name = "Word", Order = 0)]
        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }

        [DataMember(Name = "EditDistance", Order = 1)]
        public int EditDistance
        {
            get { return _editDistance; }
            set { _editDistance = value; }
        }
    }
    }
