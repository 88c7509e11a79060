/*
 * Holds the two values returned when a mobile phone is bound to an account.
 */
namespace SleepInterventionSystem.Models
{
    public class BindMobilePhoneResp
    {
        public string exist_uuid { get; set; }
        public bool has_wechat { get; set; }
    }
}
