using System;
using System.Security;

namespace Cyvora.CLRxLint.Attrs {
    /// <summary>
    /// This attribute indicates what checked exceptions may be
    /// thrown from a particular method.  If this attribute is not
    /// used, then the CLRxLint assumes that the method does not
    /// throw any checked exceptions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    public class ThrowsAttribute : TypeAttribute
    {
        /// <summary>
        /// Constructor to use when specifying the throwing types
        /// by <code>Type</code> instances.
        /// </summary>
        /// <param name="types">The types of the thrown exceptions.</param>
        public ThrowsAttribute(params Type[] types) : base(types)
        {
        }
        
        /// <summary>
        /// Constructor to use when specifying the throwing types
        /// by <code>Type</code> instances.
        /// </summary>
        /// <param name="type">The types of the thrown exceptions.</param>
        public ThrowsAttribute(Type type) : base(type)
        {
        }

        /// <summary>
        /// Constructor to use when specifying the throwing types
        /// by names.  The names are resolved within the context of
        /// the compiled assembly (i.e, in the assembly being linted).
        /// </summary>
        /// <param name="typeNames">An array of exception names.</param>
        public ThrowsAttribute(params String[] typeNames) : base(typeNames)
        {
        }

        /// <summary>
        /// Constructor to use when specifying the throwing types
        /// by names.  The names are resolved within the context of
        /// the compiled assembly (i.e, in the assembly being linted).
        /// </summary>
        /// <param name="typeName">An exception name.</param>
        public ThrowsAttribute(String typeName) : base(typeName)
        {
        }

    }
}
