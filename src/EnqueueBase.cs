/*
 * Publishes an object as a message to a durable RabbitMQ queue, declaring the queue before each
 * publish. A static connection factory is set up once from Config, and each Enqueue call opens its
 * own connection and channel and disposes of both after publishing.
 */
using System;
using RabbitMQ.Client;
using RabbitMQ.Client.Content;
using MessageQuque.Common;

namespace MessageQuque
{
    /// <summary>
    /// 队列基类
    /// </summary>
    public abstract class EnqueueBase
    {
        /// <summary>
        /// Shared by every derived sender and built once in the static constructor, before any
        /// Enqueue call can use it.
        /// </summary>
        private static ConnectionFactory cf;

        static EnqueueBase()
        {
            cf = new ConnectionFactory();
            cf.UserName = Config.UserName;
            cf.Password = Config.Password;
            cf.VirtualHost = Config.VirtualHost;
            cf.RequestedHeartbeat = 0;
            // If Config.UriAddress is not a valid absolute URI, the Uri constructor throws here
            // and type initialization fails, so every later Enqueue call fails too.
            cf.Endpoint = new AmqpTcpEndpoint(new Uri(Config.UriAddress));
        }

        /// <summary>
        /// 进入消息列队
        /// </summary>
        /// <param name="header">消息类型</param>
        /// <param name="queueName">队列名称</param>
        /// <param name="body">数据体</param>
        protected virtual void Enqueue(string header, string queueName, object body)
        {
            // A new connection is made for each message, and nothing is reused between calls.
            using (IConnection connection = cf.CreateConnection())
            using (IModel model = connection.CreateModel())
            {
                //声明队列；
                //注意：若该队列已经被创建，不会有任何影响；
                model.QueueDeclare(queueName, true, false, false, null);

                //创建消息构建器；
                IMapMessageBuilder builder = new MapMessageBuilder(model);

                //设置消息的头部和主体内容；
                // Receivers rely on this key, holding the message type name.
                builder.Headers["header"] = header;
                // The body is serialized to a string and stored under the "body" key, next to the
                // "header" key.
                builder.Body["body"] = body.ToJsonSerialize();

                //设置消息持久化；

                if (Config.PersistMode)
                {
                    //消息持久化方式；1代表non-persistent，2代表persistent；
                    ((IBasicProperties)builder.GetContentHeader()).DeliveryMode = 2;
                }

                //数据进行发送；
                model.BasicPublish("", queueName, (IBasicProperties)builder.GetContentHeader(), builder.GetContentBody());
            }
        }
    }
}
