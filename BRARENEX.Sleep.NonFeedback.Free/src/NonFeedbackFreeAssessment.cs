/*
 * Builds a timed multi-track sleep-audio playback plan from a JSON catalogue of audio entries that
 * the constructor deserializes. Start fills fixed volume tables and then calls
 * Start_Initialization. Start_Initialization filters the catalogue by audio_type and audio_group,
 * picks entries at random, and appends AudioPlan steps through Audio_Play_Change (operation 1:
 * start a file) and Audio_Volume_Up_Doun_2 (operation 3: change volume). The plan goes into the
 * shared _return list, and Start returns that same instance. The volume tables and the
 * selected-audio lists are instance fields that the building steps read and overwrite in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace BRARENEX.Sleep.NonFeedback.Free
{
    public class NonFeedbackFreeAssessment: NonFeedbackFreeParameter
    {
        /// <summary>
        /// Accumulates every plan step in the order the helpers append them. Start returns this
        /// list itself, not a copy.
        /// </summary>
        List<AudioPlan> _return = new List<AudioPlan>();
        /// <summary>
        /// When true, Start returns null without building a plan.
        /// </summary>
        bool IsDo = false;
        /// <summary>
        /// Volume tables are indexed by track number minus one: index 0 is track 1 (BB), index 1 is
        /// track 2 (BKM) and index 4 is track 5 (VA).
        /// </summary>
        List<double> _Audio_Volume_Start = new List<double>();
        List<double> _Audio_Volume = new List<double>();
        /// <summary>
        /// Per-step decrements; only indices 0 and 1 (0.01 each) are read by the building code.
        /// </summary>
        List<double> _Audio_Volume_Reduce_1 = new List<double>();
        List<double> _Audio_Volume_Reduce_2 = new List<double>();
        private List<Sleep_Audio> _lst_Audio_BB = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_BB_After = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_BKM = new List<Sleep_Audio>();
        private List<Sleep_Audio> _lst_Audio_Vasmr = new List<Sleep_Audio>();
        private List<Sleep_Audio> _Sleep_Audio = new List<Sleep_Audio>();
        int[] vStartTime = new int[5];
        /// <summary>
        /// 睡眠音频评估
        /// </summary>
        /// <param name="vAudioJson">JSON格式-音频列表</param>
        public NonFeedbackFreeAssessment(string vAudioJson)
        {
            // Malformed JSON throws here, outside Start's try/catch.
            _Sleep_Audio = JsonConvert.DeserializeObject<List<Sleep_Audio>>(vAudioJson);
        }
        /// <summary>
        /// 睡眠机非反馈(音频总入口)
        /// </summary>
        /// <param name="vMode">配置模式-1:第一阶段2:第二阶段</param>
        /// <param name="vTime">T值-30/45,当配置模式值1时有效</param>
        /// <returns></returns>
        public List<AudioPlan> Start(
            int vMode,
            int vTime)
        {
            // Any exception while building turns into a null return. For example, an empty
            // matching category makes Random.Next(0, 0) return 0, and indexing the empty list then
            // throws.
            try
            {
                if (IsDo)
                {
                    return null;
                }

                // Only indices 0, 1 and 4 are read, and they come from these first five values:
                // 0.7, 0.5 and 0.8.
                _Audio_Volume_Start.Add(0.7);
                _Audio_Volume_Start.Add(0.5);
                _Audio_Volume_Start.Add(0);
                _Audio_Volume_Start.Add(0);
                _Audio_Volume_Start.Add(0.8);
                Start_Initialization(vMode, vTime);
                return _return;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 睡眠机非反馈(初始化)
        /// </summary>
        /// <param name="vMode">配置模式-1:第一阶段2:第二阶段</param>
        /// <param name="vT">T值-30/45,当配置模式值1时有效</param>
        private void Start_Initialization(
            int vMode,
            int vT)
        {
            _Audio_Volume_Start.Add(0.7);
            _Audio_Volume_Start.Add(0.5);
            _Audio_Volume_Start.Add(0);
            _Audio_Volume_Start.Add(0);
            _Audio_Volume_Start.Add(0.8);
            _Audio_Volume.Add(0.7);
            _Audio_Volume.Add(0.5);
            _Audio_Volume.Add(0.5);
            _Audio_Volume.Add(1);
            _Audio_Volume.Add(0.8);
            _Audio_Volume_Reduce_1.Add(0.01);
            _Audio_Volume_Reduce_1.Add(0.01);
            _Audio_Volume_Reduce_1.Add(0.01);
            _Audio_Volume_Reduce_1.Add(0.01);
            _Audio_Volume_Reduce_1.Add(0.8);
            _Audio_Volume_Reduce_2.Add(0.03);
            _Audio_Volume_Reduce_2.Add(0.02);
            _Audio_Volume_Reduce_2.Add(0.02);
            _Audio_Volume_Reduce_2.Add(0.04);
            _Audio_Volume_Reduce_2.Add(0.8);
            Random rd = new Random();
            string str_T_BB_Group = "";
            string str_T_BKM_Group = "";
            int intTemp = 0;
            //串连起始时间
            _return.Clear();
            // Modes other than 1, 2 and 8 produce an empty plan.
            switch (vMode)
            {
                case 2:
                    rd = new Random();
                    intTemp = 0;
                    // Next(0, 5) yields 0 to 4, so the default branch only repeats case 0. The
                    // pairs mirror each other: A with E, B with D, C with C.
                    intTemp = rd.Next(0, 5);
                    switch (intTemp)
                    {
                        case 0: //A_E
                            str_T_BB_Group = "A";
                            str_T_BKM_Group = "E";
                            break;
                        case 1: //B_D
                            str_T_BB_Group = "B";
                            str_T_BKM_Group = "D";
                            break;
                        case 2: //CC
                            str_T_BB_Group = "C";
                            str_T_BKM_Group = "C";
                            break;
                        case 3: //D_B
                            str_T_BB_Group = "D";
                            str_T_BKM_Group = "B";
                            break;
                        case 4: //E_A
                            str_T_BB_Group = "E";
                            str_T_BKM_Group = "A";
                            break;
                        default:
                            str_T_BB_Group = "A";
                            str_T_BKM_Group = "E";
                            break;
                    }
                    // Each pool keeps ascending serial_number order.
                    _lst_Audio_BB = _Sleep_Audio.Where(t => t.audio_type == "T_BB" && t.audio_group == str_T_BB_Group).
                        ToList().
                        OrderBy(x => x.serial_number).ToList();
                    _lst_Audio_BKM = _Sleep_Audio.Where(t => t.audio_type == "T_BKM" && t.audio_group == str_T_BKM_Group).
                        ToList().
                        OrderBy(x => x.serial_number).ToList();
                    _lst_Audio_Vasmr = _Sleep_Audio.Where(t => t.audio_type == "T_VA" && t.audio_group == "A").
                        ToList().
                        OrderBy(x => x.serial_number).ToList();

                    //初期
                    int intTime = 0;

                    rd = new Random();
                    int intTemp_Index = 0;
                    intTemp_Index = 0;
                    // An empty VA pool makes the index below throw, and Start's catch handles it.
                    intTemp_Index = rd.Next(0, _lst_Audio_Vasmr.Count); //随机选取A组音频中的一条数据
                    // VA starts on track 5 at offset 0. BB starts on track 1 once that VA entry's
                    // duration has passed, and BKM starts on track 2 at offset 0.
                    Audio_Play_Change(5, 0, _lst_Audio_Vasmr[intTemp_Index].audio_name, _Audio_Volume_Start[4]);
                    intTime = _lst_Audio_Vasmr[intTemp_Index].duration;
                    intTemp_Index = 0;
                    intTemp_Index = rd.Next(0, _lst_Audio_BB.Count); //随机选取T-BB组中一条的数据
                    Audio_Play_Change(1, intTime, _lst_Audio_BB[intTemp_Index].audio_name, _Audio_Volume_Start[0]);
                    intTemp_Index = 0;
                    intTemp_Index = rd.Next(0, _lst_Audio_BKM.Count); //随机选取T-BKM组中一条的数据
                    Audio_Play_Change(2, 0, _lst_Audio_BKM[intTemp_Index].audio_name, _Audio_Volume_Start[1]);
                    break;
                case 1:
                case 8:
                    List<string> lst_BB = new List<string>();//sleep_BB&sleep_ED随机 && sleep_NN
                    // vT of 30 uses the BB and ED categories; any other value also adds NN.
                    switch (vT)
                    {
                        case 30:
                            lst_BB.Add("S_BB");
                            lst_BB.Add("S_ED");
                            break;
                        case 45:
                        default:
                            lst_BB.Add("S_BB");
                            lst_BB.Add("S_ED");
                            lst_BB.Add("S_NN");
                            break;
                    }

                    List<Sleep_Audio> lstSEelect_BB = new List<Sleep_Audio>();
                    List<Sleep_Audio> lstSEelect_ED = new List<Sleep_Audio>();
                    List<Sleep_Audio> lstSEelect_NN = new List<Sleep_Audio>();
                    int intLenth = 0;

                    //-BB随机
                    lstSEelect_BB = _Sleep_Audio.Where(t => t.audio_type == lst_BB[0]).OrderByDescending(x => x.serial_number).ToList();
                    intLenth += lstSEelect_BB.Count;
                    //-ED随机
                    var lstSelect_ED_Type = _Sleep_Audio.Where(t => t.audio_type.Contains(lst_BB[1])).ToList().GroupBy(t => t.audio_group).ToList();
                    intTemp = rd.Next(0, lstSelect_ED_Type.Count);
                    // Selects every entry whose group equals the chosen key, whatever its type, in
                    // descending serial_number order.
                    lstSEelect_ED = _Sleep_Audio.Where(t => t.audio_group == lstSelect_ED_Type[intTemp].Key).OrderByDescending(x => x.serial_number).ToList();
                    intLenth += lstSEelect_ED.Count;
                    //-NN随机
                    if (lst_BB.Count == 3)
                    {
                        // NN entries form a pool; a single random entry from it is used later.
                        lstSEelect_NN = _Sleep_Audio.Where(t => t.audio_type == lst_BB[2]).OrderBy(x => x.serial_number).ToList();
                        intLenth++;
                    }

                    //最终随机排序
                    lst_BB = ListRandom(lst_BB);

                    //根据最终随机排序写入最终str
                    for (int i = 0; i < lst_BB.Count; i++)
                    {
                        // The shuffled category order sets the playlist order. The BB and ED
                        // categories contribute all of their entries; NN contributes one entry.
                        switch (lst_BB[i])
                        {
                            case "S_BB": //BB
                                for (int j = 0; j < lstSEelect_BB.Count; j++)
                                {
                                    _lst_Audio_BB.Add(lstSEelect_BB[j]);
                                }
                                break;
                            case "S_ED": //ED
                                for (int j = 0; j < lstSEelect_ED.Count; j++)
                                {
                                    _lst_Audio_BB.Add(lstSEelect_ED[j]);
                                }
                                break;
                            case "S_NN": //NN
                                intTemp = 0;
                                intTemp = rd.Next(0, lstSEelect_NN.Count);
                                _lst_Audio_BB.Add(lstSEelect_NN[intTemp]);
                                break;
                        }
                    }

                    // Uses the same group-based selection as ED: a random group among S_EC types,
                    // then every entry carrying that group.
                    var lstSelect_EC_Type = _Sleep_Audio.Where(t => t.audio_type == "S_EC").ToList().GroupBy(t => t.audio_group).ToList();
                    intTemp = rd.Next(0, lstSelect_EC_Type.Count);
                    _lst_Audio_BB_After = _Sleep_Audio.Where(t => t.audio_group == lstSelect_EC_Type[intTemp].Key).OrderByDescending(x => x.serial_number).ToList();
                    _lst_Audio_BKM = _Sleep_Audio.Where(t => t.audio_type == "S_BKM").OrderBy(x => x.serial_number).ToList();
                    List<Sleep_Audio> _lst_Audio_Va_A = new List<Sleep_Audio>();
                    List<Sleep_Audio> _lst_Audio_Va_BCD = new List<Sleep_Audio>();
                    _lst_Audio_Va_A = _Sleep_Audio.Where(t => t.audio_type == "S_VA" && t.audio_group == "A").OrderBy(x => x.serial_number).ToList();
                    // Matches any type containing "S_V" outside group A, ordered by ascending
                    // serial_number.
                    _lst_Audio_Va_BCD = _Sleep_Audio.Where(t => t.audio_type.Contains("S_V") && t.audio_group != "A").OrderBy(x => x.serial_number).ToList();
                    rd = new Random();
                    intTemp = 0;
                    intTemp = rd.Next(0, _lst_Audio_Va_A.Count);
                    // The VA list ends with two entries: one from group A, then one from the other
                    // groups.
                    _lst_Audio_Vasmr.Add(_lst_Audio_Va_A[intTemp]);
                    intTemp = 0;
                    intTemp = rd.Next(0, _lst_Audio_Va_BCD.Count);
                    _lst_Audio_Vasmr.Add(_lst_Audio_Va_BCD[intTemp]);

                    int intSleep_Minute = 0;
                    int intSleep_Second = 0;
                    int i_Duration = 0;

                    // Plays the VA entries back to back on track 5. i_Duration ends as the sum of
                    // their durations, and the BB timeline starts from it.
                    for (int i = 0; i < _lst_Audio_Vasmr.Count; i++)
                    {
                        Audio_Play_Change(5, i_Duration, _lst_Audio_Vasmr[i].audio_name, _Audio_Volume_Start[4]);
                        i_Duration += _lst_Audio_Vasmr[i].duration;
                    }

                    intTemp = rd.Next(0, _lst_Audio_BKM.Count);
                    // A random BKM entry starts on track 2 at offset 0 with volume 0.5.
                    Audio_Play_Change(2, 0, _lst_Audio_BKM[intTemp].audio_name, _Audio_Volume_Start[1]);
                    int intModu = 0;
                    int intDuration = 0;
                    intSleep_Minute = 48;
                    // The first BKM fade has 30 steps spread over vT*48 minus the VA time. With
                    // vT=30 and VA totalling 240: floor((1440-240)/30)=40, so the volume falls
                    // from 0.5 by 0.01 every 40, reaching 0.20.
                    intModu = Convert.ToInt32(Math.Floor(Convert.ToDouble(vT * intSleep_Minute - i_Duration) / Convert.ToDouble(30)));
                    intDuration = i_Duration;
                    for (int i = 0; i < 30; i++)
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Reduce_1[1], 2);
                        intDuration += intModu;
                        Audio_Volume_Up_Doun_2(2, intDuration, _Audio_Volume[1]);
                    }
                    intSleep_Minute = 12;
                    // A second fade of 10 steps, each floor(vT*12/10) apart: with vT=30 that is
                    // 36, taking the volume to 0.10. It continues from intDuration, not
                    // i_Duration.
                    intModu = Convert.ToInt32(Math.Floor(Convert.ToDouble(vT * intSleep_Minute) / Convert.ToDouble(10)));
                    for (int i = 0; i < 10; i++)
                    {
                        _Audio_Volume[1] = Math.Round(_Audio_Volume[1] - _Audio_Volume_Reduce_1[1], 2);
                        intDuration += intModu;
                        Audio_Volume_Up_Doun_2(2, intDuration, _Audio_Volume[1]);
                    }

                    // Mode 8 gives the main BB sequence a 15-unit multiplier; mode 1 gives it 30.
                    if (vMode == 1)
                    {
                        intSleep_Minute = 30;
                    }
                    else
                    {
                        intSleep_Minute = 15;
                    }
                    // BB items are spaced evenly over vT*intSleep_Minute minus the VA time. With
                    // vT=30, VA totalling 240 and 10 items: floor((900-240)/10)=66.
                    intModu = Convert.ToInt32(Math.Floor(Convert.ToDouble(vT * intSleep_Minute - i_Duration) / Convert.ToDouble(_lst_Audio_BB.Count)));
                    for (int i = 0; i < _lst_Audio_BB.Count; i++)
                    {
                        // Each BB item starts 0.01 quieter than the one before, beginning at 0.7.
                        Audio_Play_Change(1, i_Duration, _lst_Audio_BB[i].audio_name, _Audio_Volume[0]);
                        _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - _Audio_Volume_Reduce_1[0], 2);
                        i_Duration += intModu;
                    }

                    if (vMode == 1)
                    {
                        intSleep_Minute = 30;
                    }
                    else
                    {
                        intSleep_Minute = 45;
                    }
                    // Mode 1 gives each after-item floor(vT*30/count); mode 8 uses 45. With vT=30
                    // and 4 items, that is 225.
                    intModu = Convert.ToInt32(Math.Floor(Convert.ToDouble(vT * intSleep_Minute) / Convert.ToDouble(_lst_Audio_BB_After.Count)));
                    double cc = 0;
                    int dd = 0;
                    double bb = 0;
                    int aa = 0;
                    // cc spreads the drop to 0.2 over ten steps per item. With volume 0.60 and 4
                    // items: round(0.4/40, 2)=0.01. dd=225/10=22 by integer division.
                    cc = Math.Round((_Audio_Volume[0] - 0.2) / Convert.ToDouble(10 * _lst_Audio_BB_After.Count), 2);
                    dd = intModu / 10;
                    for (int i = 0; i < _lst_Audio_BB_After.Count; i++)
                    {
                        // Each item except the last plays, then fades in 9 steps of cc. The extra
                        // dd after the loop makes each item span 10*dd.
                        if (i != _lst_Audio_BB_After.Count - 1)
                        {
                            Audio_Play_Change(1, i_Duration, _lst_Audio_BB_After[i].audio_name, _Audio_Volume[0]);
                            for (int j = 0; j < 9; j++)
                            {
                                _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - cc, 2);
                                i_Duration += dd;
                                Audio_Volume_Up_Doun_2(1, i_Duration, _Audio_Volume[0]);
                            }
                            i_Duration += dd;
                        }
                        else
                        {
                            Audio_Play_Change(1, i_Duration, _lst_Audio_BB_After[i].audio_name, _Audio_Volume[0]);
                            // The last item fades toward 0.2 in 5 rounded steps, aa apart. For
                            // example, from 0.33: bb=round(0.13/5, 2)=0.03, ending at 0.18.
                            bb = Math.Round((_Audio_Volume[0] - 0.2) / Convert.ToDouble(5), 2);
                            aa = intModu / 5;
                            for (int j = 0; j < 5; j++)
                            {
                                _Audio_Volume[0] = Math.Round(_Audio_Volume[0] - bb, 2);
                                i_Duration += aa;
                                Audio_Volume_Up_Doun_2(1, i_Duration, _Audio_Volume[0]);
                            }
                        }
                    }

                    break;
            }

        }

        //随机排序
        public static List<T> ListRandom<T>(List<T> sources)
        {
            Random rd = new Random();
            List<T> _Return = new List<T>();
            foreach (T cusData in sources)
            {
                // Insertion shuffle: each element goes into a random slot among Count+1 positions,
                // so every ordering is equally likely. The input list is not changed.
                _Return.Insert(rd.Next(_Return.Count + 1), cusData);
            }
            return _Return;
        }

        // Audio_Volume_UpDoun        
        private void Audio_Volume_Up_Doun(int vAudioTrack, double Volume)
        {
            AudioPlan Tip = new AudioPlan();
            Tip.AudioTrack = vAudioTrack;
            Tip.PlanSeconds = 0;
            Tip.Operation = 3;
            Tip.FileNameWithExtension = "";
            Tip.Volume = Volume;
            _return.Add(Tip);
        }

        // Audio_Volume_UpDoun        
        private void Audio_Volume_Up_Doun_2(int vAudioTrack, int vPlanSeconds, double Volume)
        {
            // Operation 3 is a volume-only step, so it carries an empty file name.
            AudioPlan Tip = new AudioPlan();
            Tip.AudioTrack = vAudioTrack;
            Tip.PlanSeconds = vPlanSeconds;
            Tip.Operation = 3;
            Tip.FileNameWithExtension = "";
            Tip.Volume = Volume;
            _return.Add(Tip);
        }

        // Audio_Play_Change
        private void Audio_Play_Change(int vAudioTrack, int vPlanSeconds, string vFileName, double Volume)
        {
            // Operation 1 starts the named file on the track at the given offset and volume.
            AudioPlan Tip = new AudioPlan();
            Tip.AudioTrack = vAudioTrack;
            Tip.PlanSeconds = vPlanSeconds;
            Tip.Operation = 1;
            Tip.FileNameWithExtension = vFileName;
            Tip.Volume = Volume;
            _return.Add(Tip);
        }

        public event NonFeedbackFree_Handle Sleep_NonFeedbackFree_Event;
    }
}
