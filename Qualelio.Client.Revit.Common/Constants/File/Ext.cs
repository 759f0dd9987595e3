/*
 * File extension strings used to name Revit project, family, text, image, JSON, OBJ and material
 * files.
 */
namespace Qualelio.Client.Revit.Common.Constants.File
{
    public static class Ext
    {
        public const string Rvt = ".rvt";
        public const string Rfa = ".rfa";
        public const string Txt = ".txt";
        public const string Jpg = ".jpg";
        public const string Json = ".json";
        public const string Obj = ".obj";
        public const string Mtl = "mtl";
    }
}
