/*
 * Holds the sleep audio list as one unparsed string; the class is internal to its assembly.
 */
using BRARENEX.XamPlugin.Solution;
using SelreLix.Core.IO;
using SelreLix.Xamarin;
using Newtonsoft.Json;
using SQLite;

namespace SleepInterventionSystem.Models
{
    class GetSleepAudioResp
    {
        public string list { get; set; }
    }
}
