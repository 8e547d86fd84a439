/*
 * Calls the physician suggest, lookup and specialty endpoints and checks the filtering, case
 * handling and order of what they return.
 */
using System.Linq;
using BRIRARA.KB.Services.Contracts;
using Xunit;

namespace BRIRARA.KB.Services.Tests
{
    [Collection("Hosts")]
    public class PhysicianTests
    {
        [Fact]
        public void SuggestGivesDistinctNamesStartingWithTheText()
        {
            // "ma" and "JOHN" both match regardless of case. The expected arrays are sorted with
            // no name repeated.
            Assert.Equal(new[] { "Maria", "Mark", "Mary" }, HostFixture.Read<string[]>(HostFixture.Call("Physician/Suggest/FirstName?searchText=ma")));
            Assert.Equal(new[] { "Johns", "Johnson", "Johnston" }, HostFixture.Read<string[]>(HostFixture.Call("Physician/Suggest/LastName?searchText=JOHN")));
        }

        [Fact]
        public void LookupFiltersByStatesAndSortsDescending()
        {
            // States come as one comma-separated string in mixed case. Of 5 matches, only the
            // first 3 by city in descending order come back: Tampa, Miami, Dallas.
            CollectionResponse<PhysicianEntries> found = HostFixture.Read<CollectionResponse<PhysicianEntries>>(HostFixture.Call("Physician/Lookup", "{\"limit\":3,\"start\":0,\"states\":\"tx,FL\",\"sort\":\"city\",\"dir\":\"DESC\"}"));
            Assert.Equal(5, found.TotalEntries);
            Assert.Equal(new[] { "Tampa", "Miami", "Dallas" }, found.Entries.Select(p => p.City));
            // The firstName filter "ma" and the zip filter "9" are expected to narrow the matches
            // to the two last names shown.
            CollectionResponse<PhysicianEntries> byLastName = HostFixture.Read<CollectionResponse<PhysicianEntries>>(HostFixture.Call("Physician/Lookup", "{\"limit\":9,\"start\":0,\"firstName\":\"ma\",\"zip\":\"9\"}"));
            Assert.Equal(new[] { "Johnson", "Johnston" }, byLastName.Entries.Select(p => p.LastName));
        }

        [Fact]
        public void SpecialtiesAreDistinctAndSorted()
        {
            Assert.Equal(new[] { "Cardiology", "Oncology", "Pediatrics", "Radiology" }, HostFixture.Read<string[]>(HostFixture.Call("Physician/Specialties")));
        }
    }
}
