using System;

namespace Cyvora.CLRxLint.Attrs {
    /// <summary>
    /// This is a specialized exception that is thrown when
    /// the load of the types in the attribute fails.  This generally
    /// indicates a mis-configuration of the classpath.
    /// </summary>
    public class CLRxLintTypeLoadError : ApplicationException
    {
        /// <summary>
        /// Internal constructors mean only this assembly can raise this error; outside code can
        /// only catch it.
        /// </summary>
        internal CLRxLintTypeLoadError(String msg) : base(msg)
        {
        }
        internal CLRxLintTypeLoadError(String msg, Exception inner) : base(msg, inner)
        {
        }
    }
}
