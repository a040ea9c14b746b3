namespace Pegasus.Backend.Services.MeasureServer
{
    using System.Linq;
    using MassTransit;
    using Pegasus.Common.MessagingInterfaces;
    using Pegasus.Backend.Services.BaseServer;
    using Pegasus.Backend.Engines.MeasureEngine;
    using Pegasus.Common.MessagingExtensions.MassTransit.Filters;
    using Topshelf;
    using Unity;
    using Pegasus.Common.MessagingExtensions.MassTransit;

    /// <summary>
    /// The MainService class is the Topshelf service object.
    /// </summary>
    public class MainService : BaseService
    {
        /// <summary>
        /// Gets the "human friendly" name to appear in servcies.msc and Event Viewer.
        /// </summary>
        public override string ServiceName => "ThermoScientificNanodropOneMeasureServer";

        /// <summary>
        /// Initializes a new instance of the <see cref="MainService"/> class.
        /// </summary>
        public MainService()
        {
            // Gives the service two minutes to shut down once a stop is requested, so a running
            // measurement has time to finish.
            this.StopSeconds = 120;
        }

        /// <summary>
        /// Topshelf callback for manual stop initiation.
        /// </summary>
        /// <param name="hostControl">The reference to Topshelf HostCOntrol.</param>
        /// <returns>Whether the stop succeeded or not.</returns>
        public override bool Stop(HostControl hostControl)
        {
            base.Stop(hostControl);

            // Always reports success to Topshelf, whatever the base stop does.
            return true;
        }

        /// <summary>
        /// Setup all the IoC-based poco and register and starts enabled engines.
        /// This is a base method that derived classes should override and call.
        /// </summary>
        protected override void RegisterAndRunEngines()
        {
            base.RegisterAndRunEngines();

            // Registered under a name so that ResolveAll picks it up, since ResolveAll returns
            // only named registrations.
            this._container.RegisterType<IEngineModule, MeasureEngineModule>("Measure Engine");

            var engineModules = this._container.ResolveAll<IEngineModule>().ToList();

            // The bus is configured from the engine modules listed just above, so every module has
            // to be registered before this call.
            this.ConfigureBusControlWithRetry(engineModules);

            // Resolves a fresh module, initialises it, then replaces the named registration so
            // that later resolves get this initialised instance.
            var module = this._container.Resolve<MeasureEngineModule>();
            module.Initialize();
            this._container.RegisterInstance<IEngineModule>("Measure Engine", module);

            // connect the publish observer.
            this._bus.ConnectPublishObserver(this._container.Resolve<PublishObserver>());

            // start the bus which kicks off the Engines
            this.StartBusControlWithRetry();
        }
    }
}
