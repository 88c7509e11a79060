namespace BRARENEX.XamPlugin.Solution
{
    /// <summary>
    /// What an AudioPlan does when it fires; the planners write 1 to play or change a track and 3 to
    /// set its volume. No planner writes Pause, which takes the number between them.
    /// </summary>
    public enum AudioOperation
    {
        Change = 1,
        Pause = 2,
        Volume = 3
    }
}
