/*
 * Two shape kinds, Line and Circle, with implicit values 0 and 1.
 */
namespace SleepInterventionSystem.Models
{
    public enum ShapeEnum
    {
        Line,
        Circle
    }
}
