using System;
using System.Collections.Generic;

namespace Sleep
{
    /// <summary>
    /// 睡眠分析JSON参数
    /// </summary>
    public class SleepParameter
    {

        /// <summary>
        /// 是否为改变
        /// </summary>
        public bool IsChange { get; set; }

        /// <summary>
        /// 体动幅度符号
        /// </summary>
        public double Amplitude_Sign { get; set; }

        /// <summary>
        /// 变化率1
        /// </summary>
        public double Change_Rate_1 { get; set; }

        /// <summary>
        /// 变化率2
        /// </summary>
        public double Change_Rate_2 { get; set; }

        /// <summary>
        /// 大频率
        /// </summary>
        public int High_Wave { get; set; }

        /// <summary>
        /// 小频率
        /// </summary>
        public int Low_Wave { get; set; }

        /// <summary>
        /// 大小频率
        /// </summary>
        public int Low_High_Wave { get; set; }

        /// <summary>
        /// 苏醒
        /// </summary>
        public int Awaken { get; set; }

        /// <summary>
        /// 失神
        /// </summary>
        public int Be_Lost { get; set; }

        /// <summary>
        /// 能量
        /// </summary>
        public int Energy { get; set; }

        /// <summary>
        /// 能量百分占比
        /// </summary>
        public double[] Energy_Percentage { get; set; }

        /// <summary>
        /// 睡眠分期
        /// </summary>
        public int Sleep_Stages { get; set; }

        /// <summary>
        /// 身体移动
        /// </summary>
        public int Body_Movement { get; set; }

        /// <summary>
        /// 手部判断分期（有为睡眠状态 无为清醒状态）
        /// </summary>
        public int Hand_Sleep_Stages { get; set; }

        /// <summary>
        /// 床上判断分期
        /// </summary>
        public int Bed_Sleep_Stages { get; set; }

        /// <summary>
        /// 床上计算值_Br_SD
        /// </summary>
        public double Bed_Br_SD { get; set; }

        /// <summary>
        /// 床上计算值_Hr_SD
        /// </summary>
        public double Bed_Hr_SD { get; set; }

        /// <summary>
        /// 床上计算值_Bm_SD
        /// </summary>
        public double Bed_Bm_SD { get; set; }

        /// <summary>
        /// 床上计算值_Br_Ave
        /// </summary>
        public double Bed_Br_Ave { get; set; }

        /// <summary>
        /// 床上计算值_Bm_Num
        /// </summary>
        public int Bed_Bm_Num { get; set; }

        /// <summary>
        /// 床上计算值_Shake_Num
        /// </summary>
        public int Bed_Shake_Num { get; set; }

        /// <summary>
        /// 床上计算值_Hr_Trend
        /// </summary>
        public int Bed_Hr_Trend { get; set; }

        /// <summary>
        /// 床上计算值_Br_Trend
        /// </summary>
        public int Bed_Br_Trend { get; set; }

        /// <summary>
        /// 床上计算值_Bm_Trend
        /// </summary>
        public int Bed_Bm_Trend { get; set; }

        /// <summary>
        /// 床上判断说明
        /// </summary>
        public string Bed_Sleep_Stages_Describe { get; set; }

        /// <summary>
        /// 监测时长
        /// </summary>
        public TimeSpan Model_Time { get; set; }

        /// <summary>
        /// 床上翻身
        /// </summary>
        public List<Bed_Turn_Over> Bed_Turn_Over { get; set; }

        /// <summary>
        /// 床上体动
        /// </summary>
        public List<Bed_Body_Movement> Bed_Body_Movement { get; set; }

        /// <summary>
        /// 床上咳嗽
        /// </summary>
        public List<Bed_Cough> Bed_Cough { get; set; }
        /// <summary>
        /// 床上窦性心动过速
        /// </summary>
        public List<Bed_Sinus_Tachycardia> Bed_Sinus_Tachycardia { get; set; }
        /// <summary>
        /// 床上窦性心动过缓
        /// </summary>
        public List<Bed_Sinus_Bradycardia> Bed_Sinus_Bradycardia { get; set; }

        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrMessage { get; set; }

        /// <summary>
        /// 床垫体机因子
        /// </summary>
        public double Bed_Real_Time_Complex { get; set; }
    }

    /// <summary>
    /// 睡眠分析非实时计算JSON参数
    /// </summary>
    public class SleepParameter_Stop
    {

        /// <summary>
        /// 睡眠分期
        /// </summary>
        public List<int> Sleep_Stages { get; set; }

        /// <summary>
        /// 床上判断分期(临时上传分期)
        /// </summary>
        public List<int> Repaint_Sleep_Stages { get; set; }

        /// <summary>
        /// 是否有床上窦性心动过速
        /// </summary>
        public bool IsFind_Sinus_Tachycardia { get; set; }

        /// <summary>
        /// 是否有床上窦性心动过缓
        /// </summary>
        public bool IsFind_Sinus_Bradycardia { get; set; }

        /// <summary>
        /// 监测期间窦性心动过速情况
        /// </summary>
        public Bed_Sinus_Tachycardia_All Bed_Sinus_Tachycardia_All { get; set; }
        /// <summary>
        /// 床上窦性心动过缓
        /// </summary>
        public Bed_Sinus_Bradycardia_All Bed_Sinus_Bradycardia_All { get; set; }

    }

    /// <summary>
    /// 床上窦性心动过速（一次）
    /// </summary>
    public class Bed_Sinus_Tachycardia
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public TimeSpan Sinus_Tachycardia_Time_Start { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public TimeSpan Sinus_Tachycardia_Time_End { get; set; }

        /// <summary>
        /// 最快心率
        /// </summary>
        public double Sinus_Tachycardia_Hr_Max { get; set; }

        /// <summary>
        /// 最慢心率
        /// </summary>
        public double Sinus_Tachycardia_Hr_Min { get; set; }

        /// <summary>
        /// 平均心率
        /// </summary>
        public double Sinus_Tachycardia_Hr_Ave { get; set; }

        /// <summary>
        /// 次数
        /// </summary>
        public int Sinus_Tachycardia_Num { get; set; }
    }

    /// <summary>
    /// 床上窦性心动过缓（一次）
    /// </summary>
    public class Bed_Sinus_Bradycardia
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public TimeSpan Sinus_Bradycardia_Time_Start { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public TimeSpan Sinus_Bradycardia_Time_End { get; set; }

        /// <summary>
        /// 最快心率
        /// </summary>
        public double Sinus_Bradycardia_Hr_Max { get; set; }

        /// <summary>
        /// 最慢心率
        /// </summary>
        public double Sinus_Bradycardia_Hr_Min { get; set; }

        /// <summary>
        /// 平均心率
        /// </summary>
        public double Sinus_Bradycardia_Hr_Ave { get; set; }

        /// <summary>
        /// 次数
        /// </summary>
        public int Sinus_Bradycardia_Num { get; set; }
    }

    /// <summary>
    /// 床上监测期间窦性心动过速情况 —— 窦性心动过速问题统计参数说明
    /// </summary>
    public class Bed_Sinus_Tachycardia_All
    {
        /// <summary>
        /// 最快心率
        /// </summary>
        public double Sinus_Tachycardia_Hr_Max { get; set; }

        /// <summary>
        /// 最慢心率
        /// </summary>
        public double Sinus_Tachycardia_Hr_Min { get; set; }

        /// <summary>
        /// 平均心率
        /// </summary>
        public double Sinus_Tachycardia_Hr_Ave { get; set; }

        /// <summary>
        /// 次数
        /// </summary>
        public int Sinus_Tachycardia_Num { get; set; }
    }

    /// <summary>
    /// 床上监测期间窦性心动过缓情况 —— 窦性心动过缓问题统计参数说明
    /// </summary>
    public class Bed_Sinus_Bradycardia_All
    {
        /// <summary>
        /// 最快心率
        /// </summary>
        public double Sinus_Bradycardia_Hr_Max { get; set; }

        /// <summary>
        /// 最慢心率
        /// </summary>
        public double Sinus_Bradycardia_Hr_Min { get; set; }

        /// <summary>
        /// 平均心率
        /// </summary>
        public double Sinus_Bradycardia_Hr_Ave { get; set; }

        /// <summary>
        /// 次数
        /// </summary>
        public int Sinus_Bradycardia_Num { get; set; }
    }

    /// <summary>
    /// 床上翻身
    /// </summary>
    public class Bed_Turn_Over
    {
        /// <summary>
        /// 翻身时间
        /// </summary>
        public TimeSpan Turn_Over_Time { get; set; }

        /// <summary>
        /// 翻身计算值
        /// </summary>
        public int Turn_Over_Level { get; set; }
    }

    /// <summary>
    /// 床上体动
    /// </summary>
    public class Bed_Body_Movement
    {
        /// <summary>
        /// 体动时间
        /// </summary>
        public TimeSpan Body_Movement_Time { get; set; }

        /// <summary>
        /// 体动计算值
        /// </summary>
        public int Body_Movement_Level { get; set; }
    }

    /// <summary>
    /// 床上咳嗽事件 参数说明
    /// </summary>
    public class Bed_Cough
    {
        /// <summary>
        /// 咳嗽时间(开始)
        /// </summary>
        public TimeSpan Cough_Time_Start { get; set; }

        /// <summary>
        /// 咳嗽时间(结束)
        /// </summary>
        public TimeSpan Cough_Time_End { get; set; }

        /// <summary>
        /// 咳嗽级别
        /// </summary>
        public int Cough_Level { get; set; }
    }
}
