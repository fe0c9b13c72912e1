using System;
using System.Reflection;

namespace IInject.Reflection
{
	/// <summary>
	/// Wrapper for <see cref="System.Reflection.ParameterInfo"/>.
	/// </summary>
	/// <seealso cref="IInject.Reflection.ReflectionWrapper{System.Reflection.ParameterInfo}" />
	public class Parameter : ReflectionWrapper<ParameterInfo>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Parameter"/> class.
		/// </summary>
		/// <param name="parameterInfo">The parameter information.</param>
		public Parameter(ParameterInfo parameterInfo)
			: base(parameterInfo)
		{
		}

		/// <summary>
		/// Gets the name of the wrapped item.
		/// </summary>
		/// <value>The name of the wrapped item.</value>
		public override string Name
		{
			get { return WrappedItem.Name; }
		}

		/// <summary>
		/// Gets the position.
		/// </summary>
		/// <value>The position.</value>
		public int Position
		{
			get { return WrappedItem.Position; }
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type.</value>
		public override Type Type
		{
			get { return WrappedItem.ParameterType; }
		}

		/// <summary>
		/// Gets the owning method.
		/// </summary>
		/// <value>The member.</value>
		public MethodBase OwningMethod
		{
			get { return (MethodBase) WrappedItem.Member; }
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public object Value { get; set; }

	}
}
