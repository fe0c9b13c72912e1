using System;
using System.Reflection;

namespace IInject.Reflection
{
	/// <summary>
	///   Defines a method of an <see cref="System.Type" />
	/// </summary>
	public class Method : MethodWrapper
	{
		private MethodInfo _info;
		private Parameter _returnParameter;

		/// <summary>
		///   Initializes a new instance of the <see cref="Method" /> class.
		/// </summary>
		/// <param name="methodInfo"> The method info. </param>
		public Method(MethodInfo methodInfo)
			: base(methodInfo)
		{
			_info = methodInfo;
			_returnParameter = ParameterProvider.GetParameter(_info.ReturnParameter);
		}

		/// <summary>
		///   Gets the type of the return.
		/// </summary>
		/// <value> The type of the return. </value>
		public Type ReturnType
		{
			get { return _info.ReturnType; }
		}

		/// <summary>
		///   Gets the return parameter.
		/// </summary>
		/// <value> The return parameter. </value>
		public Parameter ReturnParameter
		{
			get { return _returnParameter; }
		}

		/// <summary>
		///   Makes a generic method from itself using the specified types as parameters.
		/// </summary>
		/// <param name="genericArgs"> The generic args. </param>
		/// <returns> </returns>
		public virtual Method MakeGenericMethod(params Type[] genericArgs)
		{
			var methodInfo = _info.MakeGenericMethod(genericArgs);
			return new Method(methodInfo);
		}
	}
}
