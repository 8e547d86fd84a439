/*
 * The member data that SignIn returns: a user name and a profile, under the JSON keys userName and
 * profile.
 */
using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [DataContract]
    public class MembershipUserEntry
    {
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "profile")]
        public BriraraProfile Profile { get; set; }
    }
}
