/*
 * Android helpers on Activity and Resources that add a touch-blocking overlay window, measure the
 * status bar and on-screen navigation bar, set system UI visibility flags, and pin font scale and
 * display density to the device defaults. Most methods check the running SDK level and take a
 * different path on older platforms. GetDefaultDisplayDensity serves DisabledDisplayDpiChange by
 * reading the device's initial density through Java reflection. The methods keep no state; each
 * acts only on the activity or resources passed in.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using SelreLix.Droid.Controls;

using Java.Lang;
using Java.Lang.Reflect;

namespace SelreLix.Droid
{
    public static class ActivityExtensions
    {
        public static void CreateDisableViewGroup(this Activity activity, GravityFlags gravity, int height, string windowService)
        {
            // Apps must use ApplicationOverlay for overlay windows from Android O on, so the type
            // depends on the SDK level. NotFocusable and NotTouchModal let key events and touches
            // outside the window reach the app below. The covered band spans the full screen width
            // and takes its height and position from height and gravity.
            WindowManagerLayoutParams param = new WindowManagerLayoutParams()
            {
                Type = Build.VERSION.SdkInt >= BuildVersionCodes.O ? WindowManagerTypes.ApplicationOverlay : WindowManagerTypes.SystemError,
                Gravity = gravity,
                Flags = WindowManagerFlags.LayoutInScreen | WindowManagerFlags.NotTouchModal | WindowManagerFlags.NotFocusable,
                Width = ViewGroup.LayoutParams.MatchParent,
                Height = height,
                Format = Format.Transparent
            };
            // The result is cast to IWindowManager, so windowService has to name the window
            // manager service. The view is built on the application context rather than on the
            // activity.
            var wm = activity.ApplicationContext.GetSystemService(windowService).JavaCast<IWindowManager>();
            DisableViewGroup _disableViewGroup = new DisableViewGroup(activity.ApplicationContext);

            wm.AddView(_disableViewGroup, param);
        }

        /// <summary>
        /// 상태바 높이 반환
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public static int GetStatusBarHeight(this Activity activity)
        {
            // 상태바 높이
            int statusHeight = 0;
            // 상태바 높이 계산 //dimen 값 설정
            int resourceId = activity.Resources.GetIdentifier("status_bar_height", "dimen", "android");
            // GetIdentifier returns 0 when the platform defines no such dimen, and the height then
            // stays 0.
            if (resourceId > 0)
            {
                statusHeight = activity.Resources.GetDimensionPixelSize(resourceId);
            }

            return statusHeight;
        }

        /// <summary>
        /// SoftButton 높이 반환
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public static int GetSoftButtonsBarHeight(this Activity activity)
        {
            // getRealMetrics is only available with API 17 and +
            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
            {
                // One DisplayMetrics is filled twice. GetMetrics gives the usable height without
                // system decorations and GetRealMetrics gives the full panel height. Example: a
                // real height of 2340 and a usable height of 2214 give 126 pixels, and equal
                // heights give 0.
                DisplayMetrics metrics = new DisplayMetrics();
                activity.WindowManager.DefaultDisplay.GetMetrics(metrics);
                int usableHeight = metrics.HeightPixels;
                activity.WindowManager.DefaultDisplay.GetRealMetrics(metrics);
                int realHeight = metrics.HeightPixels;
                if (realHeight > usableHeight)
                    return realHeight - usableHeight;
                else
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// 버튼 조작바 숨김
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="listener"></param>
        public static void HideBottomUIMenu(this Activity activity, View.IOnSystemUiVisibilityChangeListener listener, SystemUiFlags uiOptions)
        {
            //Hide UI first  
            if (Build.VERSION.SdkInt > BuildVersionCodes.Honeycomb && Build.VERSION.SdkInt < BuildVersionCodes.Kitkat)
            {
                // API levels 12 to 18 only dim the bars with LowProfile, and uiOptions and
                // listener are ignored. Level 11 and below get no change at all.
                activity.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LowProfile;
                return;
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
            {
                //for new api versions.  
                var decorView = activity.Window.DecorView;
                // From KitKat on, the caller's flags are applied as given. The listener lets the
                // caller react when visibility changes, for example by applying the flags again.
                decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
                decorView.SetOnSystemUiVisibilityChangeListener(listener);
            }
        }
        
        /// <summary>
        /// Resouces Dpi 변경을 핸드폰 기본 dpi로 고정
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static Resources DisabledDisplayDpiChange(this Resources res)
        {
            // The configuration is edited and written back with UpdateConfiguration. The same
            // Resources instance is returned so calls can be chained.
            Android.Content.Res.Configuration configuration = res.Configuration;

            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                // On M and later, font scale is forced to 1 and DensityDpi to the device's initial
                // density, so user changes to font or display size do not change the layout. The
                // update runs even when nothing differs.
                if (res.Configuration.FontScale != 1)//non-default  
                    configuration.FontScale = 1;

                //This is the magic  
                configuration.DensityDpi = GetDefaultDisplayDensity();
                res.UpdateConfiguration(configuration, res.DisplayMetrics);
            }
            else
            {
                // Before M only the font scale is reset, and UpdateConfiguration runs only when
                // the scale was not 1.
                if (res.Configuration.FontScale != 1)//non-default  
                {
                    configuration.FontScale = 1;
                    res.UpdateConfiguration(configuration, res.DisplayMetrics);
                }
            }
            return res;
        }

        public static int GetDefaultDisplayDensity()
        {
            try
            {
                // getWindowManagerService is static, so Invoke ignores the object passed as
                // receiver. The 0 given to getInitialDisplayDensity is the default display id.
                Class clsDisplay = Class.ForName("android.view.WindowManagerGlobal");
                Method method = clsDisplay.GetMethod("getWindowManagerService");
                method.Accessible = true;
                Java.Lang.Object windowManager = method.Invoke(clsDisplay);

                Method method2 = windowManager.Class.GetMethod(
                        "getInitialDisplayDensity", Integer.Type);
                method2.Accessible = true;
                int density = (int)method2.Invoke(windowManager, 0);
                return density;
            }
            catch (Java.Lang.Exception e)
            {
                // Any Java exception on this reflection path, for example when a method cannot be
                // found, prints the stack trace and yields -1.
                e.PrintStackTrace();
                // Reaching here is not expected.
                return -1;
            }
        }
    }
}
