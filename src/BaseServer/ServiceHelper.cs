namespace Pegasus.Backend.Services.BaseServer
{
    using Topshelf;

    /// <summary>Runs a service under Topshelf.</summary>
    public class ServiceHelper
    {
        /// <summary>Creates the service and runs it until it stops.</summary>
        public int RunService<T>() where T : BaseService, new()
        {
            var service = new T();
            return HostFactory.Run(service.ServiceName, service);
        }
    }
}
