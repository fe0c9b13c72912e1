/*
 * Sets property dependencies on a created component and forwards whole type activations to the
 * type activator it was given.
 */
namespace IInject.Resolution.Activation
{
    public class PropertyDependencyActivator : IPropertyDependencyActivator
    {
        public PropertyDependencyActivator(ITypeDependencyActivator typeActivator)
        {
            TypeActivator = typeActivator;
        }

        protected ITypeDependencyActivator TypeActivator { get; set; }

        public void Activate(PropertyDependency dependency, object component)
        {
            var value = dependency.Value;
            // A configured value wins; otherwise the Parent type dependency is activated and its
            // result is assigned.
            if (value == null)
            {
                value = this.Activate(dependency.Parent);
            }
            // A null index sets an ordinary, non-indexed property.
            dependency.Dependent.SetValue(component, value, null);
        }

        public T Activate<T>(TypeDependency dependency)
        {
            return TypeActivator.Activate<T>(dependency);
        }

        public object Activate(TypeDependency dependency)
        {
            return TypeActivator.Activate(dependency);
        }
    }
}
