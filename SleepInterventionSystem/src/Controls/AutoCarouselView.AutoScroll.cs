/*
 * A carousel that advances its position on a timer. The timer is created in the constructor with
 * the current ScrolInterval, in milliseconds (2000 by default). Setting AutoScroll to true starts
 * it and setting it to false stops it, and changing ScrolInterval retimes it. Timer ticks arrive
 * off the UI thread, so each tick is passed to the main thread before Position changes. Loop
 * controls whether ticks advance the carousel at all, and whether the base position-change handler
 * runs.
 */
using SleepInterventionSystem.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    public class AutoCarouselView : CarouselView
    {
        /// <summary>
        /// Owned by this view and shared by the AutoScroll and ScrolInterval callbacks. It does
        /// nothing until AutoScroll turns true.
        /// </summary>
        System.Timers.Timer aTimer;

        public AutoCarouselView()
        {
            aTimer = new System.Timers.Timer();
            aTimer.Interval = ScrolInterval;
            aTimer.Elapsed += ATimer_Elapsed;
        }

        /// <summary>
        /// Advances only while Loop is set. The modulo wraps past the last item back to the first,
        /// e.g. Position 4 with 5 items gives 0. Without an IList&lt;NotificationPopupInfo&gt;
        /// of at least one item (e.g. no banners loaded) it stays put.
        /// </summary>
        private void ATimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!Loop)
                    return;
                var count = (ItemsSource as IList<NotificationPopupInfo>)?.Count ?? 0;
                if (count > 0)
                    this.Position = (Position + 1) % count;
            });
        }

        public static readonly BindableProperty AutoScrollProperty = BindableProperty.Create(nameof(AutoScroll), typeof(bool), typeof(AutoCarouselView), null, BindingMode.TwoWay, propertyChanged: OnAutoScrollPropertyChanged);
        private static void OnAutoScrollPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AutoCarouselView;
            if (view != null && oldValue != newValue)
            {
                if ((bool)newValue)
                {
                    // The interval is applied again before starting, so any ScrolInterval set
                    // while the timer was stopped is in effect for the first tick.
                    view.aTimer.Interval = view.ScrolInterval;
                    view.aTimer.Start();
                }
                else
                {
                    view.aTimer.Stop();
                }
            }
        }

        public bool AutoScroll
        {
            get { return (bool)GetValue(AutoScrollProperty); }
            set { SetValue(AutoScrollProperty, value); }
        }


        /// <summary>
        /// The value is in milliseconds and becomes Timer.Interval. For example, 5000L advances one
        /// item every five seconds.
        /// </summary>
        public static readonly BindableProperty ScrolIntervalProperty = BindableProperty.Create(nameof(ScrolInterval), typeof(long), typeof(AutoCarouselView), 2000L, BindingMode.TwoWay, propertyChanged: OnScrollIntervalPropertyChanged);
        private static void OnScrollIntervalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as AutoCarouselView;
            if (view != null && oldValue != newValue)
            {
                // Changing the interval of a running timer takes effect without restarting it
                // through AutoScroll.
                view.aTimer.Interval = view.ScrolInterval;
            }
        }

        public long ScrolInterval
        {
            get { return (long)GetValue(ScrolIntervalProperty); }
            set { SetValue(ScrolIntervalProperty, value); }
        }


        public static readonly BindableProperty LoopProperty = BindableProperty.Create(nameof(Loop), typeof(bool), typeof(AutoCarouselView), default(bool), BindingMode.TwoWay);
        public bool Loop
        {
            get { return (bool)GetValue(LoopProperty); }
            set { SetValue(LoopProperty, value); }
        }

        protected override void OnPositionChanged(PositionChangedEventArgs args)
        {
            // The base handler is reached only while Loop is set. With Loop false, position
            // changes are not passed on.
            if (Loop)
            {
                if (args.PreviousPosition < args.CurrentPosition)
                    base.OnPositionChanged(args);
                else
                    base.OnPositionChanged(args);
            }
        }

        protected override void OnRemainingItemsThresholdReached()
        {
            base.OnRemainingItemsThresholdReached();
        }
    }
}
