/*
 * Wraps a user record whose valid_date arrives as a string.
 */
namespace SleepInterventionSystem.Models
{
    public class GetUserInfoResp
    {
        public EUser eUser { get; set; }
    }
    public class EUser {
        public string valid_date { get; set; }
    }
   
}
