/*
 * Tree node for one property to be set on a created instance, holding either a fixed value or a
 * parent type dependency to activate for it.
 */
using System.Reflection;

using IInject.Properties;

using IInject.Registration;

namespace IInject.Resolution
{
    public class PropertyDependency : Dependency<PropertyInfo, PropertyDependency>
    {
        private TypeDependency _parent;
        private object _value;

        public PropertyDependency(PropertyInfo property) : base(DependencyType.Property)
        {
            Dependent = property;
        }

        public PropertyDependency(InjectPropertyContext propertyContext) : this(propertyContext.Property)
        {
            // Copies the configured value; a null value makes the property activator build Parent
            // instead.
            Value = propertyContext.Value;
        }

        public TypeDependency Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        public object Value
        {
            get
            {
                return _value;
            }
            private set
            {
                _value = value;
            }
        }
    }
}
