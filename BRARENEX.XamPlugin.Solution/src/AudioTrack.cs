namespace BRARENEX.XamPlugin.Solution
{
    /// <summary>
    /// The five tracks of AudioManager; the values are the AudioPlan.AudioTrack numbers the planners
    /// write (1-5).
    /// </summary>
    public enum AudioTrack
    {
        Track1 = 1,
        Track2 = 2,
        Track3 = 3,
        Track4 = 4,
        Track5 = 5
    }
}
