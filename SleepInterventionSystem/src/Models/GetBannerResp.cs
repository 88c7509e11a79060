/*
 * Response wrapping a list of NotificationPopupInfo items, referred to here through the Resp
 * alias.
 */
using Resp = SleepInterventionSystem.ViewModels.NotificationPopupInfo;

namespace SleepInterventionSystem.Models
{
    public class GetBannerResp
    {
        public System.Collections.Generic.List<Resp> list { get; set; }
    }
}
