/*
 * Android renderer for BorderlessEntry. Once the native control exists, it removes the background
 * drawable, centers the text vertically and clears all padding, so the text fills the control's
 * full height without an inset.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SleepInterventionSystem.Controls.BorderlessEntry), typeof(SleepInterventionSystem.Droid.BorderlessEntryRenderer))]

namespace SleepInterventionSystem.Droid
{
    public class BorderlessEntryRenderer : EntryRenderer
    {
        public BorderlessEntryRenderer() : base(Android.App.Application.Context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                // A null background drops the native default drawable, and with it any padding
                // that drawable supplied; SetPadding below zeroes what is left.
                Control.SetBackground(null);
                Control.Gravity = Android.Views.GravityFlags.CenterVertical;
                Control.SetPadding(0, 0, 0, 0);
            }
        }
    }
}
