namespace Pegasus.Common.MessagingInterfaces
{
    using MassTransit;

    /// <summary>An engine that the bus carries messages to.</summary>
    public interface IEngineModule
    {
        /// <summary>Adds the engine's receive endpoint to the bus.</summary>
        void ConfigureReceiveEndpoint(IBusFactoryConfigurator configurator);
    }
}
