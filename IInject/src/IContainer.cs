/*
 * Defines the container's public surface: reading objects by type and optional string key, and
 * registering types, mappings and instances. Registration has two styles: Map overloads return an
 * IContextBuilder for fluent configuration, while Set and SetAll overloads register directly and
 * return the container so calls can be chained. The container also exposes a registry provider, a
 * type dependency resolver and an activator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IInject.Resolution;
using IInject.Registration;
using IInject.Resolution.Activation;
using System.Linq.Expressions;


namespace IInject
{
    public interface IContainer
    {
        IRegistryProvider Registry { get; }

        ITypeDependencyResolver Resolver { get; }

        ITypeDependencyActivator Activator { get; }

        T Get<T>();
        T Get<T>(string key);
        object Get(Type type);
        object Get(Type type, string key);
        IEnumerable<T> GetAll<T>();
        IEnumerable<object> GetAll(Type type);

        IContextBuilder<T> Map<T>();
        /// <summary>
        /// TTo must be a reference type assignable to TFrom, so the mapped type can stand in
        /// wherever TFrom is requested.
        /// </summary>
        IContextBuilder<TFrom> Map<TFrom, TTo>() where TTo : class, TFrom;
        IContextBuilder Map(Type type);
        IContainer Map<T>(Action<IContextBuilder<T>> registerAction);

        /// <summary>
        /// Set overloads combine an optional key, an optional Scope and either a type or a ready
        /// instance, and each returns the container for chaining.
        /// </summary>
        IContainer Set<T>() where T : class;
        IContainer Set<T>(string key) where T : class;
        IContainer Set<T>(Scope scope) where T : class;
        IContainer Set<T>(string key, Scope scope) where T : class;
        IContainer Set<T>(T instance) where T : class;
        IContainer Set<T>(string key, T instance) where T : class;
        IContainer Set<T>(T instance, Scope scope) where T : class;
        IContainer Set<T>(string key, T instance, Scope scope) where T : class;
        IContainer Set<TFrom, TTo>() where TTo : class, TFrom;
        IContainer Set<TFrom, TTo>(string key) where TTo : class, TFrom;
        IContainer Set<TFrom, TTo>(Scope scope) where TTo : class, TFrom;
        IContainer Set<TFrom, TTo>(string key, Scope scope) where TTo : class, TFrom;

        IContainer SetAll<T>(IEnumerable<T> items);
        IContainer SetAll<T>(Type from, IEnumerable<T> items);
        IContainer SetAll<T>(Action<IEnumerableContextBuilder<T>> registerAction);
        /// <summary>
        /// TTo must derive from or implement TFrom, but unlike Set&lt;TFrom, TTo&gt; it need not be
        /// a reference type.
        /// </summary>
        IContainer SetAll<TFrom, TTo>(IEnumerable<TTo> items) where TTo : TFrom;
        IContainer SetAll<TFrom, TTo>(Action<IEnumerableContextBuilder<TTo>> registerAction);
        /// <summary>
        /// The non-generic overloads match the generic ones in shape, for types known only at run
        /// time.
        /// </summary>
        IContainer Set(Type type);
        IContainer Set(Type type, string key);
        IContainer Set(Type type, Scope scope);
        IContainer Set(Type type, string key, Scope scope);
        IContainer Set(Type type, object instance);
        IContainer Set(Type type, string key, object instance);
        IContainer Set(Type type, object instance, Scope scope);
        IContainer Set(Type type, string key, object instance, Scope scope);
        IContainer Set(Type from, Type to);
        IContainer Set(Type from, Type to, string key);
        IContainer Set(Type from, Type to, Scope scope);
        IContainer Set(Type from, Type to, string key, Scope scope);
    }
}
