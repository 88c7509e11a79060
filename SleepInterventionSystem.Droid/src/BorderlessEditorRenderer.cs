/*
 * Android renderer for BorderlessEditor. After the base renderer creates the native control, its
 * background is replaced with a transparent ColorDrawable, so the native default background is not
 * drawn behind the text.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SleepInterventionSystem.Controls.BorderlessEditor), typeof(SleepInterventionSystem.Droid.BorderlessEditorRenderer))]

namespace SleepInterventionSystem.Droid
{
    public class BorderlessEditorRenderer : EditorRenderer
    {
        public BorderlessEditorRenderer() : base(Android.App.Application.Context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            // Control can be null when no native view has been created, so the background is only
            // replaced once it exists.
            if (Control != null)
                Control.Background = new ColorDrawable(Android.Graphics.Color.Transparent);
        }
    }
}
