/*
 * Shows the container in use from start to finish. It registers an unkeyed greeter and a keyed
 * greeter, a singleton Clock, a collection of strings, and a Reception whose Clock property is
 * injected. It then resolves these, makes the container available through the common service
 * locator and prints the registration diagnostics. Everything runs inside one using block, so the
 * container is disposed when Main finishes.
 */
using System;
using IInject;
using IInject.Diagnostics;
using IInject.Practices.ServiceLocation;
using Microsoft.Practices.ServiceLocation;

namespace IInject.Example
{
    public interface IGreeter
    {
        string Greet(string name);
    }

    public class PlainGreeter : IGreeter
    {
        public string Greet(string name) { return "Hello, " + name; }
    }

    public class LoudGreeter : IGreeter
    {
        public string Greet(string name) { return "HELLO, " + name.ToUpper() + "!"; }
    }

    public class Clock
    {
        public DateTime Started { get; } = DateTime.Now;
    }

    public class Reception
    {
        public Reception(IGreeter greeter)
        {
            Greeter = greeter;
        }

        public IGreeter Greeter { get; private set; }

        public Clock Clock { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            using (var container = new Container())
            {
                container.Set<IGreeter, PlainGreeter>();
                // Clock is a singleton, so the Clock injected into Reception is the same object
                // that a later Get<Clock> returns, and the ReferenceEquals check below prints
                // True.
                container.Set<Clock>(Scope.Singleton);
                container.Set<IGreeter, LoudGreeter>("loud");
                // This is a collection registration, so it is read back with GetAll rather than
                // Get.
                container.SetAll<string>(new[] { "Ada", "Grace" });
                // Apply stores the mapping. Reception's constructor receives the unkeyed IGreeter
                // mapping, which is PlainGreeter, and the Clock property is set from the
                // container.
                container.Map<Reception>().Inject(x => x.Clock).Apply();

                var reception = container.Get<Reception>();
                Console.WriteLine(reception.Greeter.Greet("you"));
                Console.WriteLine("Injected clock is the singleton: {0}", ReferenceEquals(reception.Clock, container.Get<Clock>()));
                foreach (var name in container.GetAll<string>())
                {
                    Console.WriteLine(container.Get<IGreeter>("loud").Greet(name));
                }

                // The provider delegate captures this container, so ServiceLocator.Current
                // resolves from it, including by key.
                ServiceLocator.SetLocatorProvider(() => new IInjectServiceLocator(container));
                Console.WriteLine("Through ServiceLocator.Current: {0}",
                    ServiceLocator.Current.GetInstance<IGreeter>("loud").Greet("locator"));

                Console.WriteLine(container.RunSelfDiagnostics());
            }
        }
    }
}
