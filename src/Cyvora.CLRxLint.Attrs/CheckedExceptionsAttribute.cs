using System;
using System.Reflection;
using System.Security;

namespace Cyvora.CLRxLint.Attrs {
    /// <summary>
    /// This attribute is applied to assemblies to list the
    /// exception types that are treated as checked exceptions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true, Inherited=false)]
    public class CheckedExceptionsAttribute : TypeAttribute
    {
        /// <summary>
        /// Constructor using type names which resolve types in the context
        /// of the assembly being compiled or the types are resolved
        /// from the underlying system.  The <code>ThrowsAttribute</code>
        /// class can be used to make assumptions less strict.
        /// </summary>
        /// <param name="typeNames">An array of exception names.</param>
        public CheckedExceptionsAttribute(params String[] typeNames) : base(typeNames)
        {
        }

        /// <summary>
        /// Constructor using type names which resolve types in the context
        /// of the assembly being compiled or the types are resolved
        /// from the underlying system.  The <code>ThrowsAttribute</code>
        /// class can be used to make assumptions less strict.
        /// </summary>
        /// <param name="typeName">An exception name.</param>
        public CheckedExceptionsAttribute(String typeName) : base(typeName)
        {
        }

        /// <summary>
        /// Constructor using type instances.
        /// </summary>
        /// <param name="type">An exception type.</param>
        public CheckedExceptionsAttribute(Type type) : base(type)
        {
        }

        /// <summary>
        /// Constructor using type instances.
        /// </summary>
        /// <param name="types">An array of exception types.</param>
        public CheckedExceptionsAttribute(params Type[] types) : base(types)
        {
        }
    }
}
