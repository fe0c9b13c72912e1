using System.Reflection;

namespace IInject.Resolution
{
	/// <summary>
	/// Constructor dependency.
	/// </summary>
	/// <seealso cref="IInject.Resolution.Dependency{System.Reflection.ConstructorInfo, IInject.Resolution.TypeDependency}" />
	public class ConstructorDependency : Dependency<ConstructorInfo, TypeDependency>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConstructorDependency"/> class.
		/// </summary>
		/// <param name="constructor">The constructor.</param>
		public ConstructorDependency(ConstructorInfo constructor)
			: base(DependencyType.Constructor)
		{
			Dependent = constructor;
		}

		/// <summary>
		/// Gets the parameters.
		/// </summary>
		/// <returns></returns>
		public ParameterInfo[] GetParameters()
		{
			return Dependent.GetParameters();
		}
	}
}
