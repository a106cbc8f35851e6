using System;

namespace CSharpUtils
{
    /// <summary>
    /// The text of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValue : Attribute
    {
        private String m_value;

        public StringValue(String in_value)
        {
            m_value = in_value;
        }

        public String Value
        {
            get { return m_value; }
        }
    }
}
