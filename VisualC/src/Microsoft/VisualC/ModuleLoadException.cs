using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Threading;

namespace Microsoft.VisualC
{
    /// <summary>
    /// An exception thrown wrapping the exception that caused a mixed
    /// native/managed assembly to fail to load.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Text that can be used as the message when a second failure occurs while handling the
        /// first load failure.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message) {}
    }

    /// <summary>
    /// An exception thrown wrapping the exception that caused a mixed
    /// native/managed assembly to fail to load, together with a nested
    /// exception raised while handling that failure.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Format string indicating the following information:
        /// Type of this exception
        /// Message of this exception
        /// ToString() of initial exception
        /// ToString() of subsequent exception
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        /// <summary>
        /// The exception for the additional cleanup action
        /// that was performed.
        /// </summary>
        Exception m_nestedException;

        /// <summary>
        /// The nested exception is read back under the same "NestedException" name and type that
        /// GetObjectData writes. The two must stay in step or deserialization fails.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.NestedException = (Exception) info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public Exception NestedException
        {
            get
            {
                return m_nestedException;
            }
            set
            {
                m_nestedException = value;
            }
        }

        public override string ToString()
        {
            // Missing inner or nested exceptions become empty sections instead of throwing, so the
            // format string always gets four arguments.
            string innerExceptionString = (InnerException != null) ? InnerException.ToString() : string.Empty;
            string nestedExceptionString = (NestedException != null) ? NestedException.ToString() : string.Empty;

            // The output puts the type and message first, then the primary exception, then the
            // nested one, each between start and end markers.
            return string.Format(
                formatString,
                this.GetType(),
                ((Message != null) ? Message : string.Empty),
                innerExceptionString,
                nestedExceptionString);
        }

        /// <summary>
        /// The base data is written first, then the nested exception is added under the name the
        /// serialization constructor expects.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }

    /// <summary>
    /// A class used to track cleanup routines which are run when the
    /// AppDomain unloads or the process exits.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// The singleton instance.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// The thread synchronization object for the singleton.
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// Registers a cleanup handler.
        /// </summary>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // The lock flag is set by Monitor.Enter itself, so the finally block releases the
            // lock only if it was actually taken, even when an asynchronous exception occurs.
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(lockObject, ref lockTaken);
                // Preparing the delegate ahead of time keeps it from needing JIT work later,
                // when it runs during unload inside the constrained region.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        /// <summary>
        /// Creates the singleton instance.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        /// <summary>
        /// Hooks the AppDomain unload and process exit events.
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One handler covers both events, so each registered cleanup can run at both domain
            // unload and process exit.
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// The handler for the AppDomain Unload event of the
        /// single global instance of the ModuleUninitializer
        /// object.
        /// </summary>
        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            // The same lock as AddHandler, so no handler can be pushed while the stack is
            // being walked.
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(lockObject, ref lockTaken);
                // This walks from the top of the stack. An exception thrown by one handler
                // stops the remaining handlers from running.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }
    }
}
