/*
 * Activator interfaces, where the property activator adds a call that sets one property dependency
 * on an existing component.
 */
namespace IInject.Resolution.Activation
{
    public interface IContainerActivator : IDependencyActivator<TypeDependency>
    {
    }

    public interface IPropertyDependencyActivator : ITypeDependencyActivator
    {
        void Activate(PropertyDependency dependency, object component);
    }

    public interface ITypeDependencyActivator : IDependencyActivator<TypeDependency>
    {
    }
}
