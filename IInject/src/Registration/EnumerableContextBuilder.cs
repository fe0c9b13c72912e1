using System.Collections.Generic;

namespace IInject.Registration
{
  /// <summary>
  /// Provides an implementation of <see cref="IEnumerableContextBuilder{T}"/>.
  /// </summary>
  /// <typeparam name="T">Type to register.</typeparam>
  /// <seealso cref="IInject.Registration.DefaultContextBuilder" />
  /// <seealso cref="IInject.Registration.IEnumerableContextBuilder{T}" />
  public class EnumerableContextBuilder<T> : DefaultContextBuilder, IEnumerableContextBuilder<T>
  {
    private readonly IList<T> _collection = new List<T>();

    /// <summary>
    /// Initializes a new instance of the <see cref="EnumerableContextBuilder{T}"/> class.
    /// </summary>
    /// <param name="from">From.</param>
    /// <param name="container">The container.</param>
    public EnumerableContextBuilder(System.Type from, IContainer container)
      : base(from, container)
    {
    }

    /// <summary>
    /// Adds the specified instance to context builder.
    /// </summary>
    /// <param name="instance">The instance.</param>
    public void Add(T instance)
    {
      _collection.Add(instance);
    }

    /// <summary>
    /// Applies the context.
    /// </summary>
    protected override void ApplyCore()
    {
      With(Scope.Singleton);

      var enumerableContexts = new List<RegistryContext>();
      for( var i = 0; i < _collection.Count; i++ )
      {
        var context = Build();
        context.Instance = _collection[i];
        enumerableContexts.Add(context);
      }
      Registry.RegisterAll(FromType, enumerableContexts);
    }
  }
}
