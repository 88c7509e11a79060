/*
 * Response payload with one lowercase url string property.
 */
namespace SleepInterventionSystem.Models
{
    public class GetActivityResp
    {
        public string url { get; set; }
    }
}
