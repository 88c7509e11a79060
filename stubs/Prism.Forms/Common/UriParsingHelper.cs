// Stand-in for Prism (Prism.Forms; not the package itself): splitting a navigation URI such as
// "/A/B?x=1&createTab=C&createTab=D" into its page segments and their query parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Common
{
    public static class UriParsingHelper
    {
        /// <summary>True for "/A/B": the navigation replaces the application's main page.</summary>
        public static bool IsAbsolute(string uri)
        {
            return uri.StartsWith("/", StringComparison.Ordinal);
        }

        /// <summary>The segments of the path, each "Name" or "Name?query".</summary>
        public static List<string> GetUriSegments(string uri)
        {
            return uri.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.Trim().Length > 0).ToList();
        }

        public static string GetSegmentName(string segment)
        {
            var index = segment.IndexOf('?');
            return (index < 0 ? segment : segment.Substring(0, index)).Trim();
        }

        /// <summary>The query of a segment as (key, value) pairs, in order, repeated keys kept.</summary>
        public static List<KeyValuePair<string, string>> GetSegmentQuery(string segment)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            var index = segment.IndexOf('?');
            if (index < 0)
                return pairs;
            foreach (var part in segment.Substring(index + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var eq = part.IndexOf('=');
                var key = eq < 0 ? part : part.Substring(0, eq);
                var value = eq < 0 ? string.Empty : part.Substring(eq + 1);
                pairs.Add(new KeyValuePair<string, string>(Uri.UnescapeDataString(key), Uri.UnescapeDataString(value.Replace('+', ' '))));
            }
            return pairs;
        }
    }
}
