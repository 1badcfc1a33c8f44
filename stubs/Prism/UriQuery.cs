// Stand-in for the Prism library, written for this project: the query part of a navigation URI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// Name/value pairs written as "?a=b&amp;c=d" and read back from such a query.
    /// </summary>
    public class UriQuery : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        public UriQuery()
        {
        }

        /// <summary>
        /// Reads a query such as "?a=b&amp;c=d" (the leading '?' is optional).
        /// </summary>
        public UriQuery(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return;
            }
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separator = pair.IndexOf('=');
                string name = separator < 0 ? pair : pair.Substring(0, separator);
                string value = separator < 0 ? string.Empty : pair.Substring(separator + 1);
                Add(Uri.UnescapeDataString(name), Uri.UnescapeDataString(value));
            }
        }

        public void Add(string name, string value)
        {
            _entries.Add(new KeyValuePair<string, string>(name, value));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            if (_entries.Count == 0)
            {
                return string.Empty;
            }
            return "?" + string.Join("&", _entries.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value ?? string.Empty)));
        }
    }
}
