/*
 * Two serializable exception types that add nothing beyond the standard constructors, so callers
 * can tell these failures apart by type alone.
 */
using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
    [Serializable]
    public class WFRuntimeNeprovedenoException : Exception
    {
        public WFRuntimeNeprovedenoException()
            : base()
        {
        }

        public WFRuntimeNeprovedenoException(string message)
            :base(message)
        {
        }

        /// <summary>
        /// Deserialization constructor; the base Exception restores message, stack trace and inner
        /// exception.
        /// </summary>
        protected WFRuntimeNeprovedenoException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info,context)
        {
        }
    }

    [Serializable]
    public class WFRuntimeChybaZaBehuException : System.Exception
    {
        public WFRuntimeChybaZaBehuException()
            : base()
        {
        }

        public WFRuntimeChybaZaBehuException(string message)
        : base(message)
        {
        }
        
        /// <summary>
        /// Only this type can wrap a cause, and the original exception stays reachable through
        /// InnerException.
        /// </summary>
        public WFRuntimeChybaZaBehuException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected WFRuntimeChybaZaBehuException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
