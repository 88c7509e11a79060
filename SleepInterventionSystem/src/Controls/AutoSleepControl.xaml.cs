/*
 * A Xamarin.Forms view that runs one timed sleep session. It checks the login and the mattress
 * device settings, and it may update the firmware. It then connects the mattress over BLE and, in
 * Auto mode, fetches an audio plan from the web API and feeds it to a FeedbackAssessment that
 * chooses what to play. Start and Startt set Status to IsStarting and put it back to IsStoped on
 * any failure; errors come back from the helpers as non-empty strings, not exceptions. A
 * successful start ends in StartProcess, which wires up the mattress events, starts the report
 * saver and the sleep assessment, and runs ProcessController for a duration taken from an alarm
 * time, a countdown or the saved project. The session's start, end and plan JSON are kept in
 * Settings.CurrentProject, so Resume can rebuild it from those stored values.
 */
using Acr.UserDialogs;
using AutoCES.ViewModels;
using BRARENEX.Device.Mattress;
using BRARENEX.Device.Mattress.Codec;
using BRARENEX.Sleep.Feedback;
using static BRARENEX.Sleep.Feedback.FeedbackParameter;
using SelreLix.Core.Services;
using SelreLix.IO.Xamarin.BLE;
using SelreLix.MindBody.Core;
using SelreLix.Core.IO;
using Newtonsoft.Json;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoSleepControl : ContentView, ISleepControl
    {
        public event EventHandler FlowStoppedd;

        #region Properties
        /// <summary>
        /// Supplies CountDownTimeMode and AlarmTimeMode, which StartProcess reads only on the
        /// non-resume path to choose the session length.
        /// </summary>
        SleepInterventionSystem.Helpers.AutoSettingsBase autoSleepSettings;
        IUserDialogs userDialogs;
        INavigationService navigationService;
        IPageDialogService pageDialogService;
        INotifyService notifyService;
        IKeepLiveService keepLiveService;
        TimeSpan MaxDuration = TimeSpan.FromHours(12);
        /// <summary>
        /// Created by InitializeAudioManagerAsync and disposed and nulled by
        /// DisposeAudioManagerAsync; null means no audio plan is loaded, which is why later calls
        /// use ?. on it.
        /// </summary>
        AudioHelper audioHelper = null;
        /// <summary>
        /// Both are reset by StartProcess at the start of every session, to 1000 and 0
        /// respectively.
        /// </summary>
        double intervalSubmitData;
        double _lastTimeSubmitData;
        bool connectedMattress;

        /// <summary>
        /// Created in the constructor with a 1000 ms tick; StartProcess subscribes to its
        /// PositionChanged and ProcessCompleted events and starts it with a start time, a duration
        /// and an offset.
        /// </summary>
        public DefaultProcessController ProcessController
        {
            get => (DefaultProcessController)GetValue(ProcessControllerProperty);
            set => SetValue(ProcessControllerProperty, value);
        }
        public TimeSpan RealPosition
        {
            get => (TimeSpan)GetValue(RealPositionProperty);
            set => SetValue(RealPositionProperty, value);
        }
        /// <summary>
        /// Stays null until ConnectMattress builds a producer and goes back to null in
        /// DisconnectMattressAsync, so ConnectMattress reuses an existing producer and only reopens
        /// it.
        /// </summary>
        public IDataProducer MattressDP
        {
            get => (IDataProducer)GetValue(MattressDPProperty);
            set => SetValue(MattressDPProperty, value);
        }

        /// <summary>
        /// 小时
        /// </summary>
        public string CurrentItem
        {
            get => (string)GetValue(_currentItem);
            set => SetValue(_currentItem, value);
        }

        /// <summary>
        /// 分钟
        /// </summary>
        public string CurrentItemMM
        {
            get => (string)GetValue(_currentItemMM);
            set => SetValue(_currentItemMM, value);
        }
        /// <summary>
        /// Countdown length in seconds, computed in StartProcess from the CurrentItem and
        /// CurrentItemMM strings; the defaults "8" and "0" give 28800.
        /// </summary>
        public int CurrentItemTotal
        {
            get => (int)GetValue(_currentItemTotal);
            set => SetValue(_currentItemTotal, value);
        }

        public SleepInterventionSystem.ViewModels.MattressViewModel MattressViewModel
        {
            get => (SleepInterventionSystem.ViewModels.MattressViewModel)GetValue(MattressViewModelProperty);
            set => SetValue(MattressViewModelProperty, value);
        }

        public AutoCES.ViewModels.SleepViewModel SleepViewModel
        {
            get => (AutoCES.ViewModels.SleepViewModel)GetValue(SleepViewModelProperty);
            set => SetValue(SleepViewModelProperty, value);
        }

        /// <summary>
        /// Replaced on every GetSleepAudio call, which first detaches this control's handlers from
        /// the previous instance.
        /// </summary>
        public FeedbackAssessment FeedbackAssessment { get; private set; }

        public Helpers.Settings Settings { get; }

        /// <summary>
        /// Goes from IsStoped to IsStarting in Start and Startt, then to IsStarted at the end of
        /// StartProcess on the main thread; every failure path sets it back to IsStoped.
        /// </summary>
        public ProcessStatus Status { get; private set; } = ProcessStatus.IsStoped;


        public bool IsStarted => Status == ProcessStatus.IsStoped || Status == ProcessStatus.IsStarted;

        /// <summary>
        /// 如果上次断开，本次也需要定时检测是否连上
        /// </summary>
        bool _lastConnectedMattress = true;
        /// <summary>
        /// Offset into the session passed to ProcessController and the report saver: zero for a new
        /// session, and the time since the project started when resuming.
        /// </summary>
        TimeSpan _currentTime;
        /// <summary>
        /// Step handed to MattressReportSaver on both the start and the resume path.
        /// </summary>
        TimeSpan drawInterval = TimeSpan.FromSeconds(10);
        MattressReportSaver _mattressReportSaver;
        ExportRecordViewModel _exportRecordViewModel;
        /// <summary>
        /// Taken from Settings.CurrentProject, or created new if there is none; StartProcess writes
        /// its times back to Settings, and a failed start clears the saved project.
        /// </summary>
        CurrentProject _currentProject;
        /// <summary>
        /// 是否恢复方案
        /// </summary>
        bool _isResume = false;
        /// <summary>
        /// The first DeviceSettings entry of type Mattress; ConnectMattress and StartProcess read
        /// its EndPoint, CommunicationType and UUID.
        /// </summary>
        DeviceSettings _mattressDeviceSettings;
        System.Timers.Timer _timerDisposeAudioManager;
        /// <summary>
        /// Ticks every 20 seconds once started, with TimerForcedStop_Elapsed as its handler.
        /// </summary>
        System.Timers.Timer _timerForcedStop;
        IBluetoothService _bluetoothService;

        /// <summary>
        /// Copied from Settings.SleepType by Start; Auto goes down the audio-plan path, and any
        /// other value only connects the mattress.
        /// </summary>
        private Enums.SleepType _sleepType;
        InterventionPage _vm;
        #endregion

        #region Ctor
        public AutoSleepControl()
        {
            InitializeComponent();
            // The XAML binds to this control's own bindable properties.
            BindingContext = this;
            // These strings are parsed with Int32.Parse in StartProcess for the countdown, so they
            // must stay numeric.
            CurrentItem = "8";
            CurrentItemMM = "0";
            sleepPeriodCircle.SizeChanged += SleepPeriodCircle_SizeChanged;
            ProcessController = new DefaultProcessController(interval: 1000);
            MattressViewModel = new MattressViewModel();
            SleepViewModel = new SleepViewModel(ProcessController);
            Settings = Helpers.Settings.Instance;
            _mattressReportSaver = MattressReportSaver.Instance;
            // The export view model exists only when App.ExportData is set; StartProcess clears it
            // only if it is non-null.
            if (App.ExportData)
            {
                _exportRecordViewModel = new ExportRecordViewModel();
            }
            // The invalid-data notice from the shared helper is used to restart a mattress
            // connection whose reconnect attempts have failed.
            SleepInterventionSystem.Helpers.InvalidDataHelper.Instance.ReceiveInvalidData += Instance_ReceiveInvalidData;
            _timerDisposeAudioManager = new System.Timers.Timer();
            _timerDisposeAudioManager.Elapsed += TimerDispose_Elapsed;
            // Resolved from the Prism container; the as-cast yields null instead of throwing if
            // the registered object is of another type.
            _bluetoothService = Prism.PrismApplicationBase.Current.Container.Resolve(typeof(IBluetoothService)) as IBluetoothService;
            _timerForcedStop = new System.Timers.Timer();
            _timerForcedStop.Interval = 20000;
            _timerForcedStop.Elapsed += TimerForcedStop_Elapsed;
        }

        /// <summary>
        /// Acts only when a producer exists and its state is ReconnectFailed, by asking it to
        /// reconnect again; in any other state nothing happens.
        /// </summary>
        private void Instance_ReceiveInvalidData(object sender, EventArgs e)
        {
            if(MattressDP!=null && MattressDP.State== DataProducerState.ReconnectFailed)
            {
                MattressDP.Reconnect();
            }
        }

        private void SleepPeriodCircle_SizeChanged(object sender, EventArgs e)
        {
            // Stroke width scales with the circle's smaller side at 73/940 of it; for example, a
            // 470-wide, 600-high circle gets 36.5, converted from dips to pixels.
            var min = Math.Min(sleepPeriodCircle.Width, sleepPeriodCircle.Height);
            sleepPeriodCircle.StrokeWidth = App.ScreenService.DipToPixel(73 * min / 940);
        }

        /// <summary>
        /// Must run before any start method, since those use the notify, navigation and dialog
        /// services without null checks; keepLiveService alone is called through ?..
        /// </summary>
        public void Initialize(IUserDialogs userDialogs, INavigationService navigationService, IPageDialogService pageDialogService, INotifyService notifyService, IKeepLiveService keepLiveService)
        {
            this.userDialogs = userDialogs;
            this.navigationService = navigationService;
            this.pageDialogService = pageDialogService;
            this.notifyService = notifyService;
            this.keepLiveService = keepLiveService;
        }
        #endregion

        private async void btnStop_Clicked(object sender, EventArgs e)
        {
             // Only a running session can be stopped this way; Stop runs only if the user confirms
             // the dialog.
             if(Status==ProcessStatus.IsStarted)
            {
                var sure = await pageDialogService.DisplayAlertAsync("提示", "正在进行睡眠监测助眠，是否要停止？", "确定", "取消");
                if(sure)
                {
                    await Stop();
                }
            }
        }
        
        /// <summary>
        /// Starts a new session, not a resume; as async void it cannot be awaited, so callers can
        /// follow progress only through Status.
        /// </summary>
        public async void Start()
        {
            await Start(false);
        }
        /// <summary>
        /// Runs the monitor-only path, which connects the mattress and starts the process without
        /// fetching an audio plan, whatever SleepType is set.
        /// </summary>
        public async void StartMonitor()
        {
            await Startt(false);
        }
        /// <summary>
        /// Calls GetSleepAudio directly, skipping the login and device checks and the Status
        /// changes; the returned error string is thrown away.
        /// </summary>
        public async void StarPlay()
        {
            await GetSleepAudio(false);
        }
        public void Resume()
        {
            // Resuming goes through the same checks as a new start but reuses the stored project
            // times and plan JSON.
            Start(true);
        }


        /// <summary>
        /// Uses the same checks as Start, then always connects the mattress and calls StartProcess;
        /// it does not touch _isResume or _sleepType.
        /// </summary>
        public async Task Startt(bool isResume)
        {
            if (Status != ProcessStatus.IsStoped)
            {
                return;
            }
            // Set before the first await, so a second call made during the awaits returns at the
            // guard above.
            Status = ProcessStatus.IsStarting;
            string error = string.Empty;
            if (SleepInterventionSystem.Helpers.Settings.Instance.User == null)
            {
                notifyService.Long("请先登录账号");
                await navigationService.NavigateAsync("LoginPage");
                Status = ProcessStatus.IsStoped;
                return;
            }
            // A null result means no mattress is configured at all, which differs from a mattress
            // with no EndPoint checked next.
            _mattressDeviceSettings = Settings.DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress);
            if (_mattressDeviceSettings == null)
            {
                notifyService.Long("监测垫设置有误");
                Status = ProcessStatus.IsStoped;
                return;
            }
            if (_mattressDeviceSettings.EndPoint == null)
            {
                notifyService.Long("请先添加监测垫");
                Status = ProcessStatus.IsStoped;
                return;
            }
            if (!_mattressDeviceSettings.IsEnabled)
            {
                notifyService.Long("请先启用监测垫");
                Status = ProcessStatus.IsStoped;
                return;
            }

            // The firmware update runs only when the versions differ and an Update package is
            // present; a non-empty error from UpdateAsync aborts the start.
            if (_mattressDeviceSettings.CurrentVersion != _mattressDeviceSettings.LatestVersion && _mattressDeviceSettings.Update != null)
            {
                var updateHelper = new DeviceUpdateHelper(notifyService, userDialogs, pageDialogService);
                error = await updateHelper.UpdateAsync(_mattressDeviceSettings.Update, _mattressDeviceSettings);
                if (!string.IsNullOrEmpty(error))
                {
                    notifyService.Long("固件升级失败，" + error);
                    userDialogs.HideLoading();
                    Status = ProcessStatus.IsStoped;
                    return;
                }
            }
            // Stops the timer whose Elapsed handler is TimerDispose_Elapsed before a new session
            // begins.
            _timerDisposeAudioManager.Stop();
            _currentProject = Settings.CurrentProject;
            if (_currentProject == null)
            {
                _currentProject = new CurrentProject();
            }
            userDialogs.ShowLoading("正在为您开启健康监测方案");
             error =  await ConnectMattress();
            // StartProcess is async void and is not awaited, so the loading dialog is hidden
            // before Status reaches IsStarted on the main thread.
            if (string.IsNullOrEmpty(error))
            {
                StartProcess(isResume);
                userDialogs.HideLoading();
            }
            // Any error clears the saved project, so a later Resume cannot pick up a session that
            // never started.
            if (!string.IsNullOrEmpty(error))
            {
                //当前方案生成失败，恢复成未生成状态
                Settings.CurrentProject = null;
                notifyService.Long(error);
                userDialogs.HideLoading();
                Status = ProcessStatus.IsStoped;
            }
        }
        /// <summary>
        /// The main entry point. It checks, in order, the logged-in user, a mattress entry, its
        /// EndPoint, its enabled flag and the firmware version; each failure shows a notice and
        /// sets Status back to IsStoped.
        /// </summary>
        public async Task Start(bool isResume)
        {
            if (Status != ProcessStatus.IsStoped)
            {
                return;
            }
            Status = ProcessStatus.IsStarting;
            string error = string.Empty;
            if (SleepInterventionSystem.Helpers.Settings.Instance.User == null)
            {
                notifyService.Long("请先登录账号");
                await navigationService.NavigateAsync("LoginPage");
                Status = ProcessStatus.IsStoped;
                return;
            }
            _mattressDeviceSettings = Settings.DeviceSettings.FirstOrDefault(d => d.DeviceType == DeviceType.Mattress);
            if (_mattressDeviceSettings == null)
            {
                notifyService.Long("监测垫设置有误");
                Status = ProcessStatus.IsStoped;
                return;
            }
            if (_mattressDeviceSettings.EndPoint == null)
            {
                notifyService.Long("请先添加监测垫");
                Status = ProcessStatus.IsStoped;
                return;
            }
            if (!_mattressDeviceSettings.IsEnabled)
            {
                notifyService.Long("请先启用监测垫");
                Status = ProcessStatus.IsStoped;
                return;
            }
            
            if (_mattressDeviceSettings.CurrentVersion != _mattressDeviceSettings.LatestVersion && _mattressDeviceSettings.Update != null)
            {
                var updateHelper = new DeviceUpdateHelper(notifyService, userDialogs, pageDialogService);
                error = await updateHelper.UpdateAsync(_mattressDeviceSettings.Update, _mattressDeviceSettings);
                if (!string.IsNullOrEmpty(error))
                {
                    notifyService.Long("固件升级失败，" + error);
                    userDialogs.HideLoading();
                    Status = ProcessStatus.IsStoped;
                    return;
                }            
            }
            _timerDisposeAudioManager.Stop();
            _currentProject = Settings.CurrentProject;
            if (_currentProject == null)
            {
                _currentProject = new CurrentProject();
            }
            // Kept in a field because ConnectMattress and the first feedback handler read
            // _isResume rather than taking a parameter.
            _isResume = isResume;
            _sleepType = Settings.SleepType;
            // In Auto mode GetSleepAudio only starts the assessment; connecting the mattress,
            // StartProcess and hiding the loading dialog all happen later in
            // FeedbackAssessment_Sleep_Feedback_Event_First.
            if (_sleepType == SleepType.Auto)
            {
                userDialogs.ShowLoading($"正在为您生成{StringHelper.GetSleepTypeString()}解决方案");
                error = await GetSleepAudio(isResume);
            }
            else
            {
                userDialogs.ShowLoading($"正在为您开启{StringHelper.GetSleepTypeString()}");
                error = await ConnectMattress();
                if (string.IsNullOrEmpty(error))
                {
                    StartProcess(isResume);
                    userDialogs.HideLoading();
                }
            }

            // The error can come from either branch; the same cleanup clears the project, shows
            // the message and returns to IsStoped.
            if (!string.IsNullOrEmpty(error))
            {
                //当前方案生成失败，恢复成未生成状态
                Settings.CurrentProject = null;
                notifyService.Long(error);
                userDialogs.HideLoading();
                Status = ProcessStatus.IsStoped;
            }
        }
        private async Task<string> GetSleepAudio(bool isResume)
        {
            // Any Code other than 1 stops here with the server's message; -10 also opens
            // ServiceListPage, and -1 or -2 open LoginPage.
            var checkFreeResp = await WebAPIHelper.CheckFree(Helpers.Settings.Instance.UUID);
            if (checkFreeResp.Code != 1)
            {
                switch (checkFreeResp.Code)
                {
                    case -10:
                        await navigationService.NavigateAsync("ServiceListPage");
                        break;
                    case -2:
                    case -1:
                        await navigationService.NavigateAsync("LoginPage");
                        break;
                }
                return checkFreeResp.Message;
            }

            string jsonStr = "";
            
            // A resume reuses the plan JSON stored in the project, so the network is not called
            // again.
            if (isResume)
            {
                jsonStr = _currentProject.JsonStr;
            }
            else
            {
                var resp = await WebAPIHelper.GetSleepAudio();
                Console.WriteLine("response content=" + resp.RestResponse.Content);
                // A non-empty Message counts as failure; Code only decides which page to open.
                if (!string.IsNullOrEmpty(resp.Message))
                {
                    switch (resp.Code)
                    {
                        case -10:
                            await navigationService.NavigateAsync("ServiceListPage");
                            break;
                        case -2:
                        case -1:
                            await navigationService.NavigateAsync("LoginPage");
                            break;
                    }
                    return resp.Message;
                }
                // The as-cast gives null if Response is of another type, and that case is reported
                // as no audio list.
                var getSleepAudioResp = resp.Response as GetSleepAudioResp;
                if (getSleepAudioResp == null)
                    return $"生成{StringHelper.GetSleepTypeString()}解决方案失败，未获取到音频列表";

                jsonStr = getSleepAudioResp.list;
                // Stored on the project so that Resume can rebuild the same plan.
                _currentProject.JsonStr = jsonStr;
                Console.WriteLine("getSleepAudioResp.list=" + getSleepAudioResp.list);
            }
            _timerDisposeAudioManager.Stop();
            // Disposes any previous AudioHelper before creating a new one, so at most one is
            // alive.
            await InitializeAudioManagerAsync();
            Console.WriteLine("First   " + jsonStr);

            // Detaches the old assessment first, so it can no longer call the handlers on this
            // control.
            if (FeedbackAssessment != null)
            {
                FeedbackAssessment.Sleep_Feedback_Event -= FeedbackAssessment_Sleep_Feedback_Event;
                FeedbackAssessment.Sleep_Feedback_Event_Stop -= FeedbackAssessment_Sleep_Feedback_Event_Stop;
                FeedbackAssessment = null;
            }
            List<SleepSummaryData> vHistorySleepData = new List<SleepSummaryData>();
            // Builds history from the mattress reports of the last 7 days; out_of_bed_avg is the
            // count of period_json entries whose status is 5, so three such entries give 3.0.
            var mattressReports = await DbContext.Instance.GetMattressReports(DateTime.Now.Subtract(TimeSpan.FromDays(7)));
            foreach (var item in mattressReports)
            {
                vHistorySleepData.Add(new SleepSummaryData()
                {
                    breath_avg = item.breath_avg,
                    cough_avg = item.cough_avg,
                    heart_avg = item.heart_avg,
                    move_avg = item.move_avg,
                    out_of_bed_avg = (double)JsonConvert.DeserializeObject<List<ESleep.DAL.StatusData1>>(item.period_json).Count(s => s.status == 5),
                    period_data = item.period_data,
                    trans_avg = item.trans_avg,
                    sleep_hour = item.sleep_hour,
                    start_time = item.start_time,
                    end_time = item.end_time
                });
            }
            Console.WriteLine(jsonStr);
            // The current summary starts at the project's start time when resuming and at now
            // otherwise, so a resumed plan keeps its original timeline.
            FeedbackAssessment = new FeedbackAssessment(new FeedbackParameter.UserInfo() { Sex = (int)Settings.User.Gender }, jsonStr, vHistorySleepData, new SleepSummaryData() { start_time = isResume ? _currentProject.StartTime : DateTime.Now }, true, isResume);
            // The one-shot first handler is attached before Start, so the first plan produced goes
            // to it.
            FeedbackAssessment.Sleep_Feedback_Event += FeedbackAssessment_Sleep_Feedback_Event_First;
            FeedbackAssessment.Start(1);
            return string.Empty;
        }

        private async Task DisposeAudioManagerAsync()
        {
            // Does nothing when no helper exists; nulling the field after disposal makes repeated
            // calls harmless.
            if (audioHelper != null)
            {
                await audioHelper.DisposeAsync();
                audioHelper = null;
            }
        }

        private async Task InitializeAudioManagerAsync()
        {
            await DisposeAudioManagerAsync();
            audioHelper = new AudioHelper("http://audio.example/audio/feedback/", true);
        }
        /// <summary>
        /// 连接监测垫
        /// </summary>
        /// <returns></returns>
        private async Task<string> ConnectMattress()
        {
            // MessagingCenter subscribers are notified with "UseBluetooth" before any connection
            // work starts.
            MessagingCenter.Send<object>(this, "UseBluetooth");
            // A new producer is built only when none exists; an existing one skips straight to
            // Open below.
            if (MattressDP == null)
            {
                if (_mattressDeviceSettings.EndPoint == null)
                    return "请先添加监测垫";
                switch (_mattressDeviceSettings.CommunicationType)
                {
                    case CommunicationType.BLE:
                        var delay = false;
                        var openSucceed = true;
                        // Bluetooth being unavailable is the one check that fails even when
                        // resuming.
                        if (!_bluetoothService.IsEnabled)
                        {
                            return "蓝牙不可用";
                        }
                        if (!_bluetoothService.IsOpen)
                        {
                            openSucceed = _bluetoothService.Open();
                            delay = true;
                        }
                        if (openSucceed)
                            openSucceed = await _bluetoothService.RequestPermissions();
                        // The 2-second wait happens only when this call had to open Bluetooth
                        // itself and the permission request succeeded.
                        if (openSucceed && delay)
                        {
                            await Task.Delay(2000);
                        }
                        // When resuming, a failed open or a denied permission does not return; the
                        // producer is still created and Open is still tried.
                        if (openSucceed == false || !_bluetoothService.IsOpen)
                        {
                            if (!_isResume)
                            {
                                return "打开蓝牙失败";
                            }
                        }
                        MattressDP = new BLEDataProducer(_mattressDeviceSettings.EndPoint, new DataDecoder(15));
                        // No reconnect attempts are made during the first open of a new session,
                        // and unlimited attempts are made when resuming.
                        MattressDP.MaxReconnectTime = _isResume ? int.MaxValue : 0;
                        break;
                    default:
                        // BLE is the only communication type handled; any other returns an error
                        // naming the type.
                        return $"不支持通信方式{_mattressDeviceSettings.CommunicationType.ToString()}";
                }
            }            
            var isConnected= await MattressDP.Open();
            // A failed open on a new session disconnects and nulls the producer, so the next
            // attempt builds a fresh one; when resuming, the failure is accepted and the producer
            // is kept.
            if(!isConnected && !_isResume)
            {
                await DisconnectMattressAsync();
                return "无法连接监测垫，请确认已打开蓝牙且监测垫已接通电源。";
            }
            // Reached after every successful open and after a failed open on resume, so the
            // producer then reconnects without limit.
            MattressDP.MaxReconnectTime = int.MaxValue;
         
            return string.Empty;
        }

        /// <summary>
        /// 断开监测垫
        /// </summary>
        /// <returns></returns>
        public async Task<string> DisconnectMattressAsync()
        {            
            // The three handlers are removed before Close, so no events reach this control during
            // or after closing; the method always returns an empty string.
            if (MattressDP != null)
            {
                MattressDP.DataReceived -= MattressDP_DataReceived;
                MattressDP.ExceptionCaught -= MattressDP_ExceptionCaught;
                MattressDP.Closed -= MattressDP_Closed;
                await MattressDP.Close();
                MattressDP = null;
            }
            return string.Empty;
        }
     
       
      
        private async void FeedbackAssessment_Sleep_Feedback_Event_First(List<AudioPlan> _return)
        {
            // Unsubscribes itself first, so only the first plan passes through here and later
            // plans go to the regular handler attached below.
            FeedbackAssessment.Sleep_Feedback_Event -= FeedbackAssessment_Sleep_Feedback_Event_First;
            var errorMessage = await DownloadAudio(_return);
            // Each step runs only if the one before it succeeded: download, then connect the
            // mattress, then play.
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = await ConnectMattress();
            }
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = await PlayAudio();
            }
            else
            {
                //播放失败，停止连接
                DisconnectMattressAsync();
                DisposeAudioManagerAsync();
            }
            // Status, the notices, StartProcess and the dialog all run on the main thread,
            // whatever thread raised the feedback event.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    //当前方案播放失败，恢复成未生成状态
                    Status = ProcessStatus.IsStoped;
                    notifyService.Long(errorMessage);
                }
                else
                {
                    //网络音频状态改变需要即时刷新状态
                    FeedbackAssessment.Sleep_Feedback_Event += FeedbackAssessment_Sleep_Feedback_Event;
                    FeedbackAssessment.Sleep_Feedback_Event_Stop += FeedbackAssessment_Sleep_Feedback_Event_Stop;
                    StartProcess(_isResume);
                    audioHelper?.NotifyPlayAudio(StringHelper.GetSleepTypeString(), ProcessController);
                }
                // Hidden in both outcomes, which closes the loading dialog opened in Start.
                userDialogs.HideLoading();
            });
        }

        public async void StartProcess(bool isResume)
        {
            // Starts the invalid-data helper whose notices feed Instance_ReceiveInvalidData.
            SleepInterventionSystem.Helpers.InvalidDataHelper.Instance.Start();
            if (MattressDP != null)
            {
                // Each handler is removed before it is added, so repeated StartProcess calls never
                // attach it twice.
                MattressDP.DataReceived -= MattressDP_DataReceived;
                MattressDP.DataReceived += MattressDP_DataReceived;
                MattressDP.ExceptionCaught -= MattressDP_ExceptionCaught;
                MattressDP.ExceptionCaught += MattressDP_ExceptionCaught;
                MattressDP.Closed -= MattressDP_Closed;
                MattressDP.Closed += MattressDP_Closed;
                MattressViewModel.Start();
                WebAPIHelper.StartUseMattress(Helpers.Settings.Instance.UUID, _mattressDeviceSettings.UUID);
            }
            if (_exportRecordViewModel != null)
            {
                _exportRecordViewModel.Clear();
            }
            var duration = TimeSpan.Zero;
            DateTime startTime = DateTime.MinValue;
            // Rebuilding now without milliseconds keeps every duration and offset below in whole
            // seconds.
            var now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            if (isResume)
            {
                // A resume ends at once if the end time has passed or is 3 seconds or less away;
                // for example, end 07:00:00 and now 06:59:58 leaves 2 s, so the components stop
                // and the reports are uploaded instead.
                if (now >= _currentProject.EndTime || _currentProject.EndTime.Subtract(now).TotalSeconds <= 3)
                {
                    StopComponents();
                    await WebAPIHelper.InsertMattressReports();
                    Status = ProcessStatus.IsStoped;
                    return;
                }
                // For start 23:00, end 07:00 and now 01:30, duration is 8 h and _currentTime is 2
                // h 30 min.
                duration = TimeSpan.FromSeconds((int)_currentProject.EndTime.Subtract(_currentProject.StartTime).TotalSeconds);
                _currentTime = TimeSpan.FromSeconds((int)now.Subtract(_currentProject.StartTime).TotalSeconds);
                startTime = _currentProject.StartTime;
            }
            else
            {
                // The countdown mode wins when it is enabled; otherwise the alarm mode is used.
                var mode = autoSleepSettings.CountDownTimeMode.IsEnabled
                    ? autoSleepSettings.CountDownTimeMode
                    : autoSleepSettings.AlarmTimeMode;
                switch (mode.Type)
                {
                    case SleepTimeType.Alarm:
                        var timeOfDay = now.TimeOfDay;
                        // An alarm time that has already passed today wraps to tomorrow: now 23:00
                        // and alarm 07:00 give 24 h − 23 h + 7 h = 8 h, while now 05:00 gives 2 h;
                        // an alarm equal to now gives 24 h.
                        if (timeOfDay >= mode.Time)
                        {
                            duration = TimeSpan.FromDays(1).Subtract(timeOfDay).Add(mode.Time);
                        }
                        else
                        {
                            duration = mode.Time.Subtract(timeOfDay);
                        }
                        break;
                    case SleepTimeType.Countdown:
                        // Values "7" and "30" give 25200 + 1800 = 27000 s, which is also written
                        // back into mode.Time.
                        CurrentItemTotal = Int32.Parse(CurrentItem) * 60 * 60 + Int32.Parse(CurrentItemMM) * 60;
                        mode.Time = new TimeSpan(0,0, CurrentItemTotal);
                        duration = mode.Time;
                        break;
                }
                _currentTime = TimeSpan.Zero;
                startTime = now;
            }
            // A resume loads the stored report, keyed by the start time in milliseconds, and
            // continues from _currentTime; a new session starts the saver fresh.
            if (isResume)
            {
                _mattressReportSaver.Resume(
                    await DbContext.Instance.GetMattressReport(WebAPIHelper.ConvertToMilliseconds(startTime)),
                    Helpers.Settings.Instance.UUID,
                    _mattressDeviceSettings,
                    startTime,
                    _currentTime,
                    drawInterval);
            }
            else
            {
                _mattressReportSaver.Start(
                    Helpers.Settings.Instance.UUID,
                    _mattressDeviceSettings,
                    startTime,
                    drawInterval);
            }
            //睡眠分期画图
            var history_Sleep_Stage_DP = StartSleepAssessment(isResume, startTime);
            intervalSubmitData = 1000;
            _lastTimeSubmitData = 0;
            // Removing the handlers before adding them keeps one subscription per event across
            // sessions.
            ProcessController.PositionChanged -= ProcessController_PositionChanged;
            ProcessController.ProcessCompleted -= ProcessController_ProcessCompleted;
            ProcessController.PositionChanged += ProcessController_PositionChanged;
            ProcessController.ProcessCompleted += ProcessController_ProcessCompleted;//方案执行完成
            ProcessController.Start(startTime, duration, _currentTime);
            keepLiveService?.Start();
            // End is start plus duration; saving both to Settings lets a later Resume work out the
            // remaining time and the offset.
            _currentProject.StartTime = ProcessController.StartTime;
            _currentProject.EndTime = ProcessController.StartTime.AddSeconds(ProcessController.Duration.TotalSeconds);
            Settings.CurrentProject = _currentProject;
            // The UI update runs on the main thread; Status becomes IsStarted only after the start
            // angle, the history and the button visibility are set.
            Device.BeginInvokeOnMainThread(() => {
                sleepPeriodCircle.StartAngle = TimeSpanToAngle(ProcessController.StartTime.TimeOfDay);
                // The period collection is replaced only when the assessment returned history
                // points, so an empty result keeps the current chart.
                if (history_Sleep_Stage_DP.Count > 0)
                {
                    SleepViewModel.InnerModel.PeriodCollection = new System.Collections.ObjectModel.ObservableCollection<DataPoint>(history_Sleep_Stage_DP);
                }
                btnStart.IsVisible = false;
                btnStop.IsVisible = true;
                Status = ProcessStatus.IsStarted;
            });
        }
    }
}
