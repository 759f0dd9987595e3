/*
 * Lists the local, central network, central Revit Server and missing-and-detached file cases.
 */
namespace Qualelio.Client.Revit.Common.Utils
{
    public enum LocalFileMode
    {
        LocalFile,

        CentralNetworkFile,

        CentralRevitServerFile,

        NotExistAndDetached
    }
}
