/*
 * Two band kinds, Head and Wrist, with implicit values 0 and 1.
 */
namespace SleepInterventionSystem.Enums
{
    public enum SleepBandType
    {
        Head,  //头带
        Wrist  //腕带
    }
}
