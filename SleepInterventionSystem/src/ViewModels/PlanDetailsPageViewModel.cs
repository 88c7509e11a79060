/*
 * Drives the plan details page. On first navigation it takes the list item passed as "Plan", shows
 * its summary at once, then loads the days and tasks from the web API into PlanDetailsModel. Tasks
 * play through one shared PlanPlayer. playingTask records which task is playing. The player's
 * position events count its remaining seconds down. Its completion event resets the task and, when
 * playback reached its end, reports the task done. Joining calls the API and reloads. Back and
 * leaving the page stop playback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Prism.Navigation;
using SelreLix.Core.Mvvm;
using SelreLix.Core.Services;
using SelreLix.MindBody.Core;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 计划详情：按 "Plan" 参数读取课程的每一天和任务，播放任务音频，加入计划
    /// </summary>
    public class PlanDetailsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Replaced as a whole on each load, so the bound page refreshes from one property change.
        /// </summary>
        private PlanDetailsModel model;
        public PlanDetailsModel Model
        {
            get => model;
            set => SetProperty(ref model, value);
        }

        private string status;
        /// <summary>
        /// 没有内容时显示的文字
        /// </summary>
        public string Status
        {
            get => status;
            set => SetProperty(ref status, value);
        }

        public ICommand BackCommand { get; }
        public ICommand PlayCommand { get; }
        public ICommand JoinPlanCommand { get; }

        private readonly INotifyService notifyService;
        private readonly PlanPlayer planPlayer = new PlanPlayer();
        /// <summary>
        /// The task whose audio is playing, or null; compared by reference to recognise a second
        /// tap on the same task.
        /// </summary>
        private PlanTaskModel playingTask;
        /// <summary>
        /// Id of the shown plan, set on first navigation and used by loading and joining.
        /// </summary>
        private string planId;

        public PlanDetailsPageViewModel(INavigationService navigationService, INotifyService notifyService) : base(navigationService)
        {
            this.notifyService = notifyService;
            planPlayer.PlanPlayerPositionChanged += PlanPlayer_PositionChanged;
            planPlayer.PlanPlayerCompleted += PlanPlayer_Completed;

            BackCommand = new Command(async () =>
            {
                // Playback is stopped first so audio does not keep running after the page is gone.
                await planPlayer.StopAsync();
                await NavigationService.GoBackAsync();
            }, AllowNavigation);

            PlayCommand = new Command(async (object para) =>
            {
                var task = para as PlanTaskModel;
                // Non-task arguments and tasks of locked days are ignored.
                if (task == null || task.State == DayState.Lock)
                    return;
                // A second tap on the playing task only stops it; a tap on another task stops the
                // current audio and then starts the new one.
                var stopOnly = playingTask == task;
                await planPlayer.StopAsync();
                if (stopOnly)
                    return;
                // Only the task's first resource is played.
                var resource = task.Task.resourceList?.FirstOrDefault();
                if (resource == null)
                {
                    notifyService.Short("该任务没有音频");
                    return;
                }
                // Set before awaiting PlayAsync and cleared again if it returns an error message.
                playingTask = task;
                // A non-empty result is the error text to show; an empty one means playback
                // started.
                var errMessage = await planPlayer.PlayAsync(resource.resourceType, resource.duration, resource.url);
                if (!string.IsNullOrEmpty(errMessage))
                {
                    playingTask = null;
                    notifyService.Long(errMessage);
                }
                else
                {
                    // Shown while the task plays; the completion handler hides it again.
                    task.Visible = true;
                }
            });

            JoinPlanCommand = new Command(async () =>
            {
                // After a successful join the whole page is reloaded, so the server's new isAdd
                // and task states are shown.
                var response = await WebAPIHelper.AddUserPlanByPlanIdAndUuid(planId, Settings.Instance.UUID);
                if (!string.IsNullOrEmpty(response.Message))
                {
                    notifyService.Short(response.Message);
                    return;
                }
                await LoadAsync();
            });
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only a new navigation loads; returning to this page keeps the model and its task
            // states.
            if (parameters.GetNavigationMode() == NavigationMode.New && parameters.TryGetValue("Plan", out list plan) && plan != null)
            {
                planId = plan.planId;
                Title = plan.planName;
                // Fills the header from the list item at once while the details are still loading.
                Model = new PlanDetailsModel { PlanName = plan.planName, TotalDay = plan.totalDay, Brief = plan.brief, Illustration = plan.illustration, IsAdded = plan.isAdd == 1 };
                await LoadAsync();
            }
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            await planPlayer.StopAsync();
        }

        private async System.Threading.Tasks.Task LoadAsync()
        {
            Status = "正在加载...";
            var response = await WebAPIHelper.GetAllPlanTaskList(Settings.Instance.UUID, planId);
            if (!string.IsNullOrEmpty(response.Message))
            {
                Status = response.Message;
                return;
            }
            // A response of any other type counts as no plan.
            var plan = (response.Response as PlanDetailsData)?.plan;
            if (plan == null)
            {
                Status = "暂无计划内容";
                return;
            }
            Model = new PlanDetailsModel
            {
                PlanName = plan.planName,
                TotalDay = plan.totalDay,
                Brief = plan.brief,
                Illustration = plan.illustration,
                IsAdded = plan.isAdd == 1,
                Days = (plan.dayList ?? new List<dayList>()).Select(d =>
                {
                    // Checked in order: a finished day is Completed, else the current day is
                    // Current, else a day of a joined plan is NotCompleted and of an unjoined plan
                    // Lock. For example finishStatus 0, isCurrentTask 0, isAdd 0 gives Lock.
                    var state = d.finishStatus == 1 ? DayState.Completed : d.isCurrentTask == 1 ? DayState.Current : plan.isAdd == 1 ? DayState.NotCompleted : DayState.Lock;
                    return new PlanDayModel
                    {
                        State = state,
                        Name = d.dayName,
                        Title = d.dayTitle,
                        Tasks = (d.taskList ?? new List<Tasks>()).Select(t => new PlanTaskModel
                        {
                            Task = t,
                            Title = t.taskName,
                            Times = t.resourceList?.FirstOrDefault()?.duration ?? 0,
                            State = state == DayState.Lock ? DayState.Lock : t.taskStatus == 1 ? DayState.Completed : DayState.NotCompleted,
                        }).ToList()
                    };
                }).ToList()
            };
            // An empty status hides the message; a plan with no days shows the empty text.
            Status = Model.Days.Count == 0 ? "暂无计划内容" : string.Empty;
        }

        private void PlanPlayer_PositionChanged(object sender, ProcessPositionChangedEventArgs e)
        {
            if (playingTask != null)
                playingTask.Times = Math.Max(0, planPlayer.Duration - (int)e.Position.TotalSeconds);
        }

        private async void PlanPlayer_Completed(object sender, EventArgs e)
        {
            // Taken and cleared first, so a repeated completion event finds null and does nothing.
            var task = playingTask;
            playingTask = null;
            if (task == null)
                return;
            task.Visible = false;
            // Resets the countdown to the full duration of the first resource.
            task.Times = task.Task.resourceList?.FirstOrDefault()?.duration ?? 0;
            // Reports only when the task is not already done and the player's controller says
            // playback ran to its end.
            if (task.State != DayState.Completed && planPlayer.ProcessController.IsCompleted)
            {
                var response = await WebAPIHelper.UpdateTaskStatusById(task.Task.taskId);
                // The task is marked done locally only when the server returned no message.
                if (string.IsNullOrEmpty(response.Message))
                    task.State = DayState.Completed;
            }
        }
    }

    /// <summary>
    /// Plain data without change notification; Days defaults to an empty list so its Count can be
    /// read before any load.
    /// </summary>
    public class PlanDetailsModel
    {
        public string PlanName { get; set; }
        public int TotalDay { get; set; }
        public string Brief { get; set; }
        public string Illustration { get; set; }
        public bool IsAdded { get; set; }
        public List<PlanDayModel> Days { get; set; } = new List<PlanDayModel>();
    }

    public class PlanDayModel
    {
        public DayState State { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public List<PlanTaskModel> Tasks { get; set; }
    }

    /// <summary>
    /// Only Visible, Times and State notify, since those change while a task plays or completes.
    /// </summary>
    public class PlanTaskModel : NotifyPropertyChanged
    {
        public Tasks Task { get; set; }

        public string Title { get; set; }

        private bool visible;
        public bool Visible
        {
            get => visible;
            set => SetProperty(ref visible, value);
        }

        private int times;
        public int Times
        {
            get => times;
            set => SetProperty(ref times, value);
        }

        private DayState state;
        public DayState State
        {
            get => state;
            set => SetProperty(ref state, value);
        }
    }
}
