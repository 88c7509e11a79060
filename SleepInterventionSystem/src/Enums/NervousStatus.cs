namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// 自主神经状态
    /// </summary>
    public enum NervousStatus
    {
        /// <summary>
        /// 副交感
        /// </summary>
        Parasympathy,

        /// <summary>
        /// 平衡
        /// </summary>
        Balance,

        /// <summary>
        /// 交感
        /// </summary>
        Sympathy
    }
}
