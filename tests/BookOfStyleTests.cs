/*
 * Checks the style book service against its test data: the shape of the table of contents, entry
 * lookup by id, and search over descriptions and entry HTML.
 */
using System.Linq;
using System.Xml.Linq;
using BRIRARA.KB.Services.Contracts;
using Xunit;

namespace BRIRARA.KB.Services.Tests
{
    [Collection("Hosts")]
    public class BookOfStyleTests
    {
        [Fact]
        public void TableOfContentsComputesLeafAndSingleClickExpand()
        {
            // The test data has two sections: the first has children, so it is no leaf and expands
            // on a single click, while the second is a leaf and does not.
            XElement[] sections = HostFixture.Xml(HostFixture.Call("BookOfStyle/TableOfContents", "{}")).Elements("item").ToArray();
            Assert.Equal(2, sections.Length);
            Assert.Equal("false", sections[0].Element("leaf").Value);
            Assert.Equal("true", sections[0].Element("singleClickExpand").Value);
            Assert.Equal("true", sections[1].Element("leaf").Value);
            Assert.Equal("false", sections[1].Element("singleClickExpand").Value);
            // The first chapter's first major has no children, and its icon class marks it as a
            // leaf node.
            XElement major = sections[0].Element("children").Element("item").Element("children").Element("item");
            Assert.Equal("content-node-leaf", major.Element("iconCls").Value);
            // A Chapter built with no children serializes as a leaf.
            Assert.Contains("\"leaf\":true", HostFixture.Json(new Chapter()));
        }

        [Fact]
        public void LookupAnswersTheEntryHtmlOr404()
        {
            HTTPHelper lookup = HostFixture.Call("BookOfStyle/Lookup?entryId=104");
            Assert.StartsWith("<h1>Trailing zeros</h1>", lookup.ResponseBody);
            Assert.Contains("Content-Type: text/html", lookup.Headers);
            // A missing id and a non-numeric id both give 404.
            Assert.StartsWith("HTTP/1.1 404", HostFixture.Call("BookOfStyle/Lookup?entryId=999").StatusLine);
            Assert.StartsWith("HTTP/1.1 404", HostFixture.Call("BookOfStyle/Lookup?entryId=x").StatusLine);
        }

        [Fact]
        public void SearchMatchesTextOrEntryHtmlIgnoringCase()
        {
            // An upper-case term still matches lower-case text; entries 104 and 106 are found
            // through their HTML and come back in tree order.
            SearchResult[] byHtml = HostFixture.Read<SearchResult[]>(HostFixture.Call("BookOfStyle/Search", "{\"searchTerm\":\"DECIMAL\"}"));
            Assert.Equal(new[] { 104, 106 }, byHtml.Select(r => r.EntryId));
            SearchResult[] byText = HostFixture.Read<SearchResult[]>(HostFixture.Call("BookOfStyle/Search", "{\"searchTerm\":\"units of\"}"));
            // The phrase matches exactly one description.
            Assert.Equal("Units of measure", Assert.Single(byText).Description);
        }
    }
}
