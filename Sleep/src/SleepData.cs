using System;
using System.Collections.Generic;
using ESleep.DAL;

namespace Sleep
{
    /// <summary>
    /// 睡眠计算模式（SleepAssessment 构造的 vMode）
    /// </summary>
    public enum Sleep_Mode
    {
        /// <summary>
        /// 仅体动（手环，不分期）
        /// </summary>
        Only_Body = 0,
        /// <summary>
        /// 仅手环
        /// </summary>
        Only_Hand = 1,
        /// <summary>
        /// 仅床垫
        /// </summary>
        Only_Bed = 2,
        /// <summary>
        /// 床垫与手环
        /// </summary>
        Bed_Hand = 3
    }

    /// <summary>
    /// 床垫睡眠阶段
    /// </summary>
    public enum Sleep_Stages
    {
        /// <summary>
        /// 清醒
        /// </summary>
        Awake = 4
    }

    /// <summary>
    /// 手环睡眠阶段
    /// </summary>
    public enum Sleep_Stages_Hand
    {
        /// <summary>
        /// 未入睡（起始阶段，同床垫的清醒）
        /// </summary>
        Unconscious = 4
    }

    /// <summary>
    /// 睡眠过程中事件：每次计算后的结果
    /// </summary>
    public delegate void Sleep_Handle(SleepParameter _return);

    /// <summary>
    /// 停止事件：重新计算后的报告
    /// </summary>
    public delegate void Sleep_Handle_Stop(MattressReportBase _return);

    /// <summary>
    /// 一次输入的数据：手环或床垫
    /// </summary>
    public class SleepData
    {
        public HandData HandData { get; set; }

        public BedData BedData { get; set; }
    }

    /// <summary>
    /// 床垫数据（每秒5个）
    /// </summary>
    public class BedData
    {
        /// <summary>
        /// 心率
        /// </summary>
        public double BedHr { get; set; }

        /// <summary>
        /// 呼吸
        /// </summary>
        public double BedBr { get; set; }

        /// <summary>
        /// 体动
        /// </summary>
        public double BedBm { get; set; }

        /// <summary>
        /// 振动
        /// </summary>
        public double BedShake { get; set; }
    }

    /// <summary>
    /// 手环数据
    /// </summary>
    public class HandData
    {
        public double Lfn { get; set; }

        public List<double> HandHr { get; set; }

        public List<double> BM_New { get; set; }

        public List<double> SaO2 { get; set; }

        public sbyte? Depression { get; set; }

        public sbyte? VisualFatigue { get; set; }

        public sbyte? MentalFatigue { get; set; }
    }

    /// <summary>
    /// 手环5路体动
    /// </summary>
    public class BM
    {
        public double BM1 { get; set; }

        public double BM2 { get; set; }

        public double BM3 { get; set; }

        public double BM4 { get; set; }

        public double BM5 { get; set; }
    }

    /// <summary>
    /// 手部体动状态段：状态和持续时间（秒）
    /// </summary>
    public class HandData1
    {
        public double status { get; set; }

        public double time { get; set; }
    }

    /// <summary>
    /// 呼吸异常在睡眠阶段中的位置：[0] 起始索引，[1] 个数
    /// </summary>
    public class Breath_Warns_Index
    {
        public List<int> _index { get; set; }
    }
}
