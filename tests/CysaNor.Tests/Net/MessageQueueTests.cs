using System;
using System.Collections.Generic;
using CysaNor.MessageQueue;
using Xunit;

namespace CysaNor.Tests.Net
{
    /// <summary>An object sent through a queue.</summary>
    public class QueueItem
    {
        public string Name { get; set; }
        public int Number { get; set; }
    }

    /// <summary>
    /// MessageQueueHelper over System.Messaging, which Mono carries to the RabbitMQ broker on
    /// 127.0.0.1 that .ci/services.d/rabbitmq.sh starts. Mono's provider cannot remove a message
    /// within a transaction, so messages are read back by a non-transactional helper. Each test
    /// uses a queue of its own.
    /// </summary>
    public class MessageQueueTests : IDisposable
    {
        private readonly string queuePath = @".\private$\net-test-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            System.Messaging.MessageQueue.Delete(queuePath);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SentObjectsAreReceivedThroughTheCallbackInOrder(bool pIsTransactional)
        {
            MessageQueueHelper lSender = NewHelper(pIsTransactional);
            Assert.True(lSender.SendMessage(new QueueItem { Name = "first", Number = 1 }, "label-1", null));
            Assert.True(lSender.SendMessage(new QueueItem { Name = "second", Number = 2 }, "label-2", (o, l) => true));
            Assert.True(lSender.SendMessage(new QueueItem { Name = "third", Number = 3 }, "label-3", null));

            Assert.Equal(new[] { "label-1 first 1", "label-2 second 2", "label-3 third 3" }, ReceiveAll(NewHelper(false), true));
            Assert.Empty(ReceiveAll(NewHelper(false), true));
        }

        [Fact]
        public void ATransactionalSendRefusedBeforeCommitIsNeverDelivered()
        {
            MessageQueueHelper lSender = NewHelper(true);

            Assert.False(lSender.SendMessage(new QueueItem { Name = "refused", Number = 1 }, "label-1", (o, l) => false));
            Assert.True(lSender.SendMessage(new QueueItem { Name = "kept", Number = 2 }, "label-2", null));
            Assert.Equal(new[] { "label-2 kept 2" }, ReceiveAll(NewHelper(false), true));
        }

        [Fact]
        public void AMessageRefusedByANonTransactionalReaderIsGoneAnyway()
        {
            NewHelper(false).SendMessage(new QueueItem { Name = "first", Number = 1 }, "label-1", null);

            Assert.Single(ReceiveAll(NewHelper(false), false));
            Assert.Empty(ReceiveAll(NewHelper(false), true));
        }

        [Fact]
        public void TransactionalReceiveFailsOnMonoAndTheMessageStays()
        {
            MessageQueueHelper lHelper = NewHelper(true);
            lHelper.SendMessage(new QueueItem { Name = "first", Number = 1 }, "label-1", null);

            Assert.Throws<NotSupportedException>(() => lHelper.ReceiveMessages(m => true));
            Assert.Equal(new[] { "label-1 first 1" }, ReceiveAll(NewHelper(false), true));
        }

        private MessageQueueHelper NewHelper(bool pIsTransactional)
        {
            return new MessageQueueHelper(queuePath, pIsTransactional, typeof(QueueItem).AssemblyQualifiedName);
        }

        private static List<string> ReceiveAll(MessageQueueHelper pHelper, bool pMustAccept)
        {
            List<string> lReceived = new List<string>();
            pHelper.ReceiveMessages(m =>
            {
                QueueItem lItem = (QueueItem)m.Body;
                lReceived.Add(m.Label + " " + lItem.Name + " " + lItem.Number);
                return pMustAccept;
            });
            return lReceived;
        }
    }
}
