/*
 * Renders NumberPickerPage as a native WheelPicker that shows three rows and cycles its values
 * through DaysAdapter. Values flow both ways: changes to MinIndex, MaxIndex and CurrentItem on the
 * Forms element are pushed to the wheel, and the wheel's ValueChange writes the new value back to
 * CurrentItem. Each time the view is attached to a window, font size and colors are written into
 * private WheelPicker fields by reflection, because they are set directly on the native fields.
 */
using Android.Content;
using SleepInterventionSystem.Controls;
using System;
using System.ComponentModel;
using SuperRabbit.Lib;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SleepInterventionSystem.Controls.NumberPickerPage), typeof(SleepInterventionSystem.Droid.NumberPickerRender))]

namespace SleepInterventionSystem.Droid
{
    public class NumberPickerRender : ViewRenderer<NumberPickerPage, WheelPicker>
    {
        WheelPicker wheelPicker;
        public NumberPickerRender(Context context) : base(context)
        {

        }

        /// <summary>
        /// The native wheel is created only the first time an element arrives with no Control.
        /// Later element changes reuse the existing wheel and attach no new handlers.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<NumberPickerPage> e)
        {
            base.OnElementChanged(e);
            var old = e.OldElement;
            if (e.NewElement != null)
            {
                var view = e.NewElement;

                if (Control == null)
                {
                    wheelPicker = new WheelPicker(Context);
                    SetNativeControl(wheelPicker);
                    wheelPicker.SetAdapter(new DaysAdapter());
                    // Three items are visible at a time, with the selected value in the middle.
                    wheelPicker.SetWheelItemCount(3);
                    wheelPicker.SetMin(Element.MinIndex);
                    wheelPicker.ScrollToValue(view.CurrentItem);
                    wheelPicker.SetMax(Element.MaxIndex);
                    // Asks the wheel to wrap around, so scrolling past MaxIndex continues from
                    // MinIndex.
                    wheelPicker.SetSelectorRoundedWrapPreferred(true);
                    e.NewElement.PropertyChanged += NewElement_PropertyChanged;
                    wheelPicker.ValueChange += WheelPicker_ValueChange;
                }
            }
        }

        /// <summary>
        /// Only the three named properties are forwarded; other property changes on the element are
        /// ignored here.
        /// </summary>
        private void NewElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(NumberPickerPage.MinIndex))
            {
                Control.SetMin(Element.MinIndex);
            }
            if (e.PropertyName == nameof(NumberPickerPage.CurrentItem))
            {
                Control.ScrollToValue(Element.CurrentItem);
            }
            if (e.PropertyName == nameof(NumberPickerPage.MaxIndex))
            {
                Control.SetMax(Element.MaxIndex);
            }
        }

        private void WheelPicker_ValueChange(object sender, ValueChangeEventArgs e)
        {
            // Writing to CurrentItem raises that property's change, which
            // NewElement_PropertyChanged passes to ScrollToValue with the value just selected.
            Element.CurrentItem = e.NewVal;
        }

        /// <summary>
        /// GetDeclaredField throws if WheelPicker has no field with these exact names, so they must
        /// match the native class. Font size is converted to pixels and rounded up: a FontSize of
        /// 14 at density 2.75 gives 38.5, stored as 39.
        /// </summary>
        public void ReflectionToSetValue()
        {
            //通过反射调整字体大小和颜色
            Java.Lang.Class pickerClass = wheelPicker.Class;
            var density = (double)Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;

            Java.Lang.Reflect.Field textSizeField = pickerClass.GetDeclaredField("mTextSize");
            textSizeField.Accessible = true;
            textSizeField.Set(wheelPicker, (int)Math.Ceiling(Element.FontSize * density));

            Java.Lang.Reflect.Field selectedTextColorField = pickerClass.GetDeclaredField("mSelectedTextColor");
            selectedTextColorField.Accessible = true;
            // ToAndroid yields an Android color, and its int form is the packed ARGB value the
            // native field holds.
            selectedTextColorField.Set(wheelPicker, (int)Element.SelectedColor.ToAndroid());

            Java.Lang.Reflect.Field unSelectedTextColorField = pickerClass.GetDeclaredField("mUnSelectedTextColor");
            unSelectedTextColorField.Accessible = true;
            unSelectedTextColorField.Set(wheelPicker, (int)Element.UnSelectedTextColor.ToAndroid());
        }

        protected override void OnAttachedToWindow()
        {
            // The styling fields are written before the base attach, so they are in place when the
            // attached view is drawn.
            ReflectionToSetValue();
            base.OnAttachedToWindow();
        }

    }

    /// <summary>
    /// Maps wheel positions to their own decimal text, so a value and its position are the same
    /// number: "7" ↔ 7. The positions -1 and -2 both return "23". GetPosition uses int.Parse, which
    /// throws FormatException on non-numeric text.
    /// </summary>
    public class DaysAdapter :Java.Lang.Object, IWheelAdapter
    {
        public int MaxIndex { get;}

        public int MinIndex { get; }

        public string TextWithMaximumLength => "20";

        public int GetPosition(string value)
        {
            return int.Parse(value);
        }

        public string GetValue(int position)
        {
            if (position == -2)
            {
                return "23";
            }
            if (position == -1)
            {
                return "23";
            }
            return position.ToString();
        }
    }
}
