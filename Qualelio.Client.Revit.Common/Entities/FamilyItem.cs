/*
 * Holds one family's name, category, family-level parameters and types. Both list getters create
 * an empty list when the field is null, so they never return null, even after null is assigned.
 */
using System.Collections.Generic;

namespace Qualelio.Client.Revit.Common.Entities
{
    public class FamilyItem
    {
        private IList<FamilyParameter> _parameterList;
        private IList<FamilyTypeItem> _typeList;

        public string Name { get; set; }

        public string Category { get; set; }

        public IList<FamilyParameter> ParameterList
        {
            get { return _parameterList ?? (_parameterList = new List<FamilyParameter>()); }
            set { _parameterList = value; }
        }

        public IList<FamilyTypeItem> TypeList
        {
            get { return _typeList ?? (_typeList = new List<FamilyTypeItem>()); }
            set { _typeList = value; }
        }
    }
}
