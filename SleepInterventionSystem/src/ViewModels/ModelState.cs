/*
 * Picker and CountDown modes for view models, implicitly 0 and 1, matching the global ModelState.
 */
namespace SleepInterventionSystem.ViewModels
{
    public enum ModelState
    {
        Picker,
        CountDown
    }
}
