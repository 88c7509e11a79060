/*
 * Gives view models Prism's IActiveAware support, so a view model can react when its page becomes
 * active, such as a selected tab. Setting IsActive raises IsActiveChanged and then calls OnActived
 * or OnDeactivated, which subclasses override. The navigation overrides only forward to the base
 * class.
 */
using System;

using Prism.Navigation;
using Prism;

namespace SleepInterventionSystem.ViewModels
{
    public class ActiveAwareViewModelBase : ViewModelBase, IActiveAware
    {
        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set
            {
                // SetProperty returns false for an unchanged value, so assigning the same value
                // again raises no event and calls neither hook. On a change, the event callback
                // runs before the hook.
                if (SetProperty(ref _isActive, value, RaiseIsActiveChanged))
                {
                    if(value)
                    {
                        OnActived();
                    }
                    else
                    {
                        OnDeactivated();
                    }
                }
            }
        }

        public event EventHandler IsActiveChanged;

        public ActiveAwareViewModelBase(INavigationService navigationService) : base(navigationService)
        {
        }

        protected virtual void RaiseIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnActived()
        { }

        protected virtual void OnDeactivated()
        { }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }
    }
}
