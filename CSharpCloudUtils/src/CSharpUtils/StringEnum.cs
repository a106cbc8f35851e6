using System;
using System.Reflection;

namespace CSharpUtils
{
    public static class StringEnum
    {
        /// <summary>
        /// Returns the StringValue text of an enum value, or null when its member has none.
        /// </summary>
        public static String GetStringValue(Enum in_value)
        {
            FieldInfo field = in_value.GetType().GetField(in_value.ToString());
            if (field == null)
            {
                return null;
            }
            StringValue attribute = (StringValue)Attribute.GetCustomAttribute(field, typeof(StringValue));
            return (attribute != null) ? attribute.Value : null;
        }
    }
}
