using System;
using System.Collections.Generic;
using System.Reflection;

namespace IInject.Resolution
{
    public enum DependencyType
    {
        Type,
        Constructor,
        Property,
        Method,
        Field
    }

    public interface IDependency
    {
        DependencyType DependencyType { get; }
    }

    /// <summary>
    /// Basic resolved dependency
    /// </summary>
    public interface IDependency<TChild> : IDependency
        where TChild : IDependency
    {
        IList<TChild> Dependencies { get; }
    }

    /// <summary>
    /// Basic dependency object
    /// </summary>
    public interface IDependency<TMember, TChild> : IDependency<TChild>, IDependency
        where TMember : MemberInfo
        where TChild : IDependency
    {
        TMember Dependent { get; set; }
    }

    public interface IDependencyBuilder<out TDependency, in TItem>
        where TDependency : IDependency
    {
        TDependency Build(TItem item);
    }

    /// <summary>
    /// Builds a <see cref="TypeDependency"/> from a registry context
    /// </summary>
    public interface ITypeDependencyBuilder : IDependencyBuilder<TypeDependency, IInject.Registration.RegistryContext>
    {
    }

    /// <summary>
    /// A dependency selector helps determine what to use for construction purposes
    /// </summary>
    public interface IDependencySelector<T>
    {
        T Select(TypeDependency type);
    }

    /// <summary>
    /// Selects the constructor used to create a type
    /// </summary>
    public interface IConstructorSelector : IDependencySelector<ConstructorDependency>
    {
    }
}
