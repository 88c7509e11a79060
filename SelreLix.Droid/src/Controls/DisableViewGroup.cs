/*
 * An empty view group that lays out nothing and returns true from OnInterceptTouchEvent for every
 * event. CreateDisableViewGroup adds it as an overlay window over part of the screen.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace SelreLix.Droid.Controls
{
    public class DisableViewGroup : ViewGroup
    {
        public DisableViewGroup(Context context) : base(context)
        {
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return true;
        }
    }
}
