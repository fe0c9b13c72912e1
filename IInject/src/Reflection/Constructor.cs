using System.Linq;
using System.Reflection;

namespace IInject.Reflection
{
	/// <summary>
	///   Defines a constructor of an <see cref="System.Type" />
	/// </summary>
	public class Constructor : MethodWrapper
	{
		private ConstructorInfo _info;

		/// <summary>
		///   Initializes a new instance of the <see cref="Constructor" /> class.
		/// </summary>
		/// <param name="constructorInfo"> The constructor info. </param>
		public Constructor(ConstructorInfo constructorInfo)
			: base(constructorInfo)
		{
			_info = constructorInfo;
		}

		/// <summary>
		///   Invokes the constructor using the current parameter values.
		/// </summary>
		/// <returns> </returns>
		public virtual object Invoke()
		{
			var parms = Parameters.Select(p => p.Value).ToArray();
			return Invoke(parms);
		}

		/// <summary>
		///   Invokes the constructor using the current parameter values.
		/// </summary>
		/// <param name="obj"> The object. </param>
		/// <returns> </returns>
		public override object Invoke(object obj)
		{
			return Invoke();
		}

		/// <summary>
		///   Invokes the constructor with the specified parameter values.
		/// </summary>
		/// <param name="paramValues"> The parameter values. </param>
		/// <returns> </returns>
		public virtual object Invoke(params object[] paramValues)
		{
			if(false == SetParameters(paramValues))
				return null;

			return _info.Invoke(paramValues);
		}

		/// <summary>
		///   Invokes the constructor with the specified parameter values.
		/// </summary>
		/// <param name="obj"> The object. </param>
		/// <param name="paramValues"> The parameter values. </param>
		/// <returns> </returns>
		public override object Invoke(object obj, params object[] paramValues)
		{
			return Invoke(paramValues);
		}
	}
}
