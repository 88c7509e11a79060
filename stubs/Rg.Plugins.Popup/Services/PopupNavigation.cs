// Stand-in for the Rg.Plugins.Popup package (not the package itself): keeps the stack of shown popups above
// the application's pages. Showing and closing a popup is written as one line to standard output, as the
// phone would show or hide it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static readonly Lazy<IPopupNavigation> _instance = new Lazy<IPopupNavigation>(() => new PopupNavigationImpl());

        public static IPopupNavigation Instance => _instance.Value;
    }

    internal class PopupNavigationImpl : IPopupNavigation
    {
        readonly List<PopupPage> _stack = new List<PopupPage>();
        readonly object _lock = new object();

        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (_lock) return _stack.ToList(); }
        }

        /// <summary>
        /// In this stub the returned task is already complete, and animate reaches only the event
        /// arguments: the animation's hooks run either way. Rg.Plugins.Popup runs the page's
        /// animation only when animate is true, and its task completes after that animation.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (_lock)
            {
                if (_stack.Contains(page))
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                _stack.Add(page);
            }
            // Shown above the current page: resources and bindings resolve through the application.
            if (page.Parent == null && Application.Current != null)
                page.Parent = Application.Current;
            page.IsPlatformEnabled = true;
            page.Animation?.Preparing(page.Content, page);
            Console.WriteLine("Popup: shown " + Describe(page));
            page.SendAppearing();
            page.Animation?.Appearing(page.Content, page);
            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (_lock)
            {
                page = _stack.LastOrDefault();
            }
            if (page == null)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            return RemovePageAsync(page, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            List<PopupPage> pages;
            lock (_lock)
            {
                pages = _stack.ToList();
            }
            if (pages.Count == 0)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            for (int i = pages.Count - 1; i >= 0; i--)
                await RemovePageAsync(pages[i], animate);
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (_lock)
            {
                if (!_stack.Remove(page))
                    throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
            }
            page.SendDisappearing();
            page.Animation?.Disposing(page.Content, page);
            Console.WriteLine("Popup: closed " + Describe(page));
            if (page.Parent == Application.Current)
                page.Parent = null;
            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            return Task.CompletedTask;
        }

        static string Describe(PopupPage page)
        {
            return string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.GetType().Name + " (" + page.Title + ")";
        }
    }
}
