using System;
using System.Runtime.Serialization;

namespace Cyvora.CLRxLint.Attrs {
    /// <summary>
    /// This exception is used to allow the Rx compiler to verify
    /// exception handling and requirements.
    /// </summary>
    public class CheckedException : Exception
    {
        public CheckedException()
            : base()
        {
        }
        public CheckedException(String msg)
            : base(msg)
        {
        }
        /// <summary>
        /// Deserialization constructor, needed so instances can be rebuilt from a serialized
        /// stream; it only forwards to the base type.
        /// </summary>
        public CheckedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public CheckedException(String msg, Exception inner)
            : base(msg, inner)
        {
        }
    }
}
