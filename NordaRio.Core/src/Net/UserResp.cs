/*
 * The user record as the server returns it inside LoginResp. UserController copies only the uuid,
 * names, logo, gender, birth date, phone, location and education into the local UserInfo row; the
 * other fields are not stored.
 */
using NordaRio.Core.DAL;

namespace NordaRio.Core.Net
{
    public class UserResp
    {
        public string uuid { get; set; }

        public string nick_name { get; set; }

        public string user_name { get; set; }

        public string user_pwd { get; set; }

        public string user_logo { get; set; }

        /// <summary>
        /// A null value becomes Unknown when copied.
        /// </summary>
        public Gender? user_gender { get; set; }

        /// <summary>
        /// Unix seconds, read by TimeConverter.ConvertSecondsToDateTime; null becomes DateTime's
        /// default.
        /// </summary>
        public long? user_birth { get; set; }

        public string real_name { get; set; }

        public string user_phone { get; set; }

        public string user_id_card { get; set; }

        /// <summary>
        /// Holds either a numeric UserLocation code, which AddressHelper turns into text, or plain
        /// text that is stored as it is.
        /// </summary>
        public string user_location { get; set; }

        public string user_education { get; set; }

        public long? tenant_id { get; set; }

        public string bind_account { get; set; }

        public string channel_id { get; set; }

        public long? channel_time { get; set; }

        public string open_id { get; set; }

        public string union_id { get; set; }

        public string mini_openid { get; set; }

        public string app_openid { get; set; }

        public string country { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public int? follow_status { get; set; }

        public bool? enabled { get; set; }

        public long? create_date { get; set; }

        public int? permission { get; set; }

        public string phone_sys { get; set; }

        public string phone_version { get; set; }

        public string phone_brand { get; set; }

        public string phone_model { get; set; }

        public string phone_imei { get; set; }

        public long? createDate { get; set; }

        public int? age { get; set; }

        public long? valid_date { get; set; }
    }
}
