/*
 * Checks text against dictionary.txt, which holds one word per line and is read again on each
 * call. Each unknown word is reported once, with every position where it occurs and the dictionary
 * words within two edits of it. The milliseconds spent, dictionary reading included, go into
 * TotalTimeToExecute.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class SpellingService : ISpelling
    {
        public Corrections Check(string text)
        {
            Stopwatch timer = Stopwatch.StartNew();
            string[] words = File.ReadAllLines(Program.DataPath("dictionary.txt")).Where(line => line.Length > 0).ToArray();
            // Membership ignores case, so "The" passes if "the" is listed.
            HashSet<string> known = new HashSet<string>(words, StringComparer.OrdinalIgnoreCase);
            // Keyed ignoring case, so "Teh" and "teh" share one Correction and its suggestions and
            // collect both positions.
            Dictionary<string, Correction> found = new Dictionary<string, Correction>(StringComparer.OrdinalIgnoreCase);
            Corrections corrections = new Corrections();

            // A word is a run of letters and apostrophes, so "don't" is one word while digits,
            // hyphens and spaces split words.
            foreach (Match match in Regex.Matches(text ?? "", @"[\p{L}']+"))
            {
                if (known.Contains(match.Value))
                    continue;
                Correction correction;
                if (!found.TryGetValue(match.Value, out correction))
                {
                    correction = new Correction { Word = match.Value };
                    string unknown = match.Value.ToLowerInvariant();
                    // Compares in lower case with every dictionary word and keeps those at
                    // distance 2 or less, nearest first; OrderBy is stable, so dictionary order
                    // breaks ties.
                    foreach (WordSuggestion suggestion in words
                        .Select(word => new WordSuggestion { Word = word, EditDistance = Levenshtein(unknown, word.ToLowerInvariant()) })
                        .Where(suggestion => suggestion.EditDistance <= 2)
                        .OrderBy(suggestion => suggestion.EditDistance))
                        correction.WordSuggestions.Add(suggestion);
                    found.Add(match.Value, correction);
                    corrections.Add(correction);
                }
                // Location is the character offset in text; Capitalized looks at the first letter
                // only.
                correction.WordLocations.Add(new WordLocation { Location = match.Index, Capitalized = char.IsUpper(match.Value[0]) });
            }

            corrections.TotalTimeToExecute = timer.ElapsedMilliseconds;
            return corrections;
        }

        /// <summary>
        /// Two-row dynamic programming: after row i, previous[j] is the distance between the first
        /// i letters of a and the first j letters of b. For "cat" and "cut" the result is 1, one
        /// substitution.
        /// </summary>
        private static int Levenshtein(string a, string b)
        {
            int[] previous = Enumerable.Range(0, b.Length + 1).ToArray();
            for (int i = 1; i <= a.Length; i++)
            {
                int[] current = new int[b.Length + 1];
                current[0] = i;
                for (int j = 1; j <= b.Length; j++)
                    current[j] = Math.Min(Math.Min(current[j - 1], previous[j]) + 1, previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
                previous = current;
            }
            return previous[b.Length];
        }
    }
}
