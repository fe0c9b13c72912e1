using System;
using System.Linq;
using System.Reflection;

namespace IInject.Reflection
{
	/// <summary>
	///   Wrapper for method base implementations.
	/// </summary>
	/// <seealso cref="IInject.Reflection.ReflectionWrapper{T}" />
	public abstract class MethodWrapper : ReflectionWrapper<MethodBase>
	{
		/// <summary>
		///   Initializes a new instance of the <see cref="IInject.Reflection.MethodWrapper" /> class.
		/// </summary>
		/// <param name="methodBase"> The method base. </param>
		public MethodWrapper(MethodBase methodBase)
			: base(methodBase)
		{
			ParameterProvider = new ParameterProvider();
			Parameters = ParameterProvider.GetParameters(methodBase);
		}

		protected ParameterProvider ParameterProvider { get; private set; }

		/// <summary>
		///   Gets the parameters.
		/// </summary>
		/// <value> The parameters. </value>
		public ParameterCollection Parameters { get; private set; }

		/// <summary>
		///   Gets the name of the wrapped method.
		/// </summary>
		/// <value> The name of the wrapped method. </value>
		public override string Name
		{
			get { return WrappedItem.Name; }
		}

		/// <summary>
		///   Gets the type on which this wrapped method is defined in.
		/// </summary>
		/// <value> The type. </value>
		public override Type Type
		{
			get { return WrappedItem.DeclaringType; }
		}

		/// <summary>
		///   Gets a value indicating whether this method is an abstract method.
		/// </summary>
		/// <value> <c> true </c> if this instance is abstract; otherwise, <c> false </c> . </value>
		public bool IsAbstract
		{
			get { return WrappedItem.IsAbstract; }
		}

		/// <summary>
		///   Gets a value indicating whether this method is a constructor.
		/// </summary>
		/// <value> <c> true </c> if this instance is constructor; otherwise, <c> false </c> . </value>
		public bool IsConstructor
		{
			get { return WrappedItem.IsConstructor; }
		}

		/// <summary>
		///   Gets a value indicating whether this method is a public method.
		/// </summary>
		/// <value> <c> true </c> if this instance is public; otherwise, <c> false </c> . </value>
		public bool IsPublic
		{
			get { return WrappedItem.IsPublic; }
		}

		/// <summary>
		///   Gets a value indicating whether this method is a static method or not.
		/// </summary>
		/// <value> <c> true </c> if this instance is static; otherwise, <c> false </c> . </value>
		public bool IsStatic
		{
			get { return WrappedItem.IsStatic; }
		}

		/// <summary>
		///   Gets a value indicating whether this method is a virtual method.
		/// </summary>
		/// <value> <c> true </c> if this instance is virtual; otherwise, <c> false </c> . </value>
		public bool IsVirtual
		{
			get { return WrappedItem.IsVirtual; }
		}

		/// <summary>
		///   Gets a value indicating whether this method is a generic method.
		/// </summary>
		/// <value> <c> true </c> if this instance is generic method; otherwise, <c> false </c> . </value>
		public bool IsGenericMethod
		{
			get { return WrappedItem.IsGenericMethod; }
		}

		/// <summary>
		///   Gets a value indicating whether this instance is generic method defenition.
		/// </summary>
		/// <value>
		///   <c> true </c> if this instance is generic method defenition; otherwise ,
		///   <c> false </c> .
		/// </value>
		public bool IsGenericMethodDefenition
		{
			get { return WrappedItem.IsGenericMethodDefinition; }
		}

		/// <summary>
		///   Gets the method body.
		/// </summary>
		/// <returns> </returns>
		public MethodBody GetMethodBody()
		{
			return WrappedItem.GetMethodBody();
		}

		/// <summary>
		///   Sets the parameters.
		/// </summary>
		/// <param name="values"> The values. </param>
		public virtual bool SetParameters(params object[] values)
		{
			if(Parameters.Count == values.Length)
			{
				for(var i = 0; i < Parameters.Count; i++)
				{
					if(values[i] == null)
						continue;

					if(!Parameters[i].Type.IsAssignableFrom(values[i].GetType()))
						return false;

					Parameters[i].Value = values[i];
				}
				return true;
			}

			return false;
		}

		/// <summary>
		///   Invokes the specified obj.
		/// </summary>
		/// <param name="obj"> The object. </param>
		public virtual object Invoke(object obj)
		{
			var parms = Parameters.Select(p => p.Value).ToArray();
			return WrappedItem.Invoke(obj, parms);
		}

		/// <summary>
		///   Invokes the specified obj.
		/// </summary>
		/// <param name="obj"> The object. </param>
		/// <param name="paramValues"> The parameter values. </param>
		/// <returns> </returns>
		public virtual object Invoke(object obj, params object[] paramValues)
		{
			if(false == SetParameters(paramValues))
				return null;

			return WrappedItem.Invoke(obj, paramValues);
		}
	}
}
