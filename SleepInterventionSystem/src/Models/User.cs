/*
 * Defines three user shapes. UserInfo mirrors the account record from the user service, with
 * nullable fields so absent values stay null. UserModel is the bindable view of a user, whose
 * setters raise change notifications through SetProperty. UserResponse wraps a UserInfo together
 * with a code, a message and an access time. In UserModel, Name falls back from the nickname to
 * the user name, and CheckBasicInfo decides whether the profile counts as complete.
 */
using SelreLix.Core.Mvvm;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using System;
using System.Collections.Generic;

namespace SleepInterventionSystem.Models
{
    /// <summary>
    /// 用户服务获取到的用户对象
    /// </summary>
    public class UserInfo
    {
        ///<summary> 用户UUID </summary>
        public string uuid { get; set; }
        ///<summary> 用户名 </summary>
        public string user_name { get; set; }
        ///<summary> 昵称 </summary>
        public string nick_name { get; set; }
        ///<summary> 密码 </summary>
        public string user_pwd { get; set; }
        ///<summary> 头像(Base64) </summary>
        public string user_logo { get; set; }
        ///<summary> 性别(female/male) </summary>
        public Gender? user_gender { get; set; }
        ///<summary> 生日 </summary>
        public long? user_birth { get; set; }
        ///<summary> 真实姓名 </summary>
        public string real_name { get; set; }
        ///<summary> 手机号 </summary>
        public string user_phone { get; set; }
        ///<summary> 证件号 </summary>
        public string user_id_card { get; set; }
        ///<summary> 地址 </summary>
        public string user_location { get; set; }
        ///<summary> 教育程度 </summary>
        public string user_education { get; set; }
        ///<summary> 租户ID </summary>
        public long? tenant_id { get; set; }
        ///<summary> apple_id </summary>
        public string apple_id { get; set; }
        ///<summary> 渠道 </summary>
        public string channel_id { get; set; }
        ///<summary> 渠道设置时间 </summary>
        public long? channel_time { get; set; }
        ///<summary> 微信登录开放Id </summary>
        public string open_id { get; set; }
        ///<summary> 微信登录联合Id </summary>
        public string union_id { get; set; }
        ///<summary> 微信小程序ID </summary>
        public string mini_openid { get; set; }
        ///<summary> app微信登录openid </summary>
        public string app_openid { get; set; }
        ///<summary> 用户所在国家 </summary>
        public string country { get; set; }
        /// <summary>
        /// 所在省份
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 所在城市
        /// </summary>
        public string city { get; set; }
        ///<summary> 公众号关注状态 </summary>
        public int? follow_status { get; set; }
        ///<summary> 有效标志 </summary>
        public bool? enabled { get; set; }

        /// <summary>
        /// create_date and createDate are separate nullable longs, and each is filled only under
        /// its own name.
        /// </summary>
        public long? create_date { get; set; }

        public int? permission { get; set; }

        public int? age { get; set; }

        public long? createDate { get; set; }

        /// <summary>
        /// A nullable long here, but a string in EUser and in UserModel.ValidDate, so this value
        /// changes type between these models.
        /// </summary>
        public long? valid_date { get; set; }
    }

    public class UserModel : NotifyPropertyChanged
    {
        private string _userName;
        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        private string _nickName;
        public string NickName
        {
            get => _nickName;
            set => SetProperty(ref _nickName, value);
        }

        /// <summary>
        /// Computed on each read: NickName when it has text, otherwise UserName, which may itself
        /// be null or empty. For example, NickName "" with UserName "user01" gives "user01".
        /// </summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(NickName))
                    return UserName;
                return NickName;
            }
        }

        private string _userLogo;
        public string UserLogo
        {
            get => _userLogo;
            set => SetProperty(ref _userLogo, value);
        }
        /// <summary>
        /// Gender.Unknown marks an unset gender, which CheckBasicInfo treats as incomplete.
        /// </summary>
        private Gender _gender;
        public Gender Gender
        {
            get => _gender;
            set => SetProperty(ref _gender, value);
        }
        /// <summary>
        /// Held as text, unlike the long valid_date in UserInfo.
        /// </summary>
        private string _validDate;
        public string ValidDate
        {
            get => _validDate;
            set => SetProperty(ref _validDate, value);
        }

        private string _mobilePhone;

        public string MobilePhone
        {
            get => _mobilePhone;
            set => SetProperty(ref _mobilePhone, value);
        }

        /// <summary>
        /// A plain List raises nothing when items are added, removed or marked used; only assigning
        /// a new list goes through SetProperty.
        /// </summary>
        private List<Coupon> _coupons;

        public List<Coupon> Coupons
        {
            get => _coupons;
            set => SetProperty(ref _coupons, value);
        }
        /// <summary>
        /// DateTime.MinValue, the value until Birth is set, counts as "no birthday" in
        /// CheckBasicInfo.
        /// </summary>
        private DateTime birth;

        /// <summary>
        /// 生日
        /// </summary>
        public DateTime Birth
        {
            get => birth;
            set => SetProperty(ref birth, value);
        }

        private string address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get => address;
            set => SetProperty(ref address, value);
        }

        private string education;
        /// <summary>
        /// 教育程度
        /// </summary>
        public string Education
        {
            get => education;
            set => SetProperty(ref education, value);
        }

        private string qRCode;
        /// <summary>
        /// 医生邀请二维码
        /// </summary>
        public string QRCode
        {
            get => qRCode;
            set => SetProperty(ref qRCode, value);
        }

        private bool bindWeChat;

        public bool BindWeChat
        {
            get => bindWeChat;
            set => SetProperty(ref bindWeChat, value);
        }

        /// <summary>
        /// 检查基本信息
        /// </summary>
        /// <returns>true表示填写完整，否则表示没有填写完整</returns>
        public bool CheckBasicInfo()
        {
            // Requires a non-empty nickname, a gender other than Unknown, a birthday other than
            // DateTime.MinValue and a non-empty address, and checks nothing else. For example, a
            // profile with only a nickname and an address still fails on gender and birthday.
            return !string.IsNullOrEmpty(NickName) &&
                Gender != Gender.Unknown &&
                Birth != DateTime.MinValue &&
                !string.IsNullOrEmpty(Address);
        }
    }

    /// <summary>
    /// 监测时从网络上下载的用户返回信息对象
    /// </summary>
    public class UserResponse
    {
        /// <summary>
        /// Unlike the nullable field in UserInfo, this gender is non-nullable, so a response
        /// without it leaves the enum's default value.
        /// </summary>
        public Gender user_gender { get; set; }
        public string lastAccessTime { get; set; }

        /// <summary>
        /// A string here, while RespBase and the other response classes hold code as an int.
        /// </summary>
        public string code { get; set; }

        public string message { get; set; }

        public UserInfo user { get; set; }
    }
}
