/*
 * Holds a sleep scheme's audio plan items, its messages, a time value, a code and a msg. The items
 * have the same AudioPlan type that AudioHelper's second DownloadAudioAsync overload accepts.
 */
using System.Collections.Generic;
using BRARENEX.XamPlugin.Solution;

namespace SleepInterventionSystem.Models
{
    public class SleepSchemeResponse
    {
        public List<AudioPlan> scheme { get; set; }

        public int code { get; set; }

        public List<string> scheme_msg { get; set; }

        public int time { get; set; }

        public string msg { get; set; }
    }
}
