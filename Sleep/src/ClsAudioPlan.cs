/*
 * Value type grouping a track number, planned seconds, an operation code, a file name and volume.
 */
using System;

namespace Sleep
{
    public struct ClsAudioPlan
    {
        public int AudioTrack { get; set; }
        public int PlanSeconds { get; set; }
        public int Operation { get; set; }

        public string FileNameWithExtension { get; set; }
        public Double Volume { get; set; }
    }
}
