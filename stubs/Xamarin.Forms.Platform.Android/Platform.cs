// Stand-in for Xamarin.Forms.Platform.Android's activity and renderer classes (not the package itself):
// FormsAppCompatActivity runs the loaded Forms Application's lifecycle; renderers keep their element and
// native control and draw nothing.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Xamarin.Forms.Application application;
        bool started;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        /// <summary>The Forms application this activity shows.</summary>
        public Xamarin.Forms.Application LoadedApplication => application;

        public FormsAppCompatActivity() { }

        public event EventHandler<EventArgs> BackPressedUnhandled;

        /// <summary>
        /// No platform is built and MainPage is never rendered here, unlike Xamarin.Forms, which
        /// lays out and shows the application's page when it is loaded.
        /// </summary>
        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (application == null) throw new ArgumentNullException(nameof(application));
            if (!Forms.IsInitialized) throw new InvalidOperationException("Call Forms.Init (Activity, Bundle) before this");
            this.application = application;
            Xamarin.Forms.Application.SetCurrentApplication(application);
            Dialogs.Attach(application);
        }

        protected override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); }

        protected override void OnStart()
        {
            base.OnStart();
            if (application != null && !started)
            {
                started = true;
                application.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            application?.SendResume();
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }

        protected override void OnDestroy() { base.OnDestroy(); }
        protected override void OnNewIntent(Intent intent) { base.OnNewIntent(intent); }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { base.OnActivityResult(requestCode, resultCode, data); }

        public override void OnBackPressed()
        {
            var page = application?.MainPage;
            if (page != null && page.SendBackButtonPressed()) return;
            BackPressedUnhandled?.Invoke(this, EventArgs.Empty);
            base.OnBackPressed();
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        void SetElement(VisualElement element);
        global::Android.Views.View View { get; }
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }

        public TElement Element { get; private set; }
        VisualElement IVisualElementRenderer.Element => Element;
        public global::Android.Views.View View => this;

        public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

        public void SetElement(TElement element)
        {
            var old = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, element));
        }

        void IVisualElementRenderer.SetElement(VisualElement element) { SetElement((TElement)element); }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { ElementChanged?.Invoke(this, e); }

        /// <summary>
        /// Child views are never laid out in this stub, whereas Xamarin.Forms renderers position
        /// their children here.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }

        protected override void OnAttachedToWindow() { base.OnAttachedToWindow(); }
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context) { }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null)
                SetNativeControl(new FormsEditText(Context));
        }
    }

    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control == null)
                SetNativeControl(new FormsEditText(Context));
        }
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
        {
            if (self.IsDefault) return AColor.Transparent;
            return new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
        }
    }
}
