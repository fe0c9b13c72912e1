/*
 * Tests IInjectServiceLocator, which exposes a container through the common service locator
 * interface. The first test sets the locator provider and goes through ServiceLocator.Current, so
 * unkeyed, keyed and collection lookups all reach the container. The second test calls the Try
 * methods directly to check their results and out values for registrations that exist and ones
 * that don't.
 */
using System.Collections.Generic;
using System.Linq;
using IInject.Practices.ServiceLocation;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace IInject.Tests
{
    public class ServiceLocatorTests
    {
        [Fact]
        public void LocatorResolvesThroughContainerAndServiceLocatorCurrent()
        {
            var container = new Container();
            container.Set<ILogger, ConsoleLogger>();
            container.Set<ILogger, FileLogger>("file");
            container.SetAll<Service>(new[] { new Service(), new Service() });
            var locator = new IInjectServiceLocator(container);
            ServiceLocator.SetLocatorProvider(() => locator);

            var current = ServiceLocator.Current;
            Assert.IsType<ConsoleLogger>(current.GetInstance<ILogger>());
            Assert.IsType<FileLogger>(current.GetInstance<ILogger>("file"));
            Assert.IsType<FileLogger>(current.GetInstance(typeof(ILogger), "file"));
            Assert.Equal(2, current.GetAllInstances<Service>().Count());
        }

        [Fact]
        public void TryMethodsReportWhatContainerCannotResolve()
        {
            var container = new Container();
            container.Set<ILogger, FileLogger>();
            container.SetAll<Service>(new[] { new Service() });
            var locator = new IInjectServiceLocator(container);

            // Consumer is not registered, so the Try method returns false and a null value instead
            // of throwing.
            Assert.False(locator.TryGetInstance<Consumer>(out var consumer));
            Assert.Null(consumer);
            // A key that no registration uses fails in the same way.
            Assert.False(locator.TryGetInstance(typeof(Consumer), "missing", out var value));
            Assert.Null(value);
            Assert.True(locator.TryGetInstance<ILogger>(out var logger));
            Assert.IsType<FileLogger>(logger);

            // Both collection Try methods find the single Service registered with SetAll.
            Assert.True(locator.TryGetAllInstances<Service>(out IEnumerable<Service> services));
            Assert.Single(services);
            Assert.True(locator.TryGetAllInstances(typeof(Service), out var objects));
            Assert.Single(objects);
        }
    }
}
