/*
 * Declares creating a preview image file from a source file, returning a success flag.
 */
namespace Qualelio.Client.Revit.Common.Services
{
    public interface IPreviewImageService
    {
        bool CreatePreviewBitmap(string srcFilePath, string imageFilePath);
    }
}
