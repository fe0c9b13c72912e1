using System;
using System.Linq;
using System.Reflection;
using IInject.Internal;

namespace IInject.Resolution
{
	/// <summary>
	///   MostReslovableConstructorSelector
	/// </summary>
	/// <seealso cref="IInject.Resolution.DefaultConstructorSelector" />
	public class MostResolvableConstructorSelector : DefaultConstructorSelector
	{
		/// <summary>
		///   Initializes a new instance of the <see cref="MostResolvableConstructorSelector" />
		///   class.
		/// </summary>
		/// <param name="container"> The container. </param>
		public MostResolvableConstructorSelector(IContainer container)
			: base(container) { }

		/// <summary>
		///   Selects the specified type.
		/// </summary>
		/// <param name="type"> The type. </param>
		public override ConstructorDependency Select(TypeDependency type)
		{
			var ctors = GetConstructors(type.Dependent);
			if(ctors.Length == 1)
			{
				if(CanResolveParameters(ctors[0].GetParameters()))
				{
					return new ConstructorDependency(ctors[0]);
				}
			}

			return GetConstructor(type, ctors);
		}

		/// <summary>
		///   Gets the constructors.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <returns> </returns>
		protected override ConstructorInfo[] GetConstructors(Type type)
		{
			if(type.IsValueType)
			{
				return base.GetConstructors(type);
			}

			return
				type.GetConstructors()
					.OrderByDescending(c => c.GetParameters().Count())
					.ToArray();
		}

		/// <summary>
		///   Gets the constructor.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="ctors"> The ctors. </param>
		/// <returns> </returns>
		/// <exception cref="IInject.Resolution.InjectionException">
		/// </exception>
		private ConstructorDependency GetConstructor(
			  TypeDependency type, ConstructorInfo[] ctors)
		{
			var ctor = Select(ctors);
			if(ctor == null)
			{
				ctor = base.Select(type);
				if(ctor == null)
				{
					Thrower.CannotResolveConstructor(type.Dependent);
				}
			}
			return ctor;
		}
	}
}
