/*
 * Connects an HRVViewModel to a FeedbackProcessor so that incoming decoded data produces a running
 * score. Data added here goes to the HRVViewModel, whose update events are forwarded to the
 * processor. Heart-rate updates are always forwarded, so the processor can collect its baseline;
 * HRV and breathing updates are forwarded only once the HRV side reports a base value. Start, Stop
 * and Clear pass on to the base class, the HRVViewModel and the processor.
 */
using SelreLix.Core.Codec;
using SelreLix.MindBody.CES.Model;
using SelreLix.MindBody.CES.Process;
using SelreLix.MindBody.Core;
using SelreLix.MindBody.HRV.ViewModel;

namespace SelreLix.MindBody.CES.ViewModel
{
    public class CESViewModel : DefaultMindBodyViewModelBase<CESModel>
    {
        protected bool _isBreathingValid;

        public FeedbackProcessor FeedbackProcessor { get; protected set; }

        public HRVViewModel HRVViewModel { get; protected set; }

        public CESViewModel(IProcessController processController, bool isBreathingValid = true)
            : base(processController)
        {
            _isBreathingValid = isBreathingValid;
            // The HRVViewModel gets the same controller and breathing flag as the processor, so
            // both agree on whether breathing is used.
            HRVViewModel = new HRVViewModel(processController, isBreathingValid, 10);
            HRVViewModel.HRVDataUpdated += HRVViewModel_HRVDataUpdated;
            HRVViewModel.HeartRateDataUpdated += HRVViewModel_HeartRateDataUpdated;
            HRVViewModel.BreathingDataUpdated += HRVViewModel_BreathingDataUpdated;
            // No difficulty is passed, so this processor always uses Normal; it writes its score
            // into InnerModel.
            FeedbackProcessor = new FeedbackProcessor(InnerModel, isBreathingValid);
        }

        private void HRVViewModel_BreathingDataUpdated(object sender, DataUpdatedEventArgs e)
        {
            if (HRVViewModel.ReplyProcess.HasBaseValue)
            {
                FeedbackProcessor.GetBreathing(HRVViewModel.InnerModel.Breathing, HRVViewModel.InnerModel.BreathingSDDifferent, HRVViewModel.InnerModel.IERate, HRVViewModel.InnerModel.InhalationTime);
            }
        }

        private void HRVViewModel_HeartRateDataUpdated(object sender, DataUpdatedEventArgs e)
        {
            FeedbackProcessor.GetHeartRate(HRVViewModel.InnerModel.HeartRate, HRVViewModel.InnerModel.HeartRateCycle, e.CurrentTime, HRVViewModel.ReplyProcess.HasBaseValue);
        }

        private void HRVViewModel_HRVDataUpdated(object sender, DataUpdatedEventArgs e)
        {
            if (HRVViewModel.ReplyProcess.HasBaseValue)
            {
                FeedbackProcessor.GetHRVData(HRVViewModel.InnerModel.SDNN, HRVViewModel.InnerModel.LFDivideHF);
            }
        }

        protected override bool AddDataInner(IDecodeData data)
        {
            // Notification follows only when the HRV side accepted the data.
            var addResult = HRVViewModel.AddData(data);
            if (addResult)
            {
                NotifyDataReceived(Model);
            }
            return addResult;
        }

        public override void Start()
        {
            // The base starts first and the children after it; Stop reverses this order.
            base.Start();
            HRVViewModel?.Start();
            FeedbackProcessor?.Start();
        }

        public override void Stop()
        {
            HRVViewModel?.Stop();
            FeedbackProcessor?.Stop();
            base.Stop();
        }

        public override void Clear()
        {
            base.Clear();
            HRVViewModel?.Clear();
            FeedbackProcessor?.Clear();
            // FeedbackProcessor.Clear does not reset the score held in its model.
            Model?.Clear();
        }
    }
}
