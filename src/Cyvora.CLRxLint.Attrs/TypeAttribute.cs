using System;
using System.Reflection;
using System.Security;

namespace Cyvora.CLRxLint.Attrs {
    /// <summary>
    /// Base for attributes which have a list of type names.  The
    /// type names can either be references to the types directly
    /// (i.e, a list of <code>Type</code> values) or a list of
    /// names.  Types names are resolved against a particular
    /// assembly or assemblies.  It is the responsibility of the
    /// Lint tool to resolve the types prior to calling the
    /// <code>Count</code> and indexer properties.  If the attribute
    /// is instantiated with type instances, the Types do not
    /// need to be loaded.
    /// </summary>
    public abstract class TypeAttribute : System.Attribute
    {
        /// <summary>
        /// Always set by either constructor; its length defines Count even before the types are
        /// resolved.
        /// </summary>
        private string[] typeNames;
        /// <summary>
        /// Stays null until resolved when built from names; the indexer and LoadTypes both use null
        /// to mean "not loaded yet".
        /// </summary>
        private Type[] types;

        /// <summary>
        /// Constructor for the types as <code>Type</code> instances.
        /// This constructor should only be called by the attribute
        /// instances.  Types constructed with this constructor do
        /// not need to call <code>LoadTypes</code> before getting the
        /// <code>Count</code> or indexing for types.
        /// </summary>
        /// <param name="types">The list of types.  Values, must not
        /// be null.</param>
        protected TypeAttribute(params Type[] types)
        {
            this.types = types;
            // Names are captured from FullName so Count and typeNames agree in both construction
            // modes; a null element throws here.
            typeNames = new String[types.Length];
            for (int i = 0; i < typeNames.Length; ++i) {
                typeNames[i] = types[i].FullName;
            }
        }

        /// <summary>
        /// Constructor for type names (as strings).  Eventually
        /// something needs to call <code>LoadTypes</code> to the
        /// names to types.  The <code>LoadTypes</code> must not be
        /// called more than once.
        /// </summary>
        /// <param name="typeNames">The list of type names.
        /// Values must not be null.</param>
        protected TypeAttribute(params String[] typeNames)
        {
            this.typeNames = typeNames;
        }

        /// <summary>
        /// Loads the type names to types in the given assembly.  This
        /// method should only be called when the types where specified
        /// as a list of names (via the attribute constructors).  It 
        /// should not be called if a list of types were used.
        /// </summary>
        /// <param name="asm">The assembly used to lookup the types.
        /// The type lookup will fallback to the system types registry
        /// if the type is not found in the given assembly.  Must not
        /// be null.</param>
        public void LoadTypes(Assembly asm)
        {
            // A second call, or a call on an attribute built from types, does nothing because
            // types is already set. It is set only once every name has loaded, so a failed call
            // leaves the attribute unloaded.
            if (types == null) {
                Type[] loaded = new Type[typeNames.Length];
                for (int i = 0; i < loaded.Length; ++i) {
                    // A null name is rejected before lookup rather than passed to GetType.
                    if (typeNames[i] == null) {
                        throw new CLRxLintTypeLoadError("Type is null.");
                    }
                    try {
                        // Lookup is case-sensitive and returns null instead of throwing, so the
                        // fallback below can run.
                        loaded[i] = asm.GetType(typeNames[i], false, false);
                        if (loaded[i] == null) {
                            // Falls back to the calling context, which finds names in mscorlib or
                            // assembly-qualified names.
                            loaded[i] = Type.GetType(typeNames[i], false, false);
                        }
                        if (loaded[i] == null) {
                            throw new CLRxLintTypeLoadError("Type cannot be found: " + typeNames[i]);
                        }
                        // Only exception types are allowed; for example, a name that resolves to
                        // System.String is refused here.
                        if (!typeof(Exception).IsAssignableFrom(loaded[i])) {
                            throw new CLRxLintTypeLoadError("Type is not an exception: " + loaded[i]);
                        }
                    } catch (ReflectionTypeLoadException ex) {
                        throw new CLRxLintTypeLoadError("Type load failed for: " + typeNames[i], ex);
                    } catch (SecurityException ex) {
                        throw new CLRxLintTypeLoadError("Insufficient security to load: " + typeNames[i], ex);
                    } catch (TargetInvocationException ex) {
                        throw new CLRxLintTypeLoadError("Failed to instantiate type: " + typeNames[i], ex);
                    }
                }
                types = loaded;
            }
        }

        /// <summary>
        /// Gets the count of types.  This is the number of names in
        /// the case where the attribute was constructed with
        /// type names or the number of types if constructed
        /// with type instances.
        /// </summary>
        public int Count
        {
            // Uses typeNames rather than types, so Count is valid before LoadTypes runs.
            get { return typeNames.Length; }
        }

        /// <summary>
        /// Access to a specific type.  This access is only valid
        /// after loading the types if names were used.  If
        /// constructed with types then the types are in the list
        /// immediately.
        /// </summary>
        /// <param name="i">The index to access.</param>
        /// <returns>The <code>Type</code> value at the specified
        /// index.</returns>
        /// <exception cref="System.InvalidOperationException">
        /// If this method is invoked before the types are loaded.
        /// </exception>
        public Type this[int i]
        {
            get 
            {
                // When built from names, this throws until LoadTypes has succeeded. An
                // out-of-range index still throws from the array access.
                if (types == null) {
                    throw new InvalidOperationException("Types must be loaded before their can be accessed.");
                }
                return types[i]; 
            }
        }
    }
}
