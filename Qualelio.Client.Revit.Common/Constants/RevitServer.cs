/*
 * Holds the prefix that marks a file path as a Revit Server location.
 */
namespace Qualelio.Client.Revit.Common.Constants
{
    public static class RevitServer
    {
        public const string PathPrefix = "RSN://";
    }
}
