/*
 * Tests both diagnostic reports against exact expected text. The registration test compares only
 * the non-empty lines, so blank-line spacing is not checked but the order of registries and fields
 * is. The resolve test compares the whole text, which must be the header plus one failure message.
 * Each test also checks that the string overload and the TextWriter overload give identical
 * output.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using IInject.Diagnostics;
using Xunit;

namespace IInject.Tests
{
    public class DiagnosticsTests
    {
        [Fact]
        public void SelfDiagnosticsListsEveryRegistry()
        {
            var container = new Container();
            container.Map<Consumer>().Inject(x => x.Logger).Apply();
            container.Set<ILogger, FileLogger>("file");
            container.SetAll<ILogger>(new[] { new ConsoleLogger() });
            // There is one context in each of the four registries, so every branch that lists
            // contexts runs.
            container.SetAll<Service>(b => { b.With("services"); b.Add(new Service()); });

            var text = container.RunSelfDiagnostics();

            // Collection entries are expected to show Scope Singleton, a ToType equal to the
            // service type, and the runtime type of the instance. The Consumer entry lists its one
            // injected Logger property.
            var expected = new[]
            {
                "--------------IInject.Container Self Diagnostics--------------",
                "IInject.Registration.DefaultContextRegistry",
                "Key: null", "Scope: PerResolve", "FromTypeName: IInject.Tests.Consumer", "ToTypeName: IInject.Tests.Consumer",
                "Instance: null", "PropertiesToInject: 1", "Properties[0]: Name: 'Logger' Type: IInject.Tests.ILogger",
                "IInject.Registration.KeyedContextRegistry",
                "Key: file", "Scope: PerResolve", "FromTypeName: IInject.Tests.ILogger", "ToTypeName: IInject.Tests.FileLogger",
                "Instance: null", "PropertiesToInject: 0",
                "IInject.Registration.EnumerableContextRegistry",
                "Key: null", "Scope: Singleton", "FromTypeName: IInject.Tests.ILogger", "ToTypeName: IInject.Tests.ILogger",
                "Instance: IInject.Tests.ConsoleLogger", "PropertiesToInject: 0",
                "IInject.Registration.KeyedEnumerableContextRegistry",
                "Key: services", "Scope: Singleton", "FromTypeName: IInject.Tests.Service", "ToTypeName: IInject.Tests.Service",
                "Instance: IInject.Tests.Service", "PropertiesToInject: 0",
            };
            // Splitting on NewLine and dropping empty lines removes the blank lines that the
            // report puts between blocks and registries.
            Assert.Equal(expected, text.Split(Environment.NewLine).Where(l => l.Length > 0));

            var writer = new StringWriter();
            container.RunSelfDiagnostics(writer);
            Assert.Equal(text, writer.ToString());
        }

        [Fact]
        public void ResolveAllDiagnosticsWritesOnlyFailures()
        {
            var container = new Container();
            container.Set<ILogger, FileLogger>();
            container.Set<Service>("service");
            container.Set<NeedsClock>();
            // The keyed collection holds a ready-made ConsoleLogger.
            container.SetAll<ILogger>(b => { b.With("loggers"); b.Add(new ConsoleLogger()); });

            var text = container.RunResolveAllSelfDiagnostics();

            var template = new ResourceManager("IInject.Properties.Resources", typeof(Container).Assembly)
                .GetString("CannotResolveConsctuctorMessage");
            // FileLogger, the keyed Service and the collection entry are expected to build, so the
            // expected text is the header followed by exactly one message, the one for NeedsClock.
            var expected = "--------------IInject.Container ResolveAll Self Diagnostics--------------" + Environment.NewLine
                + string.Format(template, typeof(NeedsClock).FullName) + Environment.NewLine;
            Assert.Equal(expected, text);

            var writer = new StringWriter();
            container.RunResolveAllSelfDiagnostics(writer);
            Assert.Equal(text, writer.ToString());
        }
    }
}
