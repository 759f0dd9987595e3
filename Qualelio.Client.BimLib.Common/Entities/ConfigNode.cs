namespace Qualelio.Client.BimLib.Common.Entities
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One node of a stored config: a value and named children.
    /// </summary>
    public class ConfigNode
    {
        public string Value { get; set; }

        public Dictionary<string, ConfigNode> ChildList { get; } = new Dictionary<string, ConfigNode>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gives null for a missing child unless it is created.
        /// </summary>
        public ConfigNode GetChild(string name, bool create)
        {
            if (!ChildList.TryGetValue(name, out var child) && create)
            {
                child = new ConfigNode();
                ChildList[name] = child;
            }

            return child;
        }

        public string GetValueAsString(string defaultValue)
        {
            return Value ?? defaultValue;
        }
    }
}
