/*
 * Carries one parameter's name, value, storage type name, shared and instance flags and GUID.
 */
using System;

namespace Qualelio.Client.Revit.Common.Entities
{
    public class FamilyParameter : ICloneable
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public string StorageType { get; set; }

        public bool IsShared { get; set; }

        public bool IsInstance { get; set; }
        
        public Guid Guid { get; set; }

        public object Clone()
        {
            // The copy is shallow: Value is shared until it is reassigned.
            return this.MemberwiseClone();
        }
    }
}
