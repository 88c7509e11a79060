using System.Timers;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// The bindable properties only carry settings; this class itself contains no scrolling logic.
    /// </summary>
    public  class AutoCarouselView : CarouselView
    {

        /// <summary>
        /// Defaults to true, so looping stays on unless turned off in XAML.
        /// </summary>
        public static BindableProperty LoopProperty =
   BindableProperty.Create(propertyName: "Loop",
                           returnType: typeof(bool),
                           declaringType: typeof(AutoCarouselView),
                           defaultValue: true);




        public static BindableProperty AutoScrollProperty =
   BindableProperty.Create(propertyName: "AutoScroll",
                           returnType: typeof(bool),
                           declaringType: typeof(AutoCarouselView),
                           defaultValue: true);



        /// <summary>
        /// The value is a long, so XAML values such as 10000 convert to it; a literal int default
        /// would fail the type check, hence 2000l.
        /// </summary>
        public static BindableProperty ScrolIntervalProperty =
   BindableProperty.Create(propertyName: "ScrolInterval",
                           returnType: typeof(long),
                           declaringType: typeof(AutoCarouselView),
                           defaultValue: 2000l);


        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AutoCarouselView"/> is loop.
        /// </summary>
        public bool Loop
        {
            get { return (bool)GetValue(LoopProperty); }
            set { SetValue(LoopProperty, value); }
        }


        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AutoCarouselView"/> is automatic scroll.
        /// </summary>
        public bool AutoScroll
        {
            get { return (bool)GetValue(AutoScrollProperty); }
            set { SetValue(AutoScrollProperty, value); }
        }


        /// <summary>
        /// Gets or sets the scrol interval.
        /// </summary>
        public long ScrolInterval
        {
            get { return (long)GetValue(ScrolIntervalProperty); }
            set { SetValue(ScrolIntervalProperty, value); }
        }

    }
}
