using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [DataContract(Name = "SignInResult")]
    public class AuthenticationResponse
    {
        [DataMember(Name = "member", Order = 1)]
        public MembershipUserEntry Member { get; set; }
        
        [DataMember(Name = "cliams", Order = 0)]
        public string[] Claims { get; set; }
    }
}
