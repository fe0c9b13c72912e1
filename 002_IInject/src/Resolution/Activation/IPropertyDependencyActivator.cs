namespace IInject.Resolution.Activation
{
    public interface IPropertyDependencyActivator : ITypeDependencyActivator, IDependencyActivator<TypeDependency>
    {
        void Activate(PropertyDependency dependency, object component);
    }
}
