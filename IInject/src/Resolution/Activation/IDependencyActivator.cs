namespace IInject.Resolution.Activation
{
    /// <summary>
    /// Base Interface for IDependencyActivator implementations
    /// </summary>
    public interface IDependencyActivator<in TDependency>
        where TDependency : IDependency
    {
        T Activate<T>(TDependency dependency);

        object Activate(TDependency dependency);
    }
}
