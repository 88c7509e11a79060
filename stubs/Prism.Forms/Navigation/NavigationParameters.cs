// Stand-in for Prism (Prism.Forms; not the package itself): the parameters a navigation carries, from the
// caller and from the URI's query (repeated keys such as createTab kept in order), plus the navigation mode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Prism.Common;

namespace Prism.Navigation
{
    public class NavigationParameters : INavigationParameters
    {
        readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        internal NavigationMode? Mode { get; set; }

        public NavigationParameters()
        {
        }

        /// <summary>From a query such as "?x=1&y=2" (or "x=1&y=2").</summary>
        public NavigationParameters(string query)
        {
            if (string.IsNullOrWhiteSpace(query))
                return;
            foreach (var pair in UriParsingHelper.GetSegmentQuery(query.Contains("?") ? query : "?" + query))
                Add(pair.Key, pair.Value);
        }

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public int Count => _entries.Count;

        public IEnumerable<string> Keys => _entries.Select(e => e.Key).Distinct().ToList();

        public void Add(string key, object value)
        {
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public bool ContainsKey(string key)
        {
            return _entries.Any(e => e.Key == key);
        }

        public T GetValue<T>(string key)
        {
            foreach (var entry in _entries)
            {
                if (entry.Key != key)
                    continue;
                if (TryConvert(entry.Value, out T value))
                    return value;
                throw new InvalidCastException($"The parameter '{key}' ({entry.Value?.GetType()}) cannot be read as {typeof(T)}.");
            }
            return default(T);
        }

        public IEnumerable<T> GetValues<T>(string key)
        {
            var values = new List<T>();
            foreach (var entry in _entries)
            {
                if (entry.Key == key && TryConvert(entry.Value, out T value))
                    values.Add(value);
            }
            return values;
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var entry in _entries)
            {
                if (entry.Key == key && TryConvert(entry.Value, out value))
                    return true;
            }
            value = default(T);
            return false;
        }

        static bool TryConvert<T>(object source, out T value)
        {
            value = default(T);
            if (source == null)
                return !typeof(T).IsValueType || Nullable.GetUnderlyingType(typeof(T)) != null;
            if (source is T typed)
            {
                value = typed;
                return true;
            }
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (target.IsEnum)
                {
                    value = (T)(source is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, source));
                    return true;
                }
                if (source is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                {
                    value = (T)Convert.ChangeType(source, target, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
            }
            return false;
        }

        /// <summary>A copy of <paramref name="source"/> (may be null) followed by the query pairs, for one page of a navigation.</summary>
        internal static NavigationParameters Create(INavigationParameters source, NavigationMode mode, IEnumerable<KeyValuePair<string, string>> query = null)
        {
            var parameters = new NavigationParameters { Mode = mode };
            if (query != null)
            {
                foreach (var pair in query)
                    parameters.Add(pair.Key, pair.Value);
            }
            if (source != null)
            {
                foreach (var entry in source)
                    parameters.Add(entry.Key, entry.Value);
            }
            return parameters;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class INavigationParametersExtensions
    {
        /// <summary>How the page was reached: New (navigated to) or Back (revealed by going back).</summary>
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters)
        {
            if (parameters is NavigationParameters navigationParameters && navigationParameters.Mode.HasValue)
                return navigationParameters.Mode.Value;
            throw new ArgumentNullException(nameof(parameters), "The parameters were not given by a navigation.");
        }
    }
}
