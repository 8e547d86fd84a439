/*
 * Posts text to the spelling checker and checks the corrections it returns for a repeated
 * misspelling and for correct text.
 */
using System.Linq;
using BRIRARA.KB.Services.Contracts;
using Xunit;

namespace BRIRARA.KB.Services.Tests
{
    [Collection("Hosts")]
    public class SpellingTests
    {
        private static Correction[] Check(string text)
        {
            // The text is spliced into the JSON unescaped, so test texts must not contain quotes
            // or backslashes.
            return HostFixture.Read<Correction[]>(HostFixture.Call("Spelling/Check", "{\"text\":\"" + text + "\"}"));
        }

        [Fact]
        public void ARepeatedMisspellingGivesOneCorrectionWithItsLocationsAndNearestSuggestions()
        {
            Correction correction = Assert.Single(Check("Dayly dose, then dayly."));
            Assert.Equal("Dayly", correction.Word);
            // Locations are character offsets. "Dayly dose, then " is 17 characters long, so the
            // second occurrence starts at 17.
            Assert.Equal(new[] { 0, 17 }, correction.WordLocations.Select(l => l.Location));
            Assert.Equal(new[] { true, false }, correction.WordLocations.Select(l => l.Capitalized));
            // Suggestions are ordered by edit distance: "daily" is one change away and "day" two.
            Assert.Equal(new[] { "daily:1", "day:2" }, correction.WordSuggestions.Select(s => s.Word + ":" + s.EditDistance));
        }

        [Fact]
        public void AKnownTextGivesNoCorrections()
        {
            Assert.Empty(Check("The patient was in mild pain"));
        }
    }
}
