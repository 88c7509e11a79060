/*
 * Player states numbered from 1, so Started is 2 and IsStoped is 8.
 */
namespace SleepInterventionSystem.Enums
{
    public enum PlayPlayerStatus
    {
        Playing = 1,
        Started,
        Stoped,
        HavenotStarted,
        IsStarting,
        IsStarted,
        IsStoping,
        IsStoped
    }
}
