/*
 * Runs a manual sleep-audio session. The user picks an audio plan mode from four generated
 * buttons, and Start then either restores the plans saved in Settings (resume) or fetches a scheme
 * from the web API and downloads its audio. It then starts the process controller's timer and
 * audio playback, and saves the running project in Settings so it can be resumed. Position events
 * drive the progress circle and write a usage record to the local database on each even-minute
 * mark. Stop tears the session down, keeps or deletes that record, can offer a follow-up mode, and
 * then uploads records in the background. Initialize must supply the services before Start, Stop
 * or the stop button are used, and Status only allows Start from IsStoped and Stop from IsStarted.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using FFImageLoading;
using FFImageLoading.Transformations;
using BRARENEX.XamPlugin.Solution;
using SelreLix.MindBody.Core;
using SelreLix.Core.Services;
using Newtonsoft.Json;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Navigation;
using Prism.Services;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManualSleepControl : ContentView, ISleepControl
    {
        /// <summary>
        /// These are set only by Initialize and are null until then. Start and Stop call the
        /// dialog, navigation and notify services directly, while keepLiveService is always called
        /// with ?. and so may be left null.
        /// </summary>
        private IUserDialogs userDialogs;
        private INavigationService navigationService;
        private IPageDialogService pageDialogService;
        private INotifyService _notifyService;
        private IKeepLiveService keepLiveService;

        /// <summary>
        /// Bindable duration, defaulting to 30 minutes. A fresh Start sets it from settings or the
        /// scheme and copies it into ProcessController; a resumed session uses the saved start and
        /// end times instead.
        /// </summary>
        public TimeSpan Duration
        {
            get => (TimeSpan)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }

        /// <summary>
        /// Plans either come from the server response or are deserialized from the saved project
        /// JSON. After a successful start they are serialized back into CurrentProject and into
        /// usage records.
        /// </summary>
        private List<AudioPlan> audioPlans;

        private AudioHelper audioHelper;

        /// <summary>
        /// Created at the first even-minute position event and updated on later ones. Stop decides
        /// whether it is updated with the final time or deleted.
        /// </summary>
        private AppUserRecord _appUserRecord;
        /// <summary>
        /// Snapshot of the running session (start, end, plans JSON) that is saved to
        /// Settings.Instance.CurrentProject, so that Resume can rebuild the timer.
        /// </summary>
        private CurrentProject _currentProject;

        public ManualSleepControl()
        {
            InitializeComponent();
            // Each generated button passes its AudioPlanMode as CommandParameter. Any other
            // parameter type is ignored, so nothing starts.
            this.StartCommand = new Command((object para) =>
            {
                if (para is AudioPlanMode model)
                {
                    this.AudioPlanMode = model;
                    Start();
                }
            });
            this.ButtonContainer.BindingContext = this;
            // Created here so that ProcessController is never null. Its PositionChanged and
            // ProcessCompleted handlers are attached only inside Start.
            ProcessController = new DefaultProcessController(1000, TimeSpan.Zero);
            BindingContext = this;
        }

        /// <summary>
        /// Must run before any start or stop. The control cannot build these services itself, so
        /// without this call the first dialog or navigation call fails.
        /// </summary>
        public void Initialize(IUserDialogs userDialogs, INavigationService navigationService, IPageDialogService pageDialogService, INotifyService notifyService, IKeepLiveService keepLiveService)
        {
            this.userDialogs = userDialogs;
            this.navigationService = navigationService;
            this.pageDialogService = pageDialogService;
            _notifyService = notifyService;
            this.keepLiveService = keepLiveService;
        }

        public DefaultProcessController ProcessController { get; set; }

        /// <summary>
        /// Raised when the timer reaches its duration. Stop then sees IsCompleted as true, which
        /// keeps the usage record and may trigger the YJSM follow-up prompt.
        /// </summary>
        private async void ProcessController_ProcessCompleted(object sender, ProcessCompletedEventArgs e)
        {
            await Stop();
        }

        /// <summary>
        /// Fire-and-forget fresh start, used by StartCommand and by the follow-up prompt in Stop.
        /// </summary>
        public async void Start()
        {
            await Start(false);
        }

        public async Task Start(bool isResume)
        {
            // Only a stopped control may start. A second call during IsStarting or IsStarted
            // returns at once, without showing or hiding the loading dialog.
            if (Status != ProcessStatus.IsStoped)
            {
                return;
            }

            Status = ProcessStatus.IsStarting;

            // Halts any timer still running before a new session is set up on it.
            if (ProcessController.IsStarted)
            {
                ProcessController.Stop();
            }

            // Holds the first failure. Each later stage runs only while it is empty, and the block
            // after the main body reports it and resets state.
            var errMessage = string.Empty;
            WebAPIResponse _response = null;

            // With no logged-in user, the control navigates to the login page and skips all setup;
            // the message is then shown by the final failure block.
            if (Settings.Instance.User == null)
            {
                errMessage = $"请先登录账号";
                await this.navigationService.NavigateAsync("LoginPage");
            }

            if (string.IsNullOrEmpty(errMessage))
            {
                // Falls back to a new project so the assignments made after a successful start
                // never hit null.
                _currentProject = Settings.Instance.CurrentProject;
                if (_currentProject == null)
                {
                    _currentProject = new CurrentProject();
                }

                _isResume = isResume;

                // A mode at or below zero means none was picked on the control. In that case the
                // mode last saved in Settings is reused, unless it is Invalid.
                if (AudioPlanMode <= 0 && Settings.Instance.AudioPlanMode != AudioPlanMode.Invalid)
                {
                    AudioPlanMode = Settings.Instance.AudioPlanMode;
                }

                TimeSpan sleepDuration;

                if (AudioPlanMode <= 0)
                {
                    errMessage = "请先选择方案";
                }
                else
                {
                    var audioPlanModeStr = StringHelper.GetAudioPlanModeString(AudioPlanMode);
                    DownloadDescription = $"正在为您生成{audioPlanModeStr}解决方案!";
                    userDialogs.ShowLoading(DownloadDescription);
                    audioPlans = null;
                    // On resume, plans come from the saved JSON. A deserialization error is
                    // swallowed and leaves audioPlans null, so the code below fetches from the
                    // server instead.
                    if (isResume)
                    {
                        try
                        {
                            audioPlans = JsonConvert.DeserializeObject<List<AudioPlan>>(_currentProject.JsonStr);
                        }
                        catch
                        {
                        }
                    }

                    // Taken on every fresh start, and also on a resume whose saved plans were
                    // missing or empty.
                    if (audioPlans == null || audioPlans.Count == 0)
                    {
                        _response = await WebAPIHelper.GetSleepScheme((int)AudioPlanMode, Settings.Instance.UUID);
                        if (!string.IsNullOrEmpty(_response.Message))
                        {
                            errMessage = $"获取{audioPlanModeStr}方案失败.\r\n{_response.Message}";
                        }
                        else
                        {
                            var resp = _response.Response as SleepSchemeResponse;
                            if (resp == null)
                            {
                                errMessage = $"获取{audioPlanModeStr}方案失败.\r\n方案不能为空";
                            }
                            else
                            {
                                // The second scheme message, when at least two exist, becomes the
                                // program description.
                                if (resp.scheme_msg != null && resp.scheme_msg.Count > 0 && resp.scheme_msg.Count > 1)
                                {
                                    ProgramDescription = resp.scheme_msg[1];
                                }

                                // Three modes take their length from the local manual-sleep
                                // settings. Every other mode uses resp.time as minutes, for
                                // example resp.time 45 gives a Duration of 45 minutes.
                                switch (AudioPlanMode)
                                {
                                    case AudioPlanMode.WSXQ:
                                        sleepDuration = Settings.Instance.ManualSleepSettings.WSXQSleepTime;
                                        break;
                                    case AudioPlanMode.YJSM:
                                        sleepDuration = Settings.Instance.ManualSleepSettings.YJSMSleepTime;
                                        break;
                                    case AudioPlanMode.QLZM:
                                        sleepDuration = Settings.Instance.ManualSleepSettings.QLZMSleepTime;
                                        break;
                                    default:
                                        sleepDuration = TimeSpan.FromMinutes(resp.time);
                                        break;
                                }

                                // A zero or negative length, such as an unset settings value or
                                // resp.time 0, fails the start instead of running an empty timer.
                                if (sleepDuration <= TimeSpan.Zero)
                                {
                                    errMessage = $"获取{audioPlanModeStr}方案失败.\r\n方案时间不能为空";
                                }
                                else
                                {
                                    Duration = sleepDuration;
                                    audioPlans = resp.scheme;
                                }
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(errMessage))
                    {
                        if (audioPlans == null || audioPlans.Count <= 0)
                        {
                            errMessage = $"获取{audioPlanModeStr}方案失败.\r\n音频方案内容不能为空";
                        }
                        else
                        {
                            // A new helper is built on every start that has plans. Only a fresh
                            // start downloads the audio, and a download error message becomes
                            // errMessage.
                            audioHelper = new AudioHelper("http://audio-host.example/audio/", false);
                            if (!isResume)
                            {
                                errMessage = await audioHelper.DownloadAudioAsync(audioPlans);
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(errMessage))
                    {
                        try
                        {
                            if (audioHelper != null)
                            {
                                // Removing the handlers before adding them keeps exactly one
                                // subscription each, even across repeated starts on the same
                                // controller.
                                ProcessController.PositionChanged -= ProcessController_PositionChanged;
                                ProcessController.ProcessCompleted -= ProcessController_ProcessCompleted;
                                ProcessController.PositionChanged += ProcessController_PositionChanged;
                                ProcessController.ProcessCompleted += ProcessController_ProcessCompleted;
                                if (isResume)
                                {
                                    var now = DateTime.Now;
                                    // Resume rebuilds the timer from the saved times, truncated to
                                    // whole seconds. For example, start 22:00:00, end 22:30:00 and
                                    // now 22:10:30 give a duration of 1800 s and a position of 630
                                    // s.
                                    ProcessController.Start(
                                        _currentProject.StartTime,
                                        TimeSpan.FromSeconds((int) _currentProject.EndTime
                                            .Subtract(_currentProject.StartTime).TotalSeconds),
                                        TimeSpan.FromSeconds((int) now.Subtract(_currentProject.StartTime)
                                            .TotalSeconds));
                                }
                                else
                                {
                                    // A fresh start clears the previous position and runs for the
                                    // newly chosen Duration.
                                    ProcessController.Reset();
                                    ProcessController.Duration = Duration;
                                    ProcessController.Start();
                                }

                                // Playback begins after the timer starts, and the notification is
                                // given the controller so it can follow the same session.
                                await audioHelper.PlayAudioAsync();
                                audioHelper.NotifyPlayAudio(audioPlanModeStr, ProcessController);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while starting the timer or audio is logged and turned
                            // into errMessage, so the session fails like any other error.
                            App.LogService.WriteError(ex, $"{nameof(ManualSleepControl)}.{nameof(Start)}.AudioManager.DoAudioPlansAsync");
                            errMessage = $"播放音频失败。{ex.Message}";
                        }
                    }
                }

                if (!string.IsNullOrEmpty(errMessage))
                {
                    // The response is null when plans came from the saved JSON or the failure
                    // happened before the request. Code -10 opens the service list, and codes -1
                    // and -2 open the login page.
                    if (_response != null)
                    {
                        switch (_response.Code)
                        {
                            case -10:
                                await this.navigationService.NavigateAsync("ServiceListPage");
                                break;
                            case -2:
                            case -1:
                                await this.navigationService.NavigateAsync("LoginPage");
                                break;
                        }
                    }

                    // Shows the mode buttons again instead of the audio view.
                    Reset(false);
                }
                else
                {
                    // On success, the mode is remembered for the next Start without a selection,
                    // and the audio view is shown.
                    Settings.Instance.AudioPlanMode = AudioPlanMode;

                    Reset(true);

                    keepLiveService?.Start();

                    _currentProject.StartTime = ProcessController.StartTime;
                    // End time is start plus duration, the same pair that a later resume uses to
                    // rebuild both the length and the elapsed position.
                    _currentProject.EndTime = ProcessController.StartTime.AddSeconds(ProcessController.Duration.TotalSeconds);
                    _currentProject.JsonStr = JsonConvert.SerializeObject(audioPlans);
                    Settings.Instance.CurrentProject = _currentProject;
                    // Status becomes IsStarted only after the project is saved, so Stop cannot run
                    // against a half-saved session.
                    Status = ProcessStatus.IsStarted;
                }
            }

            // On any failure, the saved project is cleared so a failed session is never resumed,
            // and Status returns to IsStoped so the user can retry.
            if (!string.IsNullOrEmpty(errMessage))
            {
                _notifyService.Long(errMessage);
                Settings.Instance.CurrentProject = null;
                Status = ProcessStatus.IsStoped;
            }

            // Runs on every path that passed the status guard, closing the loading dialog opened
            // for the scheme request.
            userDialogs.HideLoading();
        }

        public async Task Stop()
        {
            // Only a running session can stop, so a repeated Stop, or one during starting, returns
            // at once.
            if (Status != ProcessStatus.IsStarted)
            {
                return;
            }

            Status = ProcessStatus.IsStoping;

            // Clearing the saved project prevents a resume after stopping. Detaching the handlers
            // before stopping means no further progress or completion events reach this control.
            Settings.Instance.CurrentProject = null;
            ProcessController.PositionChanged -= ProcessController_PositionChanged;
            ProcessController.ProcessCompleted -= ProcessController_ProcessCompleted;
            ProcessController.Stop();
            keepLiveService?.Stop();

            // The helper is dropped after disposal, so a later ResumePlayAudio does nothing.
            if (audioHelper != null)
            {
                audioHelper.DisposeAsync();
                audioHelper = null;
            }

            AppUserRecord appUserRecord = null;
            // The record is kept only if the session ran at least two minutes or completed. For
            // example, a stop at 1:30 leaves appUserRecord null, and the background task deletes
            // any stored record.
            if (ProcessController.Position >= TimeSpan.FromMinutes(2) || ProcessController.IsCompleted)
            {
                if (_appUserRecord != null)
                {
                    appUserRecord = _appUserRecord;
                    appUserRecord.user_time = (long)ProcessController.Position.TotalSeconds;
                }
            }

            // UI work runs on the main thread. Status is set to IsStoped before the prompt, so a
            // follow-up Start passes its guard.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                circle.Progress = 0;
                Status = ProcessStatus.IsStoped;

                // Only a completed YJSM session offers XHTZ next. Accepting switches the mode and
                // starts it fresh; declining shows the buttons.
                if (AudioPlanMode == AudioPlanMode.YJSM && ProcessController.IsCompleted)
                {
                    var answer = await this.pageDialogService.DisplayAlertAsync("提示", $"是否要进行{StringHelper.GetAudioPlanModeString(AudioPlanMode.XHTZ)}？", "确定", "取消");
                    if (answer)
                    {
                        AudioPlanMode = AudioPlanMode.XHTZ;
                        Start();
                    }
                    else
                    {
                        Reset(false);
                    }
                }
                else
                {
                    Reset(false);
                }
            });


            // Database persistence and upload run in the background without being awaited, so Stop
            // returns once the UI has been reset. The cached record is cleared before
            // InsertAppUserRecords uploads stored records.
            Task.Run(async () =>
            {
                if (appUserRecord != null)
                {
                    await DbContext.Instance.UpdateAppUserRecord(appUserRecord);
                }
                else if (_appUserRecord != null)
                {
                    await DbContext.Instance.DeleteAppUserRecords(new List<AppUserRecord>() { _appUserRecord });
                }

                _appUserRecord = null;

                var task = WebAPIHelper.InsertAppUserRecords();
                await task;
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Exactly one of the two containers is visible: true shows the audio view, and false shows
        /// the mode buttons.
        /// </summary>
        private void Reset(bool showAudioUI)
        {
            ButtonContainer.IsVisible = !showAudioUI;
            AudioContainer.IsVisible = showAudioUI;
        }

        /// <summary>
        /// Updates the circle from the position percentage. A record is written whenever the
        /// minutes component is even and the seconds are zero, as at 0:00, 2:00 and 4:00. The first
        /// such event inserts the record, and later ones only update user_time.
        /// </summary>
        private void ProcessController_PositionChanged(object sender, ProcessPositionChangedEventArgs e)
        {
            circle.Progress = (float)e.PositionPercent;
            if (e.Position.Minutes % 2 == 0)
            {
                if (e.Position.Seconds == 0)
                {
                    if (_appUserRecord == null)
                    {
                        _appUserRecord = new AppUserRecord()
                        {
                            start_time = WebAPIHelper.ConvertToMilliseconds(ProcessController.StartTime),
                            sleep_type = (int)AudioPlanMode,
                            user_uuid = Settings.Instance.UUID,
                            scheme_list = JsonConvert.SerializeObject(audioPlans),
                            user_time = (long)e.Position.TotalSeconds
                        };

                        DbContext.Instance.AddAppUserRecord(_appUserRecord);
                    }
                    else
                    {
                        _appUserRecord.user_time = (long)e.Position.TotalSeconds;
                        DbContext.Instance.UpdateAppUserRecord(_appUserRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only while a session is running. Any other status ignores the
        /// click.
        /// </summary>
        private async void BtnStop_Clicked(object sender, EventArgs e)
        {
            if (Status == ProcessStatus.IsStarted)
            {
                var answer = await pageDialogService.DisplayAlertAsync("提示", $"正在进行{StringHelper.GetAudioPlanModeString()}，是否要停止？", "确定", "取消");
                if (answer)
                {
                    Stop();
                }
            }
        }

        /// <summary>
        /// Sets the background resource keyed by sleep type and creates the four buttons once. It
        /// then assigns each button its mode for Sleep or Refresh; other sleep types leave the
        /// existing assignments unchanged. It always ends by showing the buttons.
        /// </summary>
        public void Reset(SleepType sleepType)
        {
            image.SetDynamicResource(FFImageLoading.Forms.CachedImage.SourceProperty, $"ManualSleepControl_Background_{sleepType}");
            if (ButtonContainer.Children.Count == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    ButtonContainer.Children.Add(new AnimationImageButton()
                    {
                        Aspect = Aspect.AspectFit,
                        Command = StartCommand,
                        Margin = App.ScreenService.M["0-60-0-0"]
                    });
                }
            }

            switch (sleepType)
            {
                case SleepType.Sleep:
                    ResetButton((AnimationImageButton)ButtonContainer.Children[0], AudioPlanMode.YJSM);
                    ResetButton((AnimationImageButton)ButtonContainer.Children[1], AudioPlanMode.WSXQ);
                    ResetButton((AnimationImageButton)ButtonContainer.Children[2], AudioPlanMode.QLZM);
                    ResetButton((AnimationImageButton)ButtonContainer.Children[3], AudioPlanMode.ZMTL);
                    break;
                case SleepType.Refresh:
                    ResetButton((AnimationImageButton)ButtonContainer.Children[0], AudioPlanMode.ZTTZ);
                    ResetButton((AnimationImageButton)ButtonContainer.Children[1], AudioPlanMode.TSXN);
                    ResetButton((AnimationImageButton)ButtonContainer.Children[2], AudioPlanMode.PLHF);
                    ResetButton((AnimationImageButton)ButtonContainer.Children[3], AudioPlanMode.XHTZ);
                    break;
            }

            Reset(false);
        }

        /// <summary>
        /// Normal and pressed image names are built from the mode name, and the mode becomes the
        /// parameter that StartCommand receives.
        /// </summary>
        private void ResetButton(AnimationImageButton button, AudioPlanMode audioPlanMode)
        {
            button.NormalImage = ImageSource.FromFile($"ManualSleepControl_Button_{audioPlanMode}_Normal");
            button.PressedImage = ImageSource.FromFile($"ManualSleepControl_Button_{audioPlanMode}_Pressed");
            button.CommandParameter = audioPlanMode;
        }

        /// <summary>
        /// Also true while starting, so callers treat a session that is still being set up as
        /// running.
        /// </summary>
        public bool IsStarted => Status == ProcessStatus.IsStarting || Status == ProcessStatus.IsStarted;
        public ICommand StartCommand { get; }

        /// <summary>
        /// Moves through IsStoped, IsStarting, IsStarted, IsStoping and back to IsStoped. A failed
        /// Start returns straight to IsStoped.
        /// </summary>
        public ProcessStatus Status { get; private set; } = ProcessStatus.IsStoped;
        public static readonly BindableProperty DurationProperty = BindableProperty.Create(nameof(Duration),
            typeof(TimeSpan), typeof(ManualSleepControl), TimeSpan.FromMinutes(30), BindingMode.OneWay);

        public static readonly BindableProperty AudioPlanModeProperty = BindableProperty.Create(nameof(AudioPlanMode),
            typeof(AudioPlanMode), typeof(ManualSleepControl), null, BindingMode.OneWay);

        public AudioPlanMode AudioPlanMode
        {
            get => (AudioPlanMode)GetValue(AudioPlanModeProperty);
            set => SetValue(AudioPlanModeProperty, value);
        }

        private bool _isResume;

        /// <summary>
        /// Also used as the loading-dialog text while the scheme is fetched.
        /// </summary>
        public string DownloadDescription { get; set; }

        /// <summary>
        /// Filled from the second scheme message when the server sends one.
        /// </summary>
        public string ProgramDescription { get; set; }

        /// <summary>
        /// Starts again from the project saved in Settings, without awaiting. It does nothing
        /// unless Status is IsStoped.
        /// </summary>
        public void Resume()
        {
            Start(true);
        }

        /// <summary>
        /// Resumes playback on the current helper only. It has no effect when no session has
        /// started or after Stop.
        /// </summary>
        public void ResumePlayAudio()
        {
            audioHelper?.ResumePlay();
        }
    }
}
