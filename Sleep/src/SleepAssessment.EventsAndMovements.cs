/*
 * Turns a sequence of hand movement states (0, 100, 200) into runs of equal values and maps those
 * runs to one sleep code from 0 to 6. Separately, it condenses a list of integer codes into a
 * body-movement verdict of 2 or 3. Hand_Movements run-length encodes its input in place, treating
 * one element as one second. It classifies each run by state and length, then weighs counts of
 * short movement runs against counts of quiet runs. CalculationBM finds the most repeated code and
 * checks for codes 2 to 5 and for adjacent equal pairs of them.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Sleep
{
    public partial class SleepAssessment: SleepParameter
    {

        #region 睡眠过程中事件 CMD_Change_Status:改变了睡眠状态  CMD_Stop: 表示醒了或者体动中止了
        /// <summary>
        /// 睡眠过程中事件 CMD_Change_Status:改变了睡眠状态  CMD_Stop: 表示醒了或者体动中止了
        /// </summary>
        public event Sleep_Handle Sleep_Change_Event;

        /// <summary>
        /// 睡眠过程中事件 CMD_Change_Status:改变了睡眠状态  CMD_Stop: 表示醒了或者体动中止了
        /// </summary>
        public event Sleep_Handle_Stop Sleep_Stop_Event;
        
        #endregion

        #region 一、睡眠过程中对手部3种体动状态的判断

        /// <summary>
        /// 第一步的目的是辨别状态（没动/小动/大动三种状态），
        /// 将连续相同的体动状态合并为一段，记录状态和持续时间（秒），
        /// 再根据各段的状态和持续时间统计，汇总判定体动对睡眠的影响。
        /// </summary>
        /// <example>算法：
        /// 1. 查找出现时间超过20秒的is_move==200，存在则判定为体动过高
        /// 2. 查找出现时间超过20秒的is_move==100，存在则判定为体动较高
        /// 3. 统计出现时间为2秒到20秒的is_move==200和is_move==100次数
        /// 4. 统计出现时间为20秒到40秒及超过40秒的没动次数
        /// 5. 根据以上次数汇总判定
        /// </example>
        private int Hand_Movements(List<double> lst_Hand_BM = null)
        {
            ///输出评估睡眠值
            ///6 - 在睡眠中
            ///5 - 体动过高
            ///4 - 体动较高
            ///3 - 体动正常
            ///2 - 睡眠安稳
            ///1 - 人不在床
            ///0 - lst_Hand_BM 这个数组里没有数据
            int int_Hand_BM_Result = 0;
            // A null list yields 0. An empty list gets past this check and ends as 1 further down.
            if (lst_Hand_BM == null)
            {
                return int_Hand_BM_Result;
            }

            //统计结果的时间长短
            double int_Min_Time = 0;
            //当前数据状态
            double int_Hand_BM_Now = 0;

            //真正存储结果的地方
            List<HandData1> lst_Move_In_Result = new List<HandData1>();

            //真正处理数据的，差分法
            HandData1 l = new HandData1();
            // The appended 1000 differs from every real state, so the search for the first
            // differing value always finds a run end. The caller's list is consumed and is empty
            // when the loop finishes.
            lst_Hand_BM.Add(1000);
            int_Hand_BM_Now = lst_Hand_BM[0];
            do
            {
                // Only the sentinel is left, so clearing it ends the loop without recording a run
                // for the sentinel.
                if (lst_Hand_BM.Count == 1)
                {
                    lst_Hand_BM.Clear();
                }
                else
                {
                    //从头部开始扫描
                    int s_index = lst_Hand_BM.FindIndex(x => x == int_Hand_BM_Now);//开始索引
                    // s_index is always 0 because the current state was just read from element 0,
                    // so e_index is itself the run length. Example: [0,0,200,200,200,1000] gives a
                    // run of 0 lasting 2, then a run of 200 lasting 3.
                    int e_index = lst_Hand_BM.FindIndex(x => x != int_Hand_BM_Now);//结束索引
                    int_Min_Time = e_index - s_index;

                    l = new HandData1();
                    l.status = int_Hand_BM_Now;
                    l.time = int_Min_Time;
                    lst_Move_In_Result.Add(l);

                    // Dropping the finished run puts the next state at the head of the list.
                    lst_Hand_BM.RemoveRange(0, e_index);
                    int_Hand_BM_Now = lst_Hand_BM[0];
                }
            } while (lst_Hand_BM.Count > 0);

            List<int> lst_Result = new List<int>();
            // Runs of length 1 add nothing to any tally. A state-200 run longer than 20 stops the
            // scan with 5.
            for (int i = 0; i < lst_Move_In_Result.Count; i++)
            {
                //用户下床体动状态识别
                if (lst_Move_In_Result[i].status == 200 && lst_Move_In_Result[i].time > 20)
                {
                    int_Hand_BM_Result = 5;
                    break;
                }

                //is_move==200 持续2-20秒的识别
                if (lst_Move_In_Result[i].status == 200 && lst_Move_In_Result[i].time >= 2 && (lst_Move_In_Result[i].status == 200 && lst_Move_In_Result[i].time <= 20))
                {
                    // Movement runs of 2 to 20 seconds are tallied by their state, 200 or 100.
                    lst_Result.Add(200);
                }

                //用户体动较大状态识别
                if (lst_Move_In_Result[i].status == 100 && lst_Move_In_Result[i].time > 20)
                {
                    // There is no break here, so later runs are still counted. A later state-200
                    // run over 20 seconds can still raise this 4 to 5.
                    int_Hand_BM_Result = 4;
                }

                //is_move==100 持续2-20秒的识别
                if (lst_Move_In_Result[i].status == 100 && lst_Move_In_Result[i].time >= 2 && (lst_Move_In_Result[i].status == 100 && lst_Move_In_Result[i].time <= 20))
                {
                    lst_Result.Add(100);
                }

                //用户睡眠中，安稳阶段，体动为零
                if (lst_Move_In_Result[i].status == 0 && lst_Move_In_Result[i].time >= 20 && (lst_Move_In_Result[i].status == 0 && lst_Move_In_Result[i].time <= 40))
                {
                    // Quiet runs of 20 to 40 seconds are tallied as 1 and longer ones as 2, so a
                    // quiet run of exactly 20 counts as 1.
                    lst_Result.Add(1);
                }
                if (lst_Move_In_Result[i].status == 0 && lst_Move_In_Result[i].time > 40)
                {
                    lst_Result.Add(2);
                }
            }// for (int i = 0; i < lst_Move_In_Result.Count; i++)

            // A 4 or 5 set by a long movement run is kept and skips the count-based judgement.
            if (int_Hand_BM_Result == 5 || int_Hand_BM_Result == 4)
            {
                //用户起床
            }
            else
            {
                // The final else below also gives 1 whenever the tally is empty, because the total
                // is then 0.
                if (lst_Result.Count == 0)
                {
                    int_Hand_BM_Result = 1;
                }

                //睡眠过程中，先要判断用户是否下床了
                int BM_Result_Count_200 = 0;
                int BM_Result_Count_100 = 0;
                int BM_Result_Count_1 = 0;
                int BM_Result_Count_2 = 0;
                int BM_Result_Count_All = 0;

                BM_Result_Count_200 = lst_Result.Count(x => x == 200);
                BM_Result_Count_100 = lst_Result.Count(x => x == 100);
                BM_Result_Count_1 = lst_Result.Count(x => x == 1);
                BM_Result_Count_2 = lst_Result.Count(x => x == 2);

                // Only short movement runs make up the total. The quiet counts 1 and 2 matter only
                // when the total is between 6 and 10.
                BM_Result_Count_All = BM_Result_Count_200 + BM_Result_Count_100;

                if (BM_Result_Count_All > 5)
                {
                    // Ties go to the 200 side. Example: 7 short 200 runs, 3 short 100 runs and one
                    // quiet run over 40 seconds give a total of 10. That is not over 10, but the
                    // quiet count for code 2 is 1, so the result is 5.
                    if (BM_Result_Count_200 >= BM_Result_Count_100) //is_Move==200高或者是相等的情况下
                    {
                        if (BM_Result_Count_All > 10)
                        {
                            int_Hand_BM_Result = 5;
                        }
                        else
                        {
                            // Without quiet runs (at most one 20-to-40-second run and none
                            // longer), the 200 side falls back to 3.
                            if (BM_Result_Count_1 > 1 || BM_Result_Count_2 > 0)
                            {
                                int_Hand_BM_Result = 5;
                            }
                            else
                            {
                                int_Hand_BM_Result = 3;
                            }

                        }
                    } //is_Move==200高或者是相等的情况下
                    else//是当is_Move==100高的情况下
                    {
                        if (BM_Result_Count_All > 10)
                        {
                            int_Hand_BM_Result = 4;
                        }
                        else
                        {
                            // The same quiet-run test on the 100 side gives 4, otherwise 2.
                            if (BM_Result_Count_1 > 1 || BM_Result_Count_2 > 0)
                            {
                                int_Hand_BM_Result = 4;
                            }
                            else
                            {
                                int_Hand_BM_Result = 2;
                            }

                        }
                    }//是当is_Move==100高的情况下

                }
                else if (BM_Result_Count_All > 0 && !(BM_Result_Count_All > 5))
                {
                    // One to five short movement runs give 6.
                    int_Hand_BM_Result = 6;
                }
                else
                {
                    // No short movement runs at all gives 1, even when long quiet runs were found.
                    int_Hand_BM_Result = 1;
                }
            }//非用户下床状态

            // The value returned is one of the codes 0 to 6 listed at the top of the method.
            return int_Hand_BM_Result;
        }
        #endregion

        #region 三、体动计算

        /// <summary>/// 体动计算/// </summary>
        private int CalculationBM(List<int> vBM)
        {
            // Every path through this method ends with a result of 2 or 3.
            int Result = 0;
            bool is_Find = false;
            bool is_Find1 = false;
            bool is_Find2 = false;
            bool is_Find3 = false;
            bool is_Find4 = false;

            // Finds the most frequent code that occurs at least twice. When no value repeats,
            // including an empty list, code 0 with count 0 is used.
            var result = (from n in vBM.Cast<Int32>()
                          group n by n into g
                          where g.Count() > 1
                          orderby g.Count() descending
                          select new
                          {
                              Number = g.Key,
                              Count = g.Count()
                          }).FirstOrDefault();

            // GroupBy keeps first-appearance order and OrderByDescending is stable, so on a count
            // tie the code that appeared first wins. Example: [1,1,2,2] picks 1 with count 2.
            int bm_number = result == null ? 0 : result.Number;
            double c = result == null ? 0 : result.Count;

            //阶段1，用于判定体动对睡眠是否有影响，如果时间大于2分钟，系统将进入特殊判断

            double bm_time = Math.Round((c / 60), 2);
            // Rounding c/60 to two places means the dominant count must be at least 121 to pass.
            // 121 gives 2.02, while 120 gives exactly 2.
            if (bm_time > 2 && bm_number == 1)
            {
                //只要出现状态2、3、4、5，直接判定
                if ( vBM.Count(s => s == 2) > 0
                    || vBM.Count(s => s == 3) > 0 
                    || vBM.Count(s => s == 4) > 0 
                    || vBM.Count(s => s == 5) > 0
                    )
                {
                    // In a sequence dominated by code 1, any single 2, 3, 4 or 5 decides 3 at
                    // once.
                    Result = 3;
                    return Result;
                }

                //判断出现，22，33，44，55，立即退出，则走正常判断 
                for (int i = 0; i < vBM.Count - 1; i++)
                {
                    if (vBM[i] == 2 && vBM[i + 1] == 2 && is_Find == false)
                    {
                        Result = 3;
                        break;
                    }
                    if (vBM[i] == 3 && vBM[i + 1] == 3 && is_Find1 == false)
                    {
                        Result = 3;
                        break;
                    }
                    if (vBM[i] == 4 && vBM[i + 1] == 4 && is_Find2 == false)
                    {
                        Result = 3;
                        break;
                    }

                    if (vBM[i] == 5 && vBM[i + 1] == 5 && is_Find3 == false)
                    {
                        Result = 3;
                        break;
                    }
                }
                // Reaching this point means no 2 to 5 occurred, so no pair matched and the result
                // becomes 2.
                if (Result == 0)
                {
                    Result = 2;
                }
                
            }
            else
            {
                // Outside the long-run-of-1 case, a lone 2 to 5 is not enough. Two equal adjacent
                // values from 2 to 5 are needed for 3.
                if (vBM.Count(s => s == 2) > 0
                    || vBM.Count(s => s == 3) > 0
                    || vBM.Count(s => s == 4) > 0
                    || vBM.Count(s => s == 5) > 0
                    )
                {
                    // Example: [2,3,2] has no equal neighbours and yields 2, while [0,4,4] yields
                    // 3. Different codes side by side, such as 3 then 4, do not match.
                    for (int i = 0; i < vBM.Count - 1; i++)
                    {
                        if (vBM[i] == 2 && vBM[i + 1] == 2 && is_Find == false)
                        {
                            Result = 3;
                            break;
                        }
                        if (vBM[i] == 3 && vBM[i + 1] == 3 && is_Find1 == false)
                        {
                            Result = 3;
                            break;
                        }
                        if (vBM[i] == 4 && vBM[i + 1] == 4 && is_Find2 == false)
                        {
                            Result = 3;
                            break;
                        }

                        if (vBM[i] == 5 && vBM[i + 1] == 5 && is_Find3 == false)
                        {
                            Result = 3;
                            break;
                        }

                    }
                    if (Result == 0)
                    {
                        Result = 2;
                    }
                }
                else
                {
                    // A list with no code from 2 to 5, including an empty one, gives 2.
                    Result = 2;
                }
            }

            return Result;
        }
        #endregion

    }
}
