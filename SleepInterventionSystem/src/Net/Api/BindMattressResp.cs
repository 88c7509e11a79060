/*
 * Mattress response types; BindMattressResp adds a coupon_used flag, false by default, to the
 * inherited update field.
 */
namespace SleepInterventionSystem.Net.Api
{
    public class CheckMattressDeviceResp
    {
        public Models.UpdateResp update { get; set; }
    }
    public class BindMattressResp : CheckMattressDeviceResp
    {
        public bool coupon_used { get; set; } = false;
    }
}
