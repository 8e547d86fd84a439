/*
 * A plain list of specialty names that serializes as a JSON array.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [CollectionDataContract]
    public class Specialties : List<string>
    {
    }
}
