/*
 * Contract with one GetImei method that returns the device identifier as a string.
 */
namespace SleepInterventionSystem.Services
{
    public interface IImeiService
    {
        string GetImei();
    }
}
