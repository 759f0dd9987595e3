namespace Qualelio.Client.BimLib.Common.Utils
{
    using System;

    public static class UriHelper
    {
        private const string SchemeDelimiter = "://";
        private const string DefaultScheme = "http://";

        /// <summary>
        /// A bare host or host:port gets http://; an address with a scheme stays as it is.
        /// </summary>
        public static string CreateUrlByServerAddress(string address)
        {
            return address.IndexOf(SchemeDelimiter, StringComparison.Ordinal) < 0 ? DefaultScheme + address : address;
        }
    }
}
