/*
 * Posts JSON paging and filter bodies to the list endpoints and checks the CollectionResponse they
 * send back. Plain GET-style calls read the category lists as string arrays.
 */
using System.Linq;
using BRIRARA.KB.Services.Contracts;
using Xunit;

namespace BRIRARA.KB.Services.Tests
{
    [Collection("Hosts")]
    public class ListServiceTests
    {
        [Fact]
        public void QAlertPagesFromStartAndPastTheEnd()
        {
            // With limit 2 and start 1 the test expects ids 2 and 3, so start counts entries
            // skipped from the front. TotalEntries still reports all 5 entries, not the page size.
            CollectionResponse<QAlertEntries> middle = HostFixture.Read<CollectionResponse<QAlertEntries>>(HostFixture.Call("Grammar/QAlert", "{\"limit\":2,\"start\":1}"));
            Assert.Equal(5, middle.TotalEntries);
            Assert.Equal(new[] { 2, 3 }, middle.Entries.Select(e => e.Id));
            // A start of 9 lies past all 5 entries. It is expected to give an empty page with the
            // same total rather than an error.
            CollectionResponse<QAlertEntries> past = HostFixture.Read<CollectionResponse<QAlertEntries>>(HostFixture.Call("Grammar/QAlert", "{\"limit\":2,\"start\":9}"));
            Assert.Equal(5, past.TotalEntries);
            Assert.Empty(past.Entries);
        }

        [Fact]
        public void KBFaqLookupFiltersIgnoringCaseAndSkipsEmptyFilters()
        {
            // "account" and "PASSWORD" differ in case from the stored data and still match. The
            // empty answer filter must be skipped rather than demand an empty answer, or nothing
            // would be found.
            CollectionResponse<KBFaqEntries> found = HostFixture.Read<CollectionResponse<KBFaqEntries>>(HostFixture.Call("KBFaq/Lookup", "{\"limit\":10,\"start\":0,\"category\":\"account\",\"question\":\"PASSWORD\",\"answer\":\"\"}"));
            Assert.Equal(1, Assert.Single(found.Entries).Id);
            Assert.Equal(new[] { "Account", "Searching" }, HostFixture.Read<string[]>(HostFixture.Call("KBFaq/Categories")));
        }

        [Fact]
        public void NormalLabValueLookupAndCategories()
        {
            // The lower-case subCategory matches "Complete blood count", and "HEMO" is expected to
            // pick out entries 1 and 2.
            CollectionResponse<NormalLabValueEntries> found = HostFixture.Read<CollectionResponse<NormalLabValueEntries>>(HostFixture.Call("NormalLabValue/Lookup", "{\"limit\":10,\"start\":0,\"subCategory\":\"complete blood count\",\"searchText\":\"HEMO\"}"));
            Assert.Equal(new[] { 1, 2 }, found.Entries.Select(e => e.Id));
            Assert.Equal(new[] { "Chemistry", "Hematology" }, HostFixture.Read<string[]>(HostFixture.Call("NormalLabValue/Categories")));
            Assert.Equal(new[] { "Coagulation", "Complete blood count" }, HostFixture.Read<string[]>(HostFixture.Call("NormalLabValue/SubCategories?category=Hematology")));
            // An unknown category gives an empty array, not an error.
            Assert.Empty(HostFixture.Read<string[]>(HostFixture.Call("NormalLabValue/SubCategories?category=Unknown")));
        }
    }
}
