/*
 * Returns a member's claims from members.json by exact user ID, or an empty array for an unknown
 * user.
 */
using System.Linq;
using BRIRARA.KB.Services.Contracts;

namespace BRIRARA.KB.Services
{
    public class ClaimService : IClaimService
    {
        public string[] RetrieveClaims(string userID)
        {
            Member member = Member.ReadAll().FirstOrDefault(m => m.UserID == userID);
            return member == null ? new string[0] : member.Claims;
        }
    }
}
