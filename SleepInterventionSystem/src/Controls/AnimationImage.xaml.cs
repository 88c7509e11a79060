/*
 * A tappable image control that gives brief visual feedback on each tap and then runs a bound
 * command. It has two cached images, ImageFront and ImageBackground, whose bindings resolve
 * against the control itself. On a tap, the front image is switched to PressedImage for 100 ms, or
 * both images get a polaroid colour filter if there is no PressedImage; after that, Command runs
 * with CommandParameter. Disabling the control shows DisabledImage on the front, or a grayscale
 * filter if there is none, and enabling undoes this. The tap handler and the enabled-state handler
 * both rewrite the same front Source binding and Transformations lists.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnimationImageButton : ContentView
    {
        /// <summary>
        /// Command runs after the tap feedback ends, not when the tap arrives, and only if the
        /// control was enabled at the moment of the tap.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AnimationImageButton), default(ICommand), BindingMode.TwoWay);
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(AnimationImageButton), null, BindingMode.TwoWay);
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// A new Command is created each time this property is read; the constructor reads it once
        /// to build the tap recognizer.
        /// </summary>
        private ICommand TransitionCommand => new Command(async () =>
        {
            if (this.IsEnabled)
            {
                try
                {
                    if (this.PressedImage != null)
                    {
                        // The old binding is removed before the new one is set, so only one
                        // binding drives Source. The path is resolved against the BindingContext
                        // that the constructor sets to this control.
                        this.ImageFront.RemoveBinding(CachedImage.SourceProperty);
                        this.ImageFront.SetBinding(CachedImage.SourceProperty, new Binding(nameof(PressedImage)));
                        await Task.Delay(100);

                        // If the control was disabled during the 100 ms delay, the enabled-state
                        // handler has already applied the disabled look, so NormalImage is not
                        // restored over it.
                        if (this.IsEnabled)
                        {
                            this.ImageFront.RemoveBinding(CachedImage.SourceProperty);
                            this.ImageFront.SetBinding(CachedImage.SourceProperty, new Binding(nameof(NormalImage)));
                        }
                    }
                    else 
                    {
                        // The chained assignment gives both images one shared list, so they get
                        // the polaroid filter together and are later cleared together.
                        this.ImageBackground.Transformations = this.ImageFront.Transformations = new List<ITransformation>()
                    {
                        new ColorSpaceTransformation(FFColorMatrix.PolaroidColorMatrix)
                    };

                        await Task.Delay(100);
                        // Putting in an empty list, instead of leaving the old one, is what
                        // removes the filter. This step is skipped if the control was disabled
                        // meanwhile, so a grayscale filter set by then stays.
                        if (this.IsEnabled)
                            this.ImageBackground.Transformations = this.ImageFront.Transformations = new List<ITransformation>();
                    }
                }
                catch { }

                if (this.Command != null)
                    this.Command.Execute(this.CommandParameter);
            }
        });

        public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(ImageSource), typeof(AnimationImageButton), null, BindingMode.TwoWay);
        public ImageSource Background
        {
            get => (ImageSource)GetValue(BackgroundProperty);
            set => SetValue(BackgroundProperty, value);
        }

        static readonly BindableProperty CurrentImageProperty = BindableProperty.Create(nameof(CurrentImage), typeof(ImageSource), typeof(AnimationImageButton), null, BindingMode.TwoWay);
        ImageSource CurrentImage
        {
            get => (ImageSource)GetValue(CurrentImageProperty);
            set => SetValue(CurrentImageProperty, value);
        }

        public static readonly BindableProperty NormalImageProperty = BindableProperty.Create(nameof(NormalImage), typeof(ImageSource), typeof(AnimationImageButton), null, BindingMode.TwoWay);
        public ImageSource NormalImage
        {
            get => (ImageSource)GetValue(NormalImageProperty);
            set => SetValue(NormalImageProperty, value);
        }

        public static readonly BindableProperty PressedImageProperty = BindableProperty.Create(nameof(PressedImage), typeof(ImageSource), typeof(AnimationImageButton), null, BindingMode.TwoWay);
        public ImageSource PressedImage
        {
            get => (ImageSource)GetValue(PressedImageProperty);
            set => SetValue(PressedImageProperty, value);
        }

        public static readonly BindableProperty DisabledImageProperty = BindableProperty.Create(nameof(DisabledImage), typeof(ImageSource), typeof(AnimationImageButton), null, BindingMode.TwoWay);
        public ImageSource DisabledImage
        {
            get => (ImageSource)GetValue(DisabledImageProperty);
            set => SetValue(DisabledImageProperty, value);
        }

        /// <summary>
        /// Defaults to AspectFit. LayoutOptions below default to Fill.
        /// </summary>
        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(AnimationImageButton), Aspect.AspectFit, BindingMode.TwoWay);
        public Aspect Aspect
        {
            get => (Aspect)GetValue(AspectProperty);
            set => SetValue(AspectProperty, value);
        }

        public static readonly BindableProperty ImageHorizontalOptionsProperty = BindableProperty.Create(nameof(ImageHorizontalOptions), typeof(LayoutOptions), typeof(AnimationImageButton), LayoutOptions.Fill, BindingMode.TwoWay);
        public LayoutOptions ImageHorizontalOptions
        {
            get => (LayoutOptions)GetValue(ImageHorizontalOptionsProperty);
            set => SetValue(ImageHorizontalOptionsProperty, value);
        }

        public static readonly BindableProperty ImageVerticalOptionsProperty = BindableProperty.Create(nameof(ImageVerticalOptions), typeof(LayoutOptions), typeof(AnimationImageButton), LayoutOptions.Fill, BindingMode.TwoWay);
        public LayoutOptions ImageVerticalOptions
        {
            get => (LayoutOptions)GetValue(ImageVerticalOptionsProperty);
            set => SetValue(ImageVerticalOptionsProperty, value);
        }

        public AnimationImageButton()
        {
            InitializeComponent();

            // IsEnabled changes are seen through PropertyChanged, because IsEnabledProperty
            // belongs to the base class and cannot take a callback here.
            this.PropertyChanged += AnimationImageButton_PropertyChanged;
            this.GestureRecognizers.Add(new TapGestureRecognizer() { Command = TransitionCommand });
            // This must come before OnEnabledChanged and before any tap, because the Binding paths
            // used by both handlers resolve against this context.
            this.ImageBackground.BindingContext = this.ImageFront.BindingContext = this;
            // Sets the look for the starting enabled state. With IsEnabled true this binds the
            // front to NormalImage when DisabledImage is set, and otherwise clears the filters.
            OnEnabledChanged(this, IsEnabled);
        }
 
        void AnimationImageButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsEnabled))
                OnEnabledChanged(this, IsEnabled);
        }

        /// <summary>
        /// The static method receives the control as a BindableObject and casts it back. Any
        /// failure while switching bindings or filters is swallowed, so the look stays as it was.
        /// </summary>
        static void OnEnabledChanged(BindableObject bindable, bool isEnabled)
        {
            var imagebutton = bindable as AnimationImageButton;
            try
            {
                if (!isEnabled)
                {
                    if (imagebutton.DisabledImage != null)
                    {
                        imagebutton.ImageFront.RemoveBinding(CachedImage.SourceProperty);
                        imagebutton.ImageFront.SetBinding(CachedImage.SourceProperty, new Binding(nameof(DisabledImage)));
                    }
                    else
                    {
                        imagebutton.ImageBackground.Transformations = imagebutton.ImageFront.Transformations = new List<ITransformation>()
                        {
                            new ColorSpaceTransformation(FFColorMatrix.GrayscaleColorMatrix)
                        };
                    }

                }
                else
                {
                    // Re-enabling rebinds to NormalImage only when DisabledImage exists. Without
                    // one, the front source was never changed, so only the grayscale filter needs
                    // clearing.
                    if (imagebutton.DisabledImage != null)
                    {
                        imagebutton.ImageFront.RemoveBinding(CachedImage.SourceProperty);
                        imagebutton.ImageFront.SetBinding(CachedImage.SourceProperty, new Binding(nameof(NormalImage)));
                    }
                    else
                    {
                        imagebutton.ImageBackground.Transformations = imagebutton.ImageFront.Transformations = new List<ITransformation>();
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
