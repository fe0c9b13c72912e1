using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace IInject.Reflection
{
    /// <summary>
    /// Provider class for working with Parameter objects.
    /// </summary>
    public class ParameterProvider
    {
        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="paramInfo">The parameter information.</param>
        /// <returns></returns>
        public virtual Parameter GetParameter(ParameterInfo paramInfo)
        {
            return new Parameter(paramInfo);
        }

        /// <summary>
        /// Gets the parameter attributes.
        /// </summary>
        /// <param name="parameter">The parameter that contains the attributes.</param>
        /// <returns></returns>
        public virtual AttributeCollection GetAttributes(Parameter parameter)
        {
            return new AttributeCollection(parameter.WrappedItem.GetCustomAttributes(true).OfType<Attribute>().ToArray());
        }

        /// <summary>
        /// Gets a attribute from the specifed parameter.
        /// </summary>
        /// <typeparam name="TAttribute">The type of attribute to get.</typeparam>
        /// <param name="parameter">The parameter that contains the attributes.</param>
        /// <returns></returns>
        public virtual TAttribute GetAttribute<TAttribute>(Parameter parameter)
            where TAttribute : Attribute
        {
            return GetAttributes(parameter).OfType<TAttribute>().First();
        }

        /// <summary>
        /// Gets the parameters for the specified method.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <returns></returns>
        public virtual ParameterCollection GetParameters(MethodBase method)
        {
            return new ParameterCollection(method, this);
        }
    }
}
