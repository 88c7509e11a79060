/*
 * A log request whose user_uuid is serialized under the JSON name "usrUuid".
 */
using Newtonsoft.Json;

namespace SleepInterventionSystem.Models
{
    public class InsertAppLogReq
    {
        [JsonProperty(PropertyName = "usrUuid")]
        public string user_uuid { get; set; }
        public string error { get; set; }
    }
}
