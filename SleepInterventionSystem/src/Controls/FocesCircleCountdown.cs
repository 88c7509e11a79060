namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// 专注页面的倒计时圆环，与 CircleCountdown 相同
    /// </summary>
    public class FocesCircleCountdown : CircleCountdown
    {
    }
}
