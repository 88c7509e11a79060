/*
 * Provides screen metrics to shared code through the Xamarin.Forms dependency service. Density and
 * pixel sizes are read from the current activity's display metrics on every access. Setting
 * DesignWidth derives Scale as screen width over design width, and the Scale setter passes Scale
 * divided by density on to PX and M. The constructor reads the current activity, so one must
 * exist, and it creates PX, FONT and M, which the Scale setter relies on.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;

using SelreLix.Xamarin.Device;


using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(SelreLix.Droid.Device.ScreenService))]

namespace SelreLix.Droid.Device
{
    public class ScreenService : IScreenService
    {
        protected double _scale;
        protected double _designWidth;

        #region IScreenService 멤버
        /// <summary>
        /// 화면밀도
        /// </summary>
        public float Density
        {
            get
            {
                // Falls back to 1 when no activity is current. ScreenWidth and ScreenHeight have
                // no such fallback.
                return Platform.CurrentActivity?.Resources.DisplayMetrics.Density ?? 1;//mAdjustedDensity
            }
        }

        /// <summary>
        /// 스크린너비[픽셀]
        /// </summary>
        public double ScreenWidth
        {
            get
            {
                return Platform.CurrentActivity.Resources.DisplayMetrics.WidthPixels;
            }
        }

        /// <summary>
        /// 스크린높이[픽셀]
        /// </summary>
        public double ScreenHeight
        {
            get
            {
                return Platform.CurrentActivity.Resources.DisplayMetrics.HeightPixels;
            }
        }
        /// <summary>
        /// 축척
        /// </summary>
        public double Scale
        {
            get
            {
                return _scale;
            }
            protected set
            {
                _scale = value;
                // Example: a width of 1080 px and a DesignWidth of 360 give Scale 3. With density
                // 3, PX.Scale and M.Scale become 1.
                PX.Scale = M.Scale = value / Density;
            }
        }
        /// <summary>
        /// 픽셀정보
        /// </summary>
        public PIXEL PX { get; protected set; }
        /// <summary>
        /// 폰트정보
        /// </summary>
        public FONT FONT { get; protected set; }
        /// <summary>
        /// 마진정보
        /// </summary>
        public MARGIN M { get; protected set; }
        /// <summary>
        /// 디자인 시 사용한 기본 화면 폭
        /// </summary>
        public double DesignWidth
        {
            get
            {
                return _designWidth;
            }
            set
            {
                _designWidth = value;
                // A value of 0 is stored but skipped here to avoid dividing by zero, so Scale
                // keeps its previous value.
                if(value != 0)
                {
                    this.Scale = ScreenWidth / value;
                }
            }
        }
        #region 공개 메서드
        /// <summary>
        /// 순수 픽셀 값으로 환산
        /// </summary>
        /// <param name="dip"></param>
        /// <returns></returns>
        public int DipToPixel(double dip)
        {
            // Adding 0.5 before truncating rounds positive values to the nearest integer. Example:
            // 10 dip at density 2.75 gives 27.5 + 0.5 = 28 pixels.
            return (int)(dip * Density + 0.5);
        }

        /// <summary>
        /// 해상도 밀도를 반영한 픽셀 값으로 환산
        /// </summary>
        /// <param name="pixel"></param>
        /// <returns></returns>
        public int PixelToDip(double pixel)
        {
            return (int)(pixel / Density + 0.5);
        }

        #endregion
        #endregion

        public ScreenService()
        {
            PX = new PIXEL();
            // FONT.ScreenHeight is the screen height in dip. Example: 2000 px at density 2.5 gives
            // (2000 - 0.5) / 2.5 = 799.8.
            FONT = new FONT()
            {
                ScreenHeight = (Platform.CurrentActivity.Resources.DisplayMetrics.HeightPixels - 0.5) / Platform.CurrentActivity.Resources.DisplayMetrics.Density
            };
            M = new MARGIN();
        }
    }
}
