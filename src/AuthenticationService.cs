/*
 * Signs members in against JSON files under App_Data and keeps their sessions in memory, keyed by
 * a random token sent back in the AuthCookie cookie. SignIn checks the member's credentials and
 * the integrator pair, then stores the response under a fresh token. Validate, Status and
 * CurrentSession read that token from the request's Cookie header and look it up in the shared
 * dictionary. SignOut removes it and sends an expired cookie. A refusal sets 401 on the current
 * web response and yields null, so these methods need a current WebOperationContext.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel.Web;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class AuthenticationService : IAuthentication
    {
        private const string CookieName = "AuthCookie";

        /// <summary>
        /// Static, so every service instance and request shares one table, and ConcurrentDictionary
        /// lets sign-ins and look-ups run at the same time. An entry stays until SignOut removes it
        /// or the process ends.
        /// </summary>
        private static readonly ConcurrentDictionary<string, AuthenticationResponse> sessions = new ConcurrentDictionary<string, AuthenticationResponse>();

        public AuthenticationResponse SignIn(string userID, string password, string integratorID, string integratorPasskey)
        {
            // Exact, case-sensitive match on both user ID and password; the first matching member
            // wins, and no match leaves member null.
            Member member = Member.ReadAll().FirstOrDefault(m => m.UserID == userID && m.Password == password);
            // integrators.json is read on every call and the pair must match one entry exactly;
            // this check runs even when the member lookup has already failed.
            bool integrator = Program.ReadData<List<AuthenticationRequest>>("integrators.json")
                .Any(i => i.IntegratorId == integratorID && i.IntegratorPassword == integratorPasskey);
            // Either failure gives the same 401 with a null body, so the caller can't tell which
            // check failed.
            if (member == null || !integrator)
                return Refuse();

            byte[] bytes = new byte[32];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            // BitConverter writes each byte as two uppercase hex digits joined by dashes, so
            // removing the dashes leaves 64 characters; bytes 0A FF become "0AFF".
            string token = BitConverter.ToString(bytes).Replace("-", "");
            AuthenticationResponse response = new AuthenticationResponse { Member = member.Entry, Claims = member.Claims };
            // Each sign-in adds a new entry, even for the same member.
            sessions[token] = response;
            // path=/ makes the browser send the cookie to every service under the base address,
            // not only to Authentication/.
            SetCookie(token + "; path=/");
            return response;
        }

        public AuthenticationResponse Validate()
        {
            return CurrentSession() ?? Refuse();
        }

        public void Status()
        {
            // Status has no body, so only the status code answers: 200 by default, or 401.
            if (CurrentSession() == null)
                Refuse();
        }

        public void SignOut()
        {
            AuthenticationResponse ended;
            string token = SessionToken();
            if (token != null)
                sessions.TryRemove(token, out ended);
            // The expiry date lies in the past, so the browser drops its copy, even when no token
            // or an unknown token was sent.
            SetCookie("; expires=Thu, 01 Jan 1970 00:00:00 GMT; path=/");
        }

        /// <summary>
        /// The session that the request's AuthCookie names, or null.
        /// </summary>
        public static AuthenticationResponse CurrentSession()
        {
            AuthenticationResponse response;
            string token = SessionToken();
            // A missing cookie and a token this process never issued both give null, and a restart
            // forgets all tokens.
            return token != null && sessions.TryGetValue(token, out response) ? response : null;
        }

        private static string SessionToken()
        {
            string header = WebOperationContext.Current.IncomingRequest.Headers[HttpRequestHeader.Cookie] ?? "";
            // The header holds name=value pairs separated by semicolons, and the first AuthCookie
            // pair wins; for "a=1; AuthCookie=0AFF" the result is "0AFF".
            return header.Split(';').Select(c => c.Trim())
                .Where(c => c.StartsWith(CookieName + "="))
                .Select(c => c.Substring(CookieName.Length + 1))
                .FirstOrDefault();
        }

        private static void SetCookie(string value)
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add(HttpResponseHeader.SetCookie, CookieName + "=" + value);
        }

        private static AuthenticationResponse Refuse()
        {
            WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
            return null;
        }
    }

    /// <summary>
    /// A member as App_Data/members.json keeps it.
    /// </summary>
    [DataContract]
    public class Member
    {
        [DataMember(Name = "userID")]
        public string UserID { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "claims")]
        public string[] Claims { get; set; }

        /// <summary>
        /// Only Entry and Claims go into the AuthenticationResponse that SignIn builds, so UserID
        /// and Password are not sent to the client.
        /// </summary>
        [DataMember(Name = "member")]
        public MembershipUserEntry Entry { get; set; }

        public static List<Member> ReadAll()
        {
            return Program.ReadData<List<Member>>("members.json");
        }
    }
}
