/*
 * Gates decoded data on IsStarted and hands the parsing to a subclass through AddDataInner. Start
 * and Stop flip the flag before forwarding to the model, and Clear only clears the model. The
 * ProcessController is stored for subclasses and not driven here.
 */
using System;
using SelreLix.Core.Codec;

namespace SelreLix.MindBody.Core
{
    /// <summary>
    /// Holds one model and passes decoded data to AddDataInner while started. Data added before
    /// Start or after Stop is refused.
    /// </summary>
    public abstract class DefaultMindBodyViewModelBase<TModel> where TModel : IMindBodyModel, new()
    {
        protected DefaultMindBodyViewModelBase()
            : this(null)
        {
        }

        protected DefaultMindBodyViewModelBase(IProcessController processController)
        {
            ProcessController = processController;
            InnerModel = new TModel();
        }

        public IProcessController ProcessController { get; protected set; }

        public TModel InnerModel { get; protected set; }

        public TModel Model => InnerModel;

        public bool IsStarted { get; protected set; }

        /// <summary>
        /// Raised by NotifyDataReceived with the model as sender.
        /// </summary>
        public event EventHandler DataReceived;

        /// <summary>
        /// False for null data or when not started; otherwise whatever AddDataInner returns.
        /// </summary>
        public bool AddData(IDecodeData data)
        {
            if (!IsStarted || data == null)
            {
                return false;
            }
            return AddDataInner(data);
        }

        protected abstract bool AddDataInner(IDecodeData data);

        protected void NotifyDataReceived(TModel model)
        {
            // The sender is the model passed in, not this view model.
            DataReceived?.Invoke(model, EventArgs.Empty);
        }

        public virtual void Start()
        {
            IsStarted = true;
            InnerModel?.Start();
        }

        public virtual void Stop()
        {
            IsStarted = false;
            InnerModel?.Stop();
        }

        public virtual void Clear()
        {
            InnerModel?.Clear();
        }
    }
}
