using System;

namespace CSharpCloudUtils
{
    /// <summary>
    /// Severity of a log event.
    /// </summary>
    public enum LogEventCategory
    {
        INFORMATION,
        SUCCESS,
        WARNING,
        ERROR
    }

    /// <summary>
    /// The category of a LogEventType member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LogEventTypeCategoryAttribute : Attribute
    {
        private LogEventCategory m_category;

        public LogEventTypeCategoryAttribute(LogEventCategory in_category)
        {
            m_category = in_category;
        }

        public LogEventCategory Category
        {
            get { return m_category; }
        }
    }
}
