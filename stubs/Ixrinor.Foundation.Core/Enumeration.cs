// Replacement for the outside foundation library Ixrinor.Foundation.Core (not available here):
// the string value of an enum field, as the model and the endpoints read it.
using System;
using System.Reflection;

namespace Ixrinor.Foundation.Core.Enumeration
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    public static class EnumerationExtensions
    {
        /// <summary>The text of the field's StringValueAttribute, or null where it has none.</summary>
        public static string GetStringValue(this Enum value)
        {
            if (value == null)
                return null;
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = field == null ? null : field.GetCustomAttribute<StringValueAttribute>();
            return attribute == null ? null : attribute.Value;
        }
    }
}
