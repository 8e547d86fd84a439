using System.Runtime.Serialization;

namespace BRIRARA.KB.Services.Contracts
{
    [DataContract]
    public class AuthenticationRequest
    {
        [DataMember(Name = "userID", Order = 1)]
        public string Username { get; set; }

        [DataMember(Name = "password", Order = 2)]
        public string Password { get; set; }

        [DataMember(Name = "integratorID", Order = 3)]
        public string IntegratorId { get; set; }

        [DataMember(Name = "integratorPasskey", Order = 4)]
        public string IntegratorPassword { get; set; }

        public AuthenticationRequest(string httpUserId, string httpPassword, string httpIntegratorID, string httpIntegratorPasskey)
        {
            Username = httpUserId;
            Password = httpPassword;
            IntegratorId = httpIntegratorID;
            IntegratorPassword = httpIntegratorPasskey;
        }

        public AuthenticationRequest()
        {
        }
    }
}
