/*
 * Keeps the app's persisted state (login session and tokens, user profile, theme, sleep-mode
 * timers and paired-device settings) in the platform key-value store, exposed through one lazily
 * created Settings instance. Plain values go straight through CrossSettings on every access. The
 * user, the sleep-mode objects and the device list are cached in fields after their first JSON
 * read and written back when they are replaced or explicitly saved. Initialize must run at
 * startup: it builds or repairs the device list and its BLE endpoints, then fills in missing
 * sleep-mode objects. The device list is stored with embedded type names, resolved by
 * TypeNameSerializationBinder, so subclass entries and endpoint implementations come back as the
 * same types.
 */
namespace SleepInterventionSystem.Helpers
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Net;
    using SelreLix.Core.Mvvm;
    using SleepInterventionSystem.Enums;
    using SleepInterventionSystem.Models;
    using Newtonsoft.Json;
    using Plugin.Settings.Abstractions;
    using Plugin.Settings;
    using Newtonsoft.Json.Linq;
    using System.ComponentModel;
    using System.Threading;
    using SelreLix.Core;
    using SelreLix.Core.IO;
    using SleepInterventionSystem.Net.Api;
    using SelreLix.Core.IO.BLE;
    using Newtonsoft.Json.Serialization;
    using Xamarin.Essentials;
    #endregion

    /// <summary>
    /// Only the User setter raises property-changed notifications through the base class. The other
    /// properties write to storage silently, and SleepType has its own event instead.
    /// </summary>
    public class Settings : NotifyPropertyChanged
    {
        private static Settings _instance;
        /// <summary>
        /// Resolved on each use. Every key below is a flat string key in this one store, so two
        /// properties that share a key name would overwrite each other.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// The first access constructs the instance, which already loads the stored user, so later
        /// reads of User come from memory.
        /// </summary>
        public static Settings Instance => _instance ?? (_instance = new Settings());

        Settings()
        {
            // Eagerly restores the cached user. An empty stored string leaves _user null, which is
            // the logged-out state.
            if (!string.IsNullOrEmpty(UserString)) {
                this._user = JsonConvert.DeserializeObject<UserModel>(UserString);
            }
        }

        /// <summary>
        /// Device settings are prepared first, then sleep settings. Both steps only fill in or
        /// repair what is missing, so calling this again leaves existing data in place.
        /// </summary>
        public void Initialize()
        {
            //Initialize DeviceSettings
            this.InitializeDeviceSettings();

            InitializeSleepSettings();
        }

        #region UUID
        /// <summary>
        /// This and the other token and id properties hold no cache. Each get reads storage and
        /// returns an empty string when nothing is stored, and each set writes through at once.
        /// </summary>
        public string UUID
        {
            get => AppSettings.GetValueOrDefault("UUID",string.Empty);
            set => AppSettings.AddOrUpdateValue("UUID",value);
        }
        #endregion

        #region JSESSIONID
        public string JSESSIONID
        {
            get => AppSettings.GetValueOrDefault("JSESSIONID",string.Empty);
            set => AppSettings.AddOrUpdateValue("JSESSIONID",value);
        }
        #endregion

        #region User

        /// <summary>
        /// The user is kept as JSON under this key. It is the single source that both the
        /// constructor and the User getter deserialize from.
        /// </summary>
        string UserString
        {
            get => AppSettings.GetValueOrDefault("UserString",string.Empty);
            set => AppSettings.AddOrUpdateValue("UserString",value);
        }

        private UserModel _user;
        public UserModel User
        {
            get
            {
                // Lazy reload covers the case where _user was cleared in memory but JSON is still
                // stored.
                if (this._user == null
                  && !string.IsNullOrEmpty(this.UserString))
                    this._user = JsonConvert.DeserializeObject<UserModel>(this.UserString);

                return this._user;
            }
            set
            {
                // Storage is rewritten only when SetProperty reports a change. Assigning the same
                // reference again does not re-serialize edits made inside the object.
                if (this.SetProperty(ref this._user, value))
                {
                    // A null user is stored as an empty string, which the getter and constructor
                    // treat as no user.
                    if (value == null)
                        this.UserString = string.Empty;
                    else
                        this.UserString = JsonConvert.SerializeObject(value);
                }
            }
        }

        /// <summary>
        /// Edits the cached user in place and re-serializes it directly. Because the User reference
        /// is unchanged, no property-changed notification fires. Nothing happens when no user is
        /// loaded or the date is already equal.
        /// </summary>
        public void UpdateValidDate(string validDate)
        {
            if (User != null && User.ValidDate != validDate) {
                User.ValidDate = validDate;
                UserString = JsonConvert.SerializeObject(User);
            }
        }

        public void UpdateMobilePhone(string mobilePhone)
        {
            if (User != null && User.MobilePhone != mobilePhone) {
                User.MobilePhone = mobilePhone;
                UserString = JsonConvert.SerializeObject(User);
            }
        }

        /// <summary>
        /// Unlike the date and phone updates, this always rewrites storage when a user exists, even
        /// if the list is the same.
        /// </summary>
        public void UpdateCoupons(List<Coupon> coupons)
        {
            if (User != null) {
                User.Coupons = coupons;
                UserString = JsonConvert.SerializeObject(User);
            }
        }

        public void UpdateQRCode(string qrCode)
        {
            if (User != null) {
                User.QRCode = qrCode;
                UserString = JsonConvert.SerializeObject(User);
            }
        }

        public void Logout()
        {
            // Cleared first because the User setter skips storage when _user is already null.
            // Without this line a stored user could survive logout.
            UserString = null;
            User = null;
            // Chained assignment clears every session string in one statement. The getters then
            // report empty strings.
            RefreshToken = BaseAccessToken = AccessToken = JSESSIONID = OpenId = UUID = null;
            ExpiresIn = 0;
            LastTimeAccessToken = DateTime.MinValue;
            // Reset along with the notification tags, so tags are sent again after the next login.
            SetTagsSucceed = false;
            App.NotificationService?.CleanTags();
            // Only the mattress entry is wiped (endpoint, ids, versions and pending update). The
            // sleep band and EEG entries keep their pairing data.
            var mattressDeviceSettings = DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress);
            if (mattressDeviceSettings != null) {
                mattressDeviceSettings.EndPoint = null;
                mattressDeviceSettings.UUID = mattressDeviceSettings.CurrentVersion = mattressDeviceSettings.LatestVersion = "";
                mattressDeviceSettings.Update = null;
                SaveDeviceSettings();
            }
        }

        #endregion

        #region OpenId

        public string OpenId
        {
            get => AppSettings.GetValueOrDefault("OpenId",string.Empty);
            set => AppSettings.AddOrUpdateValue("OpenId",value);
        }

        #endregion

        #region AccessToken

        public string AccessToken
        {
            get => AppSettings.GetValueOrDefault("AccessToken",string.Empty);
            set => AppSettings.AddOrUpdateValue("AccessToken",value);
        }

        #endregion

        #region RefreshToken
        public string RefreshToken
        {
            get => AppSettings.GetValueOrDefault("RefreshToken",string.Empty);
            set => AppSettings.AddOrUpdateValue("RefreshToken",value);
        }

        #endregion

        #region ExpiresIn
        /// <summary>
        /// The token lifetime, read as 0 when absent. LastTimeAccessToken below is read as
        /// DateTime.MinValue when absent. Logout restores both defaults.
        /// </summary>
        public int ExpiresIn
        {
            get => AppSettings.GetValueOrDefault("ExpiresIn",0);
            set => AppSettings.AddOrUpdateValue("ExpiresIn",value);
        }
        #endregion

        #region LastTimeAccessToken
        public DateTime LastTimeAccessToken
        {
            get => AppSettings.GetValueOrDefault("LastTimeAccessToken",DateTime.MinValue);
            set => AppSettings.AddOrUpdateValue("LastTimeAccessToken",value);
        }
        #endregion

        #region BaseAccessToken

        public string BaseAccessToken
        {
            get => AppSettings.GetValueOrDefault("BaseAccessToken",string.Empty);
            set => AppSettings.AddOrUpdateValue("BaseAccessToken",value);
        }

        #endregion

        /// <summary>
        /// The key is built from the enum member's name, for example Show{member}Description, so
        /// renaming an AudioPlanMode member loses its stored flag. The default is true, so the
        /// description shows until it is switched off.
        /// </summary>
        public bool ShowDescription(AudioPlanMode audioPlanMode)
        {
            return AppSettings.GetValueOrDefault($"Show{audioPlanMode}Description",true);
        }

        public void SetIsShowDescription(AudioPlanMode audioPlanMode,bool value)
        {
            AppSettings.AddOrUpdateValue($"Show{audioPlanMode}Description",value);
        }

        /// <summary>
        /// Cached after the first read. The getter falls back to "Light" when nothing is stored.
        /// </summary>
        private string currentTheme;
        public string CurrentTheme
        {
            get
            {
                if (string.IsNullOrEmpty(currentTheme))
                    currentTheme = AppSettings.GetValueOrDefault("CurrentTheme","Light");
                return currentTheme;
            }
            set
            {
                // Storage is written only when the value differs from the cached one, which also
                // skips redundant writes.
                if (currentTheme != value) {
                    currentTheme = value;
                    AppSettings.AddOrUpdateValue("CurrentTheme",value);
                }
            }
        }

        #region SleepType

        public Enums.SleepType SleepType
        {
            // Stored as an int with a default of 1. Enum.ToObject accepts any int, so an unknown
            // stored number still yields a SleepType value.
            get => (Enums.SleepType)Enum.ToObject(
                typeof(Enums.SleepType),
              AppSettings.GetValueOrDefault("SleepType",1));
            set
            {
                // SleepTypeChanged fires only when AddOrUpdateValue returns true, and it receives
                // the new value.
                if (AppSettings.AddOrUpdateValue("SleepType",(int)value)) {
                    SleepTypeChanged?.Invoke(this,value);
                }
            }
        }

        public event EventHandler<Enums.SleepType> SleepTypeChanged;

        #endregion

        #region AudioPlanMode

        public AudioPlanMode AudioPlanMode
        {
            // Cast directly from the stored int, with -1 when nothing is stored.
            get => (AudioPlanMode)AppSettings.GetValueOrDefault("AudioPlanMode",-1);
            set => AppSettings.AddOrUpdateValue("AudioPlanMode",(int)value);
        }

        #endregion

        #region SleepSettings

        /// <summary>
        /// A list of per-type sleep settings that InitializeSleepSettings uses to seed the per-mode
        /// objects. It stays null when the key is absent or empty, and callers must handle that.
        /// </summary>
        public List<SleepSettings> SleepSettings
        {
            get
            {
                if (sleepSettings == null) {
                    if (AppSettings.Contains("SleepSettings")) {
                        string value = AppSettings.GetValueOrDefault("SleepSettings",string.Empty);
                        if (!string.IsNullOrEmpty(value))
                            sleepSettings = JsonConvert.DeserializeObject<List<SleepSettings>>(value);
                    }
                }
                return sleepSettings;
            }
            set
            {
                // Reference comparison only. After editing the list in place, call
                // SaveSleepSettings instead of reassigning the same list.
                if (sleepSettings != value) {
                    sleepSettings = value;
                    SaveSleepSettings();
                }
            }
        }

        /// <summary>
        /// Stores the JSON under the per-mode key chosen by the settings' class (their SleepType is
        /// never set); other types and null are ignored. Only storage is written, and the cached AutoSleepSettings, MonitorSleepSettings
        /// and ManualSleepSettings fields keep their old values.
        /// </summary>
        public void UpdateSleepSettings(ISleepSettings sleepSetting)
        {
            // The key is the class name, which matches the key each per-mode getter reads. So a
            // value stored here is picked up only once that getter's cache is null.
            if (sleepSetting == null)
                return;
            var key = string.Empty;
            switch (sleepSetting) {
                case AutoSleepSettings _:
                    key = nameof(AutoSleepSettings);
                    break;
                case MonitorSleepSettings _:
                    key = nameof(MonitorSleepSettings);
                    break;
                case ManualSleepSettings _:
                    key = nameof(ManualSleepSettings);
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(key)) {
                AppSettings.AddOrUpdateValue(key,JsonConvert.SerializeObject(sleepSetting));
            }
        }

        public void SaveSleepSettings()
        {
            AppSettings.AddOrUpdateValue("SleepSettings",JsonConvert.SerializeObject(sleepSettings));
        }

        #region Private Variables
        /// <summary>
        /// Backing cache for SleepSettings, loaded lazily from storage on the first get.
        /// </summary>
        private List<SleepSettings> sleepSettings;

        #endregion

        #endregion

        #region AutoSleepSettings

        /// <summary>
        /// The Auto, Monitor and Manual properties share one pattern: lazy JSON load on the first
        /// get, and a write-through on reference change. A null value is stored as an empty string,
        /// which reads back as null.
        /// </summary>
        public AutoSleepSettings AutoSleepSettings
        {
            get
            {
                if (autoSleepSettings == null) {
                    string jsonString = AppSettings.GetValueOrDefault(nameof(AutoSleepSettings),string.Empty);
                    if (!string.IsNullOrEmpty(jsonString))
                        autoSleepSettings = JsonConvert.DeserializeObject<AutoSleepSettings>(jsonString);
                }
                return autoSleepSettings;
            }
            set
            {
                if (autoSleepSettings != value) {
                    autoSleepSettings = value;
                    AppSettings.AddOrUpdateValue(nameof(AutoSleepSettings),autoSleepSettings == null ? string.Empty : JsonConvert.SerializeObject(autoSleepSettings));
                }
            }
        }

        private AutoSleepSettings autoSleepSettings;
        #endregion

        #region MonitorSleepSettings

        public MonitorSleepSettings MonitorSleepSettings
        {
            get
            {
                if (monitorSleepSettings == null) {
                    string jsonString = AppSettings.GetValueOrDefault(nameof(MonitorSleepSettings),string.Empty);
                    if (!string.IsNullOrEmpty(jsonString))
                        monitorSleepSettings = JsonConvert.DeserializeObject<MonitorSleepSettings>(jsonString);
                }
                return monitorSleepSettings;
            }
            set
            {
                if (monitorSleepSettings != value) {
                    monitorSleepSettings = value;
                    AppSettings.AddOrUpdateValue(nameof(MonitorSleepSettings),monitorSleepSettings == null ? string.Empty : JsonConvert.SerializeObject(monitorSleepSettings));
                }
            }
        }

        private MonitorSleepSettings monitorSleepSettings;
        #endregion

        #region ManualSleepSettings

        public ManualSleepSettings ManualSleepSettings
        {
            get
            {
                if (manualSleepSettings == null) {
                    string jsonString = AppSettings.GetValueOrDefault(nameof(ManualSleepSettings),string.Empty);
                    if (!string.IsNullOrEmpty(jsonString))
                        manualSleepSettings = JsonConvert.DeserializeObject<ManualSleepSettings>(jsonString);
                }
                return manualSleepSettings;
            }
            set
            {
                if (manualSleepSettings != value) {
                    manualSleepSettings = value;
                    AppSettings.AddOrUpdateValue(nameof(ManualSleepSettings),manualSleepSettings == null ? string.Empty : JsonConvert.SerializeObject(manualSleepSettings));
                }
            }
        }

        private ManualSleepSettings manualSleepSettings;

        public void InitializeSleepSettings()
        {
            // Each mode is filled only when missing. With no stored SleepSettings list, the
            // defaults are alarm at 8h (off) and countdown at 12h (on). With a list but no Auto
            // entry, AutoSleepSettings stays null.
            if (AutoSleepSettings == null) {
                if (SleepSettings == null) {
                    AutoSleepSettings = new AutoSleepSettings()
                    {
                        AlarmTimeMode = new SleepTimeMode()
                        {
                            Type = SleepTimeType.Alarm,
                            Time = TimeSpan.FromHours(8),
                            IsEnabled = false
                        },
                        CountDownTimeMode = new SleepTimeMode()
                        {
                            Type = SleepTimeType.Countdown,
                            Time = TimeSpan.FromHours(12),
                            IsEnabled = true
                        }
                    };
                } else {
                    // The First calls require both an Alarm and a Countdown entry in the
                    // collection. The SleepTimeMode objects are taken by reference from the
                    // SleepSettings cache, not copied.
                    var autoSettings = SleepSettings.FirstOrDefault(s => s.SleepType == SleepType.Auto);
                    if (autoSettings != null) {
                        var autoSleepSettings = new AutoSleepSettings()
                        {
                            AlarmTimeMode = autoSettings.SleepTimeCollection.First(s => s.Type == SleepTimeType.Alarm),
                            CountDownTimeMode = autoSettings.SleepTimeCollection.First(s => s.Type == SleepTimeType.Countdown)
                        };
                        // Exactly one timer must be on. When both flags are equal, the alarm wins:
                        // both true or both false becomes alarm true and countdown false. A pair
                        // such as alarm false and countdown true is kept as it is.
                        if (autoSleepSettings.AlarmTimeMode.IsEnabled == autoSleepSettings.CountDownTimeMode.IsEnabled) {
                            autoSleepSettings.AlarmTimeMode.IsEnabled = true;
                            autoSleepSettings.CountDownTimeMode.IsEnabled = !autoSleepSettings.AlarmTimeMode.IsEnabled;
                        }
                        // Assigning through the property persists the converted object under its
                        // own key, so this conversion runs only once.
                        AutoSleepSettings = autoSleepSettings;
                    }
                }
            }

            // The same seeding and one-timer rule as Auto, drawn from the Monitor entry of the
            // stored list.
            if (MonitorSleepSettings == null) {
                if (SleepSettings == null) {
                    MonitorSleepSettings = new MonitorSleepSettings()
                    {
                        AlarmTimeMode = new SleepTimeMode()
                        {
                            Type = SleepTimeType.Alarm,
                            Time = TimeSpan.FromHours(8),
                            IsEnabled = false
                        },
                        CountDownTimeMode = new SleepTimeMode()
                        {
                            Type = SleepTimeType.Countdown,
                            Time = TimeSpan.FromHours(12),
                            IsEnabled = true
                        }
                    };
                } else {
                    var monitorSettings = SleepSettings.FirstOrDefault(s => s.SleepType == SleepType.Monitor);
                    if (monitorSettings != null) {
                        var monitorSleepSettings = new MonitorSleepSettings()
                        {
                            AlarmTimeMode = monitorSettings.SleepTimeCollection.First(s => s.Type == SleepTimeType.Alarm),
                            CountDownTimeMode = monitorSettings.SleepTimeCollection.First(s => s.Type == SleepTimeType.Countdown)
                        };
                        if (monitorSleepSettings.AlarmTimeMode.IsEnabled == monitorSleepSettings.CountDownTimeMode.IsEnabled) {
                            monitorSleepSettings.AlarmTimeMode.IsEnabled = true;
                            monitorSleepSettings.CountDownTimeMode.IsEnabled = !monitorSleepSettings.AlarmTimeMode.IsEnabled;
                        }
                        MonitorSleepSettings = monitorSleepSettings;
                    }
                }
            }

            // Manual settings never come from the SleepSettings list. A missing value is always
            // replaced with these three fixed durations (30 min, 1 h, 1 h).
            if (ManualSleepSettings == null) {
                ManualSleepSettings = new ManualSleepSettings()
                {
                    WSXQSleepTime = TimeSpan.FromMinutes(30),
                    YJSMSleepTime = TimeSpan.FromHours(1),
                    QLZMSleepTime = TimeSpan.FromHours(1)
                };
            }
        }

        #endregion

        #region ProjectSettings

        /// <summary>
        /// No cache: each get deserializes a fresh object. Changes to a returned instance are lost
        /// unless it is assigned back.
        /// </summary>
        public CurrentProject CurrentProject
        {
            get
            {
                var jsonString = AppSettings.GetValueOrDefault(nameof(CurrentProject),string.Empty);
                if (string.IsNullOrEmpty(jsonString))
                    return null;
                return JsonConvert.DeserializeObject<CurrentProject>(jsonString);
            }
            set
            {
                AppSettings.AddOrUpdateValue(nameof(CurrentProject),value == null ? string.Empty : JsonConvert.SerializeObject(value));
            }
        }

        #endregion

        #region FirstLaunchForVersion18

        /// <summary>
        /// Reads true until something explicitly stores false.
        /// </summary>
        public bool IsFirstLaunchForVersion18
        {
            get => AppSettings.GetValueOrDefault("IsFirstLaunchForVersion18",true);
            set => AppSettings.AddOrUpdateValue("IsFirstLaunchForVersion18",value);
        }
        #endregion

        #region DeviceSettings

        /// <summary>
        /// Never returns null. An empty or absent key yields a new empty list, which is not saved
        /// until a setter or SaveDeviceSettings runs.
        /// </summary>
        public List<DeviceSettings> DeviceSettings
        {
            get
            {
                if (_deviceSettings == null) {
                    var value = AppSettings.GetValueOrDefault("DeviceSettings",string.Empty);
                    if (!string.IsNullOrEmpty(value)) {
                        // The reader must use the same type-name handling and binder as
                        // SaveDeviceSettings. Otherwise SleepBandDeviceSettings entries and
                        // IEndPoint values would not be rebuilt as their concrete types.
                        var binder = new TypeNameSerializationBinder();
                        _deviceSettings = JsonConvert.DeserializeObject<List<DeviceSettings>>(value,new JsonSerializerSettings()
                        {
                            TypeNameHandling = TypeNameHandling.Auto, // ⬅⬅ CRUCIAL
                            SerializationBinder = binder // ⬅⬅ CRUCIAL
                        });
                    } else
                        _deviceSettings = new List<DeviceSettings>();
                }
                return _deviceSettings;
            }
            set
            {
                // Reference comparison. Assigning a new list saves it, while in-place edits need
                // SaveDeviceSettings.
                if (_deviceSettings != value) {
                    _deviceSettings = value;
                    SaveDeviceSettings();
                }
            }
        }

        private List<DeviceSettings> _deviceSettings;

        public void InitializeDeviceSettings()
        {
            // On first run this creates one entry each for the sleep band, mattress and EEG, all
            // over BLE, with only the mattress enabled. Assigning through the setter persists the
            // list at once.
            if (DeviceSettings.Count == 0) {
                DeviceSettings = new List<DeviceSettings>()
                {
                    new SleepBandDeviceSettings()
                    {
                        DeviceType = DeviceType.SleepBand,
                        CommunicationType = CommunicationType.BLE,
                        SleepBandType = SleepBandType.Wrist,
                        IsEnabled = false,
                    },
                    new DeviceSettings()
                    {
                        DeviceType = DeviceType.Mattress,
                        CommunicationType = CommunicationType.BLE,
                        IsEnabled = true,
                    },
                    new DeviceSettings()
                    {
                        DeviceType = DeviceType.EEG,
                        CommunicationType = CommunicationType.BLE,
                        IsEnabled = false,
                    }
                };
            } else {
                var mattressDeviceSettings = DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress);
                if (mattressDeviceSettings != null) {
                    // A mattress without a UUID or firmware version has its endpoint dropped and
                    // saved, so it has to be paired again.
                    if (string.IsNullOrEmpty(mattressDeviceSettings.UUID) || string.IsNullOrEmpty(mattressDeviceSettings.CurrentVersion)) {
                        mattressDeviceSettings.EndPoint = null;
                        SaveDeviceSettings();
                    }
                }
            }

            // Endpoints stored without a service-UUID list get their characteristic lists
            // re-applied. The sleep-band branch never sets that list, so a sleep band with a BLE
            // endpoint is refreshed and saved on every Initialize.
            foreach (var item in DeviceSettings) {
                if (item.EndPoint is BLEEndPoint endPoint
                    && endPoint.ServiceUUIDEndPoint == null) {
                    UpdateDeviceSettings(item,endPoint);
                }
            }
        }

        /// <summary>
        /// Only entries already in the cached list are updated, so DeviceSettings must have been
        /// read first, as Initialize does. The passed endpoint object is itself modified and then
        /// stored by reference. A null endpoint leaves the entry as it is but still triggers a
        /// save.
        /// </summary>
        public void UpdateDeviceSettings(DeviceSettings deviceSettings,IEndPoint endPoint)
        {
            if (deviceSettings == null)
                return;
            if (!_deviceSettings.Contains(deviceSettings))
                return;
            if (endPoint != null) {
                switch (deviceSettings.CommunicationType) {
                    case CommunicationType.BLE:
                        if (endPoint is BLEEndPoint bleEndPoint) {
                            // The characteristic lists are fixed per device type. The sleep band
                            // gets notify and write lists, while the mattress gets notify and
                            // service-UUID lists and keeps whatever write list the endpoint
                            // already had. Other device types, and endpoints that are not
                            // BLEEndPoint, are stored unchanged.
                            switch (deviceSettings.DeviceType) {
                                case DeviceType.SleepBand:
                                    bleEndPoint.NotifyCharacteristicEndPoint = new List<CharacteristicEndPoint>() {
                                        new CharacteristicEndPoint()
                                        {
                                            ServiceGuid = Guid.Parse("0000ffe0-0000-1000-8000-00805f9b34fb"),
                                            CharacteristicGuid = Guid.Parse("0000ffe4-0000-1000-8000-00805f9b34fb"),
                                        }
                                    };
                                    bleEndPoint.WriteCharacteristicEndPoint = new List<CharacteristicEndPoint>() {
                                        new CharacteristicEndPoint()
                                        {
                                            ServiceGuid = Guid.Parse("0000ffe5-0000-1000-8000-00805f9b34fb"),
                                            CharacteristicGuid = Guid.Parse("0000ffe9-0000-1000-8000-00805f9b34fb"),
                                        }
                                    };
                                    break;
                                case DeviceType.Mattress:
                                    bleEndPoint.NotifyCharacteristicEndPoint = new List<CharacteristicEndPoint>() {
                                        new CharacteristicEndPoint()
                                        {
                                            ServiceGuid = Guid.Parse("0000ffe0-0000-1000-8000-00805f9b34fb"),
                                            CharacteristicGuid = Guid.Parse("0000ffe4-0000-1000-8000-00805f9b34fb"),
                                        }
                                    };
                                    bleEndPoint.ServiceUUIDEndPoint = new List<CharacteristicEndPoint>() { new CharacteristicEndPoint() { ServiceGuid = Guid.Parse("0000fff0-0000-1000-8000-00805f9b34fb") } };
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
                deviceSettings.EndPoint = endPoint;
            }
            SaveDeviceSettings();
        }

        /// <summary>
        /// Builds a complete mattress endpoint for a device id, with notify, write and service-UUID
        /// lists, unlike the mattress branch above, which sets no write list. A null or empty id
        /// gives null.
        /// </summary>
        public static IEndPoint GetMattressEndPoint(string guid)
        {
            if (string.IsNullOrEmpty(guid))
                return null;
            return new BLEEndPoint()
            {
                DeviceGuid = guid,
                NotifyCharacteristicEndPoint = new List<CharacteristicEndPoint>() {
                                        new CharacteristicEndPoint()
                                        {
                                            ServiceGuid = Guid.Parse("0000ffe0-0000-1000-8000-00805f9b34fb"),
                                            CharacteristicGuid = Guid.Parse("0000ffe4-0000-1000-8000-00805f9b34fb"),
                                        }
                                    },
                WriteCharacteristicEndPoint = new List<CharacteristicEndPoint>() {
                                        new CharacteristicEndPoint()
                                        {
                                            ServiceGuid = Guid.Parse("0000ffe5-0000-1000-8000-00805f9b34fb"),
                                            CharacteristicGuid = Guid.Parse("0000ffe9-0000-1000-8000-00805f9b34fb"),
                                        }
                                    },
                ServiceUUIDEndPoint = new List<CharacteristicEndPoint>() { new CharacteristicEndPoint() { ServiceGuid = Guid.Parse("0000fff0-0000-1000-8000-00805f9b34fb") } }
            };
        }

        /// <summary>
        /// Only a mattress entry with both a UUID and a current version is checked. Any other
        /// response type leaves the settings unchanged and unsaved.
        /// </summary>
        public async Task CheckMattressUpdateAsync()
        {
            var deviceSettings = DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress);

            // 如果设备信息不全则不检查更新
            if (deviceSettings != null 
                && !string.IsNullOrEmpty(deviceSettings.UUID) 
                && !string.IsNullOrEmpty(deviceSettings.CurrentVersion)) {

                var resp = await WebAPIHelper.CheckMattressDevice(deviceSettings.UUID, deviceSettings.CurrentVersion);
                if (resp.Response is CheckMattressDeviceResp value) {
                    // The pending update is stored even when null, which clears an earlier one.
                    deviceSettings.Update = value.update;

                    // Example: with current 1.2, a response offering 1.3 sets LatestVersion to
                    // 1.3. A null update sets it back to 1.2, meaning the firmware is up to date.
                    if (value.update != null) {
                        if (deviceSettings.LatestVersion != value.update.version)
                            deviceSettings.LatestVersion = value.update.version;
                    } else {
                        deviceSettings.LatestVersion = deviceSettings.CurrentVersion;
                    }
                    SaveDeviceSettings();
                }
            }
        }

        /// <summary>
        /// Saves the cached list, not the getter's value. The type-name settings here must match
        /// the reader's, because the stored $type names are what the binder resolves on load.
        /// </summary>
        public void SaveDeviceSettings()
        {
            var binder = new TypeNameSerializationBinder();
            var jsonString = JsonConvert.SerializeObject(_deviceSettings,Formatting.Indented,new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto, // ⬅⬅ CRUCIAL
                SerializationBinder = binder // ⬅⬅ CRUCIAL
            });
            AppSettings.AddOrUpdateValue("DeviceSettings",jsonString);
        }

        #endregion

        #region SetTagsSucceed

        /// <summary>
        /// Kept in Xamarin.Essentials Preferences rather than the CrossSettings store used by every
        /// other property.
        /// </summary>
        public bool SetTagsSucceed
        {
            get => Preferences.Get(nameof(SetTagsSucceed), false);
            set => Preferences.Set(nameof(SetTagsSucceed), value);
        }

        #endregion
    }

    /// <summary>
    /// One paired device, as stored in the device list. DeviceType, UUID and Update are plain
    /// properties and raise no change notification, while the others notify through SetProperty.
    /// </summary>
    public class DeviceSettings:NotifyPropertyChanged
    {
        #region Properties
        public DeviceType DeviceType { get; set; }

        private CommunicationType communicationType;
        public CommunicationType CommunicationType
        {
            get => communicationType;
            set => SetProperty(ref communicationType, value);
        }

        private IEndPoint endPoint;
        public IEndPoint EndPoint
        {
            get => endPoint;
            set => SetProperty(ref endPoint, value);
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get => isEnabled;
            set => SetProperty(ref isEnabled, value);
        }

        /// <summary>
        /// 睡眠仪和蓝牙床垫的UUID
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// 蓝牙床垫需要
        /// </summary>
        private string currentVersion;
        public string CurrentVersion
        {
            get => currentVersion;
            set => SetProperty(ref currentVersion, value);
        }

        private string latestVersion;
        public string LatestVersion
        {
            get => latestVersion;
            set => SetProperty(ref latestVersion, value);
        }

        /// <summary>
        /// The update offer from the last mattress check. It is null when the device is current or
        /// has never been checked.
        /// </summary>
        public UpdateResp Update { get; set; }
        #endregion
    }

    /// <summary>
    /// The only DeviceSettings subclass in the list. It relies on TypeNameHandling.Auto to be
    /// stored and restored as this type.
    /// </summary>
    public class SleepBandDeviceSettings : DeviceSettings
    {
        #region Properties

        private SleepBandType _sleepBandType;
        public SleepBandType SleepBandType
        {
            get => _sleepBandType;
            set => SetProperty(ref _sleepBandType, value);
        }

        #endregion
    }

    /// <summary>
    /// Maps a type to its full name and full assembly name when writing, and joins them back into
    /// "typeName,assemblyName" for Type.GetType when reading.
    /// </summary>
    public class TypeNameSerializationBinder : ISerializationBinder
    {
        public void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            assemblyName = serializedType.Assembly.FullName;
            typeName = serializedType.FullName;
        }

        public Type BindToType(string assemblyName, string typeName)
        {
            var toAssemblyName = $"{typeName},{assemblyName}";
            // throwOnError makes loading the whole device list fail with an exception if any
            // stored type name cannot be resolved.
            var helperType = Type.GetType(toAssemblyName, throwOnError: true);
            return helperType;
        }
    }

    /// <summary>
    /// One entry of the SleepSettings list, pairing a sleep type with its timer modes.
    /// InitializeSleepSettings expects each collection to include an Alarm and a Countdown mode.
    /// </summary>
    public class SleepSettings : NotifyPropertyChanged
    {
        #region Properties
        public SleepType SleepType { get; set; }
        public List<SleepTimeMode> SleepTimeCollection { get; set; }
        #endregion
    }

    /// <summary>
    /// Shared shape for Auto and Monitor. The two subclasses differ only by type, which
    /// UpdateSleepSettings uses to pick the storage key.
    /// </summary>
    public class AutoSettingsBase : ISleepSettings
    {
        #region Properties
        public SleepTimeMode CountDownTimeMode { get; set; }
        public SleepTimeMode AlarmTimeMode { get; set; }
        public SleepType SleepType { get; set; }
        #endregion
    }

    public class AutoSleepSettings : AutoSettingsBase
    {
    }

    public class MonitorSleepSettings : AutoSettingsBase
    {
    }

    /// <summary>
    /// Three durations stored as TimeSpan, one per property. InitializeSleepSettings sets 30
    /// minutes for the first and one hour for the other two.
    /// </summary>
    public class ManualSleepSettings : NotifyPropertyChanged, ISleepSettings
    {
        #region Properties
        private TimeSpan wSXQSleepTime;
        public TimeSpan WSXQSleepTime
        {
            get => wSXQSleepTime;
            set => SetProperty(ref wSXQSleepTime, value);
        }

        private TimeSpan yJSMSleepTime;
        public TimeSpan YJSMSleepTime
        {
            get => yJSMSleepTime;
            set => SetProperty(ref yJSMSleepTime, value);
        }

        private TimeSpan qLZMSleepTime;
        public TimeSpan QLZMSleepTime
        {
            get => qLZMSleepTime;
            set => SetProperty(ref qLZMSleepTime, value);
        }

        public SleepType SleepType { get; set; }
        #endregion
    }

    /// <summary>
    /// One timer of a sleep mode. Type marks it as the alarm or the countdown, and
    /// InitializeSleepSettings keeps at most one of a pair enabled.
    /// </summary>
    public class SleepTimeMode : NotifyPropertyChanged
    {
        public SleepTimeType Type { get; set; }

        private TimeSpan time;
        public TimeSpan Time
        {
            get => time;
            set => SetProperty(ref time, value);
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get => isEnabled;
            set => SetProperty(ref isEnabled, value);
        }
    }

    /// <summary>
    /// Saved as JSON under its own key by the CurrentProject property, which returns null when that
    /// key is empty.
    /// </summary>
    public class CurrentProject
    {
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string JsonStr { get; set; }
    }
}
