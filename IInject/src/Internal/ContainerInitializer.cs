using IInject.Registration;

namespace IInject.Internal
{
	/// <summary>
	/// Initializes a container.
	/// </summary>
	internal static class ContainerInitializer
	{
		/// <summary>
		/// Initializes the specified container.
		/// </summary>
		/// <param name="container">The container.</param>
		internal static void Initialize(IContainer container)
		{
			container.Registry.Add(
				new DefaultContextRegistry(container));

			container.Registry.Add(
				new KeyedContextRegistry(container));

			container.Registry.Add(
				new EnumerableContextRegistry(container));

			container.Registry.Add(
				new KeyedEnumerableContextRegistry(container));
		}
	}
}
