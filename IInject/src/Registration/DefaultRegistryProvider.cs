using System;
using System.Collections.Generic;
using System.Linq;
using IInject.Collections;
using IInject.Internal;

namespace IInject.Registration
{
	/// <summary>
	/// Implementation of <see cref="IInject.Registration.IRegistryProvider"/>.
	/// </summary>
	/// <seealso cref="IInject.Internal.DisposableContainerMember" />
	/// <seealso cref="IInject.Registration.IRegistryProvider" />
	public class DefaultRegistryProvider : DisposableContainerMember, IRegistryProvider
	{
		/// <summary>
		///   Initializes a new instance of the <see cref="DefaultRegistryProvider" />
		///   class.
		/// </summary>
		/// <param name="container"> The container. </param>
		public DefaultRegistryProvider(IContainer container)
			: base(container)
		{
			Registries = new TypedCollection<IRegistry>(container);
		}

		/// <summary>
		///   Gets or sets the registries.
		/// </summary>
		/// <value> The registries. </value>
		protected TypedCollection<IRegistry> Registries { get; set; }

		/// <summary>
		///   Clears this instance.
		/// </summary>
		public virtual void Clear()
		{
			Registries.Clear();
		}

		/// <summary>
		///   Determines whether this instance can resolve the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="key"> The key. </param>
		/// <returns>
		///   <c> true </c>
		///   if this instance can resolve the specified type; otherwise ,
		///   <c> false </c>
		///   .
		/// </returns>
		public bool CanResolve(Type type, string key)
		{
			return Registries.Any(r => r.Contains(type, key));
		}

		/// <summary>
		///   Resolves the specified type and key.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="key"> The key. </param>
		/// <returns> </returns>
		public RegistryContext Resolve(Type type, string key)
		{
			foreach(var registry in Registries)
			{
				if(registry.Contains(type, key))
				{
					return registry.Get(type, key);
				}
			}
			return null;
		}

		/// <summary>
		///   Resolves all context registrations of specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <returns> </returns>
		public IEnumerable<RegistryContext> ResolveAll(Type type)
		{
			foreach(var registry in Registries)
			{
				if(registry.Contains(type, null))
				{
					return registry.GetAll(type);
				}
			}
			return Enumerable.Empty<RegistryContext>();
		}

		/// <summary>
		///   Registers the specified <see cref="IInject.Registration.RegistryContext" />
		///   for <see cref="System.Type" />
		/// </summary>
		/// <param name="from"> From. </param>
		/// <param name="context"> The context. </param>
		public void Register(Type from, RegistryContext context)
		{
			foreach(var registry in Registries)
			{
				if(registry.Register(from, context))
				{
					break;
				}
			}
		}

		/// <summary>
		///   Registers all of the specifed contexts.
		/// </summary>
		/// <param name="from"> From. </param>
		/// <param name="contexts"> The contexts. </param>
		public void RegisterAll(Type from, IEnumerable<RegistryContext> contexts)
		{
			foreach(var registry in Registries)
			{
				if(registry.Register(from, contexts))
				{
					break;
				}
			}
		}

		/// <summary>
		///   Gets the specified registry.
		/// </summary>
		/// <typeparam name="TRegistry"> The type of registry. </typeparam>
		/// <returns> </returns>
		public virtual TRegistry Get<TRegistry>() where TRegistry : IRegistry
		{
			return (TRegistry) Registries.Get(typeof(TRegistry));
		}

		/// <summary>
		///   Adds a new registry.
		/// </summary>
		/// <typeparam name="TRegistry"> The type of registry. </typeparam>
		public virtual void Add<TRegistry>() where TRegistry : IRegistry, new()
		{
			Add<TRegistry>(new TRegistry());
		}

		/// <summary>
		///   Adds the specified registry instance.
		/// </summary>
		/// <typeparam name="TRegistry"> The type of registry. </typeparam>
		/// <param name="registry"> The registry. </param>
		public virtual void Add<TRegistry>(TRegistry registry) where TRegistry : IRegistry
		{
			Registries.Add(typeof(TRegistry), registry);
		}

		/// <summary>
		///   Removes the specified registry instance.
		/// </summary>
		/// <typeparam name="TRegistry"> The type of registry </typeparam>
		/// <param name="registry"> The registry. </param>
		public virtual void Remove<TRegistry>(TRegistry registry)
	  where TRegistry : IRegistry
		{
			Registries.Remove(typeof(TRegistry));
		}

		#region Disposable

		/// <summary>
		///   Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">
		///   <c> true </c>
		///   to release both managed and unmanaged resources;
		///   <c> false </c>
		///   to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Registries.Dispose();
			}
		}

		#endregion Disposable
	}
}
