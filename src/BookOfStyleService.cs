/*
 * Serves the style book from App_Data/BookOfStyle. TableOfContents.json holds the section tree,
 * and each entry's HTML is a file named by its numeric entry id. TableOfContents returns the tree
 * serialized again as JSON, Lookup returns one entry's HTML or a 404, and Search walks the tree's
 * four levels and keeps the nodes whose description or HTML contains the term. Every call reads
 * the files again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.Text;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class BookOfStyleService : IBookOfStyle
    {
        private static List<Section> ReadTree()
        {
            return Program.ReadData<List<Section>>(Path.Combine("BookOfStyle", "TableOfContents.json"));
        }

        /// <summary>
        /// The HTML of an entry, or null when it has none.
        /// </summary>
        private static string EntryHtml(int entryId)
        {
            // Entry 104 maps to App_Data/BookOfStyle/104.html.
            string path = Program.DataPath(Path.Combine("BookOfStyle", entryId + ".html"));
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public Stream TableOfContents()
        {
            MemoryStream stream = new MemoryStream();
            new DataContractJsonSerializer(typeof(List<Section>)).WriteObject(stream, ReadTree());
            // Rewinds the stream so WCF sends the JSON from its start instead of an empty body.
            stream.Position = 0;
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json";
            return stream;
        }

        public Stream Lookup(string entryId)
        {
            int id;
            // A non-numeric id and a missing file both end as null, so both give 404.
            string html = int.TryParse(entryId, out id) ? EntryHtml(id) : null;
            if (html == null)
            {
                WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
                return null;
            }
            WebOperationContext.Current.OutgoingResponse.ContentType = "text/html";
            // The HTML goes out as raw UTF-8 bytes under text/html, not wrapped in JSON.
            return new MemoryStream(Encoding.UTF8.GetBytes(html));
        }

        public SearchResult[] Search(string searchTerm)
        {
            List<SearchResult> nodes = new List<SearchResult>();
            foreach (Section section in ReadTree())
            {
                nodes.Add(new SearchResult { EntryId = section.EntryId, Description = section.Description });
                foreach (Chapter chapter in section.Chapters)
                {
                    nodes.Add(new SearchResult { EntryId = chapter.EntryId, Description = chapter.Description });
                    // A chapter with no Majors list is passed over.
                    foreach (Major major in chapter.Majors ?? new List<Major>())
                    {
                        nodes.Add(new SearchResult { EntryId = major.EntryId, Description = major.Description });
                        nodes.AddRange(major.Minors.Select(minor => new SearchResult { EntryId = minor.EntryId, Description = minor.Description }));
                    }
                }
            }
            // An empty term matches every node. Otherwise, a node whose description misses the
            // term has its HTML file read, and a node with no file gives null, which Contains
            // treats as empty. Results keep tree order: each section, then its chapters, majors
            // and minors.
            return nodes.Where(node => Query.Contains(node.Description, searchTerm) || Query.Contains(EntryHtml(node.EntryId), searchTerm)).ToArray();
        }
    }
}
