/*
 * Small types that the tests register and resolve. They include two loggers, a Clock and a
 * NeedsClock whose constructors the container can't fill, and a Service with three constructors
 * for constructor selection. There is also a Consumer with settable properties for property
 * injection, a struct, and a disposable Resource that records that it was disposed.
 */
using System;

namespace IInject.Tests
{
    public interface ILogger
    {
        string Name { get; }
    }

    public class ConsoleLogger : ILogger
    {
        public string Name { get { return "console"; } }
    }

    public class FileLogger : ILogger
    {
        public string Name { get { return "file"; } }
    }

    public class Clock
    {
        public Clock(DateTime start) { }
    }

    public class Service
    {
        public Service() { }

        public Service(ILogger logger)
        {
            Logger = logger;
        }

        /// <summary>
        /// The Clock argument is not stored; this constructor sets only Logger.
        /// </summary>
        public Service(ILogger logger, Clock clock)
        {
            Logger = logger;
        }

        public ILogger Logger { get; private set; }

        public string Label { get; set; }

        /// <summary>
        /// The reflection tests call this through ReflectionProvider with explicit parameter types.
        /// </summary>
        public string Describe(ILogger logger, string suffix)
        {
            return logger.Name + suffix;
        }
    }

    public class NeedsClock
    {
        public NeedsClock(Clock clock) { }
    }

    public struct Point
    {
        public Point(int x) { }
    }

    public class Consumer
    {
        public ILogger Logger { get; set; }

        public string Label { get; set; }
    }

    public class Resource : IDisposable
    {
        /// <summary>
        /// Dispose sets this flag so tests can check that the container disposed the instance.
        /// </summary>
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
