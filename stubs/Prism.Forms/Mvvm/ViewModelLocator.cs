// Stand-in for Prism (Prism.Forms; not the package itself): the attached property that gives a page its view
// model. Setting AutowireViewModel="True" (in XAML or by the navigation service) resolves the view model
// registered for the page's type, else the one named by convention (Views.XPage -> ViewModels.XPageViewModel),
// through the application's container, and sets it as the page's BindingContext.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable)
        {
            return (bool?)bindable.GetValue(AutowireViewModelProperty);
        }

        public static void SetAutowireViewModel(BindableObject bindable, bool? value)
        {
            bindable.SetValue(AutowireViewModelProperty, value);
        }

        static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is bool autowire && autowire)
                ViewModelLocationProvider.AutoWireViewModelChanged(bindable, (view, viewModel) => ((BindableObject)view).BindingContext = viewModel);
        }
    }

    public static class ViewModelLocationProvider
    {
        static readonly Dictionary<string, Type> _viewModels = new Dictionary<string, Type>();
        static Func<object, Type, object> _viewModelFactory = (view, type) => Activator.CreateInstance(type);

        /// <summary>Pairs a view type (its full name) with its view model type.</summary>
        public static void Register(string viewTypeName, Type viewModelType)
        {
            lock (_viewModels)
                _viewModels[viewTypeName] = viewModelType;
        }

        /// <summary>Builds view models from (view, view model type); the application sets one that uses its container.</summary>
        public static void SetDefaultViewModelFactory(Func<object, Type, object> viewModelFactory)
        {
            _viewModelFactory = viewModelFactory;
        }

        public static void AutoWireViewModelChanged(object view, Action<object, object> setDataContextCallback)
        {
            var viewModelType = GetViewModelType(view.GetType());
            if (viewModelType == null)
                return;
            setDataContextCallback(view, _viewModelFactory(view, viewModelType));
        }

        public static Type GetViewModelType(Type viewType)
        {
            lock (_viewModels)
            {
                if (_viewModels.TryGetValue(viewType.ToString(), out var registered))
                    return registered;
            }
            var viewName = viewType.FullName.Replace(".Views.", ".ViewModels.");
            var suffix = viewName.EndsWith("View") ? "Model" : "ViewModel";
            var viewModelName = string.Format(CultureInfo.InvariantCulture, "{0}{1}, {2}", viewName, suffix, viewType.GetTypeInfo().Assembly.FullName);
            return Type.GetType(viewModelName);
        }
    }
}
