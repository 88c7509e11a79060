/*
 * Holds the duration value returned after monitor data is submitted.
 */
namespace SleepInterventionSystem.Models
{
    public class SubmitMonitorDataResp
    {
        public int duration { get; set; }
    }
}
