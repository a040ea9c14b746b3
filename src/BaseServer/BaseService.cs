namespace Pegasus.Backend.Services.BaseServer
{
    using System;
    using System.Collections.Generic;
    using MassTransit;
    using MassTransit.RetryPolicies;
    using Pegasus.Common.MessagingInterfaces;
    using Topshelf;
    using Unity;

    /// <summary>The base of the Topshelf service objects.</summary>
    public abstract class BaseService : ServiceControl
    {
        protected IUnityContainer _container;

        protected IBusControl _bus;

        /// <summary>Gets the "human friendly" name of the service.</summary>
        public abstract string ServiceName { get; }

        /// <summary>Gets the seconds that running work is given to finish on stop.</summary>
        public int StopSeconds { get; protected set; }

        /// <summary>Topshelf callback for start.</summary>
        public bool Start(HostControl hostControl)
        {
            this.RegisterAndRunEngines();
            return true;
        }

        /// <summary>Topshelf callback for stop: stops the bus within StopSeconds.</summary>
        public virtual bool Stop(HostControl hostControl)
        {
            this._bus.Stop(TimeSpan.FromSeconds(this.StopSeconds));
            return true;
        }

        /// <summary>Creates the IoC container.</summary>
        protected virtual void RegisterAndRunEngines()
        {
            this._container = new UnityContainer();
        }

        /// <summary>Creates the bus with message retry and the engine modules' receive endpoints.</summary>
        protected void ConfigureBusControlWithRetry(IEnumerable<IEngineModule> engineModules)
        {
            this._bus = Bus.Factory.CreateUsingInMemory(configurator =>
            {
                configurator.UseMessageRetry(retry => retry.Interval(3, TimeSpan.FromSeconds(1)));
                foreach (var module in engineModules)
                {
                    module.ConfigureReceiveEndpoint(configurator);
                }
            });
        }

        /// <summary>Starts the bus, trying again when a start fails.</summary>
        protected void StartBusControlWithRetry()
        {
            Retry.Interval(3, TimeSpan.FromSeconds(5)).Retry(() => this._bus.StartAsync()).Wait();
        }
    }
}
