/*
 * Maps the sleep-type and task-mode enums to their Chinese display labels, either for a given
 * value or for the one currently stored in Settings.Instance. The parameterless overloads read the
 * setting and hand it to the value-taking overloads, so each label is written in exactly one
 * switch.
 */
using SleepInterventionSystem.Enums;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// 睡眠类型、任务模式的显示文字
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// 当前设置的睡眠类型的名称
        /// </summary>
        public static string GetSleepTypeString()
        {
            // Goes through the extension overload below, so a label changed there also changes
            // here.
            return Settings.Instance.SleepType.GetSleepTypeString();
        }

        /// <summary>
        /// Declared as an extension, so callers can also write sleepType.GetSleepTypeString().
        /// </summary>
        public static string GetSleepTypeString(this SleepType sleepType)
        {
            switch (sleepType)
            {
                case SleepType.Sleep:
                    return "助眠";
                case SleepType.Monitor:
                    return "睡眠监测";
                case SleepType.Auto:
                    return "智能助眠";
                case SleepType.Refresh:
                    return "提神";
                default:
                    // A value with no case, such as a cast integer, yields an empty string instead
                    // of throwing, so a bound label just shows nothing.
                    return string.Empty;
            }
        }

        /// <summary>
        /// 当前设置的任务模式的名称
        /// </summary>
        public static string GetAudioPlanModeString()
        {
            return GetAudioPlanModeString(Settings.Instance.AudioPlanMode);
        }

        /// <summary>
        /// Unlike the sleep-type version this is not an extension method; the mode is passed as an
        /// ordinary argument.
        /// </summary>
        public static string GetAudioPlanModeString(AudioPlanMode audioPlanMode)
        {
            switch (audioPlanMode)
            {
                case AudioPlanMode.PLHF:
                    return "疲劳恢复";
                case AudioPlanMode.QLZM:
                    return "强力助眠";
                case AudioPlanMode.TSXN:
                    return "提神醒脑";
                case AudioPlanMode.WSXQ:
                    return "午睡小憩";
                case AudioPlanMode.XHTZ:
                    return "醒后调整";
                case AudioPlanMode.YJSM:
                    return "夜间睡眠";
                case AudioPlanMode.ZMTL:
                    return "助眠调理";
                case AudioPlanMode.ZTTZ:
                    return "状态调整";
                default:
                    // Unmatched modes also give an empty label rather than an exception.
                    return string.Empty;
            }
        }
    }
}
