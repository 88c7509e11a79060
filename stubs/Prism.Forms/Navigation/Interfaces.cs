// Stand-in for Prism (Prism.Core / Prism.Forms; not the package itself): the navigation contracts pages and
// view models implement or receive.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public enum NavigationMode
    {
        Back,
        New,
        Forward,
        Refresh
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    public interface IDestructible
    {
        void Destroy();
    }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }

    public class NavigationException : Exception
    {
        public NavigationException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Only navigation by name is declared in this stub; Prism's INavigationService also has
    /// NavigateAsync overloads that take a Uri.
    /// </summary>
    public interface INavigationService
    {
        Task<INavigationResult> GoBackAsync();
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters);
        Task<INavigationResult> NavigateAsync(string name);
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters);
    }

    /// <summary>A service that belongs to one page (the page whose view model received it).</summary>
    public interface IPageAware
    {
        Page Page { get; set; }
    }

    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);
        bool ContainsKey(string key);
        int Count { get; }
        IEnumerable<string> Keys { get; }
        T GetValue<T>(string key);
        IEnumerable<T> GetValues<T>(string key);
        bool TryGetValue<T>(string key, out T value);
        object this[string key] { get; }
    }
}
