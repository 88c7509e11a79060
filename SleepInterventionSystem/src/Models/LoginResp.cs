/*
 * Holds the user record returned by a login request.
 */
namespace SleepInterventionSystem.Models
{
    public class LoginResp
    {
        public UserInfo user { get; set; }
    }
}
