/*
 * Drives a derived service through start, a published Ping and stop, checking that the bus is
 * healthy only while running and that the console shows engine initialisation and the publish.
 */
namespace Pegasus.Backend.Services.MeasureServer.Tests
{
    using System;
    using System.IO;
    using MassTransit;
    using Xunit;

    public class MainServiceTests
    {
        public record Ping;

        private class TestService : MainService
        {
            public BusHealthStatus BusHealth => this._bus.CheckHealth().Status;

            public void PublishPing() => this._bus.Publish(new Ping()).Wait();
        }

        [Fact]
        public void StartsPublishesAndStops()
        {
            var console = new StringWriter();
            // Set before the service is built so that all its console writes are captured.
            Console.SetOut(console);
            var service = new TestService();

            Assert.True(service.Start(null));
            Assert.Equal(BusHealthStatus.Healthy, service.BusHealth);
            service.PublishPing();
            Assert.True(service.Stop(null));
            Assert.NotEqual(BusHealthStatus.Healthy, service.BusHealth);
            Assert.Contains("Measure Engine initialised.", console.ToString());
            Assert.Contains("Published Ping", console.ToString());
        }
    }
}
