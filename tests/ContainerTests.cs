/*
 * xUnit tests for the container's public API for registering and resolving. They cover plain,
 * mapped, singleton, given-instance, keyed and collection registrations, along with constructor
 * selection, property injection, the error message for constructors that can't be filled, and
 * disposal. Every test creates its own Container. The exception is the ObjectBuilder test, which
 * also sets the current container through ContainerProvider.
 */
using System;
using System.Linq;
using System.Resources;
using IInject.Registration;
using Xunit;

namespace IInject.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void SetAndGetConcreteTypeGivesNewInstanceEachTime()
        {
            var container = new Container();
            container.Set<ConsoleLogger>();
            container.Set(typeof(FileLogger));

            var first = container.Get<ConsoleLogger>();
            Assert.NotNull(first);
            // Set with no scope gives a new object on each Get.
            Assert.NotSame(first, container.Get<ConsoleLogger>());
            Assert.IsType<FileLogger>(container.Get(typeof(FileLogger)));
        }

        [Fact]
        public void SetAndMapServiceTypesToImplementations()
        {
            var container = new Container();
            container.Set<ILogger, FileLogger>();
            Assert.IsType<FileLogger>(container.Get<ILogger>());

            container = new Container();
            container.Set(typeof(ILogger), typeof(FileLogger));
            Assert.IsType<FileLogger>(container.Get<ILogger>());

            container = new Container();
            // A Map builder registers when Apply is called or when the builder is disposed, as the
            // using form below shows.
            container.Map<ILogger, FileLogger>().Apply();
            Assert.IsType<FileLogger>(container.Get<ILogger>());

            container = new Container();
            container.Map<ILogger>().To<FileLogger>().Apply();
            Assert.IsType<FileLogger>(container.Get<ILogger>());

            container = new Container();
            using (container.Map(typeof(ILogger)).To(typeof(FileLogger))) { }
            Assert.IsType<FileLogger>(container.Get(typeof(ILogger)));

            container = new Container();
            // The lambda form registers without an explicit Apply.
            container.Map<ILogger>(b => b.To<FileLogger>());
            Assert.IsType<FileLogger>(container.Get<ILogger>());
        }

        [Fact]
        public void MapToIgnoresTypeThatIsNotAssignable()
        {
            var container = new Container();
            // Service does not implement ILogger, so the second To is ignored and the mapping to
            // FileLogger stays in place.
            container.Map(typeof(ILogger)).To(typeof(FileLogger)).To(typeof(Service)).Apply();

            Assert.IsType<FileLogger>(container.Get<ILogger>());
        }

        [Fact]
        public void SingletonsAndGivenInstances()
        {
            var container = new Container();
            container.Set<ConsoleLogger>(Scope.Singleton);
            Assert.Same(container.Get<ConsoleLogger>(), container.Get<ConsoleLogger>());

            var logger = new FileLogger();
            // A given instance is returned as the same reference on every Get.
            container.Set<ILogger>(logger);
            Assert.Same(logger, container.Get<ILogger>());

            var resource = new Resource();
            container.Set(typeof(Resource), (object)resource);
            Assert.Same(resource, container.Get<Resource>());
        }

        [Fact]
        public void KeyedRegistrationsForOneTypeEachResolveTheirOwn()
        {
            var container = new Container();
            container.Set<ILogger, ConsoleLogger>();
            // One service type can be registered unkeyed and under several keys. Each key resolves
            // only its own mapping, and keyed registrations don't change what the unkeyed Get
            // returns.
            container.Set<ILogger, ConsoleLogger>("console");
            container.Set<ILogger, FileLogger>("file");
            container.Set(typeof(Service), typeof(Service), "single", Scope.Singleton);
            container.Set<Consumer>("consumer");
            // Return supplies a ready-made Clock. The container could not build one itself,
            // because Clock's only constructor takes a DateTime.
            container.Map<Clock>().With("clock").Return(new Clock(DateTime.Now)).Apply();

            Assert.IsType<ConsoleLogger>(container.Get<ILogger>());
            Assert.IsType<ConsoleLogger>(container.Get<ILogger>("console"));
            Assert.IsType<FileLogger>(container.Get<ILogger>("file"));
            Assert.Same(container.Get<Service>("single"), container.Get(typeof(Service), "single"));
            Assert.IsType<Consumer>(container.Get<Consumer>("consumer"));
            Assert.NotNull(container.Get<Clock>("clock"));
        }

        [Fact]
        public void ConstructorWithMostResolvableParametersIsUsed()
        {
            var container = new Container();
            container.Set<ILogger, FileLogger>();
            container.Set<Service>();

            // Service has constructors with zero, one and two parameters. ILogger is registered
            // but Clock is not, so the one-parameter constructor is chosen and Logger is filled.
            Assert.IsType<FileLogger>(container.Get<Service>().Logger);
        }

        [Fact]
        public void ParameterlessConstructorIsUsedWhenNoOtherCanBeFilled()
        {
            var container = new Container();
            container.Set<Service>();

            // With nothing registered for ILogger, the parameterless constructor is used and
            // Logger stays null.
            Assert.Null(container.Get<Service>().Logger);
        }

        [Fact]
        public void TypeWithNoFillableConstructorThrowsResourceMessage()
        {
            var container = new Container();
            container.Set<NeedsClock>();

            // NeedsClock's only constructor needs a Clock, which is not registered, so Get throws
            // a plain Exception.
            var ex = Assert.Throws<Exception>(() => container.Get<NeedsClock>());

            // The message is the library's resource string formatted with the type's full name.
            // The test reads the same resource, so it does not depend on the exact wording.
            var template = new ResourceManager("IInject.Properties.Resources", typeof(Container).Assembly)
                .GetString("CannotResolveConsctuctorMessage");
            Assert.Equal(string.Format(template, typeof(NeedsClock).FullName), ex.Message);

            // A struct whose only declared constructor takes an int fails in the same way.
            container.Set(typeof(Point));
            ex = Assert.Throws<Exception>(() => container.Get(typeof(Point)));
            Assert.Equal(string.Format(template, typeof(Point).FullName), ex.Message);
        }

        [Fact]
        public void PropertyInjectionFillsFromContainerAndSetsGivenValue()
        {
            var container = new Container();
            container.Set<ILogger, FileLogger>();
            // Inject without a value fills the property from the container, while Inject with a
            // value sets that given value.
            container.Map<Consumer>()
                .Inject(x => x.Logger)
                .Inject(x => x.Label, "given")
                .Apply();

            var consumer = container.Get<Consumer>();
            Assert.IsType<FileLogger>(consumer.Logger);
            Assert.Equal("given", consumer.Label);
        }

        [Fact]
        public void SetAllAndGetAll()
        {
            var container = new Container();
            var console = new ConsoleLogger();
            container.SetAll<ILogger, ConsoleLogger>(new[] { console });
            container.SetAll(new[] { "a", "b" });
            // The builder lambda adds two instances to a single collection.
            container.SetAll<Service>(b => { b.Add(new Service()); b.Add(new Service()); });

            Assert.Same(console, container.GetAll<ILogger>().Single());
            Assert.Equal(new object[] { "a", "b" }, container.GetAll(typeof(string)));
            Assert.Equal(2, container.GetAll<Service>().Count());
            // An unregistered type gives an empty sequence, not null and not an exception.
            Assert.Empty(container.GetAll<Consumer>());
        }

        [Fact]
        public void KeyedCollectionStaysOutOfGetAll()
        {
            var container = new Container();
            var console = new ConsoleLogger();
            var file = new FileLogger();
            // With gives the collection a key, so it goes into the keyed-enumerable registry.
            // GetAll<ILogger> then sees only the unkeyed collection.
            container.SetAll<ILogger, FileLogger>(b => { b.With("files"); b.Add(file); });
            container.SetAll<ILogger>(new[] { console });

            Assert.Same(console, container.GetAll<ILogger>().Single());
            // Keyed collections are reached only through their registry. Its GetAll flattens every
            // keyed collection registered for the type into one sequence.
            var keyed = container.Registry.Get<KeyedEnumerableContextRegistry>().GetAll(typeof(ILogger));
            Assert.Same(file, keyed.Single().Instance);
        }

        [Fact]
        public void ObjectBuilderInjectsFromCurrentContainer()
        {
            var container = new Container();
            container.Set<ILogger, FileLogger>();
            // ObjectBuilder.Inject has no container argument; it takes the container set here as
            // current.
            ContainerProvider.SetCurrent(container);

            Assert.IsType<FileLogger>(ObjectBuilder.Inject<Service>().Logger);
        }

        [Fact]
        public void DisposingContainerDisposesItsInstances()
        {
            var container = new Container();
            var given = new Resource();
            container.Set<Resource>(given);
            container.Set<IDisposable, Resource>(Scope.Singleton);
            var built = (Resource)container.Get<IDisposable>();

            container.Dispose();
            // Calling Dispose a second time must not throw. Both the given instance and the
            // singleton the container built are disposed.
            container.Dispose();

            Assert.True(given.Disposed);
            Assert.True(built.Disposed);
        }
    }
}
