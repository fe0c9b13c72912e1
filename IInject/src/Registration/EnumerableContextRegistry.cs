using System;
using System.Collections.Generic;
using System.Linq;

namespace IInject.Registration
{
	/// <summary>
	/// Implementation of <see cref="IInject.Registration.IRegistry"/> for IEnumerable
	/// Context registration.
	/// </summary>
	/// <seealso cref="IInject.Registration.RegistryBase{IEnumerable{RegistryContext}}" />
	public class EnumerableContextRegistry : RegistryBase<IEnumerable<RegistryContext>>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EnumerableContextRegistry"/>
		/// class.
		/// </summary>
		/// <param name="container">The container.</param>
		public EnumerableContextRegistry(IContainer container)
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
			return null;
		}

		/// <summary>
		/// Gets all the registry contexts for the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		public override IEnumerable<RegistryContext> GetAll(Type type)
		{
			var contexts = Get(type);
			if (contexts != null)
				return contexts;

			return Enumerable.Empty<RegistryContext>();
		}

		/// <summary>
		/// Registers the type and specified <see cref="T:IInject.Registration.RegistryContext"/>.
		/// </summary>
		/// <param name="from">The type.</param>
		/// <param name="context">The context.</param>
		/// <returns></returns>
		public override bool Register(Type from, RegistryContext context)
		{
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
			if (contexts.Count() > 0 && contexts.First().Key == null)
			{
				Add(from, contexts);
				return true;
			}
			return false;
		}
	}
}
