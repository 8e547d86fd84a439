/*
 * Answers word suggestions, definitions, publication lists and an RSS sample of recent words from
 * reference.json, which every call reads again. Suggest can also match words by sound, using an
 * American Soundex code computed for both the search text and each word. Publications can narrow
 * the list to those the signed-in session's claims name, which it learns through
 * AuthenticationService.CurrentSession.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Syndication;
using System.Text;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class ReferenceService : IReference
    {
        public CollectionResponse<Suggestions> Suggest(int limit, int start, string searchText, int[] publications, bool enablePhonicEnhancedSearch)
        {
            string sound = Soundex(searchText);
            // A null or empty publications array applies no publication filter.
            IEnumerable<Suggestion> matches = ReferenceData.Read().Words
                .Where(w => publications == null || publications.Length == 0 || publications.Contains(w.PublicationId))
                .Where(w => Query.StartsWith(w.Word, searchText) || enablePhonicEnhancedSearch && Soundex(w.Word) == sound)
                .OrderBy(w => w.Word, StringComparer.OrdinalIgnoreCase)
                .Select(w => new Suggestion { Word = w.Word, PublicationId = w.PublicationId });
            return Query.Page<Suggestions, Suggestion>(matches, limit, start);
        }

        public string Lookup(string searchTerm)
        {
            // Exact match ignoring case; the first match wins if several publications share a
            // word, and an unknown word gives null.
            ReferenceWord word = ReferenceData.Read().Words.FirstOrDefault(w => string.Equals(w.Word, searchTerm, StringComparison.OrdinalIgnoreCase));
            return word == null ? null : word.Definition;
        }

        public Publications Publications(bool licensedOnly)
        {
            // With licensedOnly and no signed-in session, no publication passes.
            AuthenticationResponse session = licensedOnly ? AuthenticationService.CurrentSession() : null;
            Publications publications = new Publications();
            // A publication counts as licensed when the session's claims contain its name exactly.
            publications.AddRange(ReferenceData.Read().Publications.Where(p => !licensedOnly || session != null && session.Claims.Contains(p.Name)));
            return publications;
        }

        public Rss20FeedFormatter LatestWords(string publication, int sampleSize, int numberOfWords)
        {
            ReferenceData data = ReferenceData.Read();
            // The publication must match by exact name; an unknown name leaves source null and the
            // feed empty.
            Publication source = data.Publications.FirstOrDefault(p => p.Name == publication);
            Random random = new Random();
            // Takes the sampleSize newest words, shuffles them with random keys, keeps
            // numberOfWords of them and lists those newest first. With sampleSize 10 and
            // numberOfWords 3, the feed holds three random picks from the ten newest. Added is
            // yyyy-MM-dd text, so sorting the strings sorts by date.
            IEnumerable<SyndicationItem> items = data.Words
                .Where(w => source != null && w.PublicationId == source.Id)
                .OrderByDescending(w => w.Added)
                .Take(sampleSize)
                .OrderBy(w => random.Next())
                .Take(numberOfWords)
                .OrderByDescending(w => w.Added)
                .Select(w => new SyndicationItem { Title = new TextSyndicationContent(w.Word), Summary = new TextSyndicationContent(w.Definition), PublishDate = DateTimeOffset.Parse(w.Added, CultureInfo.InvariantCulture) });
            // The feed title is the publication name as given, with no description or link.
            return new Rss20FeedFormatter(new SyndicationFeed(publication, null, null, items));
        }

        /// <summary>
        /// American Soundex: the first letter, then up to three digits for the consonants that follow.
        /// </summary>
        private static string Soundex(string word)
        {
            // One digit for each letter A to Z, looked up by the letter minus 'A'; '0' marks a
            // letter that adds no digit.
            const string codes = "01230120022455012623010202";
            // Anything outside A to Z after upper-casing is dropped, so "O'Neil" is coded as
            // ONEIL.
            string letters = new string((word ?? "").ToUpperInvariant().Where(c => c >= 'A' && c <= 'Z').ToArray());
            // Text with no A to Z letters codes as "", which equals only the code of other
            // letterless text.
            if (letters.Length == 0)
                return "";
            StringBuilder sound = new StringBuilder().Append(letters[0]);
            // The first letter's code seeds last, so a following letter with the same code adds
            // nothing.
            char last = codes[letters[0] - 'A'];
            foreach (char letter in letters.Skip(1))
            {
                char code = codes[letter - 'A'];
                if (code != '0' && code != last)
                    sound.Append(code);
                // H and W leave last unchanged, so one code on both sides of them is written once;
                // other zero-code letters reset last and let a repeat through.
                if (letter != 'H' && letter != 'W')
                    last = code;
            }
            // Pads with zeros and cuts to four characters, so "A" gives "A000".
            return sound.ToString().PadRight(4, '0').Substring(0, 4);
        }
    }

    /// <summary>
    /// App_Data/reference.json: the publications and their words.
    /// </summary>
    [DataContract]
    public class ReferenceData
    {
        [DataMember(Name = "publications")]
        public Publications Publications { get; set; }

        [DataMember(Name = "words")]
        public List<ReferenceWord> Words { get; set; }

        public static ReferenceData Read()
        {
            return Program.ReadData<ReferenceData>("reference.json");
        }
    }

    [DataContract]
    public class ReferenceWord
    {
        [DataMember(Name = "word")]
        public string Word { get; set; }

        /// <summary>
        /// Refers to a Publication by its Id.
        /// </summary>
        [DataMember(Name = "publicationId")]
        public int PublicationId { get; set; }

        [DataMember(Name = "definition")]
        public string Definition { get; set; }

        /// <summary>
        /// The date the word was added, as yyyy-MM-dd.
        /// </summary>
        [DataMember(Name = "added")]
        public string Added { get; set; }
    }
}
