// Stand-in for the app's backend (not the backend itself): the in-memory state of the small replacement server
// (users, sessions, SMS codes, mattresses, reports, records, coupons, orders, plan progress, forms sent from its pages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public class User
    {
        public string Uuid;
        public string Phone;
        public string NickName;
        public string UserName;
        public int? Gender;
        public long? Birth;
        public string Location;
        public string OpenId;
        public long CreateDate;
        /// <summary>Membership expiry (local date); null = never had one.</summary>
        public DateTime? ValidDate;
        public HashSet<string> Plans = new HashSet<string>();
        public HashSet<string> FinishedTasks = new HashSet<string>();

        public object ToJson() => new Dictionary<string, object>
        {
            ["uuid"] = Uuid,
            ["user_name"] = UserName,
            ["nick_name"] = NickName,
            ["user_logo"] = null,
            ["user_gender"] = Gender,
            ["user_birth"] = Birth,
            ["user_phone"] = Phone,
            ["user_location"] = Location,
            ["user_education"] = null,
            ["app_openid"] = OpenId,
            ["enabled"] = true,
            ["create_date"] = CreateDate,
            ["valid_date"] = ValidDate.HasValue ? new DateTimeOffset(ValidDate.Value).ToUnixTimeMilliseconds() : (long?)null,
        };
    }

    public class Mattress
    {
        public string Id;
        public string Owner;
        public string Mac;
        public string Cpu;
        public string Version;
        public bool CouponUsed;
        public string InUseBy;
        public Dictionary<string, string> LastMonitor;
    }

    public class Coupon
    {
        public long id;
        public int couponType;
        public string couponCode;
        public double valueFee;
        public int freeDays;
        public int permissionType;
        public long validDate;
        public string userPhone;
        public string userUuid;
        public int isUsed;
        public string memo;
        public long createDate;
        public long updateDate;
    }

    public class Order
    {
        public string OutTradeNo;
        public string Uuid;
        public int ServiceId;
        public int ValidityDays;
        public bool Paid;
    }

    public class Report
    {
        public long Id;
        public string Uuid;
        public string Json;
        public List<string> Files = new List<string>();
    }

    public class Store
    {
        readonly Random random = new Random();
        public readonly object Lock = new object();
        public readonly Dictionary<string, User> Users = new Dictionary<string, User>();
        /// <summary>JSESSIONID -> user uuid.</summary>
        public readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();
        /// <summary>mobile phone -> the last code sent to it.</summary>
        public readonly Dictionary<string, string> Codes = new Dictionary<string, string>();
        public readonly Dictionary<string, Mattress> Mattresses = new Dictionary<string, Mattress>();
        public readonly List<Report> Reports = new List<Report>();
        public readonly List<string> UserRecords = new List<string>();
        public readonly List<string> ErrorLogs = new List<string>();
        public readonly List<Coupon> Coupons = new List<Coupon>();
        public readonly Dictionary<string, Order> Orders = new Dictionary<string, Order>();
        public readonly List<string> PushOpens = new List<string>();
        public readonly List<string> PopupCalls = new List<string>();
        /// <summary>Forms sent from the questionnaire and feedback pages: path and query, then the fields.</summary>
        public readonly List<string> Forms = new List<string>();

        public string NewCode() { lock (random) return random.Next(0, 1000000).ToString("D6"); }

        /// <summary>Sessions ended by a later sign-in of the same user elsewhere: their calls answer -2.</summary>
        public readonly HashSet<string> Replaced = new HashSet<string>();

        /// <summary>One device at a time: a new session ends the user's earlier ones.</summary>
        public string NewSession(string uuid)
        {
            foreach (var old in Sessions.Where(s => s.Value == uuid).Select(s => s.Key).ToList())
            {
                Sessions.Remove(old);
                Replaced.Add(old);
            }
            var id = Guid.NewGuid().ToString("N").ToUpperInvariant();
            Sessions[id] = uuid;
            return id;
        }

        public User UserByPhone(string phone) => Users.Values.FirstOrDefault(u => u.Phone == phone);

        public User NewUser(string phone)
        {
            var user = new User
            {
                Uuid = Guid.NewGuid().ToString(),
                Phone = phone,
                UserName = phone,
                NickName = phone == null ? "新用户" : "用户" + phone.Substring(Math.Max(0, phone.Length - 4)),
                CreateDate = DateTimeOffset.Now.ToUnixTimeMilliseconds(),
            };
            Users[user.Uuid] = user;
            return user;
        }

        /// <summary>The code sent to <paramref name="phone"/>, also when the caller only knows the masked number ("138****5678").</summary>
        public string CodeFor(string phone, out string realPhone)
        {
            realPhone = phone;
            if (phone == null) return null;
            if (Codes.TryGetValue(phone, out var code)) return code;
            if (phone.Contains('*'))
            {
                foreach (var kv in Codes)
                {
                    var p = kv.Key;
                    if (p.Length == phone.Length && Enumerable.Range(0, p.Length).All(i => phone[i] == '*' || phone[i] == p[i]))
                    {
                        realPhone = p;
                        return kv.Value;
                    }
                }
            }
            return null;
        }
    }
}
