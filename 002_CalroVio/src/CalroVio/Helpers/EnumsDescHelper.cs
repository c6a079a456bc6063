using System;
using System.ComponentModel;
using System.Reflection;
using CalroVio.Enums;

namespace CalroVio.Helpers
{
    /// <summary>Reads the Description captions of enum members, and finds a module by its caption.</summary>
    public class EnumsDescHelper
    {
        /// <summary>The member's Description text, or the member name when it has none.</summary>
        public string GetEnumDescription(Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (attribute != null)
                {
                    return attribute.Description;
                }
            }
            return value.ToString();
        }

        /// <summary>The caption of the module with this code, or string.Empty for a code without one.</summary>
        public string GetFIModuleEnumDescription(int moduleId)
        {
            FieldInfo field = typeof(GALBEVIKModule).GetField(((GALBEVIKModule)moduleId).ToString());
            DescriptionAttribute attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? string.Empty : attribute.Description;
        }

        /// <summary>
        /// The module whose caption equals the text (ignoring case and outer spaces); default(GALBEVIKModule)
        /// (0, no module) when none does.
        /// </summary>
        public GALBEVIKModule GetFIModuleEnumByDescription(string description)
        {
            if (string.IsNullOrWhiteSpace(description))
            {
                return default(GALBEVIKModule);
            }
            foreach (GALBEVIKModule module in Enum.GetValues(typeof(GALBEVIKModule)))
            {
                if (string.Equals(GetEnumDescription(module), description.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return module;
                }
            }
            return default(GALBEVIKModule);
        }
    }
}
