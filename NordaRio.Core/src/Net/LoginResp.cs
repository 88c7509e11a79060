/*
 * Payload of login and profile-update replies; a null user clears the stored login.
 */
namespace NordaRio.Core.Net
{
    public class LoginResp
    {
        public UserResp user { get; set; }
    }
}
