/*
 * Holds a base access token and whether the request succeeded.
 */
namespace SleepInterventionSystem.Models
{
    public class GetBaseAccessTokenResp
    {
        public string base_access_token { get; set; }
        public bool success { get; set; }
    }
}
