/*
 * Writes two text reports about a container: one lists every registration, and the other tries to
 * build each registered context and writes only the messages of the builds that throw. Both
 * reports read the same four registries from container.Registry in a fixed order: default, keyed,
 * enumerable, then keyed enumerable. Each string overload creates a StringWriter, passes it to the
 * matching TextWriter overload and returns what was written, so both overloads produce identical
 * text. The registration report formats each registry object as a header and writes one block per
 * context through WriteRegistryContext. The resolve report sends each context to
 * ResolveRegistryContextAndWriteIfFailed.
 */
namespace IInject.Diagnostics {
    using System.IO;
    using System.Linq;

    using IInject.Registration;

    public static class ContainerDiagnosticExtensions
    {
        /// <summary>
        /// The writer is disposed only after its text has been taken, so the whole report is
        /// returned as one string.
        /// </summary>
        public static string RunSelfDiagnostics(this IContainer container)
        {
            using (var writer = new StringWriter())
            {
                container.RunSelfDiagnostics(writer);

                return writer.ToString();
            }
        }

        public static void RunSelfDiagnostics(this IContainer container, TextWriter writer)
        {
            // Each item of the default registry is a single RegistryContext, so it is written
            // directly without an inner loop.
            var defaultContextRegistry = container.Registry.Get<DefaultContextRegistry>();

            // The header and the default registry's name are written even when that registry is
            // empty. Only the other three registries have a separate branch for the empty case.
            writer.WriteLine("--------------IInject.Container Self Diagnostics--------------");
            writer.WriteLine();
            writer.WriteLine("{0}", defaultContextRegistry);
            writer.WriteLine();
            foreach (var item in defaultContextRegistry)
            {
                WriteRegistryContext(writer, item);
            }

            var keyedRegistry = container.Registry.Get<KeyedContextRegistry>();
            // A non-empty registry gets three blank lines before its header, and an empty one gets
            // a single blank line. In both cases the registry's name appears, so every registry is
            // named in the report.
            if (keyedRegistry.Count > 0)
            {
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine("{0}", keyedRegistry);
                foreach (var item in keyedRegistry)
                {
                    // Each item is a sequence of pairs, and Item2 of each pair is the context. The
                    // key in Item1 is not written here; the Key line comes from context.Key.
                    foreach (var pair in item)
                    {
                        WriteRegistryContext(writer, pair.Item2);
                    }
                }
            }
            else
            {
                writer.WriteLine();
                writer.WriteLine("{0}", keyedRegistry);
            }

            var enumerableRegistry = container.Registry.Get<EnumerableContextRegistry>();
            if (enumerableRegistry.Count > 0)
            {
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine("{0}", enumerableRegistry);
                // Each item is a sequence of contexts that belong to one collection.
                foreach (var item in enumerableRegistry)
                {
                    foreach (var context in item)
                    {
                        WriteRegistryContext(writer, context);
                    }
                }
            }
            else
            {
                writer.WriteLine();
                writer.WriteLine("{0}", enumerableRegistry);
            }

            var keyedEnumerableRegistry = container.Registry.Get<KeyedEnumerableContextRegistry>();
            if (keyedEnumerableRegistry.Count > 0)
            {
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine();
                writer.WriteLine("{0}", keyedEnumerableRegistry);

                foreach (var item in keyedEnumerableRegistry)
                {
                    foreach (var pair in item)
                    {
                        // There are three levels here: for each type a sequence of (key, contexts)
                        // pairs, and every context in each keyed collection is written.
                        foreach (var context in pair.Item2)
                        {
                            WriteRegistryContext(writer, context);
                        }
                    }
                }
            }
            else
            {
                writer.WriteLine();
                writer.WriteLine("{0}", keyedEnumerableRegistry);
            }
        }

        public static string RunResolveAllSelfDiagnostics(this IContainer container)
        {
            using (var writer = new StringWriter())
            {
                container.RunResolveAllSelfDiagnostics(writer);

                return writer.ToString();
            }
        }

        public static void RunResolveAllSelfDiagnostics(this IContainer container, TextWriter writer)
        {
            // Only the header is always written. A successful build writes nothing, so a report
            // with just the header means every context built without an exception.
            writer.WriteLine("--------------IInject.Container ResolveAll Self Diagnostics--------------");

            // The resolver is read once and used for every context in all four registries.
            var resolver = container.Resolver;
            var defaultContextRegistry = container.Registry.Get<DefaultContextRegistry>();
            foreach (var item in defaultContextRegistry)
            {
                ResolveRegistryContextAndWriteIfFailed(writer, resolver, item);
            }

            // There is no Count check here, unlike the registration report, so an empty registry
            // adds nothing to the output.
            var keyedRegistry = container.Registry.Get<KeyedContextRegistry>();
            foreach (var item in keyedRegistry)
            {
                foreach (var pair in item)
                {
                    ResolveRegistryContextAndWriteIfFailed(writer, resolver, pair.Item2);
                }
            }

            var enumerableRegistry = container.Registry.Get<EnumerableContextRegistry>();
            foreach (var contexts in enumerableRegistry)
            {
                foreach (var context in contexts)
                {
                    ResolveRegistryContextAndWriteIfFailed(writer, resolver, context);
                }
            }

            var keyedEnumerableRegistery = container.Registry.Get<KeyedEnumerableContextRegistry>();
            foreach (var item in keyedEnumerableRegistery)
            {
                foreach (var pair in item)
                {
                    foreach (var context in pair.Item2)
                    {
                        ResolveRegistryContextAndWriteIfFailed(writer, resolver, context);
                    }
                }
            }
        }

        /// <summary>
        /// Each block starts with a blank line, followed by the Key, Scope, FromTypeName,
        /// ToTypeName, Instance and property-count lines, and ends with another blank line. A null
        /// key, type or instance is printed as "null". Instance shows only the runtime type name of
        /// the object, not its value.
        /// </summary>
        private static void WriteRegistryContext(TextWriter writer, RegistryContext context)
        {
            writer.WriteLine();
            writer.WriteLine("Key: {0}", context.Key ?? "null");
            writer.WriteLine("Scope: {0}", context.Scope.ToString());
            writer.WriteLine("FromTypeName: {0}", context.FromType != null ? context.FromType.FullName : "null");
            writer.WriteLine("ToTypeName: {0}", context.ToType != null ? context.ToType.FullName : "null");
            writer.WriteLine("Instance: {0}", context.Instance != null ? context.Instance.GetType().FullName : "null");
            writer.WriteLine("PropertiesToInject: {0}", context.Properties.Count);
            if (context.Properties.Count > 0)
            {
                writer.WriteLine();
                var properties = context.Properties;
                for (var i = 0; i < properties.Count; i++)
                {
                    // For example, one injected property named Logger prints "PropertiesToInject:
                    // 1" followed by "Properties[0]: Name: 'Logger' Type: IInject.Tests.ILogger".
                    writer.WriteLine("Properties[{0}]: Name: '{1}' Type: {2}", i, properties[i].Property.Name, properties[i].Property.PropertyType.FullName);
                }

                writer.WriteLine();
            }
            writer.WriteLine();
        }

        /// <summary>
        /// The context is built only to find out whether it can be built, and the result is
        /// discarded. Any exception is caught and only its Message is written, without the stack
        /// trace or inner exceptions. The caller's loop then goes on to the next context.
        /// </summary>
        private static void ResolveRegistryContextAndWriteIfFailed(TextWriter writer, Resolution.ITypeDependencyResolver resolver, RegistryContext context)
        {
            try
            {
                resolver.Build(context);
            }
            catch (System.Exception ex)
            {
                writer.WriteLine(ex.Message);
            }
        }
    }
}
