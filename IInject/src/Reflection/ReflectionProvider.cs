using System;
using System.Collections.Generic;
using System.Reflection;

namespace IInject.Reflection
{
	/// <summary>
	///   Provides methods for dealing with reflected code.
	/// </summary>
	public static class ReflectionProvider
	{
		/// <summary>
		///   Creates an instance of the specified type using the default (<see
		///    cref="System.Type.GetConstructor(Type[])" />
		///   Type[]) constructor.
		/// </summary>
		/// <typeparam name="T"> The concrete type to use for this instance </typeparam>
		/// <returns> </returns>
		public static T CreateInstance<T>()
		{
			return Activator.CreateInstance<T>();
		}

		/// <summary>
		///   Creates an instance of the specified type and returns it.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="paramValues"> The parameter values to pass in the constructor of <see
		///    cref="System.Type" />
		/// T
		/// . </param>
		/// <returns> </returns>
		public static T CreateInstance<T>(params object[] paramValues)
		{
			var instance = CreateInstance(typeof(T), paramValues);
			return Inherits<T>(instance)
					 ? (T)instance
					 : default(T);
		}

		/// <summary>
		///   Creates the instance.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <returns> </returns>
		public static object CreateInstance(Type type)
		{
			return Activator.CreateInstance(type);
		}

		/// <summary>
		///   Creates the instance.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="paramValues"> The parameter values passed in to the constructor. </param>
		/// <returns> </returns>
		public static object CreateInstance(Type type, params object[] paramValues)
		{
			return Activator.CreateInstance(type, paramValues);
		}

		/// <summary>
		///   Creates an instance of the specified type using the specified constructor. eg.
		///   CreateInstance<Controller>(controllerType,
		///           MakeConstructor<Controller>((repository) => new
		///   Controller(repository)))
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="constructor"> The ref to constructor from typeof(T).GetConstructor() </param>
		/// <returns> </returns>
		public static T CreateInstance<T>(Constructor constructor)
		{
			var instance = constructor.Invoke();
			return Inherits<T>(instance)
					 ? (T)instance
					 : default(T);
		}

		/// <summary>
		///   Creates an instance using the specified constructor.
		/// </summary>
		/// <param name="constructor"> The constructor. </param>
		/// <returns> </returns>
		public static object CreateInstance(Constructor constructor)
		{
			return constructor.Invoke();
		}

		/// <summary>
		///   Creates an instance of the specified type using the specified constructor, and
		///   constructor parameters. eg. CreateInstance<Controller>(controllerType,
		///           MakeConstructor<ControllerContext>((context) => new
		///   Controller(context)),
		///           context)
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="constructor"> The ref to constructor from typeof(T).GetConstructor() </param>
		/// <param name="paramValues"> The parameter values. </param>
		/// <returns> </returns>
		public static T CreateInstance<T>(Constructor constructor, params object[] paramValues)
		{
			var instance = constructor.Invoke(paramValues);

			return Inherits<T>(instance)
					 ? (T)instance
					 : default(T);
		}

		/// <summary>
		/// Creates an instance using the specified constructor.
		/// </summary>
		/// <param name="constructor">The constructor.</param>
		/// <param name="paramValues">The parameter values.</param>
		/// <returns></returns>
		public static object CreateInstance(Constructor constructor, params object[] paramValues)
		{
			return constructor.Invoke(paramValues);
		}


		/// <summary>
		///   Gets the constructor.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="paramTypes"> The parameter types. </param>
		/// <returns> </returns>
		public static Constructor GetConstructor<T>(params Type[] paramTypes)
		{
			return GetConstructor(typeof(T), paramTypes);
		}

		/// <summary>
		///   Gets the constructor.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="paramTypes"> The parameter types. </param>
		/// <returns> </returns>
		public static Constructor GetConstructor(Type type, params Type[] paramTypes)
		{
			var ctor = type.GetConstructor(paramTypes);
			return new Constructor(ctor);
		}

		/// <summary>
		///   Gets the method.
		/// </summary>
		/// <typeparam name="T"> The delcarring type whos met </typeparam>
		/// <param name="method"> The name of method. </param>
		/// <param name="paramTypes"> The types of the parameters. </param>
		/// <returns> </returns>
		public static Method GetMethod<T>(string method, params Type[] paramTypes)
		{
			return GetMethod(typeof(T), method, paramTypes);
		}

		/// <summary>
		///   Gets the method.
		/// </summary>
		/// <param name="type"> The declaring type that has the method. </param>
		/// <param name="method"> Name of the method. </param>
		/// <param name="paramTypes"> The parameter types. </param>
		/// <returns> </returns>
		public static Method GetMethod(Type type, string method, params Type[] paramTypes)
		{
			var met = type.GetMethod(method, paramTypes);
			return new Method(met);
		}

		/// <summary>
		///   Gets the get method of the specified property.
		///   The property can be found in any class.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="property"> The name of the property. </param>
		/// <returns> </returns>
		public static Method GetPropertyGetMethod<T>(string property)
		{
			return GetPropertyGetMethod(typeof(T), property);
		}

		/// <summary>
		///   Gets the get method of the specifed property.
		/// </summary>
		/// <param name="type"> The type property exists in. </param>
		/// <param name="property"> name of the property. </param>
		/// <returns> </returns>
		public static Method GetPropertyGetMethod(Type type, string property)
		{
			return GetProperty(type, property)
						.GetGetMethod();
		}

		/// <summary>
		///   Gets the set method of the specified property.
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="property"> Name of the property. </param>
		/// <returns> </returns>
		public static Method GetPropertySetMethod<T>(string property)
		{
			return GetPropertySetMethod(typeof(T), property);
		}

		/// <summary>
		///   Gets the set method of the specified property.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="property"> Name of the property. </param>
		/// <returns> </returns>
		public static Method GetPropertySetMethod(Type type, string property)
		{
			return GetProperty(type, property)
						.GetSetMethod();
		}

		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public static IEnumerable<Property> GetProperties<T>()
		{
			var list = new List<Property>();
			foreach (var propertyInfo in typeof (T).GetProperties())
			{
				list.Add(new Property(propertyInfo));
			}
			return list;
		}

		/// <summary>
		///   Gets the property from <see
		///    cref="property" />
		///  on the specified class T
		/// </summary>
		/// <typeparam name="T"> The type that exposes the property </typeparam>
		/// <param name="property"> The name of the property to get </param>
		/// <returns> </returns>
		public static Property GetProperty<T>(string property)
		{
			return GetProperty(typeof(T), property);
		}

		/// <summary>
		///   Gets the property.
		/// </summary>
		/// <param name="type"> The type. </param>
		/// <param name="property"> The property. </param>
		/// <returns> </returns>
		public static Property GetProperty(Type type, string property)
		{
			var prop = type.GetProperty(property);
			return new Property(prop);
		}

		/// <summary>
		///   Gets the value for <see
		///    cref="property" />
		///  on the specified <see
		///    cref="component" />
		///  .
		/// </summary>
		/// <typeparam name="T"> </typeparam>
		/// <param name="property"> The property. </param>
		/// <param name="component"> The component. </param>
		/// <returns> </returns>
		public static T GetPropertyValue<T>(Property property, object component)
		{
			var val = GetPropertyValue(property, component);
			return Inherits<T>(val)
						? (T)val
						: default(T);
		}

		/// <summary>
		/// Gets the property value.
		/// </summary>
		/// <param name="property">The property.</param>
		/// <param name="component">The component.</param>
		/// <returns></returns>
		public static object GetPropertyValue(Property property, object component)
		{
			return property.GetValue(component);
		}

		/// <summary>
		///   Sets the property for the specified component with the specified value.
		/// </summary>
		/// <param name="property"> The property. </param>
		/// <param name="component"> The component. </param>
		/// <param name="value"> The value. </param>
		public static void SetPropertyValue(Property property, object component, object value)
		{
			property.SetValue(component, value);
		}

		private static bool Inherits<T>(object value)
		{
			return value != null && typeof(T).IsAssignableFrom(value.GetType());
		}
	}
}
