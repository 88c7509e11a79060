/*
 * Settings contract holding one readable and writable SleepType value for the current mode.
 */
using SleepInterventionSystem.Enums;

namespace SleepInterventionSystem.Helpers
{
    public interface ISleepSettings
    {
        SleepType SleepType { get; set; }
    }
}
