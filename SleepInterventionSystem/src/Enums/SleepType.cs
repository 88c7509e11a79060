/*
 * Sleep modes numbered 1 to 4, with None set to 0xFF outside that range.
 */
namespace SleepInterventionSystem.Enums
{
    public enum SleepType
    {
        //睡眠
        Sleep = 1,

        //监测
        Monitor = 2,

        //自动
        Auto = 3,

        //刷新
        Refresh = 4,

        None = 0xFF
    }
}
