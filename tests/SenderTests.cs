/*
 * Integration tests against the RabbitMQ broker described by Config. Each test gets a fresh
 * connection and channel, which declare and empty a durable queue named after Order's full name.
 * The tests then check what Sender left in that queue. Dispose closes the channel before its
 * connection.
 */
using System;
using System.Text;
using MessageQuque.Client;
using MessageQuque.Common;
using MessageQuque.Common.Base.Model;
using RabbitMQ.Client;
using RabbitMQ.Client.Content;
using Xunit;

namespace MessageQuque.Tests
{
    public class Order : ModelBase
    {
        public int Id { get; set; }
    }

    public class SenderTests : IDisposable
    {
        private static readonly string Queue = typeof(Order).FullName;
        private readonly IConnection connection;
        private readonly IModel model;

        public SenderTests()
        {
            var cf = new ConnectionFactory { UserName = Config.UserName, Password = Config.Password, VirtualHost = Config.VirtualHost, Uri = new Uri(Config.UriAddress) };
            connection = cf.CreateConnection();
            model = connection.CreateModel();
            // Durable, not exclusive, not auto-deleted; declaring first gives the purge and later
            // reads a queue to act on.
            model.QueueDeclare(Queue, true, false, false, null);
            // Purging clears leftovers from earlier runs so counts start at zero.
            model.QueuePurge(Queue);
        }

        public void Dispose()
        {
            model.Dispose();
            connection.Dispose();
        }

        [Fact]
        public void EnqueuedModelsArriveInOrderAsPersistentMapMessages()
        {
            new Sender<Order>().Enqueue(new Order { Id = 1 });
            new Sender<Order>().Enqueue(new Order { Id = 2 });

            foreach (var id in new[] { 1, 2 })
            {
                // With autoAck true, each read removes its message; Id 1 must arrive before Id 2.
                var result = model.BasicGet(Queue, true);
                // Delivery mode 2 marks a persistent message.
                Assert.Equal(2, result.BasicProperties.DeliveryMode);
                Assert.Equal(Queue, Encoding.UTF8.GetString((byte[])result.BasicProperties.Headers["header"]));
                Assert.Equal("{\"Id\":" + id + "}", new MapMessageReader(result.BasicProperties, result.Body).Body["body"]);
            }
            // A null result proves exactly two messages were queued.
            Assert.Null(model.BasicGet(Queue, true));
        }

        [Fact]
        public void EnqueueNullThrowsAndPublishesNothing()
        {
            Assert.Throws<ArgumentNullException>(() => new Sender<Order>().Enqueue(null));
            // Zero messages shows the null argument was rejected before anything was published.
            Assert.Equal(0u, model.MessageCount(Queue));
        }
    }
}
