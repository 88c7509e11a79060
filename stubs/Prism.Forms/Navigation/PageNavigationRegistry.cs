// Stand-in for Prism (Prism.Forms; not the package itself): the names pages are registered under for navigation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Navigation
{
    public static class PageNavigationRegistry
    {
        static readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();

        public static void Register(string name, Type pageType)
        {
            lock (_pages)
                _pages[name] = pageType;
        }

        public static Type GetPageType(string name)
        {
            lock (_pages)
                return _pages.TryGetValue(name, out var type) ? type : null;
        }

        /// <summary>The name a page type is registered under, else its type name.</summary>
        public static string GetPageName(Type pageType)
        {
            lock (_pages)
                return _pages.FirstOrDefault(p => p.Value == pageType).Key ?? pageType.Name;
        }
    }
}
