/*
 * One user record as stored by sqlite-net and exchanged as JSON: columns take the snake_case
 * property names, while JsonProperty maps each to a camelCase key.
 */
using Newtonsoft.Json;
using SQLite;

namespace SleepInterventionSystem.DAL
{
    public class AppUserRecord
    {
        /// <summary>
        /// SQLite assigns Id on insert; it has no JsonProperty, so it serializes as "Id".
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }
        [JsonProperty(PropertyName = "userUuid")]
        public string user_uuid { get; set; }
        [JsonProperty(PropertyName = "sleepType")]
        public long sleep_type { get; set; }
        [JsonProperty(PropertyName = "startTime")]
        public long start_time { get; set; }
        [JsonProperty(PropertyName = "userTime")]
        public long user_time { get; set; }
        [JsonProperty(PropertyName = "schemeList")]
        public string scheme_list { get; set; }
    }
}
