/*
 * Wraps a list of coupons and models each coupon as a bindable object. The server's isUsed integer
 * raises change notifications, IsUsed reads it as a flag, and Use marks the coupon as used
 * locally. CanUse combines that flag with the expiry, which ValidDate converts from the
 * millisecond validDate.
 */
using System.Collections.Generic;
using System;
using Acr.UserDialogs;
using SelreLix.Core.Mvvm;
using SleepInterventionSystem.Helpers;

namespace SleepInterventionSystem.Models
{
    public class GetCouponsResp
    {
        public List<Coupon> coupons { get; set; }
    }

    public class Coupon : NotifyPropertyChanged
    {
        int _is_used = 0;
        public long id { get; set; }
        public CouponType couponType { get; set; }
        public string couponCode { get; set; }
        public double valueFee { get; set; }
        public int freeDays { get; set; }
        public int permissionType { get; set; }

        public long validDate { get; set; }

        /// <summary>
        /// Recomputed from validDate on every read.
        /// </summary>
        public DateTime ValidDate => WebAPIHelper.ConvertMillisecondsToDateTime(validDate);

        public string userPhone { get; set; }
        public string userUuid { get; set; }
        public int isUsed
        {
            get => _is_used;
            set => SetProperty(ref _is_used, value);
        }
        public bool IsUsed
        {
            // Only the value 1 counts as used; 0 or any other number reads as unused.
            get { return isUsed == 1 ? true : false; }
        }
        public void Use()
        {
            // Changes only this local object, going through the isUsed setter so that SetProperty
            // runs.
            isUsed = 1;
        }
        public string channelId { get; set; }
        public string memo { get; set; }
        public string activityId { get; set; }
        public long createDate { get; set; }
        public long updateDate { get; set; }

        /// <summary>
        /// A coupon is usable only if it is unused and its ValidDate is not earlier than the
        /// current local time, so a date equal to now still passes.
        /// </summary>
        public bool CanUse()
        {
            if (IsUsed) return false;
            if (ValidDate < DateTime.Now) return false;
            return true;
        }
    }
}
