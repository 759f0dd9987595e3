/*
 * Gives each distinct packed color-and-transparency key a running index in order of first
 * appearance and remembers the last key added, so callers learn when it changes.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Qualelio.Client.Revit.Common.Utils;

namespace Qualelio.Client.Revit.Common.Entities
{
    public class ColorTransparencyLookup : Dictionary<int, int>
    {
        private int _current;

        public ColorTransparencyLookup()
        {
            _current = ColorHelper.ColorTransparencyToInt(ColorHelper.DefaultColor, 0);
        }

        public bool AddColorTransparency(Color color,int shininess, int transparency)
        {
            var param = ColorHelper.ColorTransparencyToInt(color, transparency);
            if (!ContainsKey(param))
            {
                // New keys get the current count, so indices run 0, 1, 2 with no gaps.
                this[param] = Count;
            }
            var isModified = !_current.Equals(param);
            _current = param;
            return isModified;
        }
    }
}
