/*
 * Stored and JSON form of one mattress sleep report, adding columns to MattressReportBase, which
 * supplies fields such as start_time, end_time and the point and JSON strings filled in by the
 * test helper. sqlite-net maps the properties to columns, and JsonProperty gives the API key
 * names. HasUpload, Bed_Real_Time_Complex_Collection and CalculateDataCompleted have no
 * JsonProperty, so they serialize under their C# names.
 */
using ESleep.DAL;
using Newtonsoft.Json;
using SQLite;

namespace SleepInterventionSystem.DAL
{
    public class MattressReport : MattressReportBase
    {
        /// <summary>
        /// SQLite sets Id on insert; a new report has Id 0 until it is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }
        [JsonProperty(PropertyName = "mattressId")]
        public string mattress_id { get; set; }
        [JsonProperty(PropertyName = "userUuid")]
        public string user_uuid { get; set; }
        /// <summary>
        /// Stored in hours as a float; the test helper fills it from TotalHours, so an interval of
        /// 7 h 30 min gives 7.5.
        /// </summary>
        [JsonProperty(PropertyName = "sleepHour")]
        public float sleep_hour { get; set; }
        /// <summary>
        /// A JSON string; the test helper writes an empty list "[]" here.
        /// </summary>
        [JsonProperty(PropertyName = "statusJson")]
        public string status_json { get; set; }
        /// <summary>
        /// A JSON list of status and accumulated duration pairs, one entry per distinct status.
        /// </summary>
        [JsonProperty(PropertyName = "periodData")]
        public string period_data { get; set; }
        /// <summary>
        /// The averages are whole numbers; the test helper truncates the computed mean with an int
        /// cast.
        /// </summary>
        [JsonProperty(PropertyName = "heartAvg")]
        public int heart_avg { get; set; }
        [JsonProperty(PropertyName = "breathAvg")]
        public int breath_avg { get; set; }
        [JsonProperty(PropertyName = "moveAvg")]
        public int move_avg { get; set; }
        [JsonProperty(PropertyName = "transAvg")]
        public int trans_avg { get; set; }
        [JsonProperty(PropertyName = "coughAvg")]
        public int cough_avg { get; set; }
        public bool HasUpload { get; set; }
        [JsonProperty(PropertyName = "heartMax")]
        public int heart_max { get; set; }
        [JsonProperty(PropertyName = "heartMin")]
        public int heart_min { get; set; }
        [JsonProperty(PropertyName = "fastHeartAvg")]
        public int fast_heart_avg { get; set; }
        [JsonProperty(PropertyName = "slowHeartAvg")]
        public int slow_heart_avg { get; set; }
        [JsonProperty(PropertyName = "mattressVersion")]
        public string mattress_version { get; set; }
        [JsonProperty(PropertyName = "phoneVersion")]
        public string phone_version { get; set; }
        public string Bed_Real_Time_Complex_Collection { get; set; }
        public bool CalculateDataCompleted { get; set; }
    }
}
