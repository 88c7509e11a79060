/*
 * Holds the running score, with change notification through the base class's SetProperty, and a
 * started flag that Start and Stop toggle. Clear zeroes the score but leaves the started flag as
 * it is.
 */
using SelreLix.Core.Mvvm;
using SelreLix.MindBody.Core;

namespace SelreLix.MindBody.CES.Model
{
    public class CESModel : NotifyPropertyChanged, IMindBodyModel
    {
        protected double _score;

        public double Score
        {
            get => _score;
            set => SetProperty(ref _score, value);
        }

        public bool IsStarted { get; protected set; }

        public void Clear()
        {
            Score = 0;
        }

        public void Start()
        {
            IsStarted = true;
        }

        public void Stop()
        {
            IsStarted = false;
        }
    }
}
