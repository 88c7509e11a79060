/*
 * Registers named colors, per-platform icon font names and control styles as application
 * resources, all built in code.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

using Prism.DryIoc;

using Syncfusion.SfPicker.XForms;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;

using SleepInterventionSystem.Controls;

namespace SleepInterventionSystem
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Order matters: keys read back here, such as LabelStyle and SfButtonStyle for BasedOn,
        /// must already be present.
        /// </summary>
        private void InitializeComponent()
        {
            var red = new Color(1d, 0.29019609093666077, 0.29019609093666077, 1d);
            var orange = new Color(1d, 0.5176470875740051, 0.29019609093666077, 1d);
            var blue = new Color(0.29019609093666077, 0.7921568751335144, 1d, 1d);
            var graysf4 = new Color(0.9647058844566345, 0.9686274528503418, 0.9725490212440491, 1d);
            var graysf0 = new Color(0.9215686321258545, 0.9254902005195618, 0.9372549057006836, 1d);
            var graysE4 = new Color(0.8078431487083435, 0.8235294222831726, 0.8509804010391235, 1d);
            var graysE0 = new Color(0.6980392336845398, 0.7215686440467834, 0.7607843279838562, 1d);
            var graysdd = new Color(0.5843137502670288, 0.6196078658103943, 0.6745098233222961, 1d);
            var graysab = new Color(0.47058823704719543, 0.5137255191802979, 0.5882353186607361, 1d);
            var grays94 = new Color(0.3764705955982208, 0.4156862795352936, 0.48235294222831726, 1d);
            var grays6f = new Color(0.29019609093666077, 0.3176470696926117, 0.3686274588108063, 1d);
            var grays56 = new Color(0.20000000298023224, 0.2235294133424759, 0.25882354378700256, 1d);
            var grayblack = new Color(0d, 0d, 0d, 1d);
            var graywhite = new Color(1d, 1d, 1d, 1d);
            var link = new Color(0.1921568661928177, 0.615686297416687, 1d, 1d);

            this.Resources.Add("Red", red);
            this.Resources.Add("Orange", orange);
            this.Resources.Add("Blue", blue);
            this.Resources.Add("Gray-F4", graysf4);
            this.Resources.Add("Gray-F0", graysf0);
            this.Resources.Add("Gray-E4", graysE4);
            this.Resources.Add("Gray-E0", graysE0);
            this.Resources.Add("Gray-DD", graysdd);
            this.Resources.Add("Gray-AB", graysab);
            this.Resources.Add("Gray-94", grays94);
            this.Resources.Add("Gray-6F", grays6f);
            this.Resources.Add("Gray-56", grays56);
            this.Resources.Add("Gray-Black", grayblack);
            this.Resources.Add("Gray-White", graywhite);
            this.Resources.Add("HyperLink", link);
            this.Resources.MergedDictionaries.Add(new Views.Feedback.Styles());

            var maicons = new OnPlatform<string>();
            maicons.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = "MaterialIcons-Regular.ttf#Material Icons" });
            maicons.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = "Material Icons" });
            maicons.Platforms.Add(new On { Platform = new List<string> { "UWP" }, Value = "Assets/MaterialIcons-Regular.ttf#Material Icons" });
            this.Resources.Add("MaIcons", maicons);

            var fonticons = new OnPlatform<string>();
            fonticons.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = "UIFontIcons.ttf#UIFontIcons" });
            fonticons.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = "UIFontIcons" });
            fonticons.Platforms.Add(new On { Platform = new List<string> { "UWP" }, Value = "Assets/UIFontIcons.ttf#UIFontIcons" });
            this.Resources.Add("FontIcons", fonticons);

            var labelstyle = new Style(typeof(Label));
            labelstyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("PrimaryTextColor") });
            labelstyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = this.Resources["FontSizeMiddle"] });
            labelstyle.Setters.Add(new Setter { Property = Label.LineHeightProperty, Value = 1.25 });
            labelstyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            labelstyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            this.Resources.Add("LabelStyle", labelstyle);

            var smallLabelStyle = new Style(typeof(Label));
            smallLabelStyle.BasedOn = (Style)this.Resources["LabelStyle"];
            smallLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = this.Resources["FontSizeSmall"] });
            this.Resources.Add("SmallLabelStyle", smallLabelStyle);

            var defaultLabelStyle = new Style(typeof(Label));
            defaultLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("DefaultTextColor") });
            defaultLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = this.Resources["FontSizeMiddle"] });
            defaultLabelStyle.Setters.Add(new Setter { Property = Label.LineHeightProperty, Value = 1.25 });
            defaultLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            defaultLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            this.Resources.Add("DefaultLabelStyle", defaultLabelStyle);

            var titleLabelStyle = new Style(typeof(Label));
            titleLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("TitleColor") });
            titleLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = this.Resources["FontSizeTitle"] });
            titleLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            titleLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            this.Resources.Add("TitleLabelStyle", titleLabelStyle);

            var borderlessEntryStyle = new Style(typeof(BorderlessEntry));
            borderlessEntryStyle.Setters.Add(new Setter { Property = Entry.PlaceholderColorProperty, Value = new DynamicResource("EntryPlaceholderColor") });
            borderlessEntryStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            borderlessEntryStyle.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource("PrimaryTextColor") });
            borderlessEntryStyle.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = this.Resources["FontSizeMiddle"] });
            borderlessEntryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Binding("M[37-0]", source: this.Resources["ss"]) });
            borderlessEntryStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = new Binding("PX[100]", source: this.Resources["ss"]) });
            borderlessEntryStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            borderlessEntryStyle.Setters.Add(new Setter { Property = Entry.ReturnTypeProperty, Value = ReturnType.Done });
            this.Resources.Add("EntryStyle", borderlessEntryStyle);

            var sfButtonStyle = new Style(typeof(SfButton));
            sfButtonStyle.Setters.Add(new Setter { Property = SfButton.BackgroundColorProperty, Value = new DynamicResource("ButtonBackgroundColor") });
            sfButtonStyle.Setters.Add(new Setter { Property = SfButton.TextColorProperty, Value = new DynamicResource("ButtonTextColor") });
            sfButtonStyle.Setters.Add(new Setter { Property = SfButton.BorderWidthProperty, Value = 0d });
            sfButtonStyle.Setters.Add(new Setter { Property = SfButton.FontSizeProperty, Value = this.Resources["FontSizeLarge"] });
            sfButtonStyle.Setters.Add(new Setter { Property = SfBorder.CornerRadiusProperty, Value = new Binding("M[60]", source: this.Resources["ss"]) });
            sfButtonStyle.Setters.Add(new Setter { Property = SfButton.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            this.Resources.Add("SfButtonStyle", sfButtonStyle);

            var sfFlatButtonStyle = new Style(typeof(SfButton));
            sfFlatButtonStyle.Setters.Add(new Setter { Property = SfButton.BackgroundColorProperty, Value = Color.Transparent });
            sfFlatButtonStyle.Setters.Add(new Setter { Property = SfButton.TextColorProperty, Value = new DynamicResource("Gray-White") });
            sfFlatButtonStyle.Setters.Add(new Setter { Property = SfButton.FontSizeProperty, Value = this.Resources["FontSizeMiddle"] });
            sfFlatButtonStyle.Setters.Add(new Setter { Property = SfButton.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            this.Resources.Add("SfFlatButtonStyle", sfFlatButtonStyle);

            var sfBorderStyle = new Style(typeof(SfBorder));
            sfBorderStyle.Setters.Add(new Setter { Property = SfBorder.BackgroundColorProperty, Value = new DynamicResource("BorderBackgroundColor") });
            sfBorderStyle.Setters.Add(new Setter { Property = SfBorder.BorderColorProperty, Value = Color.Transparent });
            sfBorderStyle.Setters.Add(new Setter { Property = SfBorder.CornerRadiusProperty, Value = new Binding("M[50]", source: this.Resources["ss"]) });
            sfBorderStyle.Setters.Add(new Setter { Property = SfBorder.BorderWidthProperty, Value = 1d });
            this.Resources.Add("SfBorderStyle", sfBorderStyle);

            var sfPickerStyle = new Style(typeof(SfPicker));
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.HeaderBackgroundColorProperty, Value = new DynamicResource("PickerHeaderBackgroundColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.BackgroundColorProperty, Value = new DynamicResource("PickerBackgroundColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.CancelButtonBackgroundColorProperty, Value = new DynamicResource("PickerBackgroundColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.ColumnHeaderBackgroundColorProperty, Value = new DynamicResource("PickerBackgroundColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.SelectedItemTextColorProperty, Value = new DynamicResource("PickerFooterTextColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.OKButtonBackgroundColorProperty, Value = new DynamicResource("PickerBackgroundColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.OKButtonTextColorProperty, Value = new DynamicResource("PickerFooterTextColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.CancelButtonTextColorProperty, Value = new DynamicResource("PickerFooterTextColor") });
            sfPickerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Binding("M[50-0]", source: this.Resources["ss"]) });
            sfPickerStyle.Setters.Add(new Setter { Property = SfPicker.PickerModeProperty, Value = PickerMode.Dialog });
            this.Resources.Add("SfPickerStyle", sfPickerStyle);

            var noBackgroundSfButtonStyle = new Style(typeof(SfButton));
            noBackgroundSfButtonStyle.BasedOn = (Style)this.Resources["SfButtonStyle"];
            noBackgroundSfButtonStyle.Setters.Add(new Setter { Property = SfButton.FontSizeProperty, Value = this.Resources["FontSizeLarge"] });
            noBackgroundSfButtonStyle.Setters.Add(new Setter { Property = SfButton.TextColorProperty, Value = Color.Gray });
            noBackgroundSfButtonStyle.Setters.Add(new Setter { Property = SfButton.BackgroundColorProperty, Value = Color.Transparent });
            noBackgroundSfButtonStyle.Setters.Add(new Setter { Property = SfButton.BorderColorProperty, Value = Color.Transparent });
            this.Resources.Add("NoBackgroundSfButtonStyle", noBackgroundSfButtonStyle);
        }
    }
}
