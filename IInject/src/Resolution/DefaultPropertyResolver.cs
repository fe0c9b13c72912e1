using System;
using System.Collections.Generic;
using IInject.Internal;
using IInject.Registration;

namespace IInject.Resolution
{
	/// <summary>
	/// Implementation of <see cref="IInject.Resolution.IDependencyResolver"/>.
	/// </summary>
	/// <seealso cref="IInject.Internal.ContainerMember" />
	/// <seealso cref="IInject.Resolution.IDependencyResolver" />
	public class DefaultPropertyResolver : ContainerMember, IDependencyResolver
	{
		private IRegistryProvider _registryProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="DefaultPropertyResolver"/>
		/// class.
		/// </summary>
		/// <param name="container">The container.</param>
		public DefaultPropertyResolver(IContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// Gets the registry.
		/// </summary>
		/// <value>The registry.</value>
		protected IRegistryProvider Registry
		{
			get
			{
				if (_registryProvider == null)
				{
					_registryProvider = Container.Registry;
				}
				return _registryProvider;
			}
		}

		/// <summary>
		/// Determines whether this instance can resolve the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		public bool CanResolve(Type type)
		{
			return false;
		}

		/// <summary>
		/// Resolves the specified type.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public TypeDependency Resolve<T>()
		{
			return Resolve(typeof(T), null);
		}

		/// <summary>
		/// Resolves the specified key.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		public TypeDependency Resolve<T>(string key)
		{
			return Resolve(typeof(T), key);
		}

		/// <summary>
		/// Resolves the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		public TypeDependency Resolve(Type type)
		{
			return Resolve(type, null);
		}

		/// <summary>
		/// Resolves the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		public TypeDependency Resolve(Type type, string key)
		{
			return null;
		}

		/// <summary>
		/// Resolves all implementation of the spcified type.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public IEnumerable<TypeDependency> ResolveAll<T>()
		{
			return ResolveAll(typeof(T));
		}

		/// <summary>
		/// Resolves all implementation of the spcified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		public IEnumerable<TypeDependency> ResolveAll(Type type)
		{
			return null;
		}

		/// <summary>
		/// Builds a TypeDependency.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		public TypeDependency Build(RegistryContext context)
		{
			return null;
		}
	}
}
