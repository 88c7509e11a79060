/*
 * Plain data holder for an audio item's title, playback position and duration.
 */
namespace SleepInterventionSystem.Models
{
    public class AudioInfo
    {
        public string Title { get; set; }

        public double Position { get; set; }

        public double Duration { get; set; }
    }
}
