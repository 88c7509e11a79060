// Stand-in for the SuperRabbit wheel-picker Android library binding (SuperRabbit.Lib; not the library
// itself): a view that keeps its adapter, range and value and draws nothing; SetValue stands for the user
// turning the wheel.
using System;
using Android.Content;
using Android.Runtime;

namespace SuperRabbit.Lib
{
    public interface IWheelAdapter : IJavaObject
    {
        int MaxIndex { get; }
        int MinIndex { get; }
        string TextWithMaximumLength { get; }
        int GetPosition(string value);
        string GetValue(int position);
    }

    public class ValueChangeEventArgs : EventArgs
    {
        public ValueChangeEventArgs(string oldVal, string newVal) { OldVal = oldVal; NewVal = newVal; }
        public string OldVal { get; }
        public string NewVal { get; }
    }

    public class WheelPicker : Android.Views.View
    {
        IWheelAdapter adapter;
        string value;

        public WheelPicker(Context context) : base(context) { }

        public event EventHandler<ValueChangeEventArgs> ValueChange;

        public int Min { get; private set; }
        public int Max { get; private set; }
        public int WheelItemCount { get; private set; }
        public bool SelectorRoundedWrapPreferred { get; private set; }
        public string Value => value;

        /// <summary>
        /// The adapter, range and wheel settings are only kept: nothing here reads them, so
        /// SetValue accepts any string, whereas the library's wheel offers only the adapter's
        /// values.
        /// </summary>
        public void SetAdapter(IWheelAdapter adapter) { this.adapter = adapter; }
        public void SetMin(int min) { Min = min; }
        public void SetMax(int max) { Max = max; }
        public void SetWheelItemCount(int count) { WheelItemCount = count; }
        public void SetSelectorRoundedWrapPreferred(bool wrap) { SelectorRoundedWrapPreferred = wrap; }
        public void ScrollToValue(string value) { this.value = value; }

        public void SetValue(string newValue)
        {
            var old = value;
            value = newValue;
            if (old != newValue) ValueChange?.Invoke(this, new ValueChangeEventArgs(old, newValue));
        }
    }
}
