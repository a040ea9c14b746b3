// Stand-in for Topshelf, which no registry here serves: runs a service in the console until Ctrl+C.
namespace Topshelf
{
    using System;
    using System.Threading;

    public interface HostControl
    {
    }

    public interface ServiceControl
    {
        bool Start(HostControl hostControl);

        bool Stop(HostControl hostControl);
    }

    public static class HostFactory
    {
        /// <summary>Runs the service until Ctrl+C; returns zero when start and stop succeeded.</summary>
        public static int Run(string serviceName, ServiceControl service)
        {
            if (!service.Start(null))
            {
                return 1;
            }

            Console.WriteLine($"{serviceName} started");
            var stopRequested = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopRequested.Set();
            };
            stopRequested.Wait();
            return service.Stop(null) ? 0 : 1;
        }
    }
}
