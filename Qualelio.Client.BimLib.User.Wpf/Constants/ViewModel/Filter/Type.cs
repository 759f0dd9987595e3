/*
 * Integer codes that tell filter kinds apart.
 */
namespace Qualelio.Client.BimLib.User.Wpf.Constants.ViewModel.Filter
{
    internal static class Type
    {
        public const int Classifier = 0;
        public const int SingleSelectList = 1;
        public const int MultipleSelectList = 2;
        /// <summary>
        /// The value 3 is skipped, so Range is 4.
        /// </summary>
        public const int Range = 4;
    }
}
