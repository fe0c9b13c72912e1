using System;
using System.Collections.Generic;
using System.Linq;

namespace IInject.Registration
{
	/// <summary>
	/// Implementation of <see cref="IInject.Registration.IRegistry"/> for default
	/// Context registration.
	/// </summary>
	/// <seealso cref="IInject.Registration.RegistryBase{IInject.Registration.RegistryContext}" />
	/// <seealso cref="IInject.Registration.IRegistry" />
	public class DefaultContextRegistry : RegistryBase<RegistryContext>, IRegistry
	{
		/// <summary>
		///   Initializes a new instance of the
		///   <see cref="DefaultContextRegistry" />
		///   class.
		/// </summary>
		/// <param name="container"> The container. </param>
		public DefaultContextRegistry(IContainer container)
				: base(container)
		{
		}

		/// <summary>
		/// Determines whether the registry contains the specified type with key.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		public override bool Contains(Type type, string key)
		{
			return key == null && Contains(type);
		}

		/// <summary>
		/// Gets the RegisterContext by the specified type and key.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		public override RegistryContext Get(Type type, string key)
		{
			return key == null
					? Get(type)
					: null;
		}

		/// <summary>
		/// Gets all the registry contexts for the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		public override IEnumerable<RegistryContext> GetAll(Type type)
		{
			return null;
		}

		/// <summary>
		/// Registers the type and specified <see cref="T:IInject.Registration.RegistryContext"/>.
		/// </summary>
		/// <param name="from">The type.</param>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		public override bool Register(Type from, RegistryContext context)
		{
			if (context.Key == null)
			{
				Add(from, context);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Registers the type and specified list of <see cref="IInject.Registration.RegistryContext"/>.
		/// </summary>
		/// <param name="from">From.</param>
		/// <param name="contexts">The contexts.</param>
		/// <returns></returns>
		public override bool Register(Type from, IEnumerable<RegistryContext> contexts)
		{
			return false;
		}
	}
}
