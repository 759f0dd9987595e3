using System;

namespace Qualelio.Client.BimLib.Revit.User
{
    /// <summary>
    /// The component has no family file (.rfa or .rvt) to import.
    /// </summary>
    public class ElementNotFamilyException : Exception
    {
    }
}
