/*
 * Turns a button into a countdown: when clicked with AutoTracking on, it disables itself, shows
 * the seconds left in its text, and re-enables with its saved text once the count reaches zero. A
 * one-second timer drives the count, and its ticks pass to the main thread to update or finish.
 * Re-enabling the button from outside also ends the countdown.
 */
using System.ComponentModel;
using System.Timers;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
namespace SleepInterventionSystem.Controls
{
    public class TrackingButton : SfButton
    {
        public static readonly BindableProperty DurationProperty =
           BindableProperty.Create(nameof(Duration), typeof(int), typeof(TrackingButton), null, BindingMode.OneWay);
        public static readonly BindableProperty AutoTrackingProperty =
            BindableProperty.Create(nameof(AutoTracking), typeof(bool), typeof(TrackingButton), true, BindingMode.OneWay);
        Timer timer;
        /// <summary>
        /// 暂存按鈕原始文本
        /// </summary>
        string originalText;
        /// <summary>
        /// 時長
        /// </summary>
        public int Duration
        {
            get { return (int)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }
        /// <summary>
        /// 自動追蹤
        /// </summary>
        public bool AutoTracking
        {
            get { return (bool)GetValue(AutoTrackingProperty); }
            set { SetValue(AutoTrackingProperty, value); }
        }
        /// <summary>
        /// 位置
        /// </summary>
        public int Position { get; private set; }
        /// <summary>
        /// 剩余
        /// </summary>
        public int Remaining { get; private set; }
        public TrackingButton()
        {
            // Each one-second tick counts as one second, so the countdown lasts Duration seconds.
            timer = new Timer(1000); // 默認1000毫秒
            timer.Elapsed += (sender, e) =>
            {
                // 追蹤
                Position++;
                Remaining--;
                // Elapsed runs off the main thread, so the zero check and the text update are sent
                // to the main thread. The counters themselves change on the timer thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // With Duration 3, the ticks leave Remaining at 2, then 1, then 0, and the
                    // third tick stops and restores the button.
                    if (Remaining == 0)
                    {
                        // 停止追蹤
                        StopTracking();
                    }
                    else
                    {
                        // 更新按鈕
                        UpdateTracking();
                    }
                });
            };
            Clicked += (sender, e) =>
            {
                if (AutoTracking)
                {
                    // 啟動追蹤
                    StartTracking();
                }
            };
            PropertyChanged += TrackingButton_PropertyChanged;
        }
        private void TrackingButton_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to enabled cancels a running countdown; disabling leaves it running.
            if (e.PropertyName == nameof(IsEnabled) && IsEnabled)
            {
                // 停止追蹤
                StopTracking();
            }
        }
        /// <summary>
        /// 開始追蹤
        /// </summary>
        public void StartTracking()
        {
            // A Duration of zero or less starts nothing, and the button stays enabled.
            if (Duration > 0)
            {
                // 禁用
                IsEnabled = false;
                // 追蹤位置
                Position = 0;
                Remaining = Duration;
                // The text is saved before UpdateTracking overwrites it, so StopTracking can
                // restore it.
                originalText = Text;
                // 更新按鈕
                UpdateTracking();
                // 启动追蹤
                timer.Start();
            }
        }
        /// <summary>
        /// 停止追蹤
        /// </summary>
        public void StopTracking()
        {
            // 停止追蹤
            timer.Stop();
            // 恢復狀態及文本
            IsEnabled = true;
            // If the saved text was null or empty, the countdown text stays on the button.
            if (!string.IsNullOrEmpty(originalText))
                Text = originalText;
        }
        /// <summary>
        /// 更新追蹤
        /// </summary>
        private void UpdateTracking()
        {
            // The shown text reads "Sent" with the seconds left.
            Text = $"已发送 ({Remaining}秒)";
        }
    }
}
