/*
 * Four states a day can be in: completed, not completed, current, or locked.
 */
using Acr.UserDialogs;

namespace SleepInterventionSystem.ViewModels
{
    public enum DayState
    {
        Completed,
        NotCompleted,
        Current,
        Lock
    }
}
