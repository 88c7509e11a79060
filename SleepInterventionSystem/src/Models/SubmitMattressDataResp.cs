/*
 * Holds the report id returned after mattress data is submitted.
 */
namespace SleepInterventionSystem.Models
{
    public class SubmitMattressDataResp
    {
        public long report_id { get; set; }
    }
}
