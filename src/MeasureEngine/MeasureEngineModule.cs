/*
 * Declares the measure engine's bus endpoint, the queue "measure-engine", and announces its
 * initialisation on the console.
 */
namespace Pegasus.Backend.Engines.MeasureEngine
{
    using System;
    using MassTransit;
    using Pegasus.Common.MessagingInterfaces;

    /// <summary>The Measure Engine module.</summary>
    public class MeasureEngineModule : IEngineModule
    {
        public void ConfigureReceiveEndpoint(IBusFactoryConfigurator configurator)
        {
            // The empty callback adds no consumers or other settings to the endpoint.
            configurator.ReceiveEndpoint("measure-engine", endpoint => { });
        }

        /// <summary>Initialises the engine.</summary>
        public void Initialize()
        {
            Console.WriteLine("Measure Engine initialised.");
        }
    }
}
