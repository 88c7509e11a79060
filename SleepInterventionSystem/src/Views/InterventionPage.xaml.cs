/*
 * Hosts the sleep-intervention screen and shows either AutoSleepControl or ManualSleepControl,
 * according to Settings.Instance.SleepType. The constructor resolves a keep-alive service on
 * Android and wires the view-model and settings events. The control in use is published through
 * the static SleepControl property, which the view model's AutoStarted and Resumed events drive.
 * The button handlers stop a running session (asking first for an automatic one), toggle the title
 * between two automatic modes, and start a session, then swap btnStart and btnStop once the
 * control reports IsStarted.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;


using Prism;
using Prism.DryIoc;
using Prism.Services;

using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Effects;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelreLix.IO;
using SleepInterventionSystem.Helpers;
using SelreLix.Core.Services;


namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InterventionPage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Set once in the constructor by casting BindingContext; a BindingContext of another type
        /// makes that cast throw, and a null one breaks the event subscriptions that follow.
        /// </summary>
        InterventionPageViewModel _vm;

        /// <summary>
        /// Static, so every InterventionPage instance shares the control last chosen by
        /// OnSleepTypeChanged; _vm_AutoStarted and _vm_Resumed act on whichever control it points
        /// to.
        /// </summary>
        public static ISleepControl SleepControl { get; private set; }

        /// <summary>
        /// Forwards to fg.OnDestroy and does nothing else.
        /// </summary>
        public void refresh()
        {
            this.fg.OnDestroy();
        }
        /// <summary>
        /// Passes every touch event unchanged to fg.
        /// </summary>
        void OnTouchEffectAction(object sender, TouchActionEventArgs args)
        {
            this.fg.OnTouchEffectAction(sender, args);
        }
        public int Remaining
        {
            get;
            set;
        }
        DateTime startTime = DateTime.MinValue;
        /// <summary>
        /// Static, so it is resolved only while still null and is then shared by later page
        /// instances; on platforms other than Android it stays null, and null is what both controls
        /// receive.
        /// </summary>
        private static SelreLix.Core.Services.IKeepLiveService _keepLiveService;
        public InterventionPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // The as-cast leaves the field null if the container returns another type, so the next
            // page constructed tries the resolve again.
            if (Device.RuntimePlatform == Device.Android && _keepLiveService == null)
            {
                _keepLiveService = PrismApplicationBase.Current.Container.Resolve(typeof(IKeepLiveService)) as IKeepLiveService;
            }
                // Read after InitializeComponent so that any BindingContext the XAML assigns is
                // already in place.
                _vm = (InterventionPageViewModel)BindingContext;
            _vm.AutoStarted += _vm_AutoStarted;
            _vm.Resumed += _vm_Resumed;
            // AutoSleepControl raises FlowStoppedd itself, so the buttons reset even when its flow
            // ends without going through the view model.
            AutoSleepControl.FlowStoppedd += _vm_FlowStoppedd;
            _vm.FlowStopped += _vm_FlowStopped;
            btnStart.Text= "开始助眠";
            AutoSleepControl.Initialize(_vm.UserDialogs, _vm.NavigationService, _vm.PageDialogService, _vm.NotifyService,_keepLiveService);
            ManualSleepControl.Initialize(_vm.UserDialogs, _vm.NavigationService, _vm.PageDialogService, _vm.NotifyService, _keepLiveService);
            // Applied before subscribing, so the page opens with the right control visible and
            // SleepControl set; later changes arrive through Instance_SleepTypeChanged.
            OnSleepTypeChanged(Settings.Instance.SleepType);
            Settings.Instance.SleepTypeChanged += Instance_SleepTypeChanged;
            
        }

        /// <summary>
        /// Only resets the button pair, showing btnStart again.
        /// </summary>
        public void _vm_FlowStoppedd(object sender, EventArgs e)
        {
            btnStop.IsVisible = false;
            btnStart.IsVisible = true;
        }
        /// <summary>
        /// Stops the automatic control only while it still reports IsStarted, so a flow that has
        /// already ended is not stopped again; afterwards btnStart is shown either way.
        /// </summary>
        public async void _vm_FlowStopped(object sender, EventArgs e)
        {
            if (AutoSleepControl.Status == ProcessStatus.IsStarted)
            {
                await AutoSleepControl.Stop();
            }
            
            btnStop.IsVisible = false;
            btnStart.IsVisible = true;
          
           
        }
        /// <summary>
        /// Creates the control in code, gives it the same services the constructor passes, and
        /// inserts it at child index 3 in grid row 2 of Root; the manual control goes into the same
        /// row, so only IsVisible decides which one shows.
        /// </summary>
        void InitializeAutoSleepControl()
        {
            AutoSleepControl = new AutoSleepControl();
            AutoSleepControl.Initialize(_vm.UserDialogs, _vm.NavigationService, _vm.PageDialogService, _vm.NotifyService,_keepLiveService);
            Grid.SetRow(AutoSleepControl, 2);
            this.Root.Children.Insert(3, AutoSleepControl);
        }

        void InitializeManualSleepControl()
        {
            ManualSleepControl = new ManualSleepControl();
            ManualSleepControl.Initialize(_vm.UserDialogs, _vm.NavigationService, _vm.PageDialogService, _vm.NotifyService, _keepLiveService);
            Grid.SetRow(ManualSleepControl, 2);
            this.Root.Children.Insert(3, ManualSleepControl);
        }

        /// <summary>
        /// Resumes whichever control SleepControl points at; the constructor always sets it through
        /// OnSleepTypeChanged.
        /// </summary>
        void _vm_Resumed(object sender, EventArgs e)
        {
            SleepControl.Resume();
        }

        /// <summary>
        /// AutoStarted may be raised off the UI thread, and starting the control touches visual
        /// elements, so the start is queued on the main thread.
        /// </summary>
        void _vm_AutoStarted(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
       
                SleepControl.Start();

            });
        }

        /// <summary>
        /// The control swap changes visibility and grid children, so it is queued on the main
        /// thread in case the settings event fires on another one.
        /// </summary>
        private void Instance_SleepTypeChanged(object sender, SleepType e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                OnSleepTypeChanged(e);
            });
        }

        /// <summary>
        /// Sets the title, makes exactly one control visible (creating it on first use), points
        /// SleepControl at it and resets it for the new type. Example: switching from Sleep to
        /// Monitor hides ManualSleepControl, shows AutoSleepControl and calls
        /// AutoSleepControl.Reset(Monitor).
        /// </summary>
        private void OnSleepTypeChanged(SleepType e)
        {
            _vm.Title = StringHelper.GetSleepTypeString(e);
            switch (e)
            {
                case SleepType.Auto:
                case SleepType.Monitor:
                    if (AutoSleepControl == null)
                        InitializeAutoSleepControl();
                    AutoSleepControl.IsVisible = true;
                    if (ManualSleepControl != null)
                        ManualSleepControl.IsVisible = false;
                    SleepControl = AutoSleepControl;
                    AutoSleepControl.Reset(e);
                    break;

                case SleepType.Sleep:
                case SleepType.Refresh:
                // Any type other than Auto or Monitor also lands here and uses the manual control.
                default:
                    if (AutoSleepControl != null)
                        AutoSleepControl.IsVisible = false;
                    if (ManualSleepControl == null)
                        InitializeManualSleepControl();
                    ManualSleepControl.IsVisible = true;
                    SleepControl = ManualSleepControl;
                    ManualSleepControl.Reset(e);
                    break;
            }
        }
       


        async void ImageButton_Clicked(object sender, EventArgs e)
        {
            // Only a running automatic session asks for confirmation; a running manual session is
            // stopped here without a prompt.
            if (AutoSleepControl.Status == ProcessStatus.IsStarted)
            {
                if (!await _vm.PageDialogService.DisplayAlertAsync("提示", $"是否要结束{StringHelper.GetSleepTypeString()}", "确定", "取消"))
                {
                    return;
                }
                await SleepControl.Stop();
            }
            else if (ManualSleepControl != null && ManualSleepControl.Status == ProcessStatus.IsStarted)
            {
                await ManualSleepControl.Stop();
            }
            // Runs after any stop, and also when nothing was running, opening the sleep-type
            // chooser if the command allows it.
            if (_vm.ChooseSleepTypeCommand.CanExecute(null))
            {
                _vm.ChooseSleepTypeCommand.Execute(null);
            }
        }

        /// <summary>
        /// Toggles between the two automatic modes. A running session must be stopped first, with
        /// confirmation; declining leaves the title and buttons unchanged.
        /// </summary>
        async void BtnSettings_Clicked(object sender, EventArgs e)
        {
            if (AutoSleepControl.Status == ProcessStatus.IsStarted)
            {
                if (!await _vm.PageDialogService.DisplayAlertAsync("提示", $"是否要结束{StringHelper.GetSleepTypeString()}", "确定", "取消"))
                {
                    return;
                }
                await SleepControl.Stop();
                btnStart.IsVisible = true;
                btnStop.IsVisible = false;
              
              
               

            }
            // Re-read after the possible stop, so the toggle runs in this same click only if the
            // control now reports IsStoped.
            if (AutoSleepControl.Status == ProcessStatus.IsStoped)
            {
                // The title text holds the mode: the compared title switches to the other one, and
                // btnStart's label follows; any other title is set to the compared title.
                if (_vm.Title == "智能助眠")
                {

                    _vm.Title = "睡眠监测";
                    btnStart.Text = "健康监测";

                }
                else 
                {
                    btnStart.Text = "智能助眠";
                    _vm.Title = "智能助眠";
                }
               
            }

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
          
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            
        }

        void BtnStart_Clicked(object sender, EventArgs e)
        {
           
            // Rejects a zero duration, meaning both values equal "0". For example, "0" and "30"
            // passes, while "0" and "0" shows a short notice and returns.
            if(AutoSleepControl.CurrentItem == "0" && AutoSleepControl.CurrentItemMM == "0")
            {

                _vm.NotifyService.Short("请选择正确的时间");
                return;
            }

            // The title picks the mode: one title starts monitoring and the other starts the
            // assisted flow; any other title starts nothing.
            if (_vm.Title == "睡眠监测")
            {
                AutoSleepControl.StartMonitor();
                // A background thread polls Status in a loop until the control reports IsStarted,
                // then queues the button swap on the main thread and exits; if the status never
                // becomes IsStarted, the thread keeps looping.
                Thread thread = new Thread(delegate ()
                {
                    bool key = false;
                    while (key != true)
                    {
                        if (AutoSleepControl.Status == ProcessStatus.IsStarted)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                btnStart.IsVisible = false;
                                btnStop.IsVisible = true;
                            });
                            // Flipping key from false to true ends the loop after the single UI
                            // update.
                            key = !key;
                        }
                    }
                });
                thread.Start();
            }
            if (_vm.Title == "智能助眠")
            {
                AutoSleepControl.Start();
                Thread thread = new Thread(delegate ()
                {
                    bool key = false;
                    while (key != true)
                    {
                        if (AutoSleepControl.Status == ProcessStatus.IsStarted)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                btnStart.IsVisible = false;
                                btnStop.IsVisible = true;
                            });
                            key = !key;
                        }
                    }
                });
                thread.Start();
            }
        }

        /// <summary>
        /// Bindable property named SleepViewModel, of type AutoCES.ViewModels.SleepViewModel,
        /// registered with AutoSleepControl as its declaring type, a null default and one-way
        /// binding.
        /// </summary>
        public static readonly BindableProperty SleepViewModelProperty = BindableProperty.Create("SleepViewModel", typeof(AutoCES.ViewModels.SleepViewModel), typeof(AutoSleepControl), null, BindingMode.OneWay);
       
    }
}
