/*
 * One scheduled action: at PlanSeconds on a track, apply Operation with the given file and volume.
 */
using BRARENEX.XamPlugin.Downloader;

namespace BRARENEX.XamPlugin.Solution
{
    public class AudioPlan
    {
        public int AudioTrack { get; set; }
        public int PlanSeconds { get; set; }
        public int Operation { get; set; }
        public string FileNameWithExtension { get; set; }
        public double Volume { get; set; }
    }
}
