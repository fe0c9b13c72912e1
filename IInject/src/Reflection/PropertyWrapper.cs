/*
 * Wraps reflection members behind a small base that exposes a name and a type and forwards
 * hashing and text to the wrapped item; two wrappers are equal when they wrap the same item.
 * Property adds read and write helpers over a PropertyInfo and caches the Method wrappers for its
 * accessors.
 */
using System;
using System.Reflection;

namespace IInject.Reflection
{
    public abstract class ReflectionWrapper<TItem> 
        where TItem : ICustomAttributeProvider
    {
        protected ReflectionWrapper(TItem item)
        {
            WrappedItem = item;
        }

        public abstract string Name { get; }

        public abstract Type Type { get; }

        public TItem WrappedItem { get; private set; }

        public override int GetHashCode()
        {
            // Hashing the wrapped item gives a wrapper the same hash as the member it wraps.
            return WrappedItem.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as ReflectionWrapper<TItem>;
            return other != null && WrappedItem.Equals(other.WrappedItem);
        }

        public override string ToString()
        {
            return WrappedItem.ToString();
        }
    }

    public class Property : ReflectionWrapper<PropertyInfo>
    {
        private Method _getMethod;
        private Method _setMethod;

        public Property(PropertyInfo propertyInfo) : base(propertyInfo) { }
        
        public override string Name
        {
            get
            {
                return WrappedItem.Name;
            }
        }

        public override Type Type
        {
            get
            {
                // Reports the declared property type, not the type of any value stored in it.
                return WrappedItem.PropertyType;
            }
        }

        public bool CanRead
        {
            get
            {
                return WrappedItem.CanRead;
            }
        }

        /// <summary>
        /// Mirrors PropertyInfo.CanWrite, which is false for a property with no set accessor.
        /// </summary>
        public bool CanWrite
        {
            get
            {
                return WrappedItem.CanWrite;
            }
        }

        public virtual Method GetGetMethod()
        {
            return GetGetMethod(false);
        }

        public virtual Method GetGetMethod(bool nonPublic)
        {
            // Builds the accessor wrapper on the first call only; later calls return that same
            // object.
            if (_getMethod == null)
            {
                _getMethod = new Method(WrappedItem.GetGetMethod(nonPublic));
            }
            return _getMethod;
        }

        public virtual Method GetSetMethod()
        {
            return GetSetMethod(false);
        }

        public virtual Method GetSetMethod(bool nonPublic)
        {
            if (_setMethod == null)
            {
                // Caches the setter wrapper the same way as the getter.
                _setMethod = new Method(WrappedItem.GetSetMethod(nonPublic));
            }
            return _setMethod;
        }

        public virtual void SetValue(object component, object propertyValue)
        {
            // Passes a null index, which PropertyInfo uses for properties that are not indexers.
            SetValue(component, propertyValue, null);
        }

        public virtual void SetValue(object component, object propertyValue, object[] index)
        {
            WrappedItem.SetValue(component, propertyValue, index);
        }

        public virtual object GetValue(object component)
        {
            // A null index likewise selects a plain, non-indexed property read.
            return GetValue(component, null);
        }

        public virtual object GetValue(object component, object[] index)
        {
            return WrappedItem.GetValue(component, index);
        }
    }
}
