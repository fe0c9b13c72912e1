/*
 * Tests ReflectionProvider's helpers on Service. They find a constructor, a method and a property
 * by parameter types or by name, create an instance, invoke the method, set and read the property,
 * and use the parameter collection those members expose.
 */
using IInject.Reflection;
using Xunit;

namespace IInject.Tests
{
    public class ReflectionTests
    {
        [Fact]
        public void HelpersCreateInvokeAndAccessProperties()
        {
            var ctor = ReflectionProvider.GetConstructor<Service>(typeof(ILogger));
            var service = ReflectionProvider.CreateInstance<Service>(ctor, new FileLogger());
            Assert.IsType<FileLogger>(service.Logger);

            var method = ReflectionProvider.GetMethod<Service>("Describe", typeof(ILogger), typeof(string));
            // Describe returns the logger's Name followed by the suffix, so "file" plus "!" gives
            // "file!".
            Assert.Equal("file!", method.Invoke(service, new FileLogger(), "!"));

            var property = ReflectionProvider.GetProperty<Service>("Label");
            ReflectionProvider.SetPropertyValue(property, service, "label");
            Assert.Equal("label", ReflectionProvider.GetPropertyValue<string>(property, service));
        }

        [Fact]
        public void ArgumentNotAssignableToParameterGivesNull()
        {
            var ctor = ReflectionProvider.GetConstructor<Service>(typeof(ILogger));

            // A string is not an ILogger, so CreateInstance returns null instead of throwing.
            Assert.Null(ReflectionProvider.CreateInstance<Service>(ctor, "not a logger"));
        }

        [Fact]
        public void ParameterCollectionFindsItsOwnParameters()
        {
            var parameters = ReflectionProvider.GetMethod<Service>("Describe", typeof(ILogger), typeof(string)).Parameters;

            Assert.Equal(2, parameters.Count);
            Assert.True(parameters.Contains(parameters[1]));
            Assert.Equal(1, parameters.IndexOf(parameters[1]));
            var other = ReflectionProvider.GetConstructor<Service>(typeof(ILogger)).Parameters[0];
            // A parameter from another member is not found, even though it is also an ILogger
            // named logger at position 0.
            Assert.Equal(-1, parameters.IndexOf(other));
        }
    }
}
