/*
 * Lists six touch phases, from Entered to Cancelled, plus the matching touch event handler
 * delegate.
 */
namespace SleepInterventionSystem.Effects
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }

    public delegate void TouchActionEventHanlder(object sender, TouchActionEventArgs args);
}
