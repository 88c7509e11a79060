namespace SelreLix.MindBody.Core
{
    /// <summary>
    /// The model a mind-body view model fills with the data it receives.
    /// </summary>
    public interface IMindBodyModel
    {
        bool IsStarted { get; }

        void Start();

        void Stop();

        void Clear();
    }
}
