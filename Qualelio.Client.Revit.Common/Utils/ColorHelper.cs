using Autodesk.Revit.DB;

namespace Qualelio.Client.Revit.Common.Utils
{
    public static class ColorHelper
    {
        /// <summary>
        /// The colour used before any other is set.
        /// </summary>
        public static readonly Color DefaultColor = new Color(127, 127, 127);

        /// <summary>
        /// Packs transparency (0 to 100) and the three colour bytes into one key: transparency in
        /// the top byte, then red, green and blue.
        /// </summary>
        public static int ColorTransparencyToInt(Color color, int transparency)
        {
            return (transparency << 24) | (color.Red << 16) | (color.Green << 8) | color.Blue;
        }
    }
}
