/*
 * Searches physicians.json, read again on each call. It suggests first and last names by prefix,
 * lists specialties, and returns filtered, sorted, paged results. Lookup filters first, sorts the
 * matches, then hands them to Query.Page, so the pages follow the chosen order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class PhysicianService : IPhysician
    {
        /// <summary>
        /// The members that Lookup sorts by, under their wire names.
        /// </summary>
        private static readonly Dictionary<string, Func<PhysicianEntry, string>> sortKeys = new Dictionary<string, Func<PhysicianEntry, string>>
        {
            { "firstName", p => p.FirstName },
            { "lastName", p => p.LastName },
            { "specialty", p => p.Specialty },
            { "city", p => p.City },
            { "state", p => p.State },
            { "zip", p => p.Zip }
        };

        private static PhysicianEntries ReadEntries()
        {
            return Program.ReadData<PhysicianEntries>("physicians.json");
        }

        public string[] SuggestFirstName(string searchText)
        {
            // Query.Distinct compares exactly, so "Ann" and "ann" both appear if both exist.
            return Query.Distinct(ReadEntries().Select(p => p.FirstName).Where(name => Query.StartsWith(name, searchText)));
        }

        public string[] SuggestLastName(string searchText)
        {
            return Query.Distinct(ReadEntries().Select(p => p.LastName).Where(name => Query.StartsWith(name, searchText)));
        }

        public CollectionResponse<PhysicianEntries> Lookup(int limit, int start, string sort, string dir, string firstName, string lastName, string specialty, string states, string city, string zip)
        {
            // states is a comma-separated list, so "CA, ny,," gives ["CA","ny"]; a null or empty
            // list applies no state filter.
            string[] stateCodes = (states ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(code => code.Trim()).ToArray();
            // Names and zip match by prefix, while specialty and city must match whole, all
            // ignoring case; states match any listed code, also ignoring case.
            IEnumerable<PhysicianEntry> matches = ReadEntries().Where(p => Query.StartsWith(p.FirstName, firstName)
                && Query.StartsWith(p.LastName, lastName)
                && Query.StartsWith(p.Zip, zip)
                && Query.Equal(p.Specialty, specialty)
                && Query.Equal(p.City, city)
                && (stateCodes.Length == 0 || stateCodes.Contains(p.State, StringComparer.OrdinalIgnoreCase)));

            Func<PhysicianEntry, string> key;
            // A null or unknown sort name falls back to last name.
            if (!sortKeys.TryGetValue(sort ?? "", out key))
                key = sortKeys["lastName"];
            // Only the exact string "DESC" sorts descending; anything else, "desc" included, sorts
            // ascending. Both orders ignore case.
            matches = dir == "DESC" ? matches.OrderByDescending(key, StringComparer.OrdinalIgnoreCase) : matches.OrderBy(key, StringComparer.OrdinalIgnoreCase);
            return Query.Page<PhysicianEntries, PhysicianEntry>(matches, limit, start);
        }

        public Specialties Specialties()
        {
            Specialties specialties = new Specialties();
            specialties.AddRange(Query.Distinct(ReadEntries().Select(p => p.Specialty)));
            return specialties;
        }
    }
}
