// Stand-in for the Com.Airbnb.Xamarin.Forms.Lottie package (assembly Lottie.Forms; not the package itself):
// AnimationView as a Xamarin.Forms view with the properties the app's XAML sets. It keeps whether it plays
// (AutoPlay starts it once an animation is set) and a tap runs its ClickedCommand; nothing is drawn.
using System.Windows.Input;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(string), typeof(AnimationView), null, propertyChanged: OnPlayChanged);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(AnimationView), false, propertyChanged: OnPlayChanged);

        public static readonly BindableProperty LoopProperty =
            BindableProperty.Create(nameof(Loop), typeof(bool), typeof(AnimationView), false);

        public static readonly BindableProperty ClickedCommandProperty =
            BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(AnimationView), null);

        public static readonly BindableProperty IsAnimatingProperty =
            BindableProperty.Create(nameof(IsAnimating), typeof(bool), typeof(AnimationView), false);

        public AnimationView()
        {
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    var command = ClickedCommand;
                    if (IsEnabled && command != null && command.CanExecute(null))
                        command.Execute(null);
                })
            });
        }

        /// <summary>The animation file, e.g. "update.json".</summary>
        public string Animation
        {
            get { return (string)GetValue(AnimationProperty); }
            set { SetValue(AnimationProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        public bool Loop
        {
            get { return (bool)GetValue(LoopProperty); }
            set { SetValue(LoopProperty, value); }
        }

        public ICommand ClickedCommand
        {
            get { return (ICommand)GetValue(ClickedCommandProperty); }
            set { SetValue(ClickedCommandProperty, value); }
        }

        public bool IsAnimating
        {
            get { return (bool)GetValue(IsAnimatingProperty); }
            private set { SetValue(IsAnimatingProperty, value); }
        }

        /// <summary>
        /// IsAnimating is only ever set to true here, once AutoPlay is on and Animation is
        /// non-empty; nothing in this stub sets it back to false or reads Loop, while Lottie plays
        /// a non-looping animation once and then stops.
        /// </summary>
        static void OnPlayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (AnimationView)bindable;
            if (view.AutoPlay && !string.IsNullOrEmpty(view.Animation))
                view.IsAnimating = true;
        }
    }
}
