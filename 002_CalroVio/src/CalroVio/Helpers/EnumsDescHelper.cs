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
            DescriptionAttribute attribute = GetDescriptionAttribute(value);
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>The caption of the module with this code, or string.Empty for a code without one.</summary>
        public string GetFIModuleEnumDescription(int moduleId)
        {
            DescriptionAttribute attribute = GetDescriptionAttribute((GALBEVIKModule)moduleId);
            return attribute == null ? string.Empty : attribute.Description;
        }

        /// <summary>The member's Description attribute, or null for a member without one or a value no member has.</summary>
        private static DescriptionAttribute GetDescriptionAttribute(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            return field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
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
