// Stand-in for the app's backend (not the backend itself): one request as the endpoints see it — its
// parameters (query, form or multipart, under the camelCase or snake_case names the callers use), its
// JSON body, its session, and the {code, msg, data} envelope the app's RespBase<T> reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public class Call
    {
        public const int SUCCEED = 1, NOLOGIN = -1, KICKOUT = -2, VCODE = -3, USERNAME = -4, NO_PERMISSION = -9, NEED_PAY = -10, EXIST_MOBILE_PHONE = -12, FAIL = 0;

        public HttpContext Http;
        public Store Store;
        public IFormCollection Form;
        public string Body;

        public static async Task<Call> ReadAsync(HttpContext http, Store store)
        {
            var call = new Call { Http = http, Store = store };
            if (http.Request.HasFormContentType)
                call.Form = await http.Request.ReadFormAsync();
            else if (http.Request.ContentLength > 0 || http.Request.Headers.TransferEncoding.Count > 0)
                call.Body = await new StreamReader(http.Request.Body).ReadToEndAsync();
            return call;
        }

        /// <summary>The first of the given names that the request carries.</summary>
        public string P(params string[] names)
        {
            foreach (var name in names)
            {
                if (Http.Request.Query.TryGetValue(name, out var q)) return q.ToString();
                if (Form != null && Form.TryGetValue(name, out var f)) return f.ToString();
            }
            return null;
        }

        public int? PInt(params string[] names) => int.TryParse(P(names), out var v) ? v : (int?)null;
        public long? PLong(params string[] names) => long.TryParse(P(names), out var v) ? v : (long?)null;

        /// <summary>The address this request came to, e.g. http://127.0.0.1:5080 — what the server's own links point at.</summary>
        public string Self => $"{Http.Request.Scheme}://{Http.Request.Host}";

        /// <summary>The user of the JSESSIONID cookie, or null.</summary>
        public User User
        {
            get
            {
                var id = Http.Request.Cookies["JSESSIONID"];
                if (string.IsNullOrEmpty(id)) return null;
                lock (Store.Lock)
                    return Store.Sessions.TryGetValue(id, out var uuid) && Store.Users.TryGetValue(uuid, out var user) ? user : null;
            }
        }

        /// <summary>The JSESSIONID cookie names a session that a later sign-in of its user ended.</summary>
        public bool Replaced
        {
            get
            {
                var id = Http.Request.Cookies["JSESSIONID"];
                lock (Store.Lock) return !string.IsNullOrEmpty(id) && Store.Replaced.Contains(id);
            }
        }

        public void StartSession(User user)
        {
            string id;
            lock (Store.Lock) id = Store.NewSession(user.Uuid);
            Http.Response.Cookies.Append("JSESSIONID", id, new CookieOptions { Path = "/", HttpOnly = true });
        }

        public static object R(int code, string msg, object data = null) => new Dictionary<string, object> { ["code"] = code, ["msg"] = msg, ["data"] = data };
        public static object Ok(object data = null) => R(SUCCEED, "成功", data);
        public static object NoLogin() => R(NOLOGIN, "登录已失效，请重新登录");

        /// <summary>Replaces {server} in catalogue texts with this server's address.</summary>
        public string Link(string text) => text?.Replace("{server}", Self);

        public JsonElement Json(string file) => JsonDocument.Parse(File.ReadAllText(DataPath(file))).RootElement;

        public static string DataPath(params string[] parts) => Path.Combine(new[] { AppContext.BaseDirectory, "data" }.Concat(parts).ToArray());
    }
}
