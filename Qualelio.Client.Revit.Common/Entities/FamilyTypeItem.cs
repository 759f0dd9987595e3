/*
 * Holds one family type's name and its parameters; the getter replaces a null list with a new
 * empty one, so it never returns null.
 */
using System.Collections.Generic;

namespace Qualelio.Client.Revit.Common.Entities
{
    public class FamilyTypeItem
    {
        private IList<FamilyParameter> _parameterList;

        public string Name { get; set; }

        public IList<FamilyParameter> ParameterList
        {
            get { return _parameterList ?? (_parameterList = new List<FamilyParameter>()); }
            set { _parameterList = value; }
        }
    }
}
