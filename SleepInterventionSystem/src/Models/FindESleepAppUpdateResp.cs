/*
 * Describes the reply to an app update check: a success flag plus one update record. The record's
 * date is a raw long and is_force an int, so callers convert or compare these values themselves.
 */
namespace SleepInterventionSystem.Models
{
    public class FindESleepAppUpdateResp
    {
        public bool success { get; set; }

        public UpdateResp update { get; set; }
    }

    public class UpdateResp
    {
        public int id { get; set; }

        public string device_code { get; set; }

        public string tenant_type { get; set; }

        public int update_type { get; set; }

        public string memo { get; set; }

        public long date { get; set; }

        public bool enabled { get; set; }

        public string version { get; set; }

        public string url { get; set; }

        public int is_force { get; set; }
    }
}
