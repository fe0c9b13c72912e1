using System;
using System.Collections.Generic;
using IInject.Internal;
using IInject.Registration;
using IInject.Resolution;
using IInject.Resolution.Activation;

namespace IInject
{
	/// <summary>
	///   Provides an implementation of <see cref="IInject.IContainer" />.
	/// </summary>
	public class Container : DisposableObject, IContainer
	{
		private IRegistryProvider _registryProvider;
		private ITypeDependencyActivator _dependencyActivator;
		private ITypeDependencyResolver _dependencyResolver;

		/// <summary>
		///   Initializes a new instance of the <see cref="Container" /> class.
		/// </summary>
		public Container()
		{
			ContainerInitializer.Initialize(this);
		}

		/// <summary>
		///   Gets or sets the registry provider.
		/// </summary>
		/// <value> The registry provider. </value>
		public IRegistryProvider Registry
		{
			get
			{
				if(_registryProvider == null)
				{
					_registryProvider = GetRegistryProvider();
				}
				return _registryProvider;
			}
			set { _registryProvider = value; }
		}

		/// <summary>
		///   Gets or sets the activator.
		/// </summary>
		/// <value> The dependency activator. </value>
		public ITypeDependencyActivator Activator
		{
			get
			{
				if(_dependencyActivator == null)
				{
					_dependencyActivator = GetDependencyActivator();
				}
				return _dependencyActivator;
			}
			set { _dependencyActivator = value; }
		}

		/// <summary>
		///   Gets or sets the <see cref="IInject.Resolution.ITypeDependencyResolver" />
		/// </summary>
		/// <value> The resolver. </value>
		public ITypeDependencyResolver Resolver
		{
			get
			{
				if(_dependencyResolver == null)
				{
					_dependencyResolver = GetDependencyResolver();
				}
				return _dependencyResolver;
			}
			set { _dependencyResolver = value; }
		}

		/// <summary>
		///   Gets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <returns> </returns>
		public virtual object Get(Type type)
		{
			var dependency = Resolver.Resolve(type, null);
			return Activator.Activate(dependency);
		}

		/// <summary>
		///   Gets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="key"> The key. </param>
		/// <returns> </returns>
		public virtual object Get(Type type, string key)
		{
			var dependency = Resolver.Resolve(type, key);
			return Activator.Activate(dependency);
		}

		/// <summary>
		///   Gets the of the specified type.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <returns> </returns>
		public virtual T Get<T>()
		{
			return (T)Get(typeof(T), null);
		}

		/// <summary>
		///   Gets the specified key.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="key"> The key. </param>
		/// <returns> </returns>
		public virtual T Get<T>(string key)
		{
			return (T)Get(typeof(T), key);
		}

		/// <summary>
		///   Gets all implementation of the specified type.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <returns> </returns>
		public virtual IEnumerable<T> GetAll<T>()
		{
			var list = new List<T>();
			var dependencies = Resolver.ResolveAll(typeof(T));

			foreach (var dependency in dependencies)
			{
				var instance = (T) Activator.Activate(dependency);
				list.Add(instance);
			}

			return list;
		}

		/// <summary>
		///   Gets all implementation of the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <returns> </returns>
		public virtual IEnumerable<object> GetAll(Type type)
		{
			var list = new List<object>();
			var dependencies = Resolver.ResolveAll(type);

			foreach (var dependency in dependencies)
			{
				var instance = Activator.Activate(dependency);
				list.Add(instance);
			}

			return list;
		}

		/// <summary>
		///   Maps a type to an implementation using the returned <see
		///    cref="IInject.Registration.IContextBuilder{T}" />
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <returns> </returns>
		public virtual IContextBuilder<T> Map<T>()
		{
			return new GenericContextBuilder<T>(this);
		}

		public virtual IContainer Map<T>(Action<IContextBuilder<T>> registerAction)
		{
			using (var builder = Map<T>())
			{
				registerAction(builder);
				return builder.Apply();
			}
		}

		/// <summary>
		///   Maps a specified type to an implementation.
		/// </summary>
		/// <typeparam name="TFrom"> </typeparam>
		/// <typeparam name="TTo"> </typeparam>
		/// <returns> </returns>
		public virtual IContextBuilder<TFrom> Map<TFrom, TTo>()
			where TTo : class, TFrom
		{
			return new GenericContextBuilder<TFrom>(this)
								 .To<TTo>();
		}

		/// <summary>
		///   Maps the specified type for registration in the container.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <returns> </returns>
		public virtual IContextBuilder Map(Type type)
		{
			return new DefaultContextBuilder(type, this);
		}

		/// <summary>
		///   Registers this instance.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <returns> </returns>
		public virtual IContainer Set<T>() where T : class
		{
			return Set(typeof(T), null, null, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified key.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="key"> The key. </param>
		/// <returns> </returns>
		public virtual IContainer Set<T>(string key) where T : class
		{
			return Set(typeof(T), key, null, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified scope.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set<T>(Scope scope) where T : class
		{
			return Set(typeof(T), null, null, scope);
		}

		/// <summary>
		///   Sets the specified key.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="key"> The key. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set<T>(string key, Scope scope) where T : class
		{
			return Set(typeof(T), key, null, scope);
		}

		/// <summary>
		///   Sets the specified instance.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="instance"> The instance. </param>
		/// <returns> </returns>
		public virtual IContainer Set<T>(T instance) where T : class
		{
			return Set(typeof(T), null, instance, Scope.Singleton);
		}

		/// <summary>
		///   Sets the specified key.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="key"> The key. </param>
		/// <param name="instance"> The instance. </param>
		/// <returns> </returns>
		public virtual IContainer Set<T>(string key, T instance) where T : class
		{
			return Set(typeof(T), key, instance, Scope.Singleton);
		}

		/// <summary>
		///   Sets the specified instance.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="instance"> The instance. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set<T>(T instance, Scope scope) where T : class
		{
			return Set(typeof(T), null, instance, scope);
		}

		/// <summary>
		///   Sets the specified key.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="key"> The key. </param>
		/// <param name="instance"> The instance. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set<T>(string key, T instance, Scope scope) where T : class
		{
			return Set(typeof(T), key, instance, scope);
		}

		/// <summary>
		///   Sets the specified for type registration.
		/// </summary>
		/// <typeparam name="TFrom"> </typeparam>
		/// <typeparam name="TTo"> </typeparam>
		/// <returns> </returns>
		public virtual IContainer Set<TFrom, TTo>() where TTo : class, TFrom
		{
			return Set(typeof(TFrom), typeof(TTo), null, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified key.
		/// </summary>
		/// <typeparam name="TFrom"> </typeparam>
		/// <typeparam name="TTo"> </typeparam>
		/// <param name="key"> The key. </param>
		/// <returns> </returns>
		public virtual IContainer Set<TFrom, TTo>(string key) where TTo : class, TFrom
		{
			return Set(typeof(TFrom), typeof(TTo),
					   key, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified scope.
		/// </summary>
		/// <typeparam name="TFrom"> </typeparam>
		/// <typeparam name="TTo"> </typeparam>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set<TFrom, TTo>(Scope scope) where TTo : class, TFrom
		{
			return Set(typeof(TFrom), typeof(TTo), null, scope);
		}

		/// <summary>
		///   Sets the specified key.
		/// </summary>
		/// <typeparam name="TFrom"> </typeparam>
		/// <typeparam name="TTo"> </typeparam>
		/// <param name="key"> The key. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set<TFrom, TTo>(string key, Scope scope) where TTo : class, TFrom
		{
			return Set(typeof(TFrom), typeof(TTo), key, scope);
		}

		/// <summary>
		///   Sets the all.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="items"> The items. </param>
		/// <returns> </returns>
		public virtual IContainer SetAll<T>(IEnumerable<T> items)
		{
			return SetAll(typeof(T), items);
		}

		/// <summary>
		///   Sets all.
		/// </summary>
		/// <typeparam name="TFrom"> </typeparam>
		/// <typeparam name="TTo"> </typeparam>
		/// <param name="items"> The items. </param>
		/// <returns> </returns>
		public virtual IContainer SetAll<TFrom, TTo>(IEnumerable<TTo> items) where TTo : TFrom
		{
			return SetAll(typeof(TFrom), items);
		}

		/// <summary>
		///   Sets all.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="from"> From. </param>
		/// <param name="items"> The items. </param>
		/// <returns> </returns>
		public virtual IContainer SetAll<T>(Type from, IEnumerable<T> items)
		{
			var enumerableBuilder = new EnumerableContextBuilder<T>(from, this);
			using(enumerableBuilder)
			{
				foreach(var item in items)
				{
					enumerableBuilder.Add(item);
				}

				return enumerableBuilder.Apply();
			}
		}

		/// <summary>
		///   Sets all.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="registerAction"> The register action. </param>
		public virtual IContainer SetAll<T>(Action<IEnumerableContextBuilder<T>> registerAction)
		{
			var enumerableBuilder = new EnumerableContextBuilder<T>(typeof(T), this);
			using (enumerableBuilder)
			{
				registerAction(enumerableBuilder);
				return enumerableBuilder.Apply();
			}
		}

		/// <summary>
		///   Sets all.
		/// </summary>
		/// <typeparam name="TFrom"> </typeparam>
		/// <typeparam name="TTo"> </typeparam>
		/// <param name="registerAction"> The register action. </param>
		public virtual IContainer SetAll<TFrom, TTo>(Action<IEnumerableContextBuilder<TTo>> registerAction)
		{
			var enumerableBuilder = new EnumerableContextBuilder<TTo>(typeof(TFrom), this);
			using (enumerableBuilder)
			{
				registerAction(enumerableBuilder);
				return enumerableBuilder.Apply();
			}
		}

		/// <summary>
		///   Sets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type)
		{
			return Set(type, type, null, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="key"> The key. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type, string key)
		{
			return Set(type, type, key, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type, Scope scope)
		{
			return Set(type, type, null, scope);
		}

		/// <summary>
		///   Sets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="key"> The key. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type, string key, Scope scope)
		{
			return Set(type, type, key, scope);
		}

		/// <summary>
		///   Sets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="instance"> The instance. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type, object instance)
		{
			return Set(type, null, instance, Scope.Singleton);
		}

		/// <summary>
		///   Sets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="key"> The key. </param>
		/// <param name="instance"> The instance. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type, string key, object instance)
		{
			var scope = instance == null ? Scope.PerResolve : Scope.Singleton;
			return Set(type, key, instance, scope);
		}

		/// <summary>
		///   Sets the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="instance"> The instance. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type, object instance, Scope scope)
		{
			return Set(type, null, instance, scope);
		}

		/// <summary>
		///   Registers the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="key"> The key. </param>
		/// <param name="instance"> The instance. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type type, string key, object instance, Scope scope)
		{
			using (var builder = new DefaultContextBuilder(type, this))
			{
				return builder
					.With(key)
					.Return(instance)
					.With(scope)
					.Apply();
			}
		}

		/// <summary>
		///   Sets the specified from.
		/// </summary>
		/// <param name="from"> From. </param>
		/// <param name="to"> To. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type from, Type to)
		{
			return Set(from, to, null, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified from.
		/// </summary>
		/// <param name="from"> From. </param>
		/// <param name="to"> To. </param>
		/// <param name="key"> The key. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type from, Type to, string key)
		{
			return Set(from, to, key, Scope.PerResolve);
		}

		/// <summary>
		///   Sets the specified from.
		/// </summary>
		/// <param name="from"> From. </param>
		/// <param name="to"> To. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type from, Type to, Scope scope)
		{
			return Set(from, to, null, scope);
		}

		/// <summary>
		///   Sets the specified from.
		/// </summary>
		/// <param name="from"> From. </param>
		/// <param name="to"> To. </param>
		/// <param name="key"> The key. </param>
		/// <param name="scope"> The scope. </param>
		/// <returns> </returns>
		public virtual IContainer Set(Type from, Type to, string key, Scope scope)
		{
			using(var builder = new DefaultContextBuilder(from, this))
			{
				return builder
						.To(to)
						.With(key)
						.With(scope)
						.Apply();
			}
		}

		/// <summary>
		/// Gets the registry provider.
		/// </summary>
		/// <returns></returns>
		protected virtual IRegistryProvider GetRegistryProvider()
		{
			return new DefaultRegistryProvider(this);
		}

		/// <summary>
		/// Gets the dependency resolver.
		/// </summary>
		/// <returns></returns>
		protected virtual ITypeDependencyResolver GetDependencyResolver()
		{
			return new DefaultDependencyResolver(this);
		}

		/// <summary>
		/// Gets the dependency activator.
		/// </summary>
		/// <returns></returns>
		protected virtual ITypeDependencyActivator GetDependencyActivator()
		{
			return new DefaultDependencyActivator();
		}

		/// <summary>
		///   Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing"> <c> true </c> to release both managed and unmanaged resources; <c> false </c> to release only unmanaged resources. </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _registryProvider != null)
			{
				_registryProvider.Dispose();
			}
		}
	}
}
