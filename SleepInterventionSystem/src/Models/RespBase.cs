namespace SleepInterventionSystem.Models
{
    /// <summary>
    /// Generic envelope pairing code and msg with a typed data payload.
    /// </summary>
    public class RespBase<T>
    {
        public int code { get; set; }
        public string msg { get; set; }

        public T data { get; set; }
    }
}
