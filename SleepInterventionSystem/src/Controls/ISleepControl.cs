/*
 * Sleep control contract: Start and Resume return at once, Stop is awaited, and Status reports the
 * current ProcessStatus phase.
 */
using SleepInterventionSystem.Enums;
using System.Threading.Tasks;

namespace SleepInterventionSystem.Controls
{
    public interface ISleepControl
    {
        bool IsStarted { get; }
        ProcessStatus Status { get; }

        void Start();
        Task Stop();
        void Resume();
        void ResumePlayAudio();
    }
}
