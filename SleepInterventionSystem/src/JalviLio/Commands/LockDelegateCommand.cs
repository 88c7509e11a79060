/*
 * Prism DelegateCommand variants for async work. The Func-based constructors wrap the work through
 * BusyTaskLocker, so execution is skipped and CanExecute is false while any locked task runs. The
 * Task-based constructors only await the given task, without that lock.
 */
using SolsaTor.Core.Common;
using Prism.Commands;
using System;
using System.Threading.Tasks;

namespace JalviLio.Commands
{
    public class LockDelegateCommand : DelegateCommand
    {
        public LockDelegateCommand(Task executeTask, Func<bool> canExecuteMethod) : base(async () => await executeTask, canExecuteMethod)
        {
        }

        public LockDelegateCommand(Task executeTask) : base(async () => await executeTask)
        {
        }

        /// <summary>
        /// CanExecute needs both the caller's condition and a free lock; the caller's check is
        /// evaluated first.
        /// </summary>
        public LockDelegateCommand(Func<Task> func, Func<bool> canExecuteMethod) :
            base(BusyTaskLocker.GetActionWithFunc(func), () => canExecuteMethod() && BusyTaskLocker.AllowRunTask())
        {
        }

        public LockDelegateCommand(Func<Task> func) :
            base(BusyTaskLocker.GetActionWithFunc(func), () => BusyTaskLocker.AllowRunTask())
        {

        }
    }

    public class LockDelegateCommand<T> : DelegateCommand<T>
    {
        public LockDelegateCommand(Func<T, Task> func, Func<T, bool> canExecuteMethod) :
            base(BusyTaskLocker.GetActionWithFunc(func), (t) => canExecuteMethod(t) && BusyTaskLocker.AllowRunTask())
        {

        }

        public LockDelegateCommand(Func<T, Task> func) :
            base(BusyTaskLocker.GetActionWithFunc(func), (t) => BusyTaskLocker.AllowRunTask())
        {

        }
    }
}
