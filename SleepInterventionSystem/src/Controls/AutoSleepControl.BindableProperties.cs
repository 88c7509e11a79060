/*
 * Registers the static bindable properties through which AutoSleepControl exchanges a process
 * controller, playback position, mattress data producer, current-item text and count, and two view
 * models with its binding context. Each property is created with a null default and two-way
 * binding mode, so changes made inside the control flow back to the bound source.
 */
using System;
using System.ComponentModel;
using SelreLix.Core.IO;
using SelreLix.MindBody.Core;
using SleepInterventionSystem.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    public partial class AutoSleepControl : ContentView, ISleepControl
    {
        #region Bindable Properties

        /// <summary>
        /// These first three are registered with nameof, so their registered names follow the names
        /// passed to nameof.
        /// </summary>
        public static readonly BindableProperty ProcessControllerProperty =
        BindableProperty.Create(nameof(ProcessController), typeof(DefaultProcessController), typeof(AutoSleepControl), null, BindingMode.TwoWay);


        public static readonly BindableProperty RealPositionProperty =
            BindableProperty.Create(nameof(RealPosition), typeof(TimeSpan), typeof(AutoSleepControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty MattressDPProperty =
            BindableProperty.Create(nameof(MattressDP), typeof(IDataProducer), typeof(AutoSleepControl), null, BindingMode.TwoWay);

        /// <summary>
        /// The field name differs from the registered name "CurrentItem"; XAML bindings resolve the
        /// registered string, while code must pass this field object to GetValue or SetValue.
        /// </summary>
        public static readonly BindableProperty _currentItem =
        BindableProperty.Create("CurrentItem", typeof(string), typeof(AutoSleepControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty _currentItemMM =
            BindableProperty.Create("CurrentItemMM", typeof(string), typeof(AutoSleepControl), null, BindingMode.TwoWay);

        /// <summary>
        /// Unlike its two string siblings, this one carries an int, registered under
        /// "CurrentItemTotal".
        /// </summary>
        public static readonly BindableProperty _currentItemTotal =
            BindableProperty.Create("CurrentItemTotal", typeof(int), typeof(AutoSleepControl), null, BindingMode.TwoWay);
        public static readonly BindableProperty MattressViewModelProperty =
            BindableProperty.Create("MattressViewModel", typeof(MattressViewModel), typeof(AutoSleepControl), null, BindingMode.TwoWay);
        /// <summary>
        /// The view model type here comes from the AutoCES.ViewModels namespace, not the
        /// SleepInterventionSystem.ViewModels one imported above.
        /// </summary>
        public static readonly BindableProperty SleepViewModelProperty =
            BindableProperty.Create("SleepViewModel", typeof(AutoCES.ViewModels.SleepViewModel), typeof(AutoSleepControl), null, BindingMode.TwoWay);

        #endregion
    }
}
