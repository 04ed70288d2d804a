/*
 * Static helpers that turn an exception chain into readable text and reduce an address to its
 * scheme, host and port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace zenlaFen.Crm
{
    public class Routins
    {
        public Routins()
        {
        }

        /// <summary>
        /// Walks the InnerException chain, outermost message first, one message per line; ex must
        /// not be null on entry.
        /// </summary>
        public static string GetErrorMessage(Exception ex)
        {
            var messages = new List<string>();
            do
            {
                messages.Add(ex.Message);
                ex = ex.InnerException;
            }
            while (ex is not null);

            return string.Join(Environment.NewLine, messages.ToArray());
        }

        public static string GetFullHostName(string url)
            => GetFullHostName(new Uri(url, UriKind.RelativeOrAbsolute));

        public static string GetFullHostName(Uri uri)
        {
            // A null Uri yields an empty string rather than an exception.
            if (uri is null)
            {
                return string.Empty;
            }

            string fullHostName = string.Empty;

            var targetUri = uri;
            // Path, query and fragment are dropped and the port is always written, so an https
            // address on the default port ends in :443.
            fullHostName = string.Format("{0}{1}{2}:{3}", targetUri.Scheme, Uri.SchemeDelimiter, targetUri.Host, targetUri.Port);

            return fullHostName;
        }
    }
}
