namespace Qualelio.Client.BimLib.Common.Wpf.Utils
{
    public static class BooleanBoxHelper
    {
        private static readonly object True = true;
        private static readonly object False = false;

        /// <summary>
        /// Returns one of two shared boxes, so repeated calls allocate nothing.
        /// </summary>
        public static object BoolBox(bool value)
        {
            return value ? True : False;
        }
    }
}
