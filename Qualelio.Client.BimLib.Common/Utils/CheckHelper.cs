namespace Qualelio.Client.BimLib.Common.Utils
{
    using System;

    public static class CheckHelper
    {
        /// <summary>
        /// name becomes ParamName of the exception, so pass the argument's own name.
        /// </summary>
        public static void CheckNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
