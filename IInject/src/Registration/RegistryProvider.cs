/*
 * Declares the registry provider, which lets IRegistry stores be added, fetched by type and
 * removed alongside lookup and registration calls, plus the resolver contracts that turn
 * registrations into dependency trees. IDependencyResolver<TDependency> is covariant, so an
 * ITypeDependencyResolver can be used where a resolver of a more general IDependency type is
 * expected.
 */
using System;
using System.Collections.Generic;
using IInject.Internal;
using IInject.Resolution;

namespace IInject.Registration
{
    public interface IRegistryProvider : IDisposable
    {
        void Clear();

        bool CanResolve(Type type, string key);

        /// <summary>
        /// The key may be null; DefaultDependencyResolver passes null for every unkeyed lookup.
        /// </summary>
        RegistryContext Resolve(Type type, string key);

        IEnumerable<RegistryContext> ResolveAll(Type type);

        void Register(Type FromType, RegistryContext registryContext);

        void RegisterAll(Type fromType, IEnumerable<RegistryContext> contexts);

        TRegistry Get<TRegistry>() where TRegistry : IRegistry;

        void Add<TRegistry>() where TRegistry : IRegistry, new();

        void Add<TRegistry>(TRegistry registry) where TRegistry : IRegistry;

        void Remove<TRegistry>(TRegistry registry) where TRegistry : IRegistry;
    }
}

namespace IInject.Resolution
{
    using IInject.Registration;

    public interface IDependencyResolver
    {
        /// <summary>
        /// Indicates if the specified type can be resolved
        /// </summary>
        bool CanResolve(Type type);
    }

    public interface IDependencyResolver<out TDependency>
        : IDependencyResolver
        where TDependency : IDependency
    {
        TDependency Resolve<T>();
        TDependency Resolve<T>(string key);
        TDependency Resolve(Type type);
        TDependency Resolve(Type type, string key);

        IEnumerable<TDependency> ResolveAll<T>();
        IEnumerable<TDependency> ResolveAll(Type type);

        /// <summary>
        /// Build turns an already found RegistryContext into a dependency, so callers holding a
        /// context can skip the lookup.
        /// </summary>
        TDependency Build(RegistryContext context);
    }

    /// <summary>
    /// Resolves <see cref="TypeDependency"/> trees from the container's registrations
    /// </summary>
    public interface ITypeDependencyResolver : IDependencyResolver<TypeDependency>
    {
    }
}
