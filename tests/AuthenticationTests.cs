/*
 * Tests the authentication web service and the SOAP claims service through hosts shared by the
 * "Hosts" collection. The session test signs in, reuses the returned AuthCookie for Validate and
 * Status, then signs out and checks that the same cookie is refused. The other tests cover
 * refusals, claim lookups and a body that can't be read.
 */
using System.Net;
using System.ServiceModel;
using BRIRARA.KB.Services.Contracts;
using Xunit;

namespace BRIRARA.KB.Services.Tests
{
    [Collection("Hosts")]
    public class AuthenticationTests
    {
        private static HTTPHelper SignIn(string password)
        {
            // Every sign-in uses the same member and integrator, and only the password varies.
            return HostFixture.Call("Authentication/SignIn", HostFixture.Json(new AuthenticationRequest("jsmith", password, "portal", "portal-passkey")));
        }

        [Fact]
        public void SignInValidateStatusAndSignOutFollowTheSession()
        {
            HTTPHelper signIn = SignIn("jsmith-password");
            Assert.Equal(HttpStatusCode.OK, signIn.StatusCode);
            Assert.NotNull(signIn.AuthCookie);
            AuthenticationResponse response = HostFixture.Read<AuthenticationResponse>(signIn);
            Assert.Equal("jsmith", response.Member.UserName);
            Assert.Equal("95354", response.Member.Profile.Zip);
            // The profile and claims come from the member's record in members.json.
            Assert.Contains("Member", response.Claims);

            Cookie cookie = signIn.AuthCookie;
            HTTPHelper validate = HostFixture.Call("Authentication/Validate", "", cookie);
            Assert.Equal("Jane", HostFixture.Read<AuthenticationResponse>(validate).Member.Profile.FirstName);
            Assert.StartsWith("HTTP/1.1 200", HostFixture.Call("Authentication/Status", "", cookie).StatusLine);
            // These calls pass no cookie argument and still must succeed, so the sign-in helper
            // has to send the session cookie along itself.
            signIn.Request(HostFixture.BaseAddress + "Authentication/Validate", "");
            signIn.Request(HostFixture.BaseAddress + "Authentication/Status", "");
            Assert.Equal(HttpStatusCode.OK, signIn.StatusCode);

            HostFixture.Call("Authentication/SignOut", "", cookie);
            // After SignOut the same cookie value no longer names a session, so Validate answers
            // 401.
            Assert.StartsWith("HTTP/1.1 401", HostFixture.Call("Authentication/Validate", "", cookie).StatusLine);
        }

        [Fact]
        public void WrongPasswordOrNoCookieIsRefused()
        {
            HTTPHelper signIn = SignIn("wrong");
            Assert.StartsWith("HTTP/1.1 401", signIn.StatusLine);
            Assert.Equal(HttpStatusCode.Unauthorized, signIn.StatusCode);
            // A refused SignIn still has a body: the serialized null.
            Assert.Equal("null", signIn.ResponseBody);
            // No Set-Cookie goes out on a refusal.
            Assert.Null(signIn.AuthCookie);
            Assert.StartsWith("HTTP/1.1 401", HostFixture.Call("Authentication/Validate").StatusLine);
            Assert.StartsWith("HTTP/1.1 401", HostFixture.Call("Authentication/Status").StatusLine);
        }

        [Fact]
        public void RetrieveClaimsAnswersOverSoap()
        {
            ChannelFactory<IClaimService> factory = new ChannelFactory<IClaimService>(new BasicHttpBinding(), HostFixture.BaseAddress + "Claims/");
            IClaimService claims = factory.CreateChannel();
            Assert.Equal(new[] { "Member" }, claims.RetrieveClaims("rjones"));
            // An unknown user gets an empty array, not null.
            Assert.Empty(claims.RetrieveClaims("nobody"));
            factory.Close();
        }

        [Fact]
        public void AnUnreadableBodyIsABadRequestAndTheHostLivesOn()
        {
            // userID holds an object where a string is expected, so WCF rejects the body with 400
            // before SignIn runs; the next call shows the host still answers.
            Assert.StartsWith("HTTP/1.1 400", HostFixture.Call("Authentication/SignIn", "{\"userID\":{\"a\":1}}").StatusLine);
            Assert.StartsWith("HTTP/1.1 401", HostFixture.Call("Authentication/Status").StatusLine);
        }
    }
}
