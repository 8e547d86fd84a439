/*
 * Exercises the reference endpoints: word suggestions, with and without phonic matching and
 * limited to chosen publications, and definition lookup. It also checks publication listing before
 * and after a sign-in, and the latest-words feed. That feed comes back as a JSON string holding
 * XML, which the test parses and inspects.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using BRIRARA.KB.Services.Contracts;
using Xunit;

namespace BRIRARA.KB.Services.Tests
{
    [Collection("Hosts")]
    public class ReferenceTests
    {
        /// <summary>
        /// Posts the body to Reference/Suggest and keeps only the suggested words, in the order the
        /// service sends them.
        /// </summary>
        private static string[] Suggest(string body)
        {
            return HostFixture.Read<CollectionResponse<Suggestions>>(HostFixture.Call("Reference/Suggest", body)).Entries.Select(s => s.Word).ToArray();
        }

        [Fact]
        public void SuggestMatchesTheStartAndWithPhonicSearchTheSound()
        {
            Assert.Equal(new[] { "ileum" }, Suggest("{\"limit\":10,\"start\":0,\"searchText\":\"ILE\"}"));
            // With the phonic flag set, "ileum" also brings back "ilium", which a plain prefix
            // match would not.
            Assert.Equal(new[] { "ileum", "ilium" }, Suggest("{\"limit\":10,\"start\":0,\"searchText\":\"ileum\",\"enablePhonicEnhancedSearch\":true}"));
            // Restricting to publication 2 limits the matches for "a" to that publication's words.
            Assert.Equal(new[] { "acetaminophen", "amoxicillin", "atenolol" }, Suggest("{\"limit\":10,\"start\":0,\"searchText\":\"a\",\"publications\":[2]}"));
        }

        [Fact]
        public void LookupGivesTheDefinitionOrNull()
        {
            Assert.Equal("The upper part of the hip bone.", HostFixture.Read<string>(HostFixture.Call("Reference/Lookup?searchTerm=ILIUM")));
            // An unknown term comes back as JSON null, which reads back as a null string.
            Assert.Null(HostFixture.Read<string>(HostFixture.Call("Reference/Lookup?searchTerm=unknown")));
        }

        [Fact]
        public void LicensedPublicationsFollowTheSignedInMembersClaims()
        {
            // Unlicensed listing gives all 3 publications. A signed-out licensed listing is empty,
            // and a value that is not a boolean yields HTTP 400.
            Assert.Equal(3, HostFixture.Read<Publications>(HostFixture.Call("Reference/Publications?licensedOnly=false")).Count);
            Assert.Empty(HostFixture.Read<Publications>(HostFixture.Call("Reference/Publications?licensedOnly=true")));
            Assert.StartsWith("HTTP/1.1 400", HostFixture.Call("Reference/Publications?licensedOnly=maybe").StatusLine);

            HTTPHelper signIn = HostFixture.Call("Authentication/SignIn", HostFixture.Json(new AuthenticationRequest("jsmith", "jsmith-password", "portal", "portal-passkey")));
            // The cookie from the sign-in reply carries the member's claims, which decide the two
            // licensed publications expected here.
            Publications licensed = HostFixture.Read<Publications>(HostFixture.Call("Reference/Publications?licensedOnly=true", "", signIn.AuthCookie));
            Assert.Equal(new[] { "Medical Dictionary", "Drug Reference" }, licensed.Select(p => p.Name));
        }

        [Fact]
        public void LatestWordsPicksAmongTheNewestNewestFirst()
        {
            // sampleSize 3 and numberOfWords 2 ask for two words drawn from the three newest.
            XElement channel = XElement.Parse(HostFixture.Read<string>(HostFixture.Call("Reference/LatestWords?publication=Medical%20Dictionary&sampleSize=3&numberOfWords=2"))).Element("channel");
            Assert.Equal("Medical Dictionary", channel.Element("title").Value);
            XElement[] items = channel.Elements("item").ToArray();
            Assert.Equal(2, items.Length);
            // Subset is used because which two of the three newest words are picked is not fixed.
            Assert.Subset(new[] { "tachycardia", "peroneal", "perineal" }.ToHashSet(), items.Select(i => i.Element("title").Value).ToHashSet());
            // The first item's pubDate must be later, so the feed is newest first.
            Assert.True(DateTimeOffset.Parse(items[0].Element("pubDate").Value) > DateTimeOffset.Parse(items[1].Element("pubDate").Value));
        }
    }
}
