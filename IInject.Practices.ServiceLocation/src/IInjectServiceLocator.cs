/*
 * Adapts an IContainer to the Common Service Locator base class, whose public GetInstance and
 * GetAllInstances methods call the two overrides here. The Try methods call those public methods
 * and catch ActivationException. On a failed lookup they return false and set the output to an
 * empty sequence, null or default, so callers can check for a service without handling exceptions.
 * The generic single-instance Try overloads all lead to the Type-based TryGetInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IInject;
using Microsoft.Practices.ServiceLocation;

namespace IInject.Practices.ServiceLocation
{
    public class IInjectServiceLocator : ServiceLocatorImplBase
    {
        /// <summary>
        /// Set once in the constructor and used for every lookup. Null is not checked here.
        /// </summary>
        private readonly IContainer _container;

        public IInjectServiceLocator( IContainer container )
        {
            _container = container;
        }

        protected override IEnumerable<object> DoGetAllInstances( Type serviceType )
        {
            return _container.GetAll( serviceType );
        }

        protected override object DoGetInstance( Type serviceType, string key )
        {
            return _container.Get( serviceType, key );
        }

        public bool TryGetAllInstances<T>( out IEnumerable<T> values )
        {
            try
            {
                values = GetAllInstances<T>( );
                return true;
            }
            catch ( global::Microsoft.Practices.ServiceLocation.ActivationException )
            {
                // An empty sequence rather than null, so callers can enumerate values even when
                // false is returned.
                values = Enumerable.Empty<T>();
                return false;
            }
        }

        public bool TryGetAllInstances( Type serviceType, out IEnumerable<object> values )
        {
            try
            {
                values = GetAllInstances( serviceType );
                return true;
            }
            catch ( global::Microsoft.Practices.ServiceLocation.ActivationException )
            {
                values = Enumerable.Empty<object>();
                return false;
            }
        }

        public bool TryGetInstance<T>( out T value )
        {
            // Passes a null key, which reaches the container's Get unchanged.
            return TryGetInstance<T>( null, out value );
        }

        public bool TryGetInstance<T>( string key, out T value )
        {
            object val = null;
            if ( TryGetInstance( typeof ( T ), key, out val ) )
            {
                // Casts the located object to T; the lookup itself has already succeeded at this
                // point.
                value = ( T ) val;
                return true;
            }
            value = default(T);
            return false;
        }

        public bool TryGetInstance( Type serviceType, string key, out object value )
        {
            try
            {
                value = GetInstance( serviceType, key );
                return true;
            }
            catch ( global::Microsoft.Practices.ServiceLocation.ActivationException )
            {
                // Only ActivationException is caught here; exceptions of any other type still
                // reach the caller.
                value = null;
                return false;
            }
        }
    }
}
