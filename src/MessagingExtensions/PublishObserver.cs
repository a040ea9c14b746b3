/*
 * Reports publishes on the console: after a successful publish it writes the message type name,
 * and on failure the type name with the exception text.
 */
namespace Pegasus.Common.MessagingExtensions.MassTransit.Filters
{
    using System;
    using System.Threading.Tasks;
    using global::MassTransit;

    /// <summary>Writes each message published on the bus to the console.</summary>
    public class PublishObserver : IPublishObserver
    {
        /// <summary>
        /// Returns an already finished task, so nothing delays the publish.
        /// </summary>
        public Task PrePublish<T>(PublishContext<T> context) where T : class => Task.CompletedTask;

        public Task PostPublish<T>(PublishContext<T> context) where T : class
        {
            Console.WriteLine($"Published {typeof(T).Name}");
            return Task.CompletedTask;
        }

        public Task PublishFault<T>(PublishContext<T> context, Exception exception) where T : class
        {
            Console.WriteLine($"Publish of {typeof(T).Name} failed: {exception.Message}");
            return Task.CompletedTask;
        }
    }
}
