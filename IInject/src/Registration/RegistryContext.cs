/*
 * Holds one registration's settings: the requested and concrete types, optional key, Scope, a
 * preset instance, the resolved dependency tree and the properties to inject. Disposing it also
 * disposes the held instance when that instance implements IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using IInject.Resolution;

namespace IInject.Registration
{
    /// <summary>
    /// Represents the settings used to register a type
    /// </summary>
    public class RegistryContext : DisposableObject
    {
        #region Constructor
        public RegistryContext()
        {
            // Properties has a private setter and is filled only here, so callers always get a
            // list to add to.
            this.Properties = new List<InjectPropertyContext>();
        }
        #endregion

        #region Properties
        public string Key
        {
            get;
            set;
        }

        /// <summary>
        /// The type used when searching for types to inject
        /// </summary>
        public Type FromType
        {
            get;
            set;
        }

        /// <summary>
        /// The type used when creating a new instance
        /// </summary>
        public Type ToType
        {
            get;
            set;
        }

        public Scope Scope
        {
            get;
            set;
        }

        public object Instance
        {
            get;
            set;
        }

        public TypeDependency Dependency
        {
            get;
            set;
        }

        public List<InjectPropertyContext> Properties
        {
            get;
            private set;
        }

        public bool IsGenericType
        {
            get
            {
                // Reads ToType, so ToType must be set first; this is true for an open generic such
                // as List<> and false for a closed List<int>.
                return this.ToType.IsGenericTypeDefinition;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The held instance is disposed only when disposing is true; when it is false this
            // override releases nothing.
            if (disposing)
            {
                if (this.Instance != null && this.Instance is IDisposable)
                {
                    ((IDisposable)this.Instance).Dispose();
                }
            }
        }
    }
}
