/*
 * A Xamarin.Forms renderer that shows the NumberPickerPageMM element as a native WheelPicker on
 * Android. It builds the wheel once and fills it with numbers from DaysAdapterMM. Sync runs both
 * ways: MinIndex, MaxIndex and CurrentItem changes on the element move the wheel, and wheel value
 * changes write back to CurrentItem. Font size and text colors are written into the wheel's
 * private fields by Java reflection when the view attaches to a window.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Util;
using SleepInterventionSystem.Controls;
using SuperRabbit.Lib;
using System;
using System.ComponentModel;
using System.Timers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Hardware.Camera;
using static Android.Icu.Text.ListFormatter;
using static Android.Icu.Text.AlphabeticIndex;
using static System.Net.Mime.MediaTypeNames;
using static System.Net.WebRequestMethods;
using Color = Xamarin.Forms.Color;

[assembly: ExportRenderer(typeof(SleepInterventionSystem.Controls.NumberPickerPageMM), typeof(SleepInterventionSystem.Droid.NumberPickerRenderMM))]

namespace SleepInterventionSystem.Droid
{
    public class NumberPickerRenderMM : ViewRenderer<NumberPickerPageMM, WheelPicker>
    {
        // 用于进行最后自定义。
        private WheelPicker wheelPicker;

        public NumberPickerRenderMM(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<NumberPickerPageMM> e)
        {
            base.OnElementChanged(e);
            var elementOld = e.OldElement;
            var elementNew = e.NewElement;

            if (elementNew != null)
            {
                NumberPickerPageMM numberPickerPage = e.NewElement;

                // Setup and event wiring run only while no native control exists, so they happen
                // once per renderer.
                if (Control == null)
                {
                    wheelPicker = new WheelPicker(Context);
                    SetNativeControl(wheelPicker);
                    wheelPicker.SetAdapter(new DaysAdapterMM());
                    wheelPicker.SetWheelItemCount(3);
                    wheelPicker.SetMin(Element.MinIndex);
                    wheelPicker.ScrollToValue(numberPickerPage.CurrentItem);
                    wheelPicker.SetMax(Element.MaxIndex);
                    wheelPicker.SetSelectorRoundedWrapPreferred(true);
                    e.NewElement.PropertyChanged += NewElement_PropertyChanged;
                    wheelPicker.ValueChange += WheelPicker_ValueChange;
                }
            }
        }

        private void NewElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as literal strings, so renaming the element's properties
            // would silently stop these updates.
            if (e.PropertyName == "MinIndex")
            {
                Control.SetMin(Element.MinIndex);
            }

            if (e.PropertyName == "CurrentItem")
            {
                Control.ScrollToValue(Element.CurrentItem);
            }

            if (e.PropertyName == "MaxIndex")
            {
                Control.SetMax(Element.MaxIndex);
            }
        }

        private void WheelPicker_ValueChange(object sender, ValueChangeEventArgs e)
        {
            // Writing CurrentItem back can raise PropertyChanged, which calls ScrollToValue with
            // the value the wheel already shows.
            Element.CurrentItem = e.NewVal;
        }

        public void ReflectionToSetValue()
        {
            var wheelClass = wheelPicker.Class;

            // Density turns FontSize from device-independent units into pixels, for example
            // FontSize 20 at density 2.75 gives Ceiling(55.0) = 55.
            double sf = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;

            // GetDeclaredField throws if the WheelPicker class has no field with this exact
            // private name.
            Java.Lang.Reflect.Field fieldTextSize = wheelClass.GetDeclaredField("mTextSize");
            fieldTextSize.Accessible = true;
            fieldTextSize.Set(wheelPicker, (int)System.Math.Ceiling(Element.FontSize * sf));

            Java.Lang.Reflect.Field fieldSelectedTextColor = wheelClass.GetDeclaredField("mSelectedTextColor");
            fieldSelectedTextColor.Accessible = true;
            // ToAndroid gives an Android Color, which is cast to its packed ARGB int.
            fieldSelectedTextColor.Set(wheelPicker, (int)Element.SelectedColor.ToAndroid());

            Java.Lang.Reflect.Field fieldUnSelectedTextColor = wheelClass.GetDeclaredField("mUnSelectedTextColor");
            fieldUnSelectedTextColor.Accessible = true;
            fieldUnSelectedTextColor.Set(wheelPicker, (int)Element.UnSelectedTextColor.ToAndroid());

        }

        protected override void OnAttachedToWindow()
        {
            // This runs on every attach, so the element's font and colors at that moment replace
            // any values set earlier.
            ReflectionToSetValue();

            // 关联到窗口时调用，如要在关联到窗口时继续处理，就必须让基类调用此方法。
            base.OnAttachedToWindow();
        }
    }

    public class DaysAdapterMM : Java.Lang.Object, IWheelAdapter
    {
        /// <summary>
        /// Neither property is assigned here, so both stay 0; the renderer sets the range through
        /// SetMin and SetMax instead.
        /// </summary>
        public int MaxIndex { get; }

        public int MinIndex { get; }

        // 随便在传入一个值只是为了获取这个值的宽高，随便传入的这个值的字符越长那么wheelPicker的item的宽度就会变大。
        public string TextWithMaximumLength => "20";

        /// <summary>
        /// Parses the text as a decimal integer, so non-numeric text throws FormatException.
        /// </summary>
        public int GetPosition(string value)
        {
            return Int32.Parse(value);
        }

        public string GetValue(int position)
        {
            // Positions -2 and -1 both show "59"; any other position shows its own number, for
            // example 7 shows "7".
            if(position == -2)
            {
                return "59";
            }

            if (position == -1)
            {
                return "59";
            }

            return position.ToString();
        }
    }
}
