// Stand-in for the app's backend (not the backend itself): a small working replacement on 127.0.0.1 with the
// endpoints the app's code calls (cloud-app-springboot/*, cloud-app/* for NordaRio.Core, cloud-push-service/*),
// keeping its state in memory and serving catalogues and downloads from its data/ folder.
// The SMS gateway is not rebuilt: every code sent is written to standard output. Payment stays unpaid and
// membership (login/checkFree) is refused until a test's own call grants it (/test/* endpoints below).
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Server
{
    public static class Program
    {
        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { PropertyNamingPolicy = null, IncludeFields = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]) && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ASPNETCORE_URLS")))
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.ClearProviders();
            var app = builder.Build();
            var store = new Store();

            // "https://www.ixsatro.example//cloud-push-service/..." arrives with a double slash; NordaRio.Core calls
            // the same service under "cloud-app/" with snake_case parameter names.
            app.Use((ctx, next) =>
            {
                var path = ctx.Request.Path.Value ?? "/";
                while (path.Contains("//")) path = path.Replace("//", "/");
                if (path.StartsWith("/cloud-app/")) path = "/cloud-app-springboot/" + path.Substring("/cloud-app/".Length);
                ctx.Request.Path = path;
                return next(ctx);
            });
            app.UseRouting();

            void Api(string path, Func<Call, object> handler)
            {
                app.Map(path, async ctx =>
                {
                    var call = await Call.ReadAsync(ctx, store);
                    object result;
                    lock (store.Lock) result = handler(call);
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    await ctx.Response.WriteAsync(JsonSerializer.Serialize(result, JsonOptions));
                });
            }
            void App(string path, Func<Call, object> handler) => Api("/cloud-app-springboot/" + path, handler);
            // The /test/* calls that grant or make something are mapped only when the server is started with --testCalls true (the tests do).
            void TestApi(string path, Func<Call, object> handler) { if (builder.Configuration["testCalls"] == "true") Api(path, handler); }
            // Calls that act for the signed-in user answer -1 without a valid session, as AccessWebAPIAsync expects.
            // A session ended by a sign-in elsewhere answers -2 instead.
            void UserApp(string path, Func<Call, User, object> handler) => App(path, c => c.User is User u ? handler(c, u) : c.Replaced ? Call.R(Call.KICKOUT, "账号已在其他设备登录") : Call.NoLogin());

            // ---------- accounts ----------
            App("login/sendVcode", c =>
            {
                var phone = c.P("mobilePhone", "mobile_phone");
                // The phone-change page sends the signed-in user's own number masked ("138****5678"): the code goes to that number.
                if (phone != null && phone.Contains('*') && c.User?.Phone is string own && own.Length == phone.Length
                    && Enumerable.Range(0, own.Length).All(i => phone[i] == '*' || phone[i] == own[i]))
                    phone = own;
                if (string.IsNullOrEmpty(phone) || phone.Length != 11 || !phone.All(char.IsDigit))
                    return Call.R(Call.VCODE, "请输入正确的手机号码");
                var code = store.NewCode();
                store.Codes[phone] = code;
                Console.WriteLine($"SMS to {phone}: 验证码 {code}");
                return Call.R(Call.SUCCEED, "验证码已发送");
            });
            App("login/checkVcode", c =>
            {
                var code = store.CodeFor(c.P("mobilePhone", "mobile_phone"), out _);
                return code != null && code == c.P("vcode") ? Call.Ok() : Call.R(Call.VCODE, "验证码错误");
            });
            App("login/vcodelogin", c =>
            {
                var phone = c.P("mobilePhone", "mobile_phone");
                var code = store.CodeFor(phone, out _);
                if (code == null || code != c.P("vcode"))
                    return Call.R(Call.VCODE, "验证码错误");
                store.Codes.Remove(phone);
                var user = store.UserByPhone(phone) ?? store.NewUser(phone);
                c.StartSession(user);
                return Call.Ok(new { user = user.ToJson() });
            });
            App("login/login", c =>
            {
                var uuid = c.P("uuid");
                if (!string.IsNullOrEmpty(uuid) && store.Users.TryGetValue(uuid, out var user))
                {
                    c.StartSession(user);
                    return Call.Ok(new { user = user.ToJson() });
                }
                // Password and Apple sign-in are not rebuilt: accounts here have neither.
                if (!string.IsNullOrEmpty(c.P("mobilePhone")) || !string.IsNullOrEmpty(c.P("appleId")))
                    return Call.R(Call.USERNAME, "用户名或密码错误");
                return Call.R(Call.NOLOGIN, "用户不存在，请重新登录");
            });
            UserApp("login/bindMobilePhone", (c, me) =>
            {
                var phone = c.P("mobilePhone");
                var code = store.CodeFor(phone, out _);
                if (code == null || code != c.P("vcode"))
                    return Call.R(Call.VCODE, "验证码错误");
                var other = store.UserByPhone(phone);
                if (other != null && other != me)
                    return Call.R(Call.EXIST_MOBILE_PHONE, "该手机号已注册，是否合并两个账号？",
                        new { exist_uuid = other.Uuid, has_wechat = !string.IsNullOrEmpty(other.OpenId) });
                store.Codes.Remove(phone);
                me.Phone = phone;
                return Call.Ok();
            });
            UserApp("login/mergeAccount", (c, me) =>
            {
                // orgUserUuid is merged into srcUserUuid, which stays.
                if (!store.Users.TryGetValue(c.P("orgUserUuid") ?? "", out var org) || !store.Users.TryGetValue(c.P("srcUserUuid") ?? "", out var src) || org == src)
                    return Call.R(Call.FAIL, "账号不存在");
                if (me != org && me != src)
                    return Call.R(Call.NO_PERMISSION, "无权合并该账号");
                src.Phone ??= org.Phone;
                src.OpenId ??= org.OpenId;
                if (org.ValidDate > (src.ValidDate ?? DateTime.MinValue)) src.ValidDate = org.ValidDate;
                src.Plans.UnionWith(org.Plans);
                src.FinishedTasks.UnionWith(org.FinishedTasks);
                foreach (var m in store.Mattresses.Values.Where(m => m.Owner == org.Uuid)) m.Owner = src.Uuid;
                foreach (var r in store.Reports.Where(r => r.Uuid == org.Uuid)) r.Uuid = src.Uuid;
                foreach (var cp in store.Coupons.Where(cp => cp.userUuid == org.Uuid)) cp.userUuid = src.Uuid;
                foreach (var s in store.Sessions.Where(s => s.Value == org.Uuid).Select(s => s.Key).ToList()) store.Sessions.Remove(s);
                store.Users.Remove(org.Uuid);
                return Call.Ok();
            });
            UserApp("login/updateUserInfo", (c, me) =>
            {
                if (c.P("userUuid", "user_uuid") != me.Uuid)
                    return Call.R(Call.NO_PERMISSION, "无权修改该用户");
                me.NickName = c.P("nickName", "nick_name") ?? me.NickName;
                me.Gender = c.PInt("userGender", "user_gender") ?? me.Gender;
                me.Birth = c.PLong("userBirth", "user_birth") ?? me.Birth;
                me.Location = c.P("userAddress", "user_address") ?? me.Location;
                return Call.Ok(new { user = me.ToJson() });
            });
            UserApp("login/userQRcode", (c, me) => Call.Ok(new { user_qrcode = $"{c.Self}/share/user?uuid={me.Uuid}" }));
            UserApp("hcService/getUserinfo", (c, me) =>
                Call.Ok(new { eUser = new { uuid = me.Uuid, valid_date = me.ValidDate?.ToString("yyyy-MM-dd") } }));
            UserApp("login/checkFree", (c, me) =>
                me.ValidDate.HasValue && me.ValidDate.Value >= DateTime.Today ? Call.Ok() : Call.R(Call.NEED_PAY, "请先开通智能助眠服务"));
            // WeChat sign-in: WeChat's own code exchange is not rebuilt; the WeChat stand-in's auth code ("<WeChat user>.<n>") names
            // the WeChat user. The first sign-in of that user makes an account without a number, later ones (and a merge) find it;
            // the app then signs in with login/login by its uuid.
            App("weixinapp/getAccessTokenByCode", c =>
            {
                var code = c.P("code") ?? "";
                if (code.IndexOf('.') <= 0) return Call.R(Call.FAIL, "微信授权码无效");
                var openId = "wx-" + code.Substring(0, code.IndexOf('.'));
                var user = store.Users.Values.FirstOrDefault(u => u.OpenId == openId);
                if (user == null)
                {
                    user = store.NewUser(null);
                    user.OpenId = openId;
                }
                return Call.Ok(new { openid = openId, unionid = openId, uuid = user.Uuid, expires_in = 7200,
                    access_token = Guid.NewGuid().ToString("N"), refresh_token = Guid.NewGuid().ToString("N") });
            });
            // Its token refresh calls are not rebuilt and refuse.
            foreach (var path in new[] { "weixinapp/refreshAccessToken", "weixinapp/getBaseAccessToken" })
                App(path, c => Call.R(Call.FAIL, "微信服务不可用"));

            // ---------- membership, payment, coupons ----------
            App("hcService/getHcServiceList", c => Call.Ok(new { priceList = c.Json("services.json") }));
            UserApp("payment/hcWxPayOrder", (c, me) =>
            {
                var serviceId = c.PInt("serviceId");
                var service = c.Json("services.json").EnumerateArray().FirstOrDefault(s => s.GetProperty("id").GetInt32() == serviceId);
                if (service.ValueKind == JsonValueKind.Undefined)
                    return Call.R(Call.FAIL, "服务不存在");
                var order = new Order { OutTradeNo = DateTime.Now.ToString("yyyyMMddHHmmss") + store.NewCode(), Uuid = me.Uuid, ServiceId = serviceId.Value, ValidityDays = service.GetProperty("validity").GetInt32() };
                store.Orders[order.OutTradeNo] = order;
                return Call.Ok(new
                {
                    appId = "wx-local", partnerid = "local", prepayid = "prepay" + order.OutTradeNo, package = "Sign=WXPay",
                    nonceStr = Guid.NewGuid().ToString("N"), timeStamp = DateTimeOffset.Now.ToUnixTimeSeconds().ToString(),
                    signType = "MD5", paySign = Guid.NewGuid().ToString("N").ToUpperInvariant(), out_trade_no = order.OutTradeNo
                });
            });
            UserApp("payment/orderQuery", (c, me) =>
            {
                var no = c.P("out_trade_no");
                if (no == null || !store.Orders.TryGetValue(no, out var order) || order.Uuid != me.Uuid)
                    return Call.Ok(new { return_code = "SUCCESS", result_code = "FAIL", err_code = "ORDERNOTEXIST", err_code_des = "订单不存在", out_trade_no = no });
                return Call.Ok(new
                {
                    return_code = "SUCCESS", result_code = "SUCCESS", out_trade_no = no,
                    trade_state = order.Paid ? "SUCCESS" : "NOTPAY", trade_state_desc = order.Paid ? "支付成功" : "订单未支付"
                });
            });
            UserApp("coupon/getCoupons", (c, me) =>
            {
                IEnumerable<Coupon> list = store.Coupons.Where(cp => cp.userUuid == me.Uuid);
                var isUsed = c.PInt("isUsed");
                if (isUsed.HasValue) list = list.Where(cp => cp.isUsed == isUsed.Value);
                if (isUsed == 0 && c.P("overdue") is string od && bool.TryParse(od, out var overdue))
                {
                    var now = DateTimeOffset.Now.ToUnixTimeMilliseconds();
                    list = list.Where(cp => overdue ? cp.validDate < now : cp.validDate >= now);
                }
                var page = c.PInt("page") ?? 0;
                var size = c.PInt("pageSize") ?? 0;
                if (page > 0 && size > 0) list = list.Skip((page - 1) * size).Take(size);
                return Call.Ok(new { coupons = list.ToList() });
            });
            UserApp("coupon/useCoupon", (c, me) =>
            {
                var coupon = store.Coupons.FirstOrDefault(cp => cp.couponCode == c.P("couponCode") && cp.userUuid == me.Uuid);
                if (coupon == null) return Call.R(Call.FAIL, "优惠券不存在");
                if (coupon.isUsed == 1) return Call.R(Call.FAIL, "优惠券已使用");
                if (coupon.validDate < DateTimeOffset.Now.ToUnixTimeMilliseconds()) return Call.R(Call.FAIL, "优惠券已过期");
                coupon.isUsed = 1;
                coupon.updateDate = DateTimeOffset.Now.ToUnixTimeMilliseconds();
                // An exchange coupon (type 2, 会员兑换券) adds its free days to the membership.
                if (coupon.couponType == 2) me.ValidDate = (me.ValidDate.HasValue && me.ValidDate.Value >= DateTime.Today ? me.ValidDate.Value : DateTime.Today).AddDays(coupon.freeDays);
                return Call.Ok();
            });

            // ---------- devices ----------
            object Firmware(Call c, string version)
            {
                var fw = c.Json("firmware.json");
                var latest = fw.GetProperty("version").GetString();
                if (string.IsNullOrEmpty(version) || CompareVersions(latest, version) <= 0) return null;
                return new Dictionary<string, object>
                {
                    ["id"] = 1, ["device_code"] = "mattress", ["update_type"] = 1, ["enabled"] = true, ["version"] = latest,
                    ["url"] = $"{c.Self}/firmware/{fw.GetProperty("file").GetString()}", ["memo"] = fw.GetProperty("memo").GetString(),
                    ["is_force"] = fw.GetProperty("is_force").GetInt32(), ["date"] = DateTimeOffset.Now.ToUnixTimeMilliseconds()
                };
            }
            UserApp("mattress/checkAndBindMattress", (c, me) =>
            {
                var id = c.P("mattressId");
                if (string.IsNullOrEmpty(id)) return Call.R(Call.FAIL, "监测垫编号不能为空");
                if (!store.Mattresses.TryGetValue(id, out var m)) store.Mattresses[id] = m = new Mattress { Id = id };
                m.Owner = me.Uuid;
                m.Mac = c.P("macAddress");
                m.Cpu = c.P("mattressCpu");
                m.Version = c.P("version");
                return Call.Ok(new { update = Firmware(c, m.Version), coupon_used = m.CouponUsed });
            });
            UserApp("mattress/checkMattressDevice", (c, me) => Call.Ok(new { update = Firmware(c, c.P("version")) }));
            UserApp("mattress/updateMattressDevice", (c, me) =>
            {
                if (!store.Mattresses.TryGetValue(c.P("mattressId") ?? "", out var m)) return Call.R(Call.FAIL, "监测垫未绑定");
                m.Version = c.P("version");
                return Call.Ok();
            });
            // The experience coupon that comes with a mattress is a trial: trials are not granted here.
            UserApp("mattress/useMattressCoupon", (c, me) =>
                store.Mattresses.TryGetValue(c.P("mattressId") ?? "", out var m) && m.Owner == me.Uuid
                    ? Call.R(Call.FAIL, m.CouponUsed ? "此监测垫的体验券已被使用" : "体验券活动已结束")
                    : Call.R(Call.FAIL, "监测垫未绑定"));

            // ---------- sessions and reports ----------
            UserApp("scheme/getSleepAudio", (c, me) => Call.Ok(new { list = File.ReadAllText(Call.DataPath("sleep_audio.json")) }));
            App("scheme/getFreeSleepAudio", c => Call.Ok(new { list = File.ReadAllText(Call.DataPath("free_sleep_audio.json")) }));
            UserApp("scheme/getSleepScheme", (c, me) =>
            {
                var flag = c.P("flag") ?? "";
                return c.Json("schemes.json").TryGetProperty(flag, out var scheme) ? Call.Ok(scheme) : Call.R(Call.FAIL, "没有该助眠方案");
            });
            UserApp("mattress/startUseMattress", (c, me) =>
            {
                if (!store.Mattresses.TryGetValue(c.P("mattressId") ?? "", out var m) || m.Owner != me.Uuid) return Call.R(Call.FAIL, "监测垫未绑定");
                m.InUseBy = me.Uuid;
                return Call.Ok();
            });
            UserApp("mattress/submitMonitorData", (c, me) =>
            {
                if (store.Mattresses.TryGetValue(c.P("mattressId") ?? "", out var m))
                    m.LastMonitor = new[] { "startTimeStr", "userStatus", "heartrate", "breath", "move", "trans", "periodJson" }.ToDictionary(k => k, k => c.P(k));
                return Call.Ok(new { duration = c.Json("config.json").GetProperty("monitor_duration").GetInt32() });
            });
            UserApp("mattress/stopUseMattress", (c, me) =>
            {
                if (store.Mattresses.TryGetValue(c.P("mattressId") ?? "", out var m) && m.InUseBy == me.Uuid) m.InUseBy = null;
                return Call.Ok();
            });
            UserApp("mattress/submitMattressData", (c, me) =>
            {
                if (string.IsNullOrEmpty(c.Body)) return Call.R(Call.FAIL, "报告数据为空");
                var report = new Report { Id = store.Reports.Count + 1, Uuid = me.Uuid, Json = c.Body };
                store.Reports.Add(report);
                return Call.Ok(new { report_id = report.Id });
            });
            UserApp("mattress/submitMattressFile", (c, me) =>
            {
                var report = store.Reports.FirstOrDefault(r => r.Id == c.PLong("reportId") && r.Uuid == me.Uuid);
                if (report == null) return Call.R(Call.FAIL, "报告不存在");
                foreach (var file in c.Form?.Files ?? (IReadOnlyList<IFormFile>)Array.Empty<IFormFile>())
                    report.Files.Add($"{file.Name}:{file.FileName}:{file.Length}");
                return Call.Ok();
            });
            UserApp("appUserRecord/insertAppUserRecord", (c, me) =>
            {
                if (string.IsNullOrEmpty(c.Body)) return Call.R(Call.FAIL, "记录为空");
                store.UserRecords.Add(c.Body);
                return Call.Ok();
            });
            App("appUserRecord/insertAppErrorLog", c =>
            {
                store.ErrorLogs.Add(c.Body ?? "");
                return Call.Ok();
            });

            // ---------- home ----------
            App("banner/getAllBannerList", c => Call.Ok(new { list = JsonDocument.Parse(c.Link(File.ReadAllText(Call.DataPath("banners.json")))).RootElement }));
            App("activity/getActivity", c =>
                Call.Ok(new { url = c.Json("activities.json").TryGetProperty(c.P("activityId") ?? "", out var a) ? c.Link(a.GetRawText()) : null }));
            App("update/findESleepAppUpdate", c =>
            {
                var u = c.Json("app_update.json");
                return Call.Ok(new
                {
                    success = true,
                    update = new Dictionary<string, object>
                    {
                        ["id"] = 1, ["device_code"] = "esleep", ["update_type"] = 0, ["enabled"] = true,
                        ["version"] = u.GetProperty("version").GetString(), ["url"] = $"{c.Self}/apk/{u.GetProperty("file").GetString()}",
                        ["memo"] = u.GetProperty("memo").GetString(), ["is_force"] = u.GetProperty("is_force").GetInt32()
                    }
                });
            });
            Api("/cloud-push-service/pushRecord/openPushRecord", c =>
            {
                store.PushOpens.Add(c.P("resourceId"));
                return Call.Ok();
            });
            // Popup buttons (banners' "method"): the app fills in {UUID} and {LEVEL}.
            Api("/cloud-push-service/popup/{action}/{uuid}/{level}", c =>
            {
                if (!store.Users.ContainsKey(c.Http.Request.RouteValues["uuid"]?.ToString() ?? "")) return Call.R(Call.FAIL, "用户不存在");
                store.PopupCalls.Add(c.Http.Request.Path);
                return Call.Ok();
            });

            // ---------- plans ----------
            List<JsonElement> Plans(Call c) => JsonDocument.Parse(c.Link(File.ReadAllText(Call.DataPath("plans.json")))).RootElement.EnumerateArray().ToList();
            Api("/cloud-push-service/plan/getAllPlanList", c =>
            {
                var user = c.User;
                var type = c.P("planType");
                return Call.Ok(new
                {
                    list = Plans(c).Where(p => type == null || p.GetProperty("planType").GetString() == type).Select(p => new
                    {
                        planId = p.GetProperty("planId").GetString(), planName = p.GetProperty("planName").GetString(),
                        brief = p.GetProperty("brief").GetString(), illustration = p.GetProperty("illustration").GetString(),
                        imgUrl = p.GetProperty("imgUrl").GetString(), totalDay = p.GetProperty("days").GetArrayLength(),
                        isAdd = user != null && user.Plans.Contains(p.GetProperty("planId").GetString()) ? 1 : 0
                    }).ToList()
                });
            });
            Api("/cloud-push-service/plan/addUserPlanByPlanIdAndUuid", c =>
            {
                if (c.User is not User me) return Call.NoLogin();
                var planId = c.P("planId");
                if (!Plans(c).Any(p => p.GetProperty("planId").GetString() == planId)) return Call.R(Call.FAIL, "课程不存在");
                if (!me.Plans.Add(planId)) return Call.R(Call.FAIL, "已加入该课程");
                return Call.Ok();
            });
            Api("/cloud-push-service/plan/getAllPlanTaskList", c =>
            {
                if (c.User is not User me) return Call.NoLogin();
                var plan = Plans(c).FirstOrDefault(p => p.GetProperty("planId").GetString() == c.P("planId"));
                if (plan.ValueKind == JsonValueKind.Undefined) return Call.R(Call.FAIL, "课程不存在");
                var added = me.Plans.Contains(plan.GetProperty("planId").GetString());
                var days = plan.GetProperty("days").EnumerateArray().ToList();
                // The current day is the first one with an unfinished task.
                var current = days.FindIndex(d => d.GetProperty("taskList").EnumerateArray().Any(t => !me.FinishedTasks.Contains(t.GetProperty("taskId").GetString())));
                return Call.Ok(new
                {
                    plan = new
                    {
                        planId = plan.GetProperty("planId").GetString(), planName = plan.GetProperty("planName").GetString(),
                        brief = plan.GetProperty("brief").GetString(), illustration = plan.GetProperty("illustration").GetString(),
                        imgUrl = plan.GetProperty("imgUrl").GetString(), totalDay = days.Count, isAdd = added ? 1 : 0,
                        dayList = days.Select((d, i) => new
                        {
                            dayId = d.GetProperty("dayId").GetInt32(), taskDay = d.GetProperty("taskDay").GetInt32(),
                            dayName = d.GetProperty("dayName").GetString(), dayTitle = d.GetProperty("dayTitle").GetString(),
                            isCurrentTask = added && i == current ? 1 : 0,
                            finishStatus = d.GetProperty("taskList").EnumerateArray().All(t => me.FinishedTasks.Contains(t.GetProperty("taskId").GetString())) ? 1 : 0,
                            taskList = d.GetProperty("taskList").EnumerateArray().Select(t => new
                            {
                                taskId = t.GetProperty("taskId").GetString(), resourceId = t.GetProperty("resourceId").GetString(),
                                taskName = t.GetProperty("taskName").GetString(),
                                taskStatus = me.FinishedTasks.Contains(t.GetProperty("taskId").GetString()) ? 1 : 0,
                                taskTime = DateTime.Today.AddDays(i - Math.Max(current, 0)).ToString("yyyy-MM-ddTHH:mm:ss"),
                                resourceList = t.GetProperty("resourceList")
                            }).ToList()
                        }).ToList()
                    }
                });
            });
            Api("/cloud-push-service/plan/updateTaskStatusById", c =>
            {
                if (c.User is not User me) return Call.NoLogin();
                var taskId = c.P("taskId");
                var plan = Plans(c).FirstOrDefault(p => p.GetProperty("days").EnumerateArray().Any(d => d.GetProperty("taskList").EnumerateArray().Any(t => t.GetProperty("taskId").GetString() == taskId)));
                if (plan.ValueKind == JsonValueKind.Undefined) return Call.R(Call.FAIL, "任务不存在");
                if (!me.Plans.Contains(plan.GetProperty("planId").GetString())) return Call.R(Call.FAIL, "请先加入该课程");
                me.FinishedTasks.Add(taskId);
                return Call.Ok();
            });

            // ---------- downloads (audio, firmware, APK, images, pages) from data/ ----------
            foreach (var dir in new[] { "audio", "firmware", "apk", "images", "pages" })
            {
                app.MapGet("/" + dir + "/{**file}", (string file) =>
                {
                    var full = Path.GetFullPath(Call.DataPath(dir, file));
                    if (!full.StartsWith(Path.GetFullPath(Call.DataPath(dir)) + Path.DirectorySeparatorChar) || !File.Exists(full))
                        return Results.NotFound();
                    var type = Path.GetExtension(full) switch
                    {
                        ".ogg" => "audio/ogg", ".mp3" => "audio/mpeg", ".png" => "image/png", ".html" => "text/html; charset=utf-8",
                        ".apk" => "application/vnd.android.package-archive", _ => "application/octet-stream"
                    };
                    return Results.File(full, type);
                });
            }

            // ---------- web pages the app opens in its web views ----------
            // The history tab's report page: one line a night the user uploaded (its day and the figures the app sent).
            app.MapGet("/report/index.html", (string uuid) =>
            {
                List<JsonElement> nights;
                lock (store.Lock) nights = store.Reports.Where(r => r.Uuid == uuid).Select(r => JsonDocument.Parse(r.Json).RootElement).ToList();
                string V(JsonElement r, string name) => r.TryGetProperty(name, out var v) ? v.ToString() : "";
                string F(JsonElement r, string name) => System.Net.WebUtility.HtmlEncode(V(r, name));
                DateTimeOffset T(JsonElement r, string name) => DateTimeOffset.TryParse(V(r, name), out var t) ? t : default;
                var lines = nights.OrderBy(r => T(r, "startTime")).Select(r =>
                    $"<li>{T(r, "startTime"):yyyy-MM-dd}：{T(r, "startTime"):HH:mm}-{T(r, "endTime"):HH:mm}，睡眠 {F(r, "sleepHour")} 小时，平均心率 {F(r, "heartAvg")}，" +
                    $"平均呼吸 {F(r, "breathAvg")}，体动 {F(r, "moveAvg")}，翻身 {F(r, "transAvg")}，咳嗽 {F(r, "coughAvg")}</li>");
                return Results.Content(Page("睡眠报告", nights.Count == 0 ? "<p>暂无睡眠报告</p>" : "<ul>" + string.Join("", lines) + "</ul>"), "text/html; charset=utf-8");
            });
            // The questionnaire and monthly test, the FAQ, the feedback page and the agreements: plain pages from data/pages/.
            foreach (var (path, file) in new[]
            {
                ("/vue-xm-examine/index.html", "questionnaire.html"), ("/vue-xm-examine/faqinfo.html", "faq.html"), ("/vue-examine-backend/", "feedback.html"),
                ("/UserAgreement.html", "user-agreement.html"), ("/vue-xm-examine/UserAgreement.html", "user-agreement.html"),
                ("/privacyAgreement.html", "privacy-agreement.html"), ("/vue-xm-examine/privacyAgreement.html", "privacy-agreement.html")
            })
                app.MapGet(path, () => Results.File(Call.DataPath("pages", file), "text/html; charset=utf-8"));
            // The two forms post back to their page; what they send is kept (GET /test/received lists it).
            foreach (var path in new[] { "/vue-xm-examine/index.html", "/vue-examine-backend/" })
            {
                app.MapPost(path, async (HttpContext ctx) =>
                {
                    var form = await ctx.Request.ReadFormAsync();
                    lock (store.Lock) store.Forms.Add(path + ctx.Request.QueryString + " " + string.Join("&", form.Select(f => f.Key + "=" + f.Value)));
                    return Results.Content(Page("已提交", "<p>已收到，谢谢。</p>"), "text/html; charset=utf-8");
                });
            }

            // ---------- for tests only (the app never calls these) ----------
            // POST /test/grantMembership?uuid=..&days=30 : membership valid for `days` more days (checkFree then answers 1).
            TestApi("/test/grantMembership", c =>
            {
                if (!store.Users.TryGetValue(c.P("uuid") ?? "", out var u)) return Call.R(Call.FAIL, "用户不存在");
                var from = u.ValidDate.HasValue && u.ValidDate.Value >= DateTime.Today ? u.ValidDate.Value : DateTime.Today;
                u.ValidDate = from.AddDays(c.PInt("days") ?? 30);
                return Call.Ok(new { valid_date = u.ValidDate.Value.ToString("yyyy-MM-dd") });
            });
            // POST /test/newUser?phone=.. : an account with that number, as SMS sign-in makes one; answers its uuid.
            TestApi("/test/newUser", c => Call.Ok(new { uuid = store.NewUser(c.P("phone")).Uuid }));
            // GET /test/userRecords?uuid=.. : the usage records (appUserRecord/insertAppUserRecord bodies) that name the user.
            Api("/test/userRecords", c => Call.Ok(new { list = store.UserRecords.Where(r => r.Contains(c.P("uuid") ?? "")).ToList() }));
            // POST /test/payOrder?out_trade_no=.. : the order counts as paid and its service's days are added.
            TestApi("/test/payOrder", c =>
            {
                if (!store.Orders.TryGetValue(c.P("out_trade_no") ?? "", out var o)) return Call.R(Call.FAIL, "订单不存在");
                if (!o.Paid && store.Users.TryGetValue(o.Uuid, out var u))
                {
                    var from = u.ValidDate.HasValue && u.ValidDate.Value >= DateTime.Today ? u.ValidDate.Value : DateTime.Today;
                    u.ValidDate = from.AddDays(o.ValidityDays);
                }
                o.Paid = true;
                return Call.Ok();
            });

            // POST /test/addCoupon?uuid=..&type=2&days=30&validDays=7&memo=.. : gives the user a coupon (type 1 reduce-cash,
            // 2 exchange for `days` membership days) valid for `validDays` more days (negative: already expired); answers its code.
            TestApi("/test/addCoupon", c =>
            {
                if (!store.Users.TryGetValue(c.P("uuid") ?? "", out var u)) return Call.R(Call.FAIL, "用户不存在");
                var now = DateTimeOffset.Now;
                var coupon = new Coupon
                {
                    id = store.Coupons.Count + 1, couponType = c.PInt("type") ?? 2, couponCode = "CP" + store.NewCode(), freeDays = c.PInt("days") ?? 30,
                    valueFee = c.PInt("fee") ?? 0, validDate = now.AddDays(c.PInt("validDays") ?? 7).ToUnixTimeMilliseconds(), userPhone = u.Phone,
                    userUuid = u.Uuid, memo = c.P("memo") ?? "会员兑换券", createDate = now.ToUnixTimeMilliseconds(), updateDate = now.ToUnixTimeMilliseconds()
                };
                store.Coupons.Add(coupon);
                return Call.Ok(new { couponCode = coupon.couponCode });
            });

            // GET /test/received : what the app has sent that the server keeps (usage records, error logs, reports, opened
            // pushes, popup calls, forms sent from its web pages), in arrival order.
            Api("/test/received", c => Call.Ok(new
            {
                userRecords = store.UserRecords.ToList(), errorLogs = store.ErrorLogs.ToList(), reports = store.Reports.Select(r => r.Json).ToList(),
                pushOpens = store.PushOpens.ToList(), popupCalls = store.PopupCalls.ToList(), forms = store.Forms.ToList()
            }));

            // GET /test/mattress?mattressId=.. : who owns and uses the mattress, the last monitor data sent for it and its firmware version.
            Api("/test/mattress", c =>
                store.Mattresses.TryGetValue(c.P("mattressId") ?? "", out var m)
                    ? Call.Ok(new { owner = m.Owner, inUseBy = m.InUseBy, lastMonitor = m.LastMonitor, version = m.Version })
                    : Call.R(Call.FAIL, "监测垫未绑定"));
            // GET /test/reports?uuid=.. : the night reports the user uploaded, with the files sent for each.
            Api("/test/reports", c =>
                Call.Ok(new { list = store.Reports.Where(r => r.Uuid == c.P("uuid")).Select(r => new { id = r.Id, json = r.Json, files = r.Files }).ToList() }));

            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("Server listening on " + string.Join(", ", app.Urls)));
            app.Run();
        }

        /// <summary>A plain page: a heading and the given body.</summary>
        static string Page(string title, string body) =>
            $"<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>{title}</title></head>\n<body><h3>{title}</h3>{body}</body></html>";

        /// <summary>Compares versions by their number groups ("V1.2.10" > "1.2.9"); texts without numbers compare ordinally.</summary>
        static int CompareVersions(string a, string b)
        {
            int[] Parts(string v) => System.Text.RegularExpressions.Regex.Matches(v ?? "", @"\d+").Select(m => int.Parse(m.Value)).ToArray();
            var pa = Parts(a);
            var pb = Parts(b);
            if (pa.Length == 0 || pb.Length == 0) return string.CompareOrdinal(a, b);
            for (var i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                var x = i < pa.Length ? pa[i] : 0;
                var y = i < pb.Length ? pb[i] : 0;
                if (x != y) return x.CompareTo(y);
            }
            return 0;
        }
    }
}
