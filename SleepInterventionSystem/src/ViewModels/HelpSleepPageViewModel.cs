/*
 * Runs a timed sleep-aid session: the user picks hours and minutes, audio starts for that length,
 * and a one-second timer counts down the remaining seconds. ModelState moves the page between
 * Picker and CountDown. CountdownCommandExcute moves it to CountDown, while the timer,
 * ByendCommandExcute and leaving the page all move it back to Picker. The timer stops itself on
 * its next tick once the state is no longer CountDown, so resetting the state is what ends a
 * countdown. OnNavigatedTo takes the title from the Plan parameter and maps it to an AudioPlanMode
 * kept in type.
 */
using Acr.UserDialogs;
using SelreLix.Core.Services;
using NonFeedbackAppBase.Util.Audio;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using System;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class HelpSleepPageViewModel : ViewModelBase
    {
        private string _currentItem;    //当前时间 
        public ModelState _modelState;  //控制状态  
        private string _currentItemMM;  //分钟   
        private int _times;             //显示时间
        private double _currentProgress;//进度条
        private int _currentItemTT;     //总时间
        private int _currentSecs;       //秒
        private int _maxSecs;           //总秒数

        /// <summary>
        /// 加载提示框
        /// </summary>
        private IUserDialogs userDialogs;
        /// <summary>
        /// 声音控制器
        /// </summary>
        public AudioController audio = new AudioController();

        /// <summary>
        /// 功能类型
        /// </summary>
        public AudioPlanMode type;

        /// <summary>
        /// 播放的方案
        /// </summary>
        protected virtual AudioPlanMode PlanMode => AudioPlanMode.YJSM;


        public string CurrentItem
        {
            get { return _currentItem; }
            set { SetProperty(ref _currentItem, value); }
        }

        public ModelState ModelState
        {
            get { return _modelState; }
            set { SetProperty(ref _modelState, value); }
        }

        public string CurrentItemMM
        {
            get { return _currentItemMM; }
            set { SetProperty(ref _currentItemMM, value); }
        }

        public DelegateCommand CountdownCommand { get; private set; }

        public DelegateCommand ByendCommand { get; private set; }
        public DelegateCommand BackCommand { get; private set; }
        public INotifyService NotifyService { get; }

        /// <summary>
        /// 倒计时的时间
        /// </summary>
        public int Times
        {
            get { return _times; }
            set { SetProperty(ref _times, value); }
        }
        /// <summary>
        /// 进度条
        /// </summary>
        public double CurrentProgress
        {
            get { return _currentProgress; }
            set { SetProperty(ref _currentProgress, value); }
        }
        /// <summary>
        /// 总时间
        /// </summary>
        public int CurrentItemTT
        {
            get { return _currentItemTT; }
            set { SetProperty(ref _currentItemTT, value); }
        }
        /// <summary>
        /// 秒
        /// </summary>
        public int CurrentSecs
        {
            get { return _currentSecs; }
            set { SetProperty(ref _currentSecs, value); }
        }
        /// <summary>
        /// 总秒数
        /// </summary>
        public int MaxSecs
        {
            get { return _maxSecs; }
            set { SetProperty(ref _maxSecs, value); }
        }

        /// <summary>
        /// 开启主动线程倒计时
        /// </summary>
        private void CountDown()
        {
            // Device.StartTimer calls the callback every second on the UI thread until the
            // callback returns false.
            Xamarin.Forms.Device.StartTimer(TimeSpan.FromSeconds(1f), () =>
            {

                if ((ModelState == ModelState.CountDown)
                && Times > 0)
                {
                    Times--;
                    // This is the fraction of the session elapsed: with MaxSecs 1800 and Times
                    // 1350 it is 450 / 1800 = 0.25.
                    CurrentProgress = (MaxSecs - Times) * 1.0 / MaxSecs;
                }
                else
                {
                    return false;
                }
                // The final tick returns to the picker, clears progress and stops audio, then ends
                // the timer.
                if (Times == 0)
                {
                    ModelState = ModelState.Picker;
                    CurrentProgress = 0;
                    audio.StopAsync();
                    return false;
                }
                return true;

            });
        }
        public HelpSleepPageViewModel(INavigationService navigationService, INotifyService notifyService,IPageDialogService pageDialogService,IUserDialogs _userDialogs)
            : base(navigationService)
        {
            NotifyService = notifyService;
            userDialogs = _userDialogs;
            // The default pick is 0 hours 30 minutes; both values are kept as strings and parsed
            // when a session starts.
            CurrentItem = "0";
            CurrentItemMM = "30";
            CountdownCommand = new DelegateCommand(CountdownCommandExcute);
            ByendCommand = new DelegateCommand(ByendCommandExcute);
            BackCommand = new DelegateCommand(BackHomePage);
        }

        private async void BackHomePage()
        {
            await NavigationService.GoBackAsync();
        }

        public async void CountdownCommandExcute()
        {
            // Rejects a pick of 0 hours and 0 minutes, which would leave a zero MaxSecs to divide
            // by in the timer.
            if (CurrentItem == "0" && CurrentItemMM == "0")
            {
                NotifyService.Short("请选择正确的时间");
                return;
            }
            try
            {
                userDialogs.ShowLoading("正在为您生成助眠方案");
                // Only the Picker state starts a session; pressing again during a countdown just
                // shows and hides the loading dialog.
                switch (ModelState)
                {
                    case ModelState.Picker:
                        // Total seconds from the picks: "1" and "30" give 3600 + 1800 = 5400, and
                        // the audio is asked for 5400 / 60 = 90 minutes.
                        CurrentItemTT = (int.Parse(CurrentItem) * 60 * 60) + (int.Parse(CurrentItemMM) * 60);
                        Times = CurrentItemTT;
                        ModelState = ModelState.CountDown;
                        MaxSecs = CurrentItemTT;
                        // Audio starts in PlanMode (YJSM here), whatever mode was picked from
                        // the plan title.
                        var errMessage = await audio.StartAsync(PlanMode, CurrentItemTT / 60);
                        if (!string.IsNullOrEmpty(errMessage))
                        {
                            // Nothing plays, so no countdown runs and the message is shown.
                            ModelState = ModelState.Picker;
                            NotifyService.Short(errMessage);
                            break;
                        }
                        CountDown();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception here, including a parse failure, ends in this same short message,
                // and finally always hides the loading dialog.
                NotifyService.Short("您当前操作过快,请重新点击。");
            }
            finally
            {
                userDialogs.HideLoading();
            }
        }
        /// <summary>
        /// Manual stop; the running timer sees Picker on its next tick and returns false.
        /// </summary>
        public void ByendCommandExcute()
        {
            CurrentProgress = 0;
            audio.StopAsync();
            ModelState = ModelState.Picker;
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Leaving the page ends the session the same way: progress is cleared, audio is
            // stopped and the timer ends on its next tick.
            base.OnNavigatedFrom(parameters);
            CurrentProgress = 0;
            audio.StopAsync();
            ModelState = ModelState.Picker;
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a new navigation reads Plan; a title outside the five listed names leaves type
            // at its previous value.
            if (parameters != null && parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue("Plan", out string Plan))
                {
                    Title = Plan;
                    if (Title == "夜间助眠")
                    {
                        type = AudioPlanMode.YJSM;
                    }
                    else if (Title == "强力助眠")
                    {
                        type = AudioPlanMode.QLZM;
                    }
                    else if (Title == "高效小睡")
                    {
                        type = AudioPlanMode.WSXQ;
                    }
                    else if (Title == "助眠调理")
                    {
                        type = AudioPlanMode.ZMTL;
                    }
                    else if (Title == "醒后调整")
                    {
                        type = AudioPlanMode.XHTZ;
                    }
                }
            }
            base.OnNavigatedTo(parameters);
        }
    }
}
