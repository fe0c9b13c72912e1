using System.Reflection;

namespace IInject.Registration
{
	/// <summary>
	/// Context for registering a inject
	/// </summary>
	public class InjectPropertyContext
	{
		/// <summary>
		/// Gets or sets the property.
		/// </summary>
		/// <value>
		/// The property.
		/// </value>
		public PropertyInfo Property { get; set; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>
		/// The value.
		/// </value>
		public object Value { get; set; }
	}
}
