/*
 * Turns a stream of sleep-stage and bed-sensor samples into timed plans for five audio tracks, and
 * hands each plan to the caller through Sleep_Feedback_Event. The constructor parses the clip
 * catalogue from JSON and draws programme 1 or 2. Start fills the per-track volume tables, then
 * either builds an opening plan and starts a worker thread, or in the other mode voices one
 * bedtime comparison and returns. AddData queues stage and bed samples in pairs; the worker takes
 * them one at a time, picks a stage string from the history so far, and calls the matching period
 * method. Each period method appends AudioPlan entries to the shared _return list through three
 * small builders, and reads and updates the per-track current levels in _Audio_Volume.
 * Sleep_Evaluate stops the worker and voices a morning summary that compares tonight with medians
 * of earlier nights, reporting it through Sleep_Feedback_Event_Stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
 
namespace BRARENEX.Sleep.Feedback
{
    /// <summary>
    /// One instance runs one session. The worker thread reads the data queue and mutates the volume
    /// lists, and _return is rebuilt for each sample before each event.
    /// </summary>
    public class FeedbackAssessment:FeedbackParameter
    {
        /// <summary>
        /// 睡眠线程
        /// </summary>
        private Thread threadSleep;
        /// <summary>
        /// Loop flag for the worker thread. Start sets it before the thread is created. Dispose,
        /// and Sleep_Evaluate when the thread is alive, set it false, and the loop leaves at its
        /// next check, which can be up to 50 ms later when the queue is empty.
        /// </summary>
        private bool IsDo = false;
        /// <summary>
        /// Only Sex is read here. Initialization replaces a 0 with a random 1 or 2 on this same
        /// object, so the caller's copy changes too, and Dispose sets the field to null.
        /// </summary>
        private UserInfo _user_info = new UserInfo();
        /// <summary>
        /// Plan entries for the current step. Every builder appends to this list, and this same
        /// list object is passed to Sleep_Feedback_Event, so a handler that keeps the reference
        /// sees it cleared and refilled when the next sample is processed.
        /// </summary>
        private List<AudioPlan> _return = new List<AudioPlan>();
        /// <summary>
        /// true selects sleep tracking with the worker thread; false makes Start build a single
        /// bedtime voice plan, raise it once and return without a thread.
        /// </summary>
        private bool _Mode = true;
        /// <summary>
        /// Earlier nights used for the median comparisons. A null or empty list makes both
        /// assessments return an empty result, because each checks the count before any median is
        /// taken, so Time_Difference_Calculation is never reached without history.
        /// </summary>
        private List<SleepSummaryData> _lst_HistorySleepData = new List<SleepSummaryData>();
        /// <summary>
        /// Tonight's summary. Start_Sleep_Assessment reads start_time from it; Sleep_Evaluate
        /// replaces it, and End_Sleep_Assessment then reads end_time, sleep_hour, heart_avg and the
        /// per-night averages.
        /// </summary>
        private SleepSummaryData _TodaySleepData = new SleepSummaryData();
        /// <summary>
        /// Counts calls to Initialization_Plan and Initialization_Plan_2. Any value above 0 sends
        /// samples to the stage handlers; a value of 0 would make the next sample build the opening
        /// plan instead.
        /// </summary>
        private int _Sleep_Number = 0;
        /// <summary>
        /// The full clip catalogue as parsed. Every per-type list below is a filtered copy drawn
        /// from it and sorted by serial_number.
        /// </summary>
        private List<Sleep_Audio> _Sleep_Audio = new List<Sleep_Audio>();
        /// <summary>
        /// When true, the opening plans skip the spoken introduction and the fades, so the finish
        /// mark stays at the fixed 3 s offset and classification begins with the first sample.
        /// </summary>
        private bool _Restart = false;
        /// <summary>
        /// Every stage value processed so far, in arrival order. Windows of the last 6, 60, 180 and
        /// 240 entries are read from its tail, and each window is read only once the count
        /// guarantees it is full.
        /// </summary>
        private List<int> _Sleep_Stages = new List<int>();
        private List<int> _lst_Bed_Hr_Trend = new List<int>();
        private List<int> _lst_Bed_Br_Trend = new List<int>();
        private List<int> _lst_Bed_Bm_Trend = new List<int>();
        /// <summary>
        /// Average breathing value per sample. Only the newest entry is read; it is clamped and
        /// matched against clip tags to pick the track 4 clip.
        /// </summary>
        private List<double> _lst_Bed_Br_Ave = new List<double>();
        /// <summary>
        /// Movement count per sample. The sum of the last six entries and the newest entry on its
        /// own drive the refreshing exit, the movement volume changes and the suspected-wake check.
        /// </summary>
        private List<int> _lst_Bed_Bm_Num = new List<int>();
        private List<int> _lst_Bed_Shake_Num = new List<int>();
        /// <summary>
        /// Stage values waiting for the worker. AddData appends here on the caller's thread, and
        /// the worker copies and removes index 0, so samples are processed first in, first out.
        /// </summary>
        private List<int> _Sleep_Stages_Temp = new List<int>();
        /// <summary>
        /// Bed readings queued in step with the stage values above. The worker runs a step only
        /// when both lists are non-empty and takes index 0 of each together.
        /// </summary>
        private List<BedInfo> _Bed_Info_Temp = new List<BedInfo>();
        /// <summary>
        /// BB clips of group B in serial order. Track 1 plays these in the opening plan and
        /// whenever it returns from a point or BC clip.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_BB = new List<Sleep_Audio>();
        /// <summary>
        /// BB clips of group C. Only First_Calm_Period_Refreshing plays one, on track 1.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_BC = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_EA = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_EB = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_EC = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_ED = new List<Sleep_Audio>();
        /// <summary>
        /// Clips of one randomly drawn type. Entry 0 is the point clip, placed on track 1 in Point
        /// mode and on track 4 when its BBT fade reaches half level.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_EA_EB = new List<Sleep_Audio>();
        /// <summary>
        /// Track 4 clips in serial order. The breathing match takes the last entry whose audio_hz
        /// is at or below the clamped breathing value, and programme 2 indexes the N2 and M2 lists
        /// by the same position.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_EC_ED = new List<Sleep_Audio>();
        /// <summary>
        /// Entries of one NMV group in serial order. Entry 0 holds the '|' separated track 2 files,
        /// entry 1 the optional track 3 files, and entry 2 a track 5 voice clip played whole.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_NMV = new List<Sleep_Audio>();
        /// <summary>
        /// Programme 2 track 2 clips, indexed in step with track 4 whenever the breathing match
        /// changes clip.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_N2 = new List<Sleep_Audio>();
        /// <summary>
        /// Programme 2 track 3 clips from one randomly drawn M2 group; the last character of that
        /// group's name also selects the EC set for track 4.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_M2 = new List<Sleep_Audio>();
        /// <summary>
        /// VA clips; one is drawn at random for track 5 in each opening plan that is not a restart.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_VA = new List<Sleep_Audio>();
        /// <summary>
        /// Voice clips for track 5 in the opening plan, drawn at random from this list.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_VBCD = new List<Sleep_Audio>();
        /// <summary>
        /// VM clips; programme 2 plays the one tagged 12 straight after its VE clip.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_VM = new List<Sleep_Audio>();
        /// <summary>
        /// M_B group clips; track 3 plays one of them in programme 1's opening plan two times in
        /// three.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_M_B = new List<Sleep_Audio>();
        /// <summary>
        /// VE clips. Programme 1 plays entry 0 or 1 depending on whether the EC/ED set is EC or ED;
        /// programme 2 plays entry 0 before the VM clip.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_VE = new List<Sleep_Audio>();
        /// <summary>
        /// VF clips; Second_Remind_Period plays entry 0 on track 5.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_VF = new List<Sleep_Audio>();
        private string _EC_Type = "";
        /// <summary>
        /// Target level for each track, index 0 for track 1 through index 4 for track 5. Opening
        /// rises climb back to these values, and several ceilings and halves are derived from them.
        /// </summary>
        private List<double> _Audio_Volume_Start = new List<double>();
        /// <summary>
        /// Current level of each track as last queued. Every volume entry stores its value here
        /// before it is queued, so each later step continues from the last value sent.
        /// </summary>
        private List<double> _Audio_Volume = new List<double>();
        /// <summary>
        /// Per-sample step for each track in the stage ramps, and per-second step in the deep-sleep
        /// fade. Indexes 0 to 3 are read as step sizes.
        /// </summary>
        private List<double> _Audio_Volume_Reduce = new List<double>();
        /// <summary>
        /// Level the import stage steps down to. Other stages derive limits from it: minus 0.1 on
        /// return to calm, half of it in the later ready stage, plus 0.1 in the later calm stage,
        /// and minus 0.3 for track 4.
        /// </summary>
        private List<double> _Audio_Import_Volume_Keep = new List<double>();
        /// <summary>
        /// Floors for the sleep-aid stage, one per track. Initialization fills five entries when
        /// sex is 1 or 2.
        /// </summary>
        private List<double> _Audio_Aid_Volume_Keep = new List<double>();
        /// <summary>
        /// Step of 0.1 used for the one-second fades around spoken clips.
        /// </summary>
        private double _Audio_Volume_Fast = 0.1;
        /// <summary>
        /// Step of 0.05 used for the movement-driven volume changes.
        /// </summary>
        private double _Audio_Volume_BM = 0.05;
        /// <summary>
        /// true until the first deep sleep is dispatched. It then stays false, and every later
        /// sample goes through the later-cycle classification.
        /// </summary>
        private bool isFirstSleep = true;
        /// <summary>
        /// Start offsets in seconds for tracks 1 to 5, set once per initialization and read by the
        /// opening plan builders.
        /// </summary>
        private int[] vStartTime = new int[5];
        /// <summary>
        /// Stage chosen for the current sample. Dispatch matches it by exact string, so a value
        /// with no matching branch, including the empty string, queues nothing.
        /// </summary>
        private string _Now_Stages = "平静期";
        private int _Stages_All = 0;
        /// <summary>
        /// "N" for sex 1 and "M" for sex 2 in programme 1; programme 2 sets "M" whatever the sex.
        /// </summary>
        private string _N_OR_M = "";
        /// <summary>
        /// Set when track 4 switches to the point clip. Back_Calm_Period and N_Sleep_Ready_Period
        /// clear it and put a breathing-matched clip back on track 4.
        /// </summary>
        private bool isPlayPoint = false;
        /// <summary>
        /// Number of track 1 clips in the opening plan, 1 to 3, each started 300 s after the one
        /// before.
        /// </summary>
        private int _B_Change_Num = 0;
        /// <summary>
        /// Index of the track 4 clip last queued by the breathing match. It starts at 0, so a first
        /// match that also lands on index 0 queues nothing.
        /// </summary>
        private int _Bed_Br_Hz_Index = 0;
        /// <summary>
        /// true while the later-cycle branch treats the sleeper as deeply asleep; the
        /// suspected-wake and leave-deep-sleep checks run only while it holds.
        /// </summary>
        private bool isDeepSleep = false;
        /// <summary>
        /// Marks a suspected wake inside deep sleep. While set, movement decides volume up or down,
        /// and six low stages in a row clear it and fade everything out.
        /// </summary>
        private bool is_Suspected_Ready = false;
        /// <summary>
        /// Plan time in seconds until the spoken opening sequence ends. The worker compares it with
        /// the sample count times 10, so each sample counts as 10 s of plan time.
        /// </summary>
        private int _AudioTrack_5_Finish_Times = 0;
        /// <summary>
        /// Raised once by Import_Period when track 4 first reaches the point clip, and cleared only
        /// by Second_Remind_Period.
        /// </summary>
        private bool is_Need_Stop = false;
        /// <summary>
        /// Limits is_Need_Stop to one raise per session, whatever later import stages do.
        /// </summary>
        private bool is_Enter_Import = false;
        /// <summary>
        /// 0 before the refreshing phase, 1 while it runs, and 2 once it has ended through the
        /// movement check or through the first import sample after it.
        /// </summary>
        private int is_Enter_Refreshing = 0;
        /// <summary>
        /// "BBT" makes the import stage lower track 1 step by step and fade track 4 down to a point
        /// clip; "Point" swaps track 1 to the point clip once instead.
        /// </summary>
        private string _BBT_OR_Point = "";
        /// <summary>
        /// true while track 1 plays the point clip in Point mode; the calm and ready stages clear
        /// it and put a BB clip back on track 1.
        /// </summary>
        private bool _Is_Do_BBT_OR_Point = false;
        /// <summary>
        /// SSA clips; the bedtime comparison picks from the SSA_A group whose name matches the
        /// history length and the H, N or L result.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_SSA = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_ESA = new List<Sleep_Audio>();
        /// <summary>
        /// PSA clips; the refreshing phase plays one at random on track 5.
        /// </summary>
        private List<Sleep_Audio> _lst_Audio_PSA = new List<Sleep_Audio>();
        /// <summary>
        /// Opening plan including the track 5 voice entries, kept so Mode_Switching can send it
        /// again.
        /// </summary>
        private List<AudioPlan> _return_Head_Yes = new List<AudioPlan>();
        /// <summary>
        /// Opening plan with every track 5 entry removed, sent by Mode_Switching when no spoken
        /// head is wanted.
        /// </summary>
        private List<AudioPlan> _return_Head_No = new List<AudioPlan>();
        private List<AudioPlan> _return_Mode_Switching = new List<AudioPlan>();
        /// <summary>
        /// 1 or 2, drawn in the constructor. Programme 2 also switches tracks 2 and 3 whenever
        /// track 4 changes clip.
        /// </summary>
        private int _Programme_Type = 1;
        /// <summary>
        /// 睡眠回调
        /// </summary>
        public event Feedback_Handle Sleep_Feedback_Event;
        /// <summary>
        /// 睡眠回调停止
        /// </summary>
        public event Feedback_Handle_Stop Sleep_Feedback_Event_Stop;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="vUserInfo">用户信息</param>
        /// <param name="vAudioJson">音频数据</param>
        /// <param name="vHistorySleepData"></param>
        /// <param name="vTodaySleepData"></param>
        /// <param name="vMode">true睡眠评估模式，false晚安评估模式</param>
        /// <param name="vRestart"></param>
        public FeedbackAssessment(UserInfo vUserInfo,string vAudioJson, List<SleepSummaryData> vHistorySleepData, SleepSummaryData vTodaySleepData,bool vMode=true,bool vRestart = false)
        {
            _user_info = vUserInfo;
            // Every later filter assumes the catalogue holds each clip type the chosen programme
            // reads; invalid JSON makes JsonConvert throw here, from the constructor.
            _Sleep_Audio = JsonConvert.DeserializeObject<List<Sleep_Audio>>(vAudioJson);
            _Mode = vMode;
            // The caller's history list and tonight's summary object are kept by reference, not
            // copied, so later changes by the caller are seen here.
            _lst_HistorySleepData = vHistorySleepData;
            _TodaySleepData = vTodaySleepData;
            _Restart = vRestart;
            Random ran = new Random();
            // Random.Next's upper bound is exclusive, so this gives programme 1 or 2 with equal
            // chance.
            _Programme_Type = ran.Next(1, 3);
        }

        /// <summary>
        /// 睡眠评估算法入口
        /// </summary>
        /// <param name="vAudioMode">音频模式</param>
        public void Start(int vAudioMode=1)
        {
            // A second Start while running is ignored. IsDo is cleared only by Dispose.
            if (IsDo)
                return;
            // These five levels are appended first, and indexes 0–4 read them.
            // Start_Initialization appends five more after them, which those indexes never reach.
            switch (vAudioMode)
            {
                case 1:
                    _Audio_Volume_Start.Add(0.3);
                    _Audio_Volume_Start.Add(0.5);
                    _Audio_Volume_Start.Add(0.7);
                    _Audio_Volume_Start.Add(1);
                    // Index 4 is 0.8 in every case, and that is the level every track 5 voice clip
                    // is queued at.
                    _Audio_Volume_Start.Add(0.8);
                    break;
                case 2:
                    _Audio_Volume_Start.Add(0.7);
                    _Audio_Volume_Start.Add(0.5);
                    _Audio_Volume_Start.Add(0.3);
                    _Audio_Volume_Start.Add(1);
                    _Audio_Volume_Start.Add(0.8);
                    break;
                // In this default the order of track 3 and 4 levels is swapped compared with
                // Start_Initialization's default.
                default:
                    _Audio_Volume_Start.Add(0.3);
                    _Audio_Volume_Start.Add(0.5);
                    _Audio_Volume_Start.Add(1);
                    _Audio_Volume_Start.Add(0.7);
                    _Audio_Volume_Start.Add(0.8);
                    break;
            }
            // true is the sleep-tracking mode with a worker thread. false only voices a bedtime
            // comparison once.
            if (_Mode)
            {
                // The programme drawn in the constructor decides which initializer builds the clip
                // lists, floors and the opening plan.
                if (_Programme_Type == 2)
                {
                    Start_Initialization_2();
                }
                else
                {
                    Start_Initialization(vAudioMode);
                }
                // The opening plan is sent before the worker starts, so the caller receives it
                // ahead of any plan driven by samples.
                if (Sleep_Feedback_Event != null)
                {
                    if (_return != null && _return.Count > 0)
                    {
                        Sleep_Feedback_Event(_return);
                    }
                    
                }
                // IsDo must be true before the thread starts, because the loop exits as soon as it
                // reads false.
                IsDo = true;
                // A thread object left from an earlier session is aborted if still alive before
                // the new one replaces it.
                if (threadSleep != null)
                    if (threadSleep.IsAlive)
                        threadSleep.Abort();
                threadSleep = null;
                threadSleep = new Thread(Bed_Feedback_CalculationData);
                // From here on, samples added through AddData are processed on this thread rather
                // than the caller's.
                threadSleep.Start();
            }
            else
            {
                // The initializers do not run in this mode, so the three voice lists are filtered
                // here for Start_Sleep_Assessment to read.
                _lst_Audio_SSA = _Sleep_Audio.Where(t => t.audio_type == "SSA").ToList().OrderBy(x => x.serial_number).ToList();
                _lst_Audio_ESA = _Sleep_Audio.Where(t => t.audio_type == "ESA").ToList().OrderBy(x => x.serial_number).ToList();
                _lst_Audio_PSA = _Sleep_Audio.Where(t => t.audio_type == "PSA").ToList().OrderBy(x => x.serial_number).ToList();
                // Only the bedtime clip, if the gate passes, is queued in this mode.
                _return.Clear();
                List<Sleep_Audio> return_PSA = Start_Sleep_Assessment();
                Random ra = new Random();
                int iPsa_Num = 0;
                if (return_PSA != null && return_PSA.Count > 0)
                {
                    // One clip is picked at random from the matching bedtime group. The list is
                    // empty when the time gate fails.
                    iPsa_Num = ra.Next(0, return_PSA.Count);
                    // The clip starts at offset 0 on track 5, at the 0.8 level set above.
                    Audio_Play_Change(5, 0, return_PSA[iPsa_Num].audio_name, _Audio_Volume_Start[4]);
                }
                // Nothing is raised when the time or history gate left the plan empty.
                if (Sleep_Feedback_Event != null)
                {
                    if (_return != null && _return.Count > 0)
                    {
                        Sleep_Feedback_Event(_return);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Builds programme 1: volume tables for the audio mode, random start offsets, the
        /// sex-based floors, the clip lists drawn from the catalogue, and the opening plan, which
        /// it also stores as head-yes and head-no copies. Each call appends to the volume tables
        /// and head lists rather than replacing them.
        /// </summary>
        private void Start_Initialization(int vAudioMode = 1)
        {
            int i = 0;
            Random ran = new Random();
            // Each case repeats Start's levels for the start and current volumes, then sets step
            // sizes and import floors that follow the same track order.
            switch (vAudioMode)
            {
                case 1:
                    _Audio_Volume_Start.Add(0.3);
                    _Audio_Volume_Start.Add(0.5);
                    _Audio_Volume_Start.Add(0.7);
                    _Audio_Volume_Start.Add(1);
                    _Audio_Volume_Start.Add(0.8);

                    // Current levels begin equal to the start levels, which the opening fades
                    // count down from.
                    _Audio_Volume.Add(0.3);
                    _Audio_Volume.Add(0.5);
                    _Audio_Volume.Add(0.7);
                    _Audio_Volume.Add(1);
                    _Audio_Volume.Add(0.8);
                    // Step sizes grow with the level, so louder tracks fall faster: 0.02, 0.02,
                    // 0.03 and 0.04 for tracks 1 to 4.
                    _Audio_Volume_Reduce.Add(0.02);
                    _Audio_Volume_Reduce.Add(0.02);
                    _Audio_Volume_Reduce.Add(0.03);
                    _Audio_Volume_Reduce.Add(0.04);
                    _Audio_Volume_Reduce.Add(0.8);
                    // Import floors for tracks 1 to 3 are 0.2, 0.4 and 0.4, and track 5's floor is
                    // 0.
                    _Audio_Import_Volume_Keep.Add(0.2);
                    _Audio_Import_Volume_Keep.Add(0.4);
                    _Audio_Import_Volume_Keep.Add(0.4);
                    // The track-4 import level is its start level minus 0.2. With the levels from
                    // Start, mode 1 gives 1 - 0.2 = 0.8.
                    _Audio_Import_Volume_Keep.Add(Math.Round((_Audio_Volume_Start[3] - 0.2),2));
                    _Audio_Import_Volume_Keep.Add(0);
                    break;
                case 2:
                    _Audio_Volume_Start.Add(0.7);
                    _Audio_Volume_Start.Add(0.5);
                    _Audio_Volume_Start.Add(0.3);
                    _Audio_Volume_Start.Add(1);
                    _Audio_Volume_Start.Add(0.8);

                    _Audio_Volume.Add(0.7);
                    _Audio_Volume.Add(0.5);
                    _Audio_Volume.Add(0.3);
                    _Audio_Volume.Add(1);
                    _Audio_Volume.Add(0.8);
                    // Mode 2 mirrors mode 1 for tracks 1 and 3, so their steps and floors swap
                    // along with their levels.
                    _Audio_Volume_Reduce.Add(0.03);
                    _Audio_Volume_Reduce.Add(0.02);
                    _Audio_Volume_Reduce.Add(0.02);
                    _Audio_Volume_Reduce.Add(0.04);
                    _Audio_Volume_Reduce.Add(0.8);
                    _Audio_Import_Volume_Keep.Add(0.4);
                    _Audio_Import_Volume_Keep.Add(0.4);
                    _Audio_Import_Volume_Keep.Add(0.2);
                    _Audio_Import_Volume_Keep.Add(Math.Round((_Audio_Volume_Start[3] - 0.2),2));
                    _Audio_Import_Volume_Keep.Add(0);
                    break;
                default:
                    _Audio_Volume_Start.Add(0.3);
                    _Audio_Volume_Start.Add(0.5);
                    _Audio_Volume_Start.Add(0.7);
                    _Audio_Volume_Start.Add(1);
                    _Audio_Volume_Start.Add(0.8);

                    _Audio_Volume.Add(0.3);
                    _Audio_Volume.Add(0.5);
                    _Audio_Volume.Add(0.7);
                    _Audio_Volume.Add(1);
                    _Audio_Volume.Add(0.8);
                    _Audio_Volume_Reduce.Add(0.02);
                    _Audio_Volume_Reduce.Add(0.02);
                    _Audio_Volume_Reduce.Add(0.03);
                    _Audio_Volume_Reduce.Add(0.04);
                    _Audio_Volume_Reduce.Add(0.8);
                    _Audio_Import_Volume_Keep.Add(0.2);
                    _Audio_Import_Volume_Keep.Add(0.4);
                    _Audio_Import_Volume_Keep.Add(0.4);
                    _Audio_Import_Volume_Keep.Add(Math.Round((_Audio_Volume_Start[3] - 0.2),2));
                    _Audio_Import_Volume_Keep.Add(0);
                    break;
            }

            ran = new Random();
            int intTemp = 0;
            // In half the sessions track 1 and track 4 start at 5–9 s and tracks 2 and 3 start at
            // 0–4 s. In the other half this is reversed.
            intTemp = ran.Next(0, 2);
            if (intTemp == 0)
            {
                vStartTime[0] = ran.Next(5,10);  //左侧
                vStartTime[3] = ran.Next(5,10);  //右侧
                vStartTime[1] = ran.Next(0,5);  //左侧
                vStartTime[2] = ran.Next(0,5);  //右侧
            }
            else
            {
                vStartTime[0] = ran.Next(0,5);  //左侧
                vStartTime[3] = ran.Next(0,5);  //右侧
                vStartTime[1] = ran.Next(5,10);  //左侧
                vStartTime[2] = ran.Next(5,10);  //右侧
            }
            // Track 5 voice always begins 3 s in.
            vStartTime[4] = 3;  //滚动，固定为3秒

            // A sex of 0 is replaced by a random 1 or 2 on the shared UserInfo object, so the
            // caller sees the change.
            if (_user_info.Sex == 0)
            {
                _user_info.Sex = ran.Next(1, 3);
            }
            

            // A sex other than 1 or 2 leaves _N_OR_M empty and adds no per-sex floors below.
            if (_user_info.Sex == 1)//男性
            {
                _N_OR_M = "N"; 
            }
            else if (_user_info.Sex == 2)//女性
            {
                _N_OR_M = "M";
            }

            // The floors come out as 0, 0.2, 0, 0.5, 0 for sex 1 and as 0, 0, 0.2, 0.5, 0 for sex
            // 2.
            _Audio_Aid_Volume_Keep.Add(0);
            if (_user_info.Sex == 1)//男性
            {
                _Audio_Aid_Volume_Keep.Add(0.2);
                _Audio_Aid_Volume_Keep.Add(0);
            }
            else if (_user_info.Sex == 2)//女性
            {
                _Audio_Aid_Volume_Keep.Add(0);
                _Audio_Aid_Volume_Keep.Add(0.2);
            }
            _Audio_Aid_Volume_Keep.Add(0.5);
            _Audio_Aid_Volume_Keep.Add(0);


            intTemp = ran.Next(1, 4);
            // Random.Next(1, 4) gives 1–3.
            _B_Change_Num = intTemp; //随机生成的白噪音切换次数 范围是1-3
            /* 随机抽取样本 */
            string strBCD = "";
            int lstIndex = 0;
            // One EA/EB type is drawn at random. Any audio_type containing those letters counts.
            List<IGrouping<string, Sleep_Audio>> lstGrouping = _Sleep_Audio.Where(t => t.audio_type.Contains("EA") || t.audio_type.Contains("EB")).ToList().GroupBy(t => t.audio_type).ToList();
            // At least one EA or EB type must exist, because an empty grouping makes the draw
            // return 0 and indexing the empty grouping throws.
            intTemp = ran.Next(0, lstGrouping.Count);
            _lst_Audio_EA_EB = _Sleep_Audio.Where(t => t.audio_type == lstGrouping[intTemp].Key).ToList().OrderBy(x => x.serial_number).ToList();

            // EC/ED clips are grouped by audio_group, not type, and one whole group is drawn.
            lstGrouping = _Sleep_Audio.Where(t => t.audio_type.Contains("EC") || t.audio_type.Contains("ED")).ToList().GroupBy(t => t.audio_group).ToList();
            // Likewise at least one EC or ED group must exist for this draw.
            intTemp = ran.Next(0, lstGrouping.Count);
            _lst_Audio_EC_ED = _Sleep_Audio.Where(t => t.audio_group == lstGrouping[intTemp].Key).ToList().OrderBy(x => x.serial_number).ToList();


            // Both BB lists share the type and differ only by group, B for the normal track 1
            // clips and C for the refreshing clip.
            _lst_Audio_BB = _Sleep_Audio.Where(t => t.audio_type == "BB" && t.audio_group == "B").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_BC = _Sleep_Audio.Where(t => t.audio_type == "BB" && t.audio_group == "C").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_VA = _Sleep_Audio.Where(t => t.audio_type == "VA").ToList().OrderBy(x => x.serial_number).ToList();

            // There are three NMV entries per group, so the count divided by 3 gives the number of
            // groups, and 1 is added for a 1-based name. "NMV_1" also matches "NMV_10" and above
            // through Contains.
            int intGroup = ran.Next(0, _Sleep_Audio.Where(t => t.audio_type == "NMV").ToList().Count / 3) + 1; //随机生成的比例人声生成

            // Group 22 is never drawn and is replaced by 23.
            if (intGroup == 22)
            {
                intGroup = 23;
            }
            _lst_Audio_NMV = _Sleep_Audio.Where(t => t.audio_group.Contains("NMV_" + intGroup.ToString())).ToList().OrderBy(x => x.serial_number).ToList();

            // The last character of the NMV group name picks the voice type, for example "VB",
            // "VC" or "VD".
            strBCD = _lst_Audio_NMV[0].audio_group.ToString().Substring((_lst_Audio_NMV[0].audio_group.ToString()).Length - 1, 1);
            // The voice type built from that character must exist in the catalogue, or the opening
            // plan's draw from this list finds nothing.
            _lst_Audio_VBCD = _Sleep_Audio.Where(t => t.audio_type == "V" + strBCD).ToList().OrderBy(x => x.serial_number).ToList();

            _lst_Audio_VE = _Sleep_Audio.Where(t => t.audio_type == "VE").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_VF = _Sleep_Audio.Where(t => t.audio_type == "VF").ToList().OrderBy(x => x.serial_number).ToList();

            // M_B is matched by group, not by type.
            _lst_Audio_M_B = _Sleep_Audio.Where(t => t.audio_group == "M_B").ToList().OrderBy(x => x.serial_number).ToList();

            _lst_Audio_SSA = _Sleep_Audio.Where(t => t.audio_type == "SSA").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_ESA = _Sleep_Audio.Where(t => t.audio_type == "ESA").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_PSA = _Sleep_Audio.Where(t => t.audio_type == "PSA").ToList().OrderBy(x => x.serial_number).ToList();
            
            

            /* 随机抽取样本 */

            ran = new Random();
            // BBT is chosen with a 1 in 4 chance, and Point otherwise.
            intTemp = ran.Next(0, 4);
            if (intTemp == 0)
                _BBT_OR_Point = "BBT";
            else
                _BBT_OR_Point = "Point";


            // Cleared so the stored head copies hold only this opening plan.
            _return.Clear();
            // The builder both queues the plan into _return and sets _AudioTrack_5_Finish_Times.
            Initialization_Plan();
            // The full opening plan is kept for Mode_Switching. The copy without track 5 is the
            // one used when no spoken introduction is wanted.
            _return_Head_Yes.AddRange(_return);
            // A separate list is filtered so the stored head-yes copy keeps its track 5 entries.
            List<AudioPlan> return_1 = new List<AudioPlan>();
            return_1.AddRange(_return);
            return_1.RemoveAll(x => x.AudioTrack == 5);
            _return_Head_No.AddRange(return_1);
        }
        /// <summary>
        /// Builds programme 2: a fixed volume order whatever the audio mode, tracks 2 to 4 starting
        /// together, paired N2 and M2 groups, an EC set chosen by the M2 group, and the opening
        /// plan from Initialization_Plan_2. It stores the same head-yes and head-no copies as
        /// programme 1.
        /// </summary>
        private void Start_Initialization_2()
        {
            int i = 0;

            
            Random ran = new Random();
            // If Start filled five levels, they are overwritten in place so that indexes 0–4 hold
            // programme 2's order.
            if (_Audio_Volume_Start.Count < 5)
            {
                _Audio_Volume_Start.Clear();
                _Audio_Volume_Start.Add(0.3);
                _Audio_Volume_Start.Add(0.5);
                _Audio_Volume_Start.Add(1);
                _Audio_Volume_Start.Add(0.7);
                _Audio_Volume_Start.Add(0.8);
            }
            else
            {
                _Audio_Volume_Start[0] = (0.3);
                _Audio_Volume_Start[1] = (0.5);
                _Audio_Volume_Start[2] = (1);
                _Audio_Volume_Start[3] = (0.7);
                _Audio_Volume_Start[4] = (0.8);
            }


            // Current levels start at 0.3, 0.5, 1, 0.7 and 0.8, matching the start levels just
            // set.
            _Audio_Volume.Add(0.3);
            _Audio_Volume.Add(0.5);
            _Audio_Volume.Add(1);
            _Audio_Volume.Add(0.7);
            _Audio_Volume.Add(0.8);
            // Steps are 0.02, 0.02, 0.04 and 0.03 for tracks 1 to 4, so track 3 at level 1 falls
            // fastest.
            _Audio_Volume_Reduce.Add(0.02);
            _Audio_Volume_Reduce.Add(0.02);
            _Audio_Volume_Reduce.Add(0.04);
            _Audio_Volume_Reduce.Add(0.03);
            _Audio_Volume_Reduce.Add(0.8);
            _Audio_Import_Volume_Keep.Add(0.2);
            _Audio_Import_Volume_Keep.Add(0.3);
            // Track 3's import floor is its start level minus 0.2, so 1 - 0.2 = 0.8; track 4's
            // floor is a fixed 0.5.
            _Audio_Import_Volume_Keep.Add(Math.Round((_Audio_Volume_Start[2] - 0.2), 2));
            _Audio_Import_Volume_Keep.Add(0.5);
            _Audio_Import_Volume_Keep.Add(0);


            ran = new Random();
            int intTemp = 0;
            int intTemp1 = 0;
            intTemp = ran.Next(0, 2);
            // Programme 2 starts tracks 2–4 together at one shared offset.
            if (intTemp == 0)
            {
                vStartTime[0] = ran.Next(5, 10);  //左侧
                intTemp1 = ran.Next(0, 5);
                vStartTime[1] = intTemp1;  //左侧
                vStartTime[2] = intTemp1;  //右侧
                vStartTime[3] = intTemp1;  //右侧
            }
            else
            {
                vStartTime[0] = ran.Next(0, 5);  //左侧
                intTemp1 = ran.Next(5, 10);
                vStartTime[1] = intTemp1;  //左侧
                vStartTime[2] = intTemp1;  //右侧
                vStartTime[3] = intTemp1;  //右侧
            }
            vStartTime[4] = 3;  //滚动，固定为3秒

            // Sex is still filled in on the shared user object even though programme 2 does not
            // branch on it below.
            if (_user_info.Sex == 0)
            {
                _user_info.Sex = ran.Next(1, 3);
            }


            // Programme 2 always uses the female floors, and track 4 keeps 0.2 here.
            _N_OR_M = "M";
            _Audio_Aid_Volume_Keep.Add(0);
            _Audio_Aid_Volume_Keep.Add(0);
            _Audio_Aid_Volume_Keep.Add(0.5);
            _Audio_Aid_Volume_Keep.Add(0.2);
            _Audio_Aid_Volume_Keep.Add(0);


            intTemp = ran.Next(1, 4);
            _B_Change_Num = intTemp; //随机生成的白噪音切换次数 范围是1-3
            /* 随机抽取样本 */
            string strBCD = "";
            int lstIndex = 0;
            // One E2A type is drawn, and its entry 0 becomes the point clip.
            List<IGrouping<string, Sleep_Audio>> lstGrouping = _Sleep_Audio.Where(t => t.audio_type.Contains("E2A")).ToList().GroupBy(t => t.audio_type).ToList();
            intTemp = ran.Next(0, lstGrouping.Count);
            _lst_Audio_EA_EB = _Sleep_Audio.Where(t => t.audio_type == lstGrouping[intTemp].Key).ToList().OrderBy(x => x.serial_number).ToList();


            _lst_Audio_BB = _Sleep_Audio.Where(t => t.audio_type == "BB" && t.audio_group == "B").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_BC = _Sleep_Audio.Where(t => t.audio_type == "BB" && t.audio_group == "C").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_VA = _Sleep_Audio.Where(t => t.audio_type == "VA").ToList().OrderBy(x => x.serial_number).ToList();

            // One M2 group is drawn by group name; at least one must exist for the draw and for
            // reading its entry 0 below.
            List<IGrouping<string, Sleep_Audio>> lstGrouping_M2 = _Sleep_Audio.Where(t => t.audio_type.Contains("M2")).ToList().GroupBy(t => t.audio_group).ToList();
            intTemp = ran.Next(0, lstGrouping_M2.Count);
            _lst_Audio_M2 = _Sleep_Audio.Where(t => t.audio_group == lstGrouping_M2[intTemp].Key).ToList().OrderBy(x => x.serial_number).ToList();

            intTemp = ran.Next(0, 2);
            if (intTemp == 0)
            {
                string N2_Group = _lst_Audio_M2[0].audio_group;
                // Swapping the leading "M" for "N" pairs track 2 with the same-numbered group as
                // track 3.
                N2_Group = "N" + N2_Group.Substring(1, N2_Group.Length - 1);
                _lst_Audio_N2 = _Sleep_Audio.Where(t => t.audio_group == N2_Group).ToList().OrderBy(x => x.serial_number).ToList();
            }
            else
            {
                // Otherwise track 2 takes a random N2_0 group with no link to track 3's choice.
                List<IGrouping<string, Sleep_Audio>> lstGrouping_N2 = _Sleep_Audio.Where(t => t.audio_type == "N2_0").ToList().GroupBy(t => t.audio_group).ToList();
                intTemp = ran.Next(0, lstGrouping_N2.Count);
                _lst_Audio_N2 = _Sleep_Audio.Where(t => t.audio_group == lstGrouping_N2[intTemp].Key).ToList().OrderBy(x => x.serial_number).ToList();
            }


            // The last digit of the M2 group picks the EC set. "1" and "2" take W_300 and "3"
            // takes W_150. Any other digit leaves the list from an earlier call, or empty.
            switch (_lst_Audio_M2[0].audio_group.ToString().Substring((_lst_Audio_M2[0].audio_group.ToString()).Length - 1, 1))
            {
                case "1":
                case "2":
                    _lst_Audio_EC_ED = _Sleep_Audio.Where(t => t.audio_type.Contains("E2C") && t.audio_group == "W_300").ToList().OrderBy(x => x.serial_number).ToList();
                    break;
                case "3":
                    _lst_Audio_EC_ED = _Sleep_Audio.Where(t => t.audio_type.Contains("E2C") && t.audio_group == "W_150").ToList().OrderBy(x => x.serial_number).ToList();
                    break;
            }



            // Programme 2 reads its voice clips from the V2 types, matched by substring for V2V
            // and V2M and exactly for V2E and V2F.
            _lst_Audio_VBCD = _Sleep_Audio.Where(t => t.audio_type.Contains("V2V")).ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_VM = _Sleep_Audio.Where(t => t.audio_type.Contains("V2M")).ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_VE = _Sleep_Audio.Where(t => t.audio_type == "V2E").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_VF = _Sleep_Audio.Where(t => t.audio_type == "V2F").ToList().OrderBy(x => x.serial_number).ToList();

            _lst_Audio_M_B = _Sleep_Audio.Where(t => t.audio_group == "M_B").ToList().OrderBy(x => x.serial_number).ToList();

            _lst_Audio_SSA = _Sleep_Audio.Where(t => t.audio_type == "SSA").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_ESA = _Sleep_Audio.Where(t => t.audio_type == "ESA").ToList().OrderBy(x => x.serial_number).ToList();
            _lst_Audio_PSA = _Sleep_Audio.Where(t => t.audio_type == "PSA").ToList().OrderBy(x => x.serial_number).ToList();



            /* 随机抽取样本 */

            ran = new Random();
            intTemp = ran.Next(0, 4);
            if (intTemp == 0)
                _BBT_OR_Point = "BBT";
            else
                _BBT_OR_Point = "Point";


            _return.Clear();
            Initialization_Plan_2();
            _return_Head_Yes.AddRange(_return);
            List<AudioPlan> return_1 = new List<AudioPlan>();
            return_1.AddRange(_return);
            return_1.RemoveAll(x => x.AudioTrack == 5);
            _return_Head_No.AddRange(return_1);
        }

        /// <summary>
        /// 数据缓存集合，睡眠阶段
        /// </summary>
        /// <param name="vData"></param>
        public void AddData(SleepDate_Stages vData)
        {
            // Exceptions while queuing are caught and dropped, so a failed add leaves no trace for
            // the caller.
            try
            {
                // A null sample is ignored and nothing is queued.
                if (vData != null)
                {
                    // Stage and bed data are queued as a pair. The worker removes one of each per
                    // step, so their order must stay matched.
                    _Sleep_Stages_Temp.Add(vData.Sleep_Stages);
                    _Bed_Info_Temp.Add(vData.Bed_Info);
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// 睡眠评估结束
        /// </summary>
        public void Dispose()
        {
            // Clearing IsDo ends the worker loop on its next check.
            IsDo = false;
            // The worker gets up to one second to finish its current pass; Dispose returns after
            // that whether or not the thread has stopped.
            if (threadSleep != null)
            {
                if (threadSleep.IsAlive)
                {
                    threadSleep.Join(1000);
                }
            }
            _user_info = null;
        }
        /// <summary>
        /// Ends a tracking session with a spoken summary: it stops the worker, swaps in tonight's
        /// final summary, queues the clips chosen by End_Sleep_Assessment on track 5 one after
        /// another, and reports them with a total duration through Sleep_Feedback_Event_Stop. It
        /// does not need a live worker.
        /// </summary>
        public void Sleep_Evaluate(SleepSummaryData vTodaySleepData)
        {
            if (threadSleep != null)
            {
                if (threadSleep.IsAlive)
                {
                    // Clearing IsDo and waiting lets the worker leave its loop before _return is
                    // reused below.
                    IsDo = false;
                    threadSleep.Join(1000);
                }
            }
            _TodaySleepData = vTodaySleepData;
            // _return is reused for the summary plan, dropping whatever the last sample queued.
            _return.Clear();
            List<Sleep_Audio> return_PSA = End_Sleep_Assessment();
            int i = 0;
            int intTemp = 0;
            // For example, clips of 20 s and 15 s start at 0 and 21, and intTemp ends at 37.
            for (i = 0; i < return_PSA.Count; i++)
            {
                Audio_Play_Change(5, intTemp, return_PSA[i].audio_name, _Audio_Volume_Start[4]);
                // Summary clips play back to back with 1 s between them. intTemp ends as the total
                // run time in seconds.
                intTemp = intTemp + return_PSA[i].duration+1;
            }
            // The stop event fires even with an empty plan, and then reports a duration of 0.
            if(Sleep_Feedback_Event_Stop!=null)
            {
                if (_return != null && _return.Count > 0)
                {
                    // Ten more seconds are reported when clips were queued, so the caller waits
                    // past the last one.
                    Sleep_Feedback_Event_Stop(_return, intTemp+10);
                }
                else
                {
                    Sleep_Feedback_Event_Stop(_return, intTemp);
                }
                
            }
        }
        /// <summary>
        /// 睡眠数据计算
        /// </summary>
        private void Bed_Feedback_CalculationData()
        {
            // Any exception escaping a pass, such as one thrown by an event handler, ends the loop
            // and the thread without notice; the per-sample work has its own catch.
            try
            {
                while (IsDo)
                {
                    // One queued sample is handled per pass, and the loop sleeps 50 ms only when
                    // nothing is waiting.
                    if (_Sleep_Stages_Temp.Count > 0 && _Bed_Info_Temp.Count > 0)
                    {
                        // Builds this sample's plan into _return.
                        Bed_Feedback_Real_CalculationData();
                        // Samples that change nothing send no event.
                        if (Sleep_Feedback_Event != null)
                            if (_return != null && _return.Count > 0)
                                Sleep_Feedback_Event(_return);
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Processes one queued sample: moves it into the history lists, picks a stage string from
        /// the stage and movement history, then calls the handler for that stage, which fills
        /// _return.
        /// </summary>
        private void Bed_Feedback_Real_CalculationData()
        {
            // _return holds only the entries for this one sample, and it is cleared before each.
            _return.Clear();
            // An exception anywhere below ends this sample's work quietly; entries already added
            // to _return are still sent by the caller.
            try
            {
                // Every field is copied into the history lists before the sample is removed from
                // the queues.
                _Sleep_Stages.Add(_Sleep_Stages_Temp[0]);
                _lst_Bed_Hr_Trend.Add(_Bed_Info_Temp[0].Bed_Hr_Trend);
                _lst_Bed_Br_Trend.Add(_Bed_Info_Temp[0].Bed_Br_Trend);
                _lst_Bed_Bm_Trend.Add(_Bed_Info_Temp[0].Bed_Bm_Trend);
                _lst_Bed_Br_Ave.Add(_Bed_Info_Temp[0].Bed_Br_Ave);
                _lst_Bed_Bm_Num.Add(_Bed_Info_Temp[0].Bed_Bm_Num);
                _lst_Bed_Shake_Num.Add(_Bed_Info_Temp[0].Bed_Shake_Num);

                // Removal comes only after every field has been read, which keeps the two queues
                // aligned.
                _Sleep_Stages_Temp.RemoveAt(0);
                _Bed_Info_Temp.RemoveAt(0);

                // First-cycle classification runs until the first deep sleep; later cycles use the
                // else branch.
                if (isFirstSleep)
                {
                    //睡眠评估算法
                    //=============================================================================================================
                    if (_Sleep_Stages.Count * 10 >= _AudioTrack_5_Finish_Times && !is_Need_Stop)
                    {
                        // Stage 4 or above with no sample ever at 2 or below counts as a first
                        // calm. After 60 samples it turns to refreshing once, and after 90 samples
                        // it returns to aid once the last six samples show two or fewer movements.
                        if (_Sleep_Stages[_Sleep_Stages.Count - 1] >= 4 && _Sleep_Stages.Count(x => x <= 2) == 0)
                        {
                            _Now_Stages = "第一次平静期";
                            if (_Sleep_Stages.Count >= 60 && is_Enter_Refreshing == 0)
                            {
                                is_Enter_Refreshing = 1;
                                _Now_Stages = "第一次平静期，转到提神";
                            }
                            if (is_Enter_Refreshing == 1 && _Sleep_Stages.Count >= 90)
                            {
                                int intTemp = _lst_Bed_Bm_Num.GetRange(_lst_Bed_Bm_Num.Count - 6, 6).Sum();
                                if (intTemp <= 2)
                                {
                                    is_Enter_Refreshing = 2;
                                    _Now_Stages = "第一次平静期，回到助眠";
                                }
                            }
                        }
                        // Later checks overwrite earlier ones, so the lowest matching stage wins.
                        // For example, a stage of 1 ends as "助眠期".
                        if (_Sleep_Stages[_Sleep_Stages.Count - 1] >= 4 && _Sleep_Stages.Count(x => x <= 2) > 0)
                        {
                            _Now_Stages = "返回平静期";
                        }
                        if (_Sleep_Stages[_Sleep_Stages.Count - 1] <= 3)
                        {
                            _Now_Stages = "导入期";
                        }
                        if (_Sleep_Stages[_Sleep_Stages.Count - 1] <= 1)
                        {
                            _Now_Stages = "助眠期";
                        }
                    }
                    else if (_Sleep_Stages.Count * 10 >= _AudioTrack_5_Finish_Times && is_Need_Stop)
                    {
                        // The finish mark moves up to the current sample, so the next sample
                        // enters this branch again while is_Need_Stop stays set.
                        _AudioTrack_5_Finish_Times = _Sleep_Stages.Count * 10;
                        _Now_Stages = "执行第二次集中注意力提醒";
                    }
                    else
                    {
                        // Before the opening sequence ends, the stage is held at first calm. For
                        // example, with a finish mark of 180 s, samples 1 to 17 (10 to 170) stay
                        // here and sample 18 (180) is classified.
                        _Now_Stages = "第一次平静期";
                    }
                    // Deep sleep is either 240 samples all at 2 or below, or at least 120 of them
                    // at 1 or below.
                    if (_Sleep_Stages.Count >= 240)
                    {
                        // This check runs after all the others and overrides them. For example,
                        // 240 samples with 130 at 1 and 110 at 3 fail the first test but pass the
                        // second, since 130 is at least 120.
                        if (_Sleep_Stages.GetRange(_Sleep_Stages.Count - 240, 240).Count(x => x <= 2) == 240 || _Sleep_Stages.GetRange(_Sleep_Stages.Count - 240, 240).Count(x => x <= 1) >= 120)
                        {
                            _Now_Stages = "深睡期";
                        }
                    }
                }
                else
                {
                    // Outside deep sleep in later cycles, the newest stage picks the handler and
                    // the lowest match wins; here 2 or below already counts as sleep aid, where
                    // the first cycle needs 1 or below.
                    if (!isDeepSleep)
                    {
                        if (_Sleep_Stages[_Sleep_Stages.Count - 1] >= 4)
                        {
                            _Now_Stages = "返回平静期";
                        }
                        if (_Sleep_Stages[_Sleep_Stages.Count - 1] <= 3)
                        {
                            _Now_Stages = "导入期";
                        }
                        if (_Sleep_Stages[_Sleep_Stages.Count - 1] <= 2)
                        {
                            _Now_Stages = "助眠期";
                        }
                        // After the first deep sleep, 180 samples with at least 120 at 2 or below
                        // and none at 4 or above count as deep sleep again.
                        if (_Sleep_Stages.Count >= 180)
                        {
                            if (_Sleep_Stages.GetRange(_Sleep_Stages.Count - 180, 180).Count(x => x <= 2) >= 120 && _Sleep_Stages.GetRange(_Sleep_Stages.Count - 180, 180).Count(x => x >= 4) == 0)
                            {
                                _Now_Stages = "深睡期";
                            }
                        }
                    }
                    else
                    {
                        if (is_Suspected_Ready)
                        {
                            // The last six movement counts summing to 6 or more, or 2 or more in
                            // the latest sample, raise volume. The lower check runs second and
                            // wins when both match.
                            if (_lst_Bed_Bm_Num.GetRange(_lst_Bed_Bm_Num.Count - 6, 6).Sum() >= 6 || _lst_Bed_Bm_Num[_lst_Bed_Bm_Num.Count - 1] >= 2)
                            {
                                _Now_Stages = "体动多增音量";
                            }
                            if (_lst_Bed_Bm_Num.GetRange(_lst_Bed_Bm_Num.Count - 6, 6).Sum() <= 2 || _lst_Bed_Bm_Num[_lst_Bed_Bm_Num.Count - 1] <= 0)
                            {
                                _Now_Stages = "体动少减音量";
                            }
                        }
                        // Two of the last six stages at 4 or above mark a suspected wake once.
                        // Repeats blank the stage, so no action follows.
                        if (_Sleep_Stages.GetRange(_Sleep_Stages.Count - 6, 6).Count(x => x >= 4) >= 2)
                        {
                            if (!is_Suspected_Ready)
                            {
                                is_Suspected_Ready = true;
                                _Now_Stages = "第N次疑似入眠准备期";
                            }
                            else
                            {
                                _Now_Stages = "";
                            }
                        }
                        // A single sample with 5 or more movements counts as a suspected wake, but
                        // only after 30 samples.
                        if (_lst_Bed_Bm_Num.Count > 30)
                        {
                            if (_lst_Bed_Bm_Num[_lst_Bed_Bm_Num.Count - 1] >= 5)
                            {
                                if (!is_Suspected_Ready)
                                {
                                    is_Suspected_Ready = true;
                                    _Now_Stages = "第N次疑似入眠准备期";
                                }
                                else
                                {
                                    _Now_Stages = "";
                                }
                            }
                        }
                        // Six samples in a row below 2 end a suspected wake and fade everything
                        // out.
                        if (_Sleep_Stages.GetRange(_Sleep_Stages.Count - 6, 6).Count(x => x < 2) == 6)
                        {
                            if (is_Suspected_Ready)
                            {
                                is_Suspected_Ready = false;
                                _Now_Stages = "关闭音频";
                            }
                            else
                            {
                                _Now_Stages = "";
                            }
                        }
                        // More than half of the last 60 samples at 4 or above leave deep sleep.
                        // The 60-sample window is always full here, because deep sleep needs at
                        // least 180.
                        if (_Sleep_Stages.GetRange(_Sleep_Stages.Count - 60, 60).Count(x => x >= 4) >= 31 && _Sleep_Stages.GetRange(_Sleep_Stages.Count - 60, 60).Count(x => x >= 4) <= 60)
                        {
                            isDeepSleep = false;
                            is_Suspected_Ready = false;
                            // This stage string goes to N_Sleep_Ready_Period, which re-matches
                            // track 4 and brings tracks 1 to 3 back toward their import floors.
                            _Now_Stages = "第N次入眠准备期";
                        }
                    }
                }

                // Dispatch: each stage string maps to one period method, and a string with no
                // branch, including the empty string, queues nothing.
                if (isFirstSleep)
                {
                    // _Sleep_Number is already 1 after the opening plan, so case 0 runs only if no
                    // plan was built.
                    switch (_Sleep_Number)
                    {
                        case 0:
                            Initialization_Plan();
                            break;
                        default:
                            if (_Now_Stages == "第一次平静期")
                            {
                                // During first calm, track 4 follows breathing, and in programme 2
                                // tracks 2 and 3 follow it too.
                                First_Calm_Period();
                            }
                            else if (_Now_Stages == "执行第二次集中注意力提醒")
                            {

                            }
                            else if (_Now_Stages == "第一次平静期，转到提神")
                            {
                                // Runs once, on the sample where is_Enter_Refreshing first becomes
                                // 1; the samples after it fall back to first calm until the
                                // movement check ends refreshing.
                                First_Calm_Period_Refreshing();
                            }
                            else if (_Now_Stages == "第一次平静期，回到助眠")
                            {
                                // Runs once, on the sample where the movement check moves
                                // is_Enter_Refreshing to 2.
                                First_Calm_Period_Sleeping();
                            }
                            else if (_Now_Stages == "体动多增音量")
                            {
                                BM_Up_Volume();
                            }
                            else if (_Now_Stages == "体动少减音量")
                            {
                                BM_Down_Volume();
                            }
                            else if (_Now_Stages == "导入期")
                            {
                                // Called for each sample whose newest stage is 2 or 3, so its
                                // ramps advance one step per such sample.
                                Import_Period();
                            }
                            else if (_Now_Stages == "助眠期")
                            {
                                // Called for each sample whose newest stage is 1 or below.
                                Sleep_Aid_Period();
                            }
                            else if (_Now_Stages == "返回平静期")
                            {
                                // Called for each sample at stage 4 or above once any earlier
                                // sample was at 2 or below.
                                Back_Calm_Period();
                            }
                            else if (_Now_Stages == "深睡期")
                            {
                                // The first deep sleep is a one-way switch into the later-cycle
                                // branch.
                                isFirstSleep = false;
                                isDeepSleep = true;
                                // The fade is queued in the same sample that flips the two flags.
                                Deep_Sleep_Period();
                            }
                            else
                            {

                            }
                            break;
                    }
                }
                else
                {
                    // Later-cycle dispatch. Deep sleep is acted on only on entry, so repeated
                    // deep-sleep results queue nothing while isDeepSleep holds.
                    if (_Now_Stages == "第N次疑似入眠准备期")
                    {
                        // Resets tracks 1 to 4 to fixed low levels, once per suspected wake.
                        N_Sleep_Suspected_Ready_Period();
                    }
                    else if (_Now_Stages == "第N次入眠准备期")
                    {
                        // Runs on the sample that leaves deep sleep.
                        N_Sleep_Ready_Period();
                    }
                    else if (_Now_Stages == "第N次入眠平静期")
                    {
                        N_Back_Calm_Period();
                    }
                    else if (_Now_Stages == "体动多增音量")
                    {
                        BM_Up_Volume();
                    }
                    else if (_Now_Stages == "体动少减音量")
                    {
                        BM_Down_Volume();
                    }
                    else if (_Now_Stages == "导入期")
                    {
                        Import_Period();
                    }
                    else if (_Now_Stages == "助眠期")
                    {
                        Sleep_Aid_Period();
                    }
                    else if (_Now_Stages == "返回平静期")
                    {
                        Back_Calm_Period();
                    }
                    else if (_Now_Stages == "深睡期" && !isDeepSleep)
                    {
                        isDeepSleep = true;
                        Deep_Sleep_Period();
                    }
                    else if (_Now_Stages == "关闭音频")
                    {
                        // Closing audio reuses the deep-sleep fade; tracks already at 0 add no
                        // entries.
                        Deep_Sleep_Period();
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception)
            {

            }
        }

        
        /// <summary>
        /// 模式切换
        /// </summary>
        /// <param name="vIs_Need_Head"></param>
        public void Mode_Switching(bool vIs_Need_Head = false)
        {
            // The stored opening plans are sent again as they are, so their start offsets count
            // from the moment of the switch.
            _return_Mode_Switching.Clear();
            // With a head requested, programme 1 is initialized again, which redraws clip choices
            // and appends another opening plan to both stored head lists before they are copied
            // below.
            if(vIs_Need_Head)
            {
                Start_Initialization(1);
                _return_Mode_Switching.AddRange(_return_Head_Yes);
            }
            else
            {
                // Without a head, the stored plan minus track 5 is sent and no other state
                // changes.
                _return_Mode_Switching.AddRange(_return_Head_No);
            }
            if (Sleep_Feedback_Event != null)
            {
                if (_return_Mode_Switching != null && _return_Mode_Switching.Count > 0)
                {
                    // A separate list is sent, so the object handed over is not the _return list
                    // the worker clears for each sample.
                    Sleep_Feedback_Event(_return_Mode_Switching);
                }

            }
        }

        #region "算法辅助方法"
        /// <summary>
        /// 计算时间差
        /// </summary>
        /// <param name="vSE">1：入睡时间，其他：醒来时间</param>
        /// <returns></returns>
        private string Time_Difference_Calculation(int vSE)
        {
            // Compares tonight's bedtime (vSE 1) or wake time (any other value) with the median of
            // earlier nights, and returns "H" for at least half an hour later, "L" for at least
            // half an hour earlier, and "N" otherwise. Both callers check for at least one earlier
            // night first.
            string intTemp = "";
            int i = 0;


            List<TimeSpan> lstTemp = new List<TimeSpan>();
            // Each past time is moved onto a noon-to-noon scale before sorting.
            for (i = 0; i < _lst_HistorySleepData.Count; i++)
            {
                if(vSE == 1)
                {
                    // Times before noon get 24 hours added, so a bedtime after midnight sorts
                    // after an evening one. For example, 01:00 becomes 25:00 and sorts after
                    // 23:00.
                    if (_lst_HistorySleepData[i].start_time.TimeOfDay.TotalSeconds < TimeSpan.Parse("12:00:00").TotalSeconds)
                    {
                        lstTemp.Add(_lst_HistorySleepData[i].start_time.TimeOfDay + TimeSpan.Parse("24:00:00"));
                    }
                    else
                    {
                        lstTemp.Add(_lst_HistorySleepData[i].start_time.TimeOfDay);
                    }
                }
                else
                {
                    if (_lst_HistorySleepData[i].end_time.TimeOfDay.TotalSeconds < TimeSpan.Parse("12:00:00").TotalSeconds)
                    {
                        lstTemp.Add(_lst_HistorySleepData[i].end_time.TimeOfDay + TimeSpan.Parse("24:00:00"));
                    }
                    else
                    {
                        lstTemp.Add(_lst_HistorySleepData[i].end_time.TimeOfDay);
                    }
                }
                
            }
            TimeSpan tsValue = new TimeSpan();
            tsValue = default(TimeSpan);
            // An even history count would have no single middle value, so today's time is added to
            // make the count odd. An odd count is used as it stands.
            if (_lst_HistorySleepData.Count % 2 == 0)
            {
                if (vSE == 1)
                {
                    if (_TodaySleepData.start_time.TimeOfDay.TotalSeconds < TimeSpan.Parse("12:00:00").TotalSeconds)
                    {
                        lstTemp.Add(_TodaySleepData.start_time.TimeOfDay + TimeSpan.Parse("24:00:00"));
                    }
                    else
                    {
                        lstTemp.Add(_TodaySleepData.start_time.TimeOfDay);
                    }
                }
                else
                {
                    if (_TodaySleepData.end_time.TimeOfDay.TotalSeconds < TimeSpan.Parse("12:00:00").TotalSeconds)
                    {
                        lstTemp.Add(_TodaySleepData.end_time.TimeOfDay + TimeSpan.Parse("24:00:00"));
                    }
                    else
                    {
                        lstTemp.Add(_TodaySleepData.end_time.TimeOfDay);
                    }
                }
                
            }
            // Sorting by total seconds puts the list in clock order on the shifted scale.
            lstTemp = lstTemp.OrderBy(x => x.TotalSeconds).ToList();
            // The median is taken at index Count/2 of the history count. If the history count is
            // even, today's value was appended above, so the list is odd and this index is its
            // middle. For example, 4 nights plus today gives 5 entries, and index 2 is the middle
            // one.
            tsValue = lstTemp[_lst_HistorySleepData.Count / 2];

            // Shifted after-midnight entries also fall into the subtraction below: 25:00 minus
            // 23:59:59 is 01:00:01, which sums to 1.0 hours.
            TimeSpan tsTemp1 = TimeSpan.Parse("00:00:00");
            // Times from noon on are moved below zero by subtracting 23:59:59, so bedtimes either
            // side of midnight sit close together. For example, 23:30 becomes -00:29:59 and 00:30
            // stays 00:30.
            if (tsValue >= TimeSpan.Parse("12:00:00"))
                tsTemp1 = tsValue - TimeSpan.Parse("23:59:59");
            else
                tsTemp1 = tsValue;

            // Hours, minutes and seconds are each rounded to two places and then summed. For
            // -00:29:59 this gives 0 - 0.48 - 0.02 = -0.50.
            double douValue = tsTemp1.Hours + Math.Round((Convert.ToDouble(tsTemp1.Minutes) / 60), 2) + Math.Round((Convert.ToDouble(tsTemp1.Seconds) / 3600), 2);

            // Tonight's time goes through the same mapping, except that unshifted after-midnight
            // times stay as they are, so 01:00 also gives 1.0.
            TimeSpan tsDay = TimeSpan.Parse("00:00:00");

            if (vSE == 1)
            {
                if (_TodaySleepData.start_time.TimeOfDay.TotalSeconds >= TimeSpan.Parse("12:00:00").TotalSeconds)
                    tsDay = _TodaySleepData.start_time.TimeOfDay - TimeSpan.Parse("23:59:59");
                else
                    tsDay = _TodaySleepData.start_time.TimeOfDay;
            }
            else
            {
                if (_TodaySleepData.end_time.TimeOfDay.TotalSeconds >= TimeSpan.Parse("12:00:00").TotalSeconds)
                    tsDay = _TodaySleepData.end_time.TimeOfDay - TimeSpan.Parse("23:59:59");
                else
                    tsDay = _TodaySleepData.end_time.TimeOfDay;
            }
            double douSleep = tsDay.Hours + Math.Round((Convert.ToDouble(tsDay.Minutes) / 60), 2) + Math.Round((Convert.ToDouble(tsDay.Seconds) / 3600), 2);

            // The result is in hours. A difference of half an hour or more either way gives "H" or
            // "L", and anything smaller gives "N". For example, today at 00:30 (0.5) against a
            // median of 23:30 (-0.50) gives a difference of 1.0, so "H".
            double douDValue = douSleep - douValue;
            if (douDValue >= 0.5)
                intTemp = "H";
            else if (douDValue <= -0.5)
                intTemp = "L";
            else
                intTemp = "N";
            return intTemp;
        }
        /// <summary>
        /// 开灯前睡眠评估
        /// </summary>
        /// <returns></returns>
        private List<Sleep_Audio> Start_Sleep_Assessment()
        {
            // Chooses the bedtime clips: it gates on tonight's start time and the history, asks
            // Time_Difference_Calculation for H, N or L, and returns every SSA clip in the
            // matching group, from which callers pick one at random.
            List<Sleep_Audio> lstTemp = new List<Sleep_Audio>();
            int intSleep_Day_Sum = 0;
            // Any history count above 1 collapses to 2, so clip groups only tell apart no history,
            // one night, and several nights.
            if (_lst_HistorySleepData == null || _lst_HistorySleepData.Count == 0)
                intSleep_Day_Sum = 0;
            else if (_lst_HistorySleepData.Count == 1)
                intSleep_Day_Sum = 1;
            else if (_lst_HistorySleepData.Count > 1)
                intSleep_Day_Sum = 2;



            // A spoken bedtime comparison is made only for a start before 03:00 or after 18:00,
            // and only when there is at least one earlier night. Otherwise the list comes back
            // empty.
            if ((_TodaySleepData.start_time.TimeOfDay.TotalSeconds < TimeSpan.Parse("03:00:00").TotalSeconds || _TodaySleepData.start_time.TimeOfDay.TotalSeconds > TimeSpan.Parse("18:00:00").TotalSeconds) && intSleep_Day_Sum > 0)
            {
                // For example, two or more earlier nights and a start 40 minutes after the median
                // give 0.67 hours and the group SSA_A_2_H.
                string str_Time_Assessment = Time_Difference_Calculation(1);

                lstTemp = _lst_Audio_SSA.Where(t => t.audio_group == "SSA_A_" + intSleep_Day_Sum.ToString() + "_" + str_Time_Assessment).ToList().OrderBy(x => x.serial_number).ToList();
            }
            // An empty list means no bedtime clip is queued.
            return lstTemp;
        }
        /// <summary>
        /// 关灯时睡眠评估
        /// </summary>
        private List<Sleep_Audio> End_Sleep_Assessment()
        {
            // Builds the morning summary from up to six comparisons with medians of earlier
            // nights: wake time, hours slept, heart rate, movement, leaving bed and coughing. The
            // first three always add one random clip from the matching ESA group; the last three
            // add one only for an H result. Clips are returned in that order.
            List<Sleep_Audio> lstTemp_All = new List<Sleep_Audio>();
            List<Sleep_Audio> lstTemp = new List<Sleep_Audio>();
            Random ran = new Random();
            int iTemp = 0;
            int intTemp = 0;
            int intSleep_Day_Sum = 0;
            if (_lst_HistorySleepData == null || _lst_HistorySleepData.Count == 0)
                intSleep_Day_Sum = 0;
            else if (_lst_HistorySleepData.Count == 1)
                intSleep_Day_Sum = 1;
            else if (_lst_HistorySleepData.Count > 1)
                intSleep_Day_Sum = 2;

            // The summary is built only after at least one hour of sleep, a wake time strictly
            // between 04:00 and 11:00, and some history. Otherwise the result is empty and
            // Sleep_Evaluate plays nothing.
            if (_TodaySleepData.sleep_hour >= 1 && (_TodaySleepData.end_time.TimeOfDay.TotalSeconds > TimeSpan.Parse("04:00:00").TotalSeconds && _TodaySleepData.end_time.TimeOfDay.TotalSeconds < TimeSpan.Parse("11:00:00").TotalSeconds) && intSleep_Day_Sum > 0)
            {
                // Wake time is compared first, against earlier end times.
                string str_Time_Assessment = Time_Difference_Calculation(2);
                // Each ESA group named here must hold at least one clip. Random.Next(0, 0) returns
                // 0, and indexing an empty list at 0 throws.
                lstTemp = _Sleep_Audio.Where(t => t.audio_group == "ESA_B_" + intSleep_Day_Sum.ToString() + "_" + str_Time_Assessment).ToList().OrderBy(x => x.serial_number).ToList();
                ran = new Random();
                iTemp = ran.Next(0, lstTemp.Count);
                // This clip opens the summary.
                lstTemp_All.Add(lstTemp[iTemp]);

                /*评估睡眠质量*/
                List<double> SH = new List<double>();
                for (intTemp = 0; intTemp < _lst_HistorySleepData.Count; intTemp++)
                {
                    // Nights under one hour of sleep are left out of the median. Today's value is
                    // added only when the kept count is even, the same rule used for bedtimes.
                    if (_lst_HistorySleepData[intTemp].sleep_hour >= 1)
                    {
                        SH.Add(_lst_HistorySleepData[intTemp].sleep_hour);
                    }
                }
                // If every past night is filtered out, SH is empty (an even count). Today's value
                // is then the only entry, so the difference is 0 and the result is "N".
                if (SH.Count % 2 == 0)
                {
                    SH.Add(_TodaySleepData.sleep_hour);
                }
                SH = SH.OrderBy(x => x).ToList();
                // For example, histories of 6, 7 and 8 hours already have an odd count, so the
                // median is 7; 7.6 tonight gives 0.6 and "H".
                double XDHSH = SH[SH.Count / 2];
                double SHZDC = _TodaySleepData.sleep_hour - XDHSH;
                if (SHZDC >= 0.5)
                {
                    str_Time_Assessment = "H";
                }
                else if (SHZDC <= -0.5)
                {
                    str_Time_Assessment = "L";
                }
                else
                {
                    str_Time_Assessment = "N";
                }
                // The hours-slept result uses the same H, N or L naming, in the ESA_C groups.
                lstTemp = _Sleep_Audio.Where(t => t.audio_group == "ESA_C_" + intSleep_Day_Sum.ToString() + "_" + str_Time_Assessment).ToList().OrderBy(x => x.serial_number).ToList();
                ran = new Random();
                iTemp = ran.Next(0, lstTemp.Count);
                lstTemp_All.Add(lstTemp[iTemp]);

                /*睡眠心率评估*/
                List<double> HA = new List<double>();
                for (intTemp = 0; intTemp < _lst_HistorySleepData.Count; intTemp++)
                {
                    // Past nights with an average heart rate below 40 are left out. The band here
                    // is ±5 rather than ±0.5.
                    if (_lst_HistorySleepData[intTemp].heart_avg >= 40)
                    {
                        HA.Add(_lst_HistorySleepData[intTemp].heart_avg);
                    }
                }
                if (HA.Count % 2 == 0)
                {
                    HA.Add(_TodaySleepData.heart_avg);
                }
                HA = HA.OrderBy(x => x).ToList();
                // For example, earlier averages of 58, 62 and 65 give a median of 62; tonight's 68
                // differs by 6, so "H".
                double XDHHA = HA[HA.Count / 2];
                double HAZDC = _TodaySleepData.heart_avg - XDHHA;
                if (HAZDC >= 5)
                {
                    str_Time_Assessment = "H";
                }
                else if (HAZDC <= -5)
                {
                    str_Time_Assessment = "L";
                }
                else
                {
                    str_Time_Assessment = "N";
                }
                lstTemp = _Sleep_Audio.Where(t => t.audio_group == "ESA_D_" + intSleep_Day_Sum.ToString() + "_" + str_Time_Assessment).ToList().OrderBy(x => x.serial_number).ToList();
                ran = new Random();
                iTemp = ran.Next(0, lstTemp.Count);
                lstTemp_All.Add(lstTemp[iTemp]);


                /*翻身时长长短*/
                List<double> MoveA = new List<double>();
                List<double> TransA = new List<double>();
                // Nights are filtered on sleep_hour before dividing, so no past night is divided
                // by less than 1.
                for (intTemp = 0; intTemp < _lst_HistorySleepData.Count; intTemp++)
                {
                    if (_lst_HistorySleepData[intTemp].sleep_hour >= 1)
                    {
                        // Movement and turning counts are divided by hours slept, so nights of
                        // different length can be compared. Today's sleep_hour is at least 1
                        // because of the gate above.
                        MoveA.Add(Math.Round(_lst_HistorySleepData[intTemp].move_avg / _lst_HistorySleepData[intTemp].sleep_hour, 2));
                        TransA.Add(Math.Round(_lst_HistorySleepData[intTemp].trans_avg / _lst_HistorySleepData[intTemp].sleep_hour, 2));
                    }
                }
                // Today's value is added to both lists only when both counts are even. Both lists
                // are filled under the same sleep_hour filter, so their counts always match.
                if (MoveA.Count % 2 == 0 && TransA.Count % 2 == 0)
                {
                    MoveA.Add(Math.Round(_TodaySleepData.move_avg / _TodaySleepData.sleep_hour, 2));
                    TransA.Add(Math.Round(_TodaySleepData.trans_avg / _TodaySleepData.sleep_hour, 2));
                }
                MoveA = MoveA.OrderBy(x => x).ToList();
                TransA = TransA.OrderBy(x => x).ToList();
                // Index Count / 2 of each sorted list is its median, since the count was made odd
                // above.
                double XDHMA = MoveA[MoveA.Count / 2];
                double XDHTA = TransA[TransA.Count / 2];
                // For example, 12 movements over 6 hours gives 2.0 per hour.
                double _move_difference = Math.Round(_TodaySleepData.move_avg / _TodaySleepData.sleep_hour, 2) - XDHMA;
                double _trans_difference = Math.Round(_TodaySleepData.trans_avg / _TodaySleepData.sleep_hour, 2) - XDHTA;
                // This is a relative change against the median. ±30% decides the result, and only
                // "H" adds a clip. For example, today 6 against a median of 4 gives 0.5, which is
                // "H".
                _move_difference = Math.Round(_move_difference / XDHMA, 2);
                if (_move_difference >= 0.3)
                {
                    str_Time_Assessment = "H";
                }
                else if (_move_difference <= -0.3)
                {
                    str_Time_Assessment = "L";
                }
                else
                {
                    str_Time_Assessment = "N";
                }
                // L and N add nothing for movement.
                if (str_Time_Assessment == "H")
                {
                    lstTemp = _Sleep_Audio.Where(t => t.audio_group == "ESA_E_" + intSleep_Day_Sum.ToString() + "_" + str_Time_Assessment).ToList().OrderBy(x => x.serial_number).ToList();
                    ran = new Random();
                    iTemp = ran.Next(0, lstTemp.Count);
                    lstTemp_All.Add(lstTemp[iTemp]);
                }


                /*离床*/
                List<double> cough = new List<double>();
                for (intTemp = 0; intTemp < _lst_HistorySleepData.Count; intTemp++)
                {
                    if (_lst_HistorySleepData[intTemp].sleep_hour >= 1)
                    {
                        // Only nights with at least one hour slept count here, though the value
                        // itself is not divided by hours.
                        cough.Add(_lst_HistorySleepData[intTemp].out_of_bed_avg);
                    }
                }
                if (cough.Count % 2 == 0)
                {
                    cough.Add(_TodaySleepData.out_of_bed_avg);
                }
                cough = cough.OrderBy(x => x).ToList();
                double XDHCough = cough[cough.Count / 2];
                double out_of_bed_difference = _TodaySleepData.out_of_bed_avg - XDHCough;
                // Out-of-bed counts are compared as absolute values, not per hour. A difference of
                // one or more adds a clip.
                if (out_of_bed_difference >= 1)
                {
                    str_Time_Assessment = "H";
                }
                else if (out_of_bed_difference <= -1)
                {
                    str_Time_Assessment = "L";
                }
                else
                {
                    str_Time_Assessment = "N";
                }
                // For example, a median of 1 and 2 tonight give a difference of 1 and a clip from
                // an ESA_F group.
                if (str_Time_Assessment == "H")
                {
                    lstTemp = _Sleep_Audio.Where(t => t.audio_group == "ESA_F_" + intSleep_Day_Sum.ToString() + "_" + str_Time_Assessment).ToList().OrderBy(x => x.serial_number).ToList();
                    ran = new Random();
                    iTemp = ran.Next(0, lstTemp.Count);

                    lstTemp_All.Add(lstTemp[iTemp]);
                }


                /*咳嗽*/
                List<double> Cough = new List<double>();
                for (intTemp = 0; intTemp < _lst_HistorySleepData.Count; intTemp++)
                {
                    if (_lst_HistorySleepData[intTemp].sleep_hour >= 1)
                    {
                        // Cough counts are divided by hours slept and rounded to two places, as
                        // for movement.
                        Cough.Add(Math.Round(_lst_HistorySleepData[intTemp].cough_avg / _lst_HistorySleepData[intTemp].sleep_hour, 2));
                    }
                }
                if (Cough.Count % 2 == 0)
                {
                    Cough.Add(Math.Round(_TodaySleepData.cough_avg / _TodaySleepData.sleep_hour, 2));
                }
                Cough = Cough.OrderBy(x => x).ToList();
                double XDHCoughF = Cough[Cough.Count / 2];
                double cough_difference = Math.Round(_TodaySleepData.cough_avg / _TodaySleepData.sleep_hour, 2) - XDHCoughF;
                // Cough is compared as a relative change per hour slept, like movement. Only "H"
                // is voiced.
                cough_difference = Math.Round(cough_difference / XDHCoughF, 2);
                if (cough_difference >= 0.3)
                {
                    str_Time_Assessment = "H";
                }
                else if (cough_difference <= -0.3)
                {
                    str_Time_Assessment = "L";
                }
                else
                {
                    str_Time_Assessment = "N";
                }
                if (str_Time_Assessment == "H")
                {
                    lstTemp = _Sleep_Audio.Where(t => t.audio_group == "ESA_G_" + intSleep_Day_Sum.ToString() + "_" + str_Time_Assessment).ToList().OrderBy(x => x.serial_number).ToList();
                    ran = new Random();
                    iTemp = ran.Next(0, lstTemp.Count);

                    lstTemp_All.Add(lstTemp[iTemp]);
                }



            }
            // An empty list comes back when the gate fails, and Sleep_Evaluate then queues
            // nothing.
            return lstTemp_All;
        }
        /// <summary>
        /// 增加音量值 无间隔时间使用，一次性输出
        /// </summary>
        /// <param name="vAudioTrack"></param>
        /// <param name="Volume"></param>
        private void Audio_Volume_Up_Doun(int vAudioTrack, double Volume)
        {
            // Queues an immediate volume change. The stage handlers use this form, so each
            // sample's change takes effect when its plan is applied.
            AudioPlan AP = new AudioPlan();
            AP.AudioTrack = vAudioTrack;
            // PlanSeconds 0 applies the volume at once. Operation 3 is a volume change, with no
            // file.
            AP.PlanSeconds = 0;
            AP.Operation = 3;
            AP.FileNameWithExtension = "";
            AP.Volume = Volume;
            _return.Add(AP);
        }
        /// <summary>
        /// 增加音量值 间隔时间使用，多次输出
        /// </summary>
        /// <param name="vAudioTrack"></param>
        /// <param name="vPlanSeconds"></param>
        /// <param name="Volume"></param>
        private void Audio_Volume_Up_Doun_2(int vAudioTrack, int vPlanSeconds, double Volume)
        {
            // Same entry with a delay in seconds, used to lay out fades one second apart within a
            // single plan.
            AudioPlan AP = new AudioPlan();
            AP.AudioTrack = vAudioTrack;
            AP.PlanSeconds = vPlanSeconds;
            AP.Operation = 3;
            AP.FileNameWithExtension = "";
            AP.Volume = Volume;
            _return.Add(AP);
        }
        /// <summary>
        /// 更换音频
        /// </summary>
        /// <param name="vAudioTrack"></param>
        /// <param name="vPlanSeconds"></param>
        /// <param name="vFileName"></param>
        /// <param name="Volume"></param>
        private void Audio_Play_Change(int vAudioTrack, int vPlanSeconds, string vFileName, double Volume)
        {
            // Queues a clip start for a track. Offsets count from the start of the plan, as in the
            // volume builders, so several starts on one track can sit at different offsets in one
            // plan.
            AudioPlan AP = new AudioPlan();
            AP.AudioTrack = vAudioTrack;
            AP.PlanSeconds = vPlanSeconds;
            // Operation 1 starts the named file on the track at the given offset and volume.
            AP.Operation = 1;
            AP.FileNameWithExtension = vFileName;
            AP.Volume = Volume;
            _return.Add(AP);
        }
        /// <summary>
        /// 初始化音频软件
        /// </summary>
        private void Initialization_Plan()
        {
            // Builds programme 1's opening plan in _return: track 1 BB clips, track 2 NMV files a
            // minute apart, a track 3 clip, the track 4 clip tagged 18, and unless restarting a
            // timed voice sequence on track 5 with fades around it. It ends by storing the
            // sequence length as the finish mark.
            int i = 0;
            int intTemp = 0;
            // Each call counts as one more plan; worker dispatch depends on this being non-zero.
            _Sleep_Number++;
            Random ran = new Random();
            int intA = 0;

            // intA is the upper bound of the draw range and shrinks by two after each change that
            // is not the last.
            intA = _lst_Audio_BB.Count;
            // The first changes each pick from the top two of a range that shrinks by two each
            // time, and the last change picks anywhere in what is left. For example, with 10 clips
            // and 3 changes the picks come from 8–9, then 6–7, then 0–5. Each change starts 300 s
            // after the one before.
            for (i = 0; i < _B_Change_Num; i++)
            {
                // The list needs at least 2*(_B_Change_Num-1) clips so that the ranges above never
                // go below zero.
                if (i == _B_Change_Num - 1)
                {
                    intTemp = ran.Next(0, intA);
                }
                else
                {
                    intTemp = ran.Next((intA - 2), intA);
                    intA = intA - 2;
                }
                // For example, with a 7 s offset, three changes start at 7, 307 and 607 s.
                Audio_Play_Change(1, vStartTime[0] + (300 * i), _lst_Audio_BB[intTemp].audio_name, _Audio_Volume_Start[0]);
            }

            // The first NMV entry holds several file names joined by '|'. Each one is queued on
            // track 2, 60 s apart.
            string[] strKV = _lst_Audio_NMV[0].audio_name.Split('|');
            for (i = 0; i < strKV.Length; i++)
            {
                Audio_Play_Change(2, vStartTime[1] + (60 * i), strKV[i].ToString(), _Audio_Volume_Start[1]);
            }
            ran = new Random();
            // Track 3 takes NMV entry 1 with a one in three chance, and otherwise a random M_B
            // clip.
            intTemp = ran.Next(0, 3);
            if (intTemp == 0)
            {
                // One file is drawn from entry 1's '|' separated names.
                intA = ran.Next(0, _lst_Audio_NMV[1].audio_name.Split('|').Length);
                Audio_Play_Change(3, vStartTime[2], _lst_Audio_NMV[1].audio_name.Split('|')[intA], _Audio_Volume_Start[2]);
            }
            else
            {
                intA = ran.Next(0, _lst_Audio_M_B.Count);
                Audio_Play_Change(3, vStartTime[2], _lst_Audio_M_B[intA].audio_name, _Audio_Volume_Start[2]);
            }
            // Track 4 starts on the EC/ED clip tagged 18, so that tag must exist in the chosen
            // group.
            Audio_Play_Change(4, vStartTime[3], _lst_Audio_EC_ED.Where(t => t.audio_hz == 18).ToList()[0].audio_name, _Audio_Volume_Start[3]);


            // intTemp_Time is the running position on track 5 in seconds, starting at 3.
            int intTemp_Time = 0;
            intTemp_Time = vStartTime[4];
            // On a restart, the spoken introduction and the fades are skipped. Track 5 then counts
            // as finished at the fixed 3 s offset.
            if (!_Restart)
            {
                ran = new Random();
                intA = ran.Next(0, _lst_Audio_VA.Count);
                // The bedtime clip, when the gate passes, opens the voice sequence.
                List<Sleep_Audio> return_PSA = Start_Sleep_Assessment();
                if (return_PSA != null && return_PSA.Count > 0)
                {
                    intA = ran.Next(0, return_PSA.Count);
                    Audio_Play_Change(5, intTemp_Time, return_PSA[intA].audio_name, _Audio_Volume_Start[4]);
                }
                // Each voice clip on track 5 starts 2 s after the one before ends. intTemp_Time is
                // the running start time in seconds.
                if (return_PSA != null && return_PSA.Count > 0)
                    intTemp_Time = intTemp_Time + return_PSA[intA].duration + 2;
                intA = ran.Next(0, _lst_Audio_VA.Count);
                Audio_Play_Change(5, intTemp_Time, _lst_Audio_VA[intA].audio_name, _Audio_Volume_Start[4]);
                intTemp_Time = intTemp_Time + _lst_Audio_VA[intA].duration + 2;
                intA = ran.Next(0, _lst_Audio_VBCD.Count);
                Audio_Play_Change(5, intTemp_Time, _lst_Audio_VBCD[intA].audio_name, _Audio_Volume_Start[4]);
                intTemp_Time = intTemp_Time + _lst_Audio_VBCD[intA].duration + 2;
                // NMV entry 2 is played whole, not split on '|'.
                Audio_Play_Change(5, intTemp_Time, _lst_Audio_NMV[2].audio_name, _Audio_Volume_Start[4]);
                intTemp_Time = intTemp_Time + _lst_Audio_NMV[2].duration + 2;

                int intTime_Step = 0;
                // This fades down by 0.1 once a second, for at most 10 steps. For example, 0.7
                // takes 7 steps and ends at 0. Rounding to two places keeps the equality test
                // against 0 reachable.
                for (i = 0; i < 10; i++)
                {
                    if (_Audio_Volume[0] > 0)
                    {
                        if (Math.Round((_Audio_Volume[0] - _Audio_Volume_Fast), 2) > 0)
                        {
                            _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_Fast, 2);
                        }
                        else
                        {
                            _Audio_Volume[0] = 0;
                        }
                        // Each step is queued one second after the previous one, starting 2 s
                        // after the last voice clip ends.
                        Audio_Volume_Up_Doun_2(1, intTemp_Time + i, _Audio_Volume[0]);
                    }
                    if (_Audio_Volume[0] == 0)
                    {
                        break;
                    }
                }
                // intTime_Step keeps the longest of the three fades. The next clip then waits
                // until the slowest track is silent.
                if (i > intTime_Step)
                    intTime_Step = i;
                for (i = 0; i < 10; i++)
                {
                    if (_Audio_Volume[1] > 0)
                    {
                        if (Math.Round((_Audio_Volume[1] - _Audio_Volume_Fast), 2) > 0)
                        {
                            _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Fast, 2);
                        }
                        else
                        {
                            _Audio_Volume[1] = 0;
                        }
                        Audio_Volume_Up_Doun_2(2, intTemp_Time + i, _Audio_Volume[1]);
                    }
                    if (_Audio_Volume[1] == 0)
                    {
                        break;
                    }
                }
                if (i > intTime_Step)
                    intTime_Step = i;
                for (i = 0; i < 10; i++)
                {
                    if (_Audio_Volume[2] > 0)
                    {
                        if (Math.Round((_Audio_Volume[2] - _Audio_Volume_Fast), 2) > 0)
                        {
                            _Audio_Volume[2] = Math.Round(_Audio_Volume[2] - _Audio_Volume_Fast, 2);
                        }
                        else
                        {
                            _Audio_Volume[2] = 0;
                        }
                        Audio_Volume_Up_Doun_2(3, intTemp_Time + i, _Audio_Volume[2]);
                    }
                    if (_Audio_Volume[2] == 0)
                    {
                        break;
                    }
                }
                if (i > intTime_Step)
                    intTime_Step = i;
                // With mode 1 levels of 0.3, 0.5 and 0.7, the loops stop at i = 2, 4 and 6, so
                // intTime_Step is 6 and the next clip starts 8 s after the fades began.
                intTemp_Time = intTemp_Time + intTime_Step + 2;
                // Track 4 is muted 9 s into the next voice clip and brought back to its start
                // level at 21 s.
                Audio_Volume_Up_Doun_2(4, intTemp_Time + 9, 0);
                Audio_Volume_Up_Doun_2(4, intTemp_Time + 21, _Audio_Volume_Start[3]);
                // The VE clip chosen depends on whether the EC or ED set was drawn: entry 0 for
                // EC, entry 1 for ED.
                if (_lst_Audio_EC_ED[0].audio_type == "EC")
                {
                    // If entry 0's type is neither exactly EC nor ED, no VE clip is queued and the
                    // time does not move.
                    Audio_Play_Change(5, intTemp_Time, _lst_Audio_VE[0].audio_name, _Audio_Volume_Start[4]);
                    intTemp_Time = intTemp_Time + _lst_Audio_VE[0].duration + 2;
                }
                else if (_lst_Audio_EC_ED[0].audio_type == "ED")
                {
                    Audio_Play_Change(5, intTemp_Time, _lst_Audio_VE[1].audio_name, _Audio_Volume_Start[4]);
                    intTemp_Time = intTemp_Time + _lst_Audio_VE[1].duration + 2;
                }

                // Tracks 1–3 are raised again by 0.1 a second until they reach their start levels,
                // after the voice clip has been queued.
                for (i = 0; i < 10; i++)
                {
                    // For example, track 1 rising to 0.3 from 0 is queued at 0.1, 0.2 and 0.3, one
                    // second apart.
                    if (_Audio_Volume[0] < _Audio_Volume_Start[0])
                    {
                        if (Math.Round((_Audio_Volume[0] + _Audio_Volume_Fast), 2) < _Audio_Volume_Start[0])
                        {
                            _Audio_Volume[0] = Math.Round(_Audio_Volume[0] + _Audio_Volume_Fast, 2);
                        }
                        else
                        {
                            _Audio_Volume[0] = _Audio_Volume_Start[0];
                        }
                        Audio_Volume_Up_Doun_2(1, intTemp_Time + i, _Audio_Volume[0]);
                    }
                    if (_Audio_Volume[0] == _Audio_Volume_Start[0])
                    {
                        break;
                    }
                }
                for (i = 0; i < 10; i++)
                {
                    if (_Audio_Volume[1] < _Audio_Volume_Start[1])
                    {
                        if (Math.Round((_Audio_Volume[1] + _Audio_Volume_Fast), 2) < _Audio_Volume_Start[1])
                        {
                            _Audio_Volume[1] = Math.Round(_Audio_Volume[1] + _Audio_Volume_Fast, 2);
                        }
                        else
                        {
                            _Audio_Volume[1] = _Audio_Volume_Start[1];
                        }
                        Audio_Volume_Up_Doun_2(2, intTemp_Time + i, _Audio_Volume[1]);
                    }
                    if (_Audio_Volume[1] == _Audio_Volume_Start[1])
                    {
                        break;
                    }
                }
                for (i = 0; i < 10; i++)
                {
                    if (_Audio_Volume[2] < _Audio_Volume_Start[2])
                    {
                        if (Math.Round((_Audio_Volume[2] + _Audio_Volume_Fast), 2) < _Audio_Volume_Start[2])
                        {
                            _Audio_Volume[2] = Math.Round(_Audio_Volume[2] + _Audio_Volume_Fast, 2);
                        }
                        else
                        {
                            _Audio_Volume[2] = _Audio_Volume_Start[2];
                        }
                        Audio_Volume_Up_Doun_2(3, intTemp_Time + i, _Audio_Volume[2]);
                    }
                    if (_Audio_Volume[2] == _Audio_Volume_Start[2])
                    {
                        break;
                    }
                }
                // The gap after the rise reuses the fade length, which matches because each rise
                // climbs back over the same range in the same steps.
                intTemp_Time = intTemp_Time + intTime_Step + 2;

            }
            // Sensor processing compares sample count × 10 with this value. No stage logic runs
            // until the planned voice sequence should be over.
            _AudioTrack_5_Finish_Times = intTemp_Time;

            return;
        }
        /// <summary>
        /// 初始化音频软件2
        /// </summary>
        private void Initialization_Plan_2()
        {
            // Builds programme 2's opening plan: track 1 BB clips as in programme 1, tracks 2 to 4
            // starting on their clips tagged 12, and unless restarting a track 5 sequence of the
            // optional bedtime clip, a VA clip, then either a voice clip or a VE clip timed to a
            // minute boundary followed by the VM clip tagged 12. No fades are queued.
            int i = 0;
            int intTemp = 0;
            _Sleep_Number++;
            Random ran = new Random();
            int intA = 0;

            // Track 1 clips are drawn exactly as in Initialization_Plan.
            intA = _lst_Audio_BB.Count;
            for (i = 0; i < _B_Change_Num; i++)
            {
                if (i == _B_Change_Num - 1)
                {
                    intTemp = ran.Next(0, intA);
                }
                else
                {
                    intTemp = ran.Next((intA - 2), intA);
                    intA = intA - 2;
                }
                Audio_Play_Change(1, vStartTime[0] + (300 * i), _lst_Audio_BB[intTemp].audio_name, _Audio_Volume_Start[0]);
            }

            // Programme 2 starts tracks 2–4 on the clips tagged 12, so each chosen group needs
            // one.
            Audio_Play_Change(2, vStartTime[1], _lst_Audio_N2.Where(t => t.audio_hz == 12).ToList()[0].audio_name, _Audio_Volume_Start[1]);
            Audio_Play_Change(3, vStartTime[2], _lst_Audio_M2.Where(t => t.audio_hz == 12).ToList()[0].audio_name, _Audio_Volume_Start[2]);
            Audio_Play_Change(4, vStartTime[3], _lst_Audio_EC_ED.Where(t => t.audio_hz == 12).ToList()[0].audio_name, _Audio_Volume_Start[3]);

            int intTemp_Time = 0;
            // Track 5 starts at 3 s, so the finish mark is 3 on a restart.
            intTemp_Time = vStartTime[4];
            if (!_Restart)
            {
                ran = new Random();
                List<Sleep_Audio> return_PSA = Start_Sleep_Assessment();
                if (return_PSA != null && return_PSA.Count > 0)
                {
                    intA = ran.Next(0, return_PSA.Count);
                    Audio_Play_Change(5, intTemp_Time, return_PSA[intA].audio_name, _Audio_Volume_Start[4]);
                    intTemp_Time = intTemp_Time + return_PSA[intA].duration + 2;
                }
                intA = ran.Next(0, _lst_Audio_VA.Count);
                Audio_Play_Change(5, intTemp_Time, _lst_Audio_VA[intA].audio_name, _Audio_Volume_Start[4]);
                intTemp_Time = intTemp_Time + _lst_Audio_VA[intA].duration + 2;

                
                // Even chance between a plain voice clip and the VE and VM pair.
                intTemp = ran.Next(0, 2);
                if (intTemp == 0)
                {
                    intA = ran.Next(0, _lst_Audio_VBCD.Count);
                    Audio_Play_Change(5, intTemp_Time, _lst_Audio_VBCD[intA].audio_name, _Audio_Volume_Start[4]);
                    intTemp_Time = intTemp_Time + _lst_Audio_VBCD[intA].duration + 2;
                }
                else
                {
                    int iBM2 = 0;
                    // The VE clip is delayed so that it ends on a whole minute counted from track
                    // 3's start. For example, time 47, track-3 start 3 and a 10 s clip give (44 %
                    // 60) = 44, so 60 - 44 = 16 and the wait is 6. The clip then runs 53–63, and
                    // 63 is 3 + 60. If less than the clip's length remains, it moves one minute
                    // later.
                    iBM2 = (intTemp_Time - vStartTime[2]) % 60;
                    iBM2 = 60 - iBM2;
                    if (iBM2 >= _lst_Audio_VE[0].duration)
                    {
                        intTemp_Time = intTemp_Time + (iBM2 - _lst_Audio_VE[0].duration);
                    }
                    else
                    {
                        iBM2 = iBM2 + 60;
                        intTemp_Time = intTemp_Time + (iBM2 - _lst_Audio_VE[0].duration);
                    }
                    Audio_Play_Change(5, intTemp_Time, _lst_Audio_VE[0].audio_name, _Audio_Volume_Start[4]);
                    // VM follows VE with no gap; the 2 s gap is added only after VM.
                    intTemp_Time = intTemp_Time + (_lst_Audio_VE[0].duration);
                    Audio_Play_Change(5, intTemp_Time, _lst_Audio_VM.Where(t => t.audio_hz == 12).ToList()[0].audio_name, _Audio_Volume_Start[4]);
                    intTemp_Time = intTemp_Time + _lst_Audio_VM.Where(t => t.audio_hz == 12).ToList()[0].duration + 2;
                }
            }
            // This mark holds stage classification back until the voice sequence should be over.
            _AudioTrack_5_Finish_Times = intTemp_Time;
        }
        /// <summary>
        /// 第一次平静期
        /// </summary>
        private void First_Calm_Period()
        {
            // Keeps track 4 in step with breathing during first calm, and in programme 2 switches
            // tracks 2 and 3 to the same index.
            double douBr = 0;
            int intTemp = 12;
            // Only the newest breathing average is used.
            douBr = _lst_Bed_Br_Ave[_lst_Bed_Br_Ave.Count - 1];
            if (douBr >= 18)
            {
                douBr = 18;
            }
            else if (douBr <= 10)
            {
                douBr = 10;
            }
            // Breathing is clamped to 10–18, and the last clip whose tag is at or below it is
            // chosen. This relies on the list being in ascending tag order by serial number.
            intTemp = _lst_Audio_EC_ED.FindLastIndex(x => x.audio_hz <= douBr);
            // A clip is re-queued only when the index changes, so a steady breathing rate adds no
            // plan entries.
            if (_Bed_Br_Hz_Index != intTemp && intTemp >= 0)
            {
                _Bed_Br_Hz_Index = intTemp;
                // For example, tags 10, 12, 14, 16 and 18 with a breathing value of 15.3 pick
                // index 2, tag 14; a value of 22 is clamped to 18 and picks index 4.
                Audio_Play_Change(4, 0, _lst_Audio_EC_ED[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[3]);
                // In programme 2, tracks 2 and 3 follow the same index. _lst_Audio_N2 and
                // _lst_Audio_M2 must therefore be at least as long as the EC/ED list.
                switch(_Programme_Type)
                {
                    // Programme 1 changes only track 4.
                    case 2:
                        Audio_Play_Change(2, 0, _lst_Audio_N2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[1]);
                        Audio_Play_Change(3, 0, _lst_Audio_M2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[2]);
                        break;
                }
               
            }
        }
        /// <summary>
        /// 第一次平静期 提神
        /// </summary>
        private void First_Calm_Period_Refreshing()
        {
            // Runs once when first calm turns to refreshing: it repeats the breathing match, swaps
            // track 1 to a random BC clip at its start level, and plays a random PSA clip on track
            // 5.
            double douBr = 0;
            int intTemp1 = 0;
            douBr = _lst_Bed_Br_Ave[_lst_Bed_Br_Ave.Count - 1];
            if (douBr >= 18)
            {
                douBr = 18;
            }
            else if (douBr <= 10)
            {
                douBr = 10;
            }
            intTemp1 = _lst_Audio_EC_ED.FindLastIndex(x => x.audio_hz <= douBr);
            if (_Bed_Br_Hz_Index != intTemp1 && intTemp1 >= 0)
            {
                _Bed_Br_Hz_Index = intTemp1;
                Audio_Play_Change(4, 0, _lst_Audio_EC_ED[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[3]);
                switch (_Programme_Type)
                {
                    case 2:
                        Audio_Play_Change(2, 0, _lst_Audio_N2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[1]);
                        Audio_Play_Change(3, 0, _lst_Audio_M2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[2]);
                        break;
                }
            }
            Random ran = new Random();
            // The BC and PSA lists must be non-empty for these draws.
            int intTemp = ran.Next(0, _lst_Audio_BC.Count);



            Audio_Play_Change(1, 0, _lst_Audio_BC[intTemp].audio_name, _Audio_Volume_Start[0]);
            // The current level is reset so later ramps start from the start level.
            _Audio_Volume[0] = _Audio_Volume_Start[0];

           

            ran = new Random();
            intTemp = ran.Next(0, _lst_Audio_PSA.Count);
            Audio_Play_Change(5, 0, _lst_Audio_PSA[intTemp].audio_name, _Audio_Volume_Start[4]);
        }
        /// <summary>
        /// 第一次平静期 助眠
        /// </summary>
        private void First_Calm_Period_Sleeping()
        {
            // Runs once when refreshing ends: the breathing match again, then track 1 back to a BB
            // clip at its start level.
            double douBr = 0;
            int intTemp1 = 0;
            douBr = _lst_Bed_Br_Ave[_lst_Bed_Br_Ave.Count - 1];
            if (douBr >= 18)
            {
                douBr = 18;
            }
            else if (douBr <= 10)
            {
                douBr = 10;
            }
            intTemp1 = _lst_Audio_EC_ED.FindLastIndex(x => x.audio_hz <= douBr);
            if (_Bed_Br_Hz_Index != intTemp1 && intTemp1 >= 0)
            {
                _Bed_Br_Hz_Index = intTemp1;
                Audio_Play_Change(4, 0, _lst_Audio_EC_ED[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[3]);
                switch (_Programme_Type)
                {
                    case 2:
                        Audio_Play_Change(2, 0, _lst_Audio_N2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[1]);
                        Audio_Play_Change(3, 0, _lst_Audio_M2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume_Start[2]);
                        break;
                }
            }
            Random ran = new Random();
            // Only the first half of the BB list is drawn from here. The draw in
            // Initialization_Plan favours the upper part.
            int intTemp = ran.Next(0, _lst_Audio_BB.Count / 2);
            Audio_Play_Change(1, 0, _lst_Audio_BB[intTemp].audio_name, _Audio_Volume_Start[0]);
            _Audio_Volume[0] = _Audio_Volume_Start[0];
        }
        /// <summary>
        /// 第二次集中注意力提醒
        /// </summary>
        private void Second_Remind_Period()
        {
            // Lays out a reminder in one plan: tracks 1 to 3 fade to 0, the VF clip plays on track
            // 5, track 4 drops to 0 and returns, and tracks 1 to 3 rise to their import floors. It
            // then stores the sequence length as the finish mark and clears is_Need_Stop.
            int i = 0;
            int intTemp_Time = 0;
            int intTime_Step = 0;
            // The fades here start at offset 0 relative to the plan being built, not at an
            // absolute time.
            for (i = 0; i < 10; i++)
            {
                if (_Audio_Volume[0] > 0)
                {
                    if (Math.Round((_Audio_Volume[0] - _Audio_Volume_Fast), 2) > 0)
                    {
                        _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_Fast, 2);
                    }
                    else
                    {
                        _Audio_Volume[0] = 0;
                    }
                    Audio_Volume_Up_Doun_2(1, intTemp_Time + i, _Audio_Volume[0]);
                }
                if (_Audio_Volume[0] == 0)
                {
                    break;
                }
            }
            if (i > intTime_Step)
                intTime_Step = i;
            for (i = 0; i < 10; i++)
            {
                if (_Audio_Volume[1] > 0)
                {
                    if (Math.Round((_Audio_Volume[1] - _Audio_Volume_Fast), 2) > 0)
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Fast, 2);
                    }
                    else
                    {
                        _Audio_Volume[1] = 0;
                    }
                    Audio_Volume_Up_Doun_2(2, intTemp_Time + i, _Audio_Volume[1]);
                }
                if (_Audio_Volume[1] == 0)
                {
                    break;
                }
            }
            if (i > intTime_Step)
                intTime_Step = i;
            for (i = 0; i < 10; i++)
            {
                if (_Audio_Volume[2] > 0)
                {
                    if (Math.Round((_Audio_Volume[2] - _Audio_Volume_Fast), 2) > 0)
                    {
                        _Audio_Volume[2] = Math.Round(_Audio_Volume[2] - _Audio_Volume_Fast, 2);
                    }
                    else
                    {
                        _Audio_Volume[2] = 0;
                    }
                    Audio_Volume_Up_Doun_2(3, intTemp_Time + i, _Audio_Volume[2]);
                }
                if (_Audio_Volume[2] == 0)
                {
                    break;
                }
            }
            if (i > intTime_Step)
                intTime_Step = i;
            // The voice clip waits 2 s after the slowest of the three fades.
            intTemp_Time = intTemp_Time + intTime_Step + 2;
            Audio_Play_Change(5, intTemp_Time, _lst_Audio_VF[0].audio_name, _Audio_Volume_Start[4]);
            intTemp_Time = intTemp_Time + _lst_Audio_VF[0].duration + 2;
            // Track 4 is muted 5 s after the clip's end plus gap and restored 5 s later.
            Audio_Volume_Up_Doun_2(4, intTemp_Time + 5, 0);
            Audio_Volume_Up_Doun_2(4, intTemp_Time + 10, _Audio_Volume_Start[3]);
            
            // Tracks 1 to 3 rise to the import floors, not the start levels, starting 2 s after
            // the clip ends.
            for (i = 0; i < 10; i++)
            {
                if (_Audio_Volume[0] < _Audio_Import_Volume_Keep[0])
                {
                    if (Math.Round((_Audio_Volume[0] + _Audio_Volume_Fast), 2) < _Audio_Import_Volume_Keep[0])
                    {
                        _Audio_Volume[0] = Math.Round(_Audio_Volume[0] + _Audio_Volume_Fast, 2);
                    }
                    else
                    {
                        _Audio_Volume[0] = _Audio_Import_Volume_Keep[0];
                    }
                    Audio_Volume_Up_Doun_2(1, intTemp_Time + i, _Audio_Volume[0]);
                }
                if (_Audio_Volume[0] == _Audio_Import_Volume_Keep[0])
                {
                    break;
                }
            }
            for (i = 0; i < 10; i++)
            {
                if (_Audio_Volume[1] < _Audio_Import_Volume_Keep[1])
                {
                    if (Math.Round((_Audio_Volume[1] + _Audio_Volume_Fast), 2) < _Audio_Import_Volume_Keep[1])
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] + _Audio_Volume_Fast, 2);
                    }
                    else
                    {
                        _Audio_Volume[1] = _Audio_Import_Volume_Keep[1];
                    }
                    Audio_Volume_Up_Doun_2(2, intTemp_Time + i, _Audio_Volume[1]);
                }
                if (_Audio_Volume[1] == _Audio_Import_Volume_Keep[1])
                {
                    break;
                }
            }
            for (i = 0; i < 10; i++)
            {
                if (_Audio_Volume[2] < _Audio_Import_Volume_Keep[2])
                {
                    if (Math.Round((_Audio_Volume[2] + _Audio_Volume_Fast), 2) < _Audio_Import_Volume_Keep[2])
                    {
                        _Audio_Volume[2] = Math.Round(_Audio_Volume[2] + _Audio_Volume_Fast, 2);
                    }
                    else
                    {
                        _Audio_Volume[2] = _Audio_Import_Volume_Keep[2];
                    }
                    Audio_Volume_Up_Doun_2(3, intTemp_Time + i, _Audio_Volume[2]);
                }
                if (_Audio_Volume[2] == _Audio_Import_Volume_Keep[2])
                {
                    break;
                }
            }
            // The last gap reuses the fade length.
            intTemp_Time = intTemp_Time + intTime_Step + 2;
            _AudioTrack_5_Finish_Times = intTemp_Time;
            is_Need_Stop = false;
        }
        /// <summary>
        /// 体动多增音量
        /// </summary>
        private void BM_Up_Volume()
        {
            // Extra movement lifts each track by 0.05 per sample, capped at half its start level.
            // For example, with a start of 0.3 the cap is 0.15.
            if (_Audio_Volume[0] < Math.Round((_Audio_Volume_Start[0] / 2),2))
            {
                if (Math.Round((_Audio_Volume[0] + _Audio_Volume_BM), 2) <= Math.Round((_Audio_Volume_Start[0] / 2),2))
                {
                    _Audio_Volume[0] = Math.Round(_Audio_Volume[0] + _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[0] = Math.Round((_Audio_Volume_Start[0] / 2),2);
                }
                // Each change is queued at once; a track already at or above its cap is left alone
                // and queues nothing.
                Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
            }
            if (_Audio_Volume[1] < Math.Round((_Audio_Volume_Start[1] / 2),2))
            {
                if (Math.Round((_Audio_Volume[1] + _Audio_Volume_BM), 2) <= Math.Round((_Audio_Volume_Start[1] / 2),2))
                {
                    _Audio_Volume[1] = Math.Round(_Audio_Volume[1] + _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[1] = Math.Round((_Audio_Volume_Start[1] / 2),2);
                }
                Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
            }
            if (_Audio_Volume[2] < Math.Round((_Audio_Volume_Start[2] / 2),2))
            {
                if (Math.Round((_Audio_Volume[2] + _Audio_Volume_BM), 2) <= Math.Round((_Audio_Volume_Start[2] / 2),2))
                {
                    _Audio_Volume[2] = Math.Round(_Audio_Volume[2] + _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[2] = Math.Round((_Audio_Volume_Start[2] / 2),2);
                }
                Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
            }
            // Track 4's cap is half its start level, 0.5 when it starts at 1.
            if (_Audio_Volume[3] < Math.Round((_Audio_Volume_Start[3] / 2),2))
            {
                if (Math.Round((_Audio_Volume[3] + _Audio_Volume_BM), 2) <= Math.Round((_Audio_Volume_Start[3] / 2),2))
                {
                    _Audio_Volume[3] = Math.Round(_Audio_Volume[3] + _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[3] = Math.Round((_Audio_Volume_Start[3] / 2),2);
                }
                Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
            }
        }
        /// <summary>
        /// 体动少减音量
        /// </summary>
        private void BM_Down_Volume()
        {
            // Little movement lowers each track by 0.05 per sample, never below 0.
            if (_Audio_Volume[0] > 0)
            {
                // The test is >= 0, so a step that would go negative is set to 0 instead; for
                // example 0.12 goes 0.07, 0.02, then 0.
                if (Math.Round((_Audio_Volume[0] - _Audio_Volume_BM), 2) >= 0)
                {
                    _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[0] = 0;
                }
                Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
            }
            if (_Audio_Volume[1] > 0)
            {
                if (Math.Round((_Audio_Volume[1] - _Audio_Volume_BM), 2) >= 0)
                {
                    _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[1] = 0;
                }
                Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
            }
            if (_Audio_Volume[2] > 0)
            {
                if (Math.Round((_Audio_Volume[2] - _Audio_Volume_BM), 2) >= 0)
                {
                    _Audio_Volume[2] = Math.Round(_Audio_Volume[2] - _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[2] = 0;
                }
                Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
            }
            // Track 5 is not touched by movement changes.
            if (_Audio_Volume[3] > 0)
            {
                if (Math.Round((_Audio_Volume[3] - _Audio_Volume_BM), 2) >= 0)
                {
                    _Audio_Volume[3] = Math.Round(_Audio_Volume[3] - _Audio_Volume_BM, 2);
                }
                else
                {
                    _Audio_Volume[3] = 0;
                }
                Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
            }
        }
        /// <summary>
        /// 导入期
        /// </summary>
        private void Import_Period()
        {
            // The first import sample after a refreshing phase only swaps track 1 back to a BB
            // clip at its start level, and this happens once.
            if (is_Enter_Refreshing == 1)
            {
                // Setting 2 makes this branch run once.
                is_Enter_Refreshing = 2;
                Random ran = new Random();
                int intTemp = ran.Next(0, (_lst_Audio_BB.Count / 2));
                Audio_Play_Change(1, 0, _lst_Audio_BB[intTemp].audio_name, _Audio_Volume_Start[0]);
                _Audio_Volume[0] = _Audio_Volume_Start[0];
            }
            else
            {
                // In "BBT" mode, track 1 falls by its per-sample reduce step down to the import
                // floor. In "Point" mode it instead switches once to the first EA/EB clip.
                if (_BBT_OR_Point == "BBT")
                {
                    // For example, mode 1 track 1 at 0.3 falls by 0.02 per sample and reaches its
                    // 0.2 floor after five samples.
                    if (_Audio_Volume[0] > _Audio_Import_Volume_Keep[0])
                    {
                        if (Math.Round((_Audio_Volume[0] - _Audio_Volume_Reduce[0]), 2) >= _Audio_Import_Volume_Keep[0])
                        {
                            _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_Reduce[0], 2);
                        }
                        else
                        {
                            _Audio_Volume[0] = _Audio_Import_Volume_Keep[0];
                        }
                        Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
                    }
                }
                else
                {
                    if (!_Is_Do_BBT_OR_Point)
                    {
                        _Is_Do_BBT_OR_Point = true;
                        int iTemp = 0;
                        // One fast step is taken toward the floor before the swap, so 0.3 becomes
                        // 0.2 in mode 1.
                        if (_Audio_Volume[0] > _Audio_Import_Volume_Keep[0])
                        {
                            if (Math.Round((_Audio_Volume[0] - _Audio_Volume_Fast), 2) >= _Audio_Import_Volume_Keep[0])
                            {
                                _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_Fast, 2);
                            }
                            else
                            {
                                _Audio_Volume[0] = _Audio_Import_Volume_Keep[0];
                            }
                        }
                        // The point clip starts at the lowered level and stays until a calm or
                        // ready stage puts a BB clip back.
                        Audio_Play_Change(1, 0, _lst_Audio_EA_EB[iTemp].audio_name, _Audio_Volume[0]);
                    }
                }
            }


            // Tracks 2 and 3 step toward their import floors in both modes; mode 1 track 3 falls
            // from 0.7 by 0.03 and reaches 0.4 after ten samples.
            if (_Audio_Volume[1] > _Audio_Import_Volume_Keep[1])
            {
                if (Math.Round((_Audio_Volume[1] - _Audio_Volume_Reduce[1]), 2) >= _Audio_Import_Volume_Keep[1])
                {
                    _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Reduce[1], 2);
                }
                else
                {
                    _Audio_Volume[1] = _Audio_Import_Volume_Keep[1];
                }
                Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
            }
            if (_Audio_Volume[2] > _Audio_Import_Volume_Keep[2])
            {
                if (Math.Round((_Audio_Volume[2] - _Audio_Volume_Reduce[2]), 2) >= _Audio_Import_Volume_Keep[2])
                {
                    _Audio_Volume[2] = Math.Round(_Audio_Volume[2] - _Audio_Volume_Reduce[2], 2);
                }
                else
                {
                    _Audio_Volume[2] = _Audio_Import_Volume_Keep[2];
                }
                Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
            }
            // Track 4 steps down to half its start level. On reaching it, it switches to the first
            // EA/EB clip and sets isPlayPoint. The first time this happens it also raises
            // is_Need_Stop.
            if (!isPlayPoint && _BBT_OR_Point == "BBT")
            {
                // For example, from 1 by 0.04 the level reaches 0.52 after twelve samples; the
                // thirteenth would give 0.48, below the 0.5 half level, so track 4 switches clip
                // instead.
                if (Math.Round((_Audio_Volume[3] - _Audio_Volume_Reduce[3]), 2) >= Math.Round((_Audio_Volume_Start[3] / 2),2))
                {
                    _Audio_Volume[3] = Math.Round(_Audio_Volume[3] - _Audio_Volume_Reduce[3], 2);
                    Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
                }
                else
                {
                    isPlayPoint = true;
                    int iTemp1 = 2;
                    iTemp1 = 0;
                    _Audio_Volume[3] = Math.Round((_Audio_Volume_Start[3] / 2),2);
                    // Index 0 of the EA/EB list is the point clip, started at half the start
                    // level.
                    Audio_Play_Change(4, 0, _lst_Audio_EA_EB[iTemp1].audio_name, _Audio_Volume[3]);
                    if (!is_Enter_Import)
                    {
                        is_Need_Stop = true;
                        is_Enter_Import = true;
                    }
                }
            }
            else
            {
                // Once the point clip is playing, or in Point mode, track 4 rises toward its
                // import level instead.
                if (_Audio_Volume[3] < _Audio_Import_Volume_Keep[3])
                {
                    // For example, mode 1 rises from 0.5 toward 0.8 in steps of 0.04, reaching
                    // 0.78 and then being set to 0.8.
                    if (Math.Round((_Audio_Volume[3] + _Audio_Volume_Reduce[3]), 2) <= _Audio_Import_Volume_Keep[3])
                    {
                        _Audio_Volume[3] = Math.Round(_Audio_Volume[3] + _Audio_Volume_Reduce[3], 2);
                    }
                    else
                    {
                        _Audio_Volume[3] = _Audio_Import_Volume_Keep[3];
                    }
                    Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
                }
            }
        }
        /// <summary>
        /// 助眠期
        /// </summary>
        private void Sleep_Aid_Period()
        {
            // Steps tracks 1 to 4 down by their reduce steps to the aid floors. For example, mode
            // 1 track 3 falls from 0.7 by 0.03; with sex 2 it stops at 0.2, with sex 1 it goes to
            // 0.
            if (_Audio_Volume[0] > _Audio_Aid_Volume_Keep[0])
            {
                if (Math.Round((_Audio_Volume[0] - _Audio_Volume_Reduce[0]), 2) >= _Audio_Aid_Volume_Keep[0])
                {
                    _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_Reduce[0], 2);
                }
                else
                {
                    _Audio_Volume[0] = _Audio_Aid_Volume_Keep[0];
                }
                Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
            }
            // Both branches step tracks 2 and 3 down to the per-sex floors in
            // _Audio_Aid_Volume_Keep. Male keeps track 2 at 0.2, and female keeps track 3 at 0.2.
            if (_N_OR_M == "N")
            {
                if (_Audio_Volume[1] > _Audio_Aid_Volume_Keep[1])
                {
                    if (Math.Round((_Audio_Volume[1] - _Audio_Volume_Reduce[1]), 2) >= _Audio_Aid_Volume_Keep[1])
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Reduce[1], 2);
                    }
                    else
                    {
                        _Audio_Volume[1] = _Audio_Aid_Volume_Keep[1];
                    }
                    Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
                }
                if (_Audio_Volume[2] > _Audio_Aid_Volume_Keep[2])
                {
                    if (Math.Round((_Audio_Volume[2] - _Audio_Volume_Reduce[2]), 2) >= _Audio_Aid_Volume_Keep[2])
                    {
                        _Audio_Volume[2] = Math.Round(_Audio_Volume[2] - _Audio_Volume_Reduce[2], 2);
                    }
                    else
                    {
                        _Audio_Volume[2] = _Audio_Aid_Volume_Keep[2];
                    }
                    Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
                }
            }
            else
            {
                if (_Audio_Volume[1] > _Audio_Aid_Volume_Keep[1])
                {
                    if (Math.Round((_Audio_Volume[1] - _Audio_Volume_Reduce[1]), 2) >= _Audio_Aid_Volume_Keep[1])
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Reduce[1], 2);
                    }
                    else
                    {
                        _Audio_Volume[1] = _Audio_Aid_Volume_Keep[1];
                    }
                    Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
                }
                if (_Audio_Volume[2] > _Audio_Aid_Volume_Keep[2])
                {
                    if (Math.Round((_Audio_Volume[2] - _Audio_Volume_Reduce[2]), 2) >= _Audio_Aid_Volume_Keep[2])
                    {
                        _Audio_Volume[2] = Math.Round(_Audio_Volume[2] - _Audio_Volume_Reduce[2], 2);
                    }
                    else
                    {
                        _Audio_Volume[2] = _Audio_Aid_Volume_Keep[2];
                    }
                    Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
                }
            }
            // Track 4 stops at its 0.5 floor, so it stays audible through the aid stage.
            if (_Audio_Volume[3] > _Audio_Aid_Volume_Keep[3])
            {
                if (Math.Round((_Audio_Volume[3] - _Audio_Volume_Reduce[3]), 2) >= _Audio_Aid_Volume_Keep[3])
                {
                    _Audio_Volume[3] = Math.Round(_Audio_Volume[3] - _Audio_Volume_Reduce[3], 2);
                }
                else
                {
                    _Audio_Volume[3] = _Audio_Aid_Volume_Keep[3];
                }
                Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
            }
        }
        /// <summary>
        /// 返回平静期
        /// </summary>
        private void Back_Calm_Period()
        {
            // Raises levels back toward limits below the import floors after a sample at stage 4
            // or above, puts a BB clip back if track 1 is on the point clip, and re-matches track
            // 4 to breathing.
            if (_BBT_OR_Point == "BBT")
            {
                // The return-to-calm ceiling is the import level minus 0.1. Volumes below it rise
                // by one reduce step per sample.
                if (_Audio_Volume[0] < Math.Round((_Audio_Import_Volume_Keep[0] - 0.1),2))
                {
                    if (Math.Round((_Audio_Volume[0] + _Audio_Volume_Reduce[0]), 2) < Math.Round((_Audio_Import_Volume_Keep[0] - 0.1),2))
                    {
                        _Audio_Volume[0] = Math.Round(_Audio_Volume[0] + _Audio_Volume_Reduce[0], 2);
                    }
                    else
                    {
                        _Audio_Volume[0] = Math.Round((_Audio_Import_Volume_Keep[0] - 0.1),2);
                    }
                    Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
                }
            }
            else
            {
                // In Point mode, track 1 returns to a BB clip at its start level only if the point
                // clip was started.
                if (_Is_Do_BBT_OR_Point)
                {
                    // The flag is cleared first, so the swap happens once per point clip.
                    _Is_Do_BBT_OR_Point = false;
                    Random ran = new Random();
                    int intTemp = ran.Next(0, (_lst_Audio_BB.Count / 2));
                    Audio_Play_Change(1, 0, _lst_Audio_BB[intTemp].audio_name, _Audio_Volume_Start[0]);
                    _Audio_Volume[0] = _Audio_Volume_Start[0];
                }
            }

            // For example, a mode 1 track 2 floor of 0.4 gives a ceiling of 0.3, reached in steps
            // of 0.02.
            if (_Audio_Volume[1] < Math.Round((_Audio_Import_Volume_Keep[1] - 0.1),2))
            {
                if (Math.Round((_Audio_Volume[1] + _Audio_Volume_Reduce[1]), 2) < Math.Round((_Audio_Import_Volume_Keep[1] - 0.1),2))
                {
                    _Audio_Volume[1] = Math.Round(_Audio_Volume[1] + _Audio_Volume_Reduce[1], 2);
                }
                else
                {
                    _Audio_Volume[1] = Math.Round((_Audio_Import_Volume_Keep[1] - 0.1),2);
                }
                Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
            }
            if (_Audio_Volume[2] < Math.Round((_Audio_Import_Volume_Keep[2] - 0.1),2))
            {
                if (Math.Round((_Audio_Volume[2] + _Audio_Volume_Reduce[2]), 2) < Math.Round((_Audio_Import_Volume_Keep[2] - 0.1),2))
                {
                    _Audio_Volume[2] = Math.Round(_Audio_Volume[2] + _Audio_Volume_Reduce[2], 2);
                }
                else
                {
                    _Audio_Volume[2] = Math.Round((_Audio_Import_Volume_Keep[2] - 0.1),2);
                }
                Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
            }
            // When track 4 is on the point clip, the breathing match runs with a floor of 12 and
            // the flag is cleared.
            if (isPlayPoint)
            {
                isPlayPoint = false;
                double douBr = 0;
                // After the point clip, breathing is clamped from 12 rather than 10.
                int intTemp1 = 12;
                douBr = _lst_Bed_Br_Ave[_lst_Bed_Br_Ave.Count - 1];
                if (douBr >= 18)
                {
                    douBr = 18;
                }
                else if (douBr <= 12)
                {
                    douBr = 12;
                }
                intTemp1 = _lst_Audio_EC_ED.FindLastIndex(x => x.audio_hz <= douBr);
                if (_Bed_Br_Hz_Index != intTemp1 && intTemp1 >= 0)
                {
                    _Bed_Br_Hz_Index = intTemp1;
                    // The new EC/ED clip starts at the import level minus 0.3. For example, 0.8 -
                    // 0.3 = 0.5.
                    Audio_Play_Change(4, 0, _lst_Audio_EC_ED[_Bed_Br_Hz_Index].audio_name, Math.Round((_Audio_Import_Volume_Keep[3] - 0.3),2));
                    switch (_Programme_Type)
                    {
                        case 2:
                            // Programme 2 tracks 2 and 3 switch clip at their current levels.
                            Audio_Play_Change(2, 0, _lst_Audio_N2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[1]);
                            Audio_Play_Change(3, 0, _lst_Audio_M2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[2]);
                            break;
                    }
                }
            }
            else
            {
                double douBr = 0;
                int intTemp1 = 12;
                douBr = _lst_Bed_Br_Ave[_lst_Bed_Br_Ave.Count - 1];
                if (douBr >= 18)
                {
                    douBr = 18;
                }
                else if (douBr <= 10)
                {
                    douBr = 10;
                }
                intTemp1 = _lst_Audio_EC_ED.FindLastIndex(x => x.audio_hz <= douBr);
                if (_Bed_Br_Hz_Index != intTemp1 && intTemp1 >= 0)
                {
                    _Bed_Br_Hz_Index = intTemp1;
                    Audio_Play_Change(4, 0, _lst_Audio_EC_ED[_Bed_Br_Hz_Index].audio_name, Math.Round((_Audio_Import_Volume_Keep[3] - 0.3), 2));
                    switch (_Programme_Type)
                    {
                        case 2:
                            Audio_Play_Change(2, 0, _lst_Audio_N2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[1]);
                            Audio_Play_Change(3, 0, _lst_Audio_M2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[2]);
                            break;
                    }
                }
                else
                {
                    // When the clip does not change, track 4 creeps up by one reduce step toward
                    // the same minus-0.3 ceiling.
                    if (_Audio_Volume[3] < Math.Round((_Audio_Import_Volume_Keep[3] - 0.3),2))
                    {
                        if (Math.Round((_Audio_Volume[3] + _Audio_Volume_Reduce[3]), 2) < Math.Round((_Audio_Import_Volume_Keep[3] - 0.3),2))
                        {
                            _Audio_Volume[3] = Math.Round(_Audio_Volume[3] + _Audio_Volume_Reduce[3], 2);
                        }
                        else
                        {
                            _Audio_Volume[3] = Math.Round((_Audio_Import_Volume_Keep[3] - 0.3),2);
                        }
                        Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
                    }
                }
            }
        }
        /// <summary>
        /// 深睡期
        /// </summary>
        private void Deep_Sleep_Period()
        {
            // Queues fades to 0 for tracks 1 to 4 in one plan, each track stepping once a second
            // by its reduce step, then mutes track 5 at once. Tracks already at 0 add no entries.
            int i = 0;
            int intTemp_Time = 0;
            // Each track fades to 0 by its own reduce step, one step a second. The cap of 100
            // steps covers a full scale with steps of 0.02 or more. For example, 1.0 at 0.04 takes
            // 25 steps.
            for (i = 0; i < 100; i++)
            {
                if (_Audio_Volume[0] > 0)
                {
                    if (Math.Round((_Audio_Volume[0] - _Audio_Volume_Reduce[0]), 2) > 0)
                    {
                        _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_Reduce[0], 2);
                    }
                    else
                    {
                        _Audio_Volume[0] = 0;
                    }
                    // Offsets count from the plan start, so all four fades begin together.
                    Audio_Volume_Up_Doun_2(1, intTemp_Time + i, _Audio_Volume[0]);
                }
                if (_Audio_Volume[0] == 0)
                {
                    break;
                }
            }
            for (i = 0; i < 100; i++)
            {
                if (_Audio_Volume[1] > 0)
                {
                    if (Math.Round((_Audio_Volume[1] - _Audio_Volume_Reduce[1]), 2) > 0)
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Reduce[1], 2);
                    }
                    else
                    {
                        _Audio_Volume[1] = 0;
                    }
                    Audio_Volume_Up_Doun_2(2, intTemp_Time + i, _Audio_Volume[1]);
                }
                if (_Audio_Volume[1] == 0)
                {
                    break;
                }
            }
            for (i = 0; i < 100; i++)
            {
                if (_Audio_Volume[2] > 0)
                {
                    if (Math.Round((_Audio_Volume[2] - _Audio_Volume_Reduce[2]), 2) > 0)
                    {
                        _Audio_Volume[2] = Math.Round(_Audio_Volume[2] - _Audio_Volume_Reduce[2], 2);
                    }
                    else
                    {
                        _Audio_Volume[2] = 0;
                    }
                    Audio_Volume_Up_Doun_2(3, intTemp_Time + i, _Audio_Volume[2]);
                }
                if (_Audio_Volume[2] == 0)
                {
                    break;
                }
            }
            for (i = 0; i < 100; i++)
            {
                if (_Audio_Volume[3] > 0)
                {
                    if (Math.Round((_Audio_Volume[3] - _Audio_Volume_Reduce[3]), 2) > 0)
                    {
                        _Audio_Volume[3] = Math.Round(_Audio_Volume[3] - _Audio_Volume_Reduce[3], 2);
                    }
                    else
                    {
                        _Audio_Volume[3] = 0;
                    }
                    Audio_Volume_Up_Doun_2(4, intTemp_Time + i, _Audio_Volume[3]);
                }
                if (_Audio_Volume[3] == 0)
                {
                    break;
                }
            }
            // Track 5 is silenced at once rather than faded.
            if (_Audio_Volume[4] > 0)
            {
                // Index 4 is set only here, so after the first call later calls queue no track 5
                // entry.
                _Audio_Volume[4] = 0;
                Audio_Volume_Up_Doun(5, 0);
            }
        }
        /// <summary>
        /// 第N次疑似入眠准备期
        /// </summary>
        private void N_Sleep_Suspected_Ready_Period()
        {
            // These are fixed levels, not ramps, so a suspected wake resets all tracks to a quiet
            // base whatever they were before.
            _Audio_Volume[0] = 0.1;
            // Tracks 1 to 3 are set to 0.1 and track 4 to 0.2, each queued at once.
            Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
            _Audio_Volume[1] = 0.1;
            Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
            _Audio_Volume[2] = 0.1;
            Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
            _Audio_Volume[3] = 0.2;
            Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
        }
        /// <summary>
        /// 第N次入眠准备期
        /// </summary>
        private void N_Sleep_Ready_Period()
        {
            // Runs as deep sleep ends: re-matches track 4 to breathing, returns track 1 from the
            // point clip if needed, and lifts tracks 1 to 3 to half their import floors and then
            // one step further.
            if (isPlayPoint)
            {
                isPlayPoint = false;
                double douBr = 0;
                int intTemp1 = 12;
                douBr = _lst_Bed_Br_Ave[_lst_Bed_Br_Ave.Count - 1];
                if (douBr >= 18)
                {
                    douBr = 18;
                }
                else if (douBr <= 10)
                {
                    douBr = 10;
                }
                // A breathing-matched clip is picked again without the change check, so track 4 is
                // always re-queued here at half its start level.
                intTemp1 = _lst_Audio_EC_ED.FindLastIndex(x => x.audio_hz <= douBr);
                _Bed_Br_Hz_Index = intTemp1;
                // For example, a track 4 start level of 1 gives 0.5.
                _Audio_Volume[3] = Math.Round((_Audio_Volume_Start[3] / 2),2);
                Audio_Play_Change(4, 0, _lst_Audio_EC_ED[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[3]);
                switch (_Programme_Type)
                {
                    case 2:
                        // Programme 2 import floors of 0.3 and 0.8 give 0.15 and 0.4.
                        _Audio_Volume[1] = Math.Round((_Audio_Import_Volume_Keep[1] / 2),2);
                        Audio_Play_Change(2, 0, _lst_Audio_N2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[1]);
                        _Audio_Volume[2] = Math.Round((_Audio_Import_Volume_Keep[2] / 2),2);
                        Audio_Play_Change(3, 0, _lst_Audio_M2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[2]);
                        break;
                }
            }
            else
            {
                double douBr = 0;
                int intTemp1 = 12;
                douBr = _lst_Bed_Br_Ave[_lst_Bed_Br_Ave.Count - 1];
                if (douBr >= 18)
                {
                    douBr = 18;
                }
                else if (douBr <= 10)
                {
                    douBr = 10;
                }
                intTemp1 = _lst_Audio_EC_ED.FindLastIndex(x => x.audio_hz <= douBr);
                if (_Bed_Br_Hz_Index != intTemp1 && intTemp1 >= 0)
                {
                    _Bed_Br_Hz_Index = intTemp1;
                    Audio_Play_Change(4, 0, _lst_Audio_EC_ED[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[3]);
                    switch (_Programme_Type)
                    {
                        case 2:
                            Audio_Play_Change(2, 0, _lst_Audio_N2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[1]);
                            Audio_Play_Change(3, 0, _lst_Audio_M2[_Bed_Br_Hz_Index].audio_name, _Audio_Volume[2]);
                            break;
                    }
                }
                else
                {
                    // When the clip does not change, track 4 climbs toward its import floor by one
                    // step per sample.
                    if (_Audio_Volume[3] < _Audio_Import_Volume_Keep[3])
                    {
                        if (Math.Round((_Audio_Volume[3] + _Audio_Volume_Reduce[3]), 2) < _Audio_Import_Volume_Keep[3])
                        {
                            _Audio_Volume[3] = Math.Round(_Audio_Volume[3] + _Audio_Volume_Reduce[3], 2);
                        }
                        else
                        {
                            _Audio_Volume[3] = _Audio_Import_Volume_Keep[3];
                        }
                        Audio_Volume_Up_Doun(4, _Audio_Volume[3]);
                    }
                }
            }




            if (_BBT_OR_Point == "BBT")
            {
                // Track 1 is raised to at least half its import level, then climbs one step toward
                // the full import level.
                if (_Audio_Volume[0] < Math.Round((_Audio_Import_Volume_Keep[0] / 2), 2))
                {
                    // The raise to half is not queued on its own; the step below queues the final
                    // level. For example, 0.05 with a floor of 0.2 becomes 0.1, and then 0.12 is
                    // queued.
                    _Audio_Volume[0] = Math.Round((_Audio_Import_Volume_Keep[0] / 2), 2);
                }
                if (_Audio_Volume[0] < _Audio_Import_Volume_Keep[0])
                {
                    if (Math.Round((_Audio_Volume[0] + _Audio_Volume_Reduce[0]), 2) < _Audio_Import_Volume_Keep[0])
                    {
                        _Audio_Volume[0] = Math.Round(_Audio_Volume[0] + _Audio_Volume_Reduce[0], 2);
                    }
                    else
                    {
                        _Audio_Volume[0] = _Audio_Import_Volume_Keep[0];
                    }
                    Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
                }
            }
            else
            {
                if (_Is_Do_BBT_OR_Point)
                {
                    _Is_Do_BBT_OR_Point = false;
                    Random ran = new Random();
                    int intTemp = ran.Next(0, (_lst_Audio_BB.Count / 2));
                    // In Point mode track 1 returns to a BB clip at half its import floor.
                    Audio_Play_Change(1, 0, _lst_Audio_BB[intTemp].audio_name, Math.Round((_Audio_Import_Volume_Keep[0] / 2), 2));
                    _Audio_Volume[0] = Math.Round((_Audio_Import_Volume_Keep[0] / 2), 2);
                }
            }
            if (_Audio_Volume[1] < Math.Round((_Audio_Import_Volume_Keep[1] / 2), 2))
            {
                _Audio_Volume[1] = Math.Round((_Audio_Import_Volume_Keep[1] / 2), 2);
            }
            if (_Audio_Volume[1] < _Audio_Import_Volume_Keep[1])
            {
                if (Math.Round((_Audio_Volume[1] + _Audio_Volume_Reduce[1]), 2) < _Audio_Import_Volume_Keep[1])
                {
                    _Audio_Volume[1] = Math.Round(_Audio_Volume[1] + _Audio_Volume_Reduce[1], 2);
                }
                else
                {
                    _Audio_Volume[1] = _Audio_Import_Volume_Keep[1];
                }
                Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
            }
            if (_Audio_Volume[2] < Math.Round((_Audio_Import_Volume_Keep[2] / 2), 2))
            {
                _Audio_Volume[2] = Math.Round((_Audio_Import_Volume_Keep[2] / 2), 2);
            }
            if (_Audio_Volume[2] < _Audio_Import_Volume_Keep[2])
            {
                if (Math.Round((_Audio_Volume[2] + _Audio_Volume_Reduce[2]), 2) < _Audio_Import_Volume_Keep[2])
                {
                    _Audio_Volume[2] = Math.Round(_Audio_Volume[2] + _Audio_Volume_Reduce[2], 2);
                }
                else
                {
                    _Audio_Volume[2] = _Audio_Import_Volume_Keep[2];
                }
                Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
            }
        }
        /// <summary>
        /// 第N次入眠平静期
        /// </summary>
        private void N_Back_Calm_Period()
        {
            // The ceiling here is the import level plus 0.1. For male voice, track 3 is raised,
            // and otherwise track 2.
            if (_Audio_Volume[0] < Math.Round((_Audio_Import_Volume_Keep[0] + 0.1), 2))
            {
                // Raises track 1 and one of tracks 2 or 3 toward the import floor plus 0.1. For
                // example, a floor of 0.2 gives a ceiling of 0.3.
                if (Math.Round((_Audio_Volume[0] + _Audio_Volume_Reduce[0]), 2) < Math.Round((_Audio_Import_Volume_Keep[0] + 0.1), 2))
                {
                    _Audio_Volume[0] = Math.Round(_Audio_Volume[0] + _Audio_Volume_Reduce[0], 2);
                }
                else
                {
                    _Audio_Volume[0] = Math.Round((_Audio_Import_Volume_Keep[0] + 0.1), 2);
                }
                Audio_Volume_Up_Doun(1, _Audio_Volume[0]);
            }
            if (_N_OR_M == "N")
            {
                if (_Audio_Volume[2] < Math.Round((_Audio_Import_Volume_Keep[2] + 0.1), 2))
                {
                    if (Math.Round((_Audio_Volume[2] + _Audio_Volume_Reduce[2]), 2) < Math.Round((_Audio_Import_Volume_Keep[2] + 0.1), 2))
                    {
                        _Audio_Volume[2] = Math.Round(_Audio_Volume[2] + _Audio_Volume_Reduce[2], 2);
                    }
                    else
                    {
                        _Audio_Volume[2] = Math.Round((_Audio_Import_Volume_Keep[2] + 0.1), 2);
                    }
                    Audio_Volume_Up_Doun(3, _Audio_Volume[2]);
                }
            }
            else
            {
                if (_Audio_Volume[1] < Math.Round((_Audio_Import_Volume_Keep[1] + 0.1), 2))
                {
                    if (Math.Round((_Audio_Volume[1] + _Audio_Volume_Reduce[1]), 2) < Math.Round((_Audio_Import_Volume_Keep[1] + 0.1), 2))
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] + _Audio_Volume_Reduce[1], 2);
                    }
                    else
                    {
                        _Audio_Volume[1] = Math.Round((_Audio_Import_Volume_Keep[1] + 0.1), 2);
                    }
                    Audio_Volume_Up_Doun(2, _Audio_Volume[1]);
                }
            }
        }
        #endregion

        
    }
}
