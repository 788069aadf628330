using System;
using System.Messaging;
using System.Security.Principal;
using CysaNor.Util;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace CysaNor.MessageQueue
{
    /// <summary>
    /// Classe Helper para comunicação entre aplicações através de filas - MSMQ
    /// </summary>
    public class MessageQueueHelper
    {
        public string NmQueue { get; private set; }
        private string nmClass;
        public bool IsTransactional { get; private set; }

        #region Constructors

        /// <summary>
        /// Construtor, verifica a existência da fila (caso não exista, cria uma nova no host local)
        /// </summary>
        /// <param name="pNmQueue">Nome da Fila.</param>
        public MessageQueueHelper(string pNmQueue, bool pIsTransactional, string pNmClass)
        {
            nmClass = pNmClass;
            NmQueue = pNmQueue;
            IsTransactional = pIsTransactional;
            // The queue is created as transactional or not only when it does not exist yet. An
            // existing queue keeps its own mode, even if it differs from pIsTransactional.
            if (!System.Messaging.MessageQueue.Exists(pNmQueue))
                System.Messaging.MessageQueue.Create(pNmQueue, pIsTransactional);
        }

        #endregion

        #region Receive Messages

        /// <summary>
        /// Retorna o Messages existente na MessageQueue
        /// </summary>
        /// <param name="msmqEnumerator"></param>
        /// <param name="msmqTransaction">The MSMQTransaction to use.</param>
        /// <returns>A mensagem atual, removida da fila</returns>
        private Message GetMessage(MessageEnumerator msmqEnumerator, MessageQueueTransaction msmqTransaction)
        {
            Message message = msmqEnumerator.Current;
            // The formatter only knows the type name in nmClass, so reading Body fails for
            // messages of any other type.
            message.Formatter = new XmlMessageFormatter(new String[] { nmClass });
            // With a transaction, the removal is undone if the transaction aborts, and the message
            // stays in the queue.
            if (msmqTransaction != null)
                msmqEnumerator.RemoveCurrent(msmqTransaction);
            else
                msmqEnumerator.RemoveCurrent();
            return message;
        }

        /// <summary>
        /// Método de Recebimento de Mensagens
        /// </summary>
        /// <param name="pProcessMethod">Método que será utilizado para processar a mensagem recebida.</param>
        public void ReceiveMessages(MessageQueueHelper.MSMQProcessMessageRecieved pProcessMethod)
        {
            System.Messaging.MessageQueue msmqQueue = null;
            MessageQueueTransaction msmqTransaction = null;
            MessageEnumerator msmqEnumerator = null;
            Message msmqMessageReceived = null;
            bool   commitIt;

            try
            {
                msmqMessageReceived = null;
                msmqQueue = new System.Messaging.MessageQueue(this.NmQueue);
                // GetMessageEnumerator2 is not implemented in Mono's System.Messaging; the older
                // call gives the same dynamic enumerator.
                msmqEnumerator = msmqQueue.GetMessageEnumerator();
                commitIt = false;

                // The loop ends when the enumerator finds no further message; it does not wait for
                // new arrivals.
                while (msmqEnumerator.MoveNext())
                {
                    if (this.IsTransactional)
                    {
                        // Each message gets its own transaction, so a failure on one message rolls
                        // back only that one.
                        msmqTransaction = new MessageQueueTransaction();
                        msmqTransaction.Begin();
                    }
                    msmqMessageReceived = this.GetMessage(msmqEnumerator, msmqTransaction);
                    // A null processor counts as success, and each message is removed for good. In
                    // a non-transactional queue the message is already gone, whatever the
                    // processor returns.
                    commitIt = (pProcessMethod != null) ? pProcessMethod(msmqMessageReceived) : true;
                    if (this.IsTransactional)
                    {
                        if (commitIt)
                            msmqTransaction.Commit();
                        else
                            msmqTransaction.Abort();
                        msmqTransaction.Dispose();
                        msmqTransaction = null;
                    }
                    msmqMessageReceived.Dispose();
                    msmqMessageReceived = null;
                }
            }
            catch (Exception ex)
            {
                // This aborts only the message in progress. Messages committed in earlier
                // iterations stay removed.
                if (msmqTransaction != null)
                    msmqTransaction.Abort();
                // "throw ex" resets the stack trace to this line.
                throw ex;
            }
            finally
            {
                if (msmqMessageReceived != null)
                    msmqMessageReceived.Dispose();
                // The success path sets msmqTransaction to null after disposing it, so this only
                // runs when an exception was thrown.
                if (msmqTransaction != null)
                    msmqTransaction.Dispose();
                if (msmqEnumerator != null)
                    msmqEnumerator.Dispose();
                if (msmqQueue != null)
                    msmqQueue.Dispose();
                msmqQueue = null;
                msmqEnumerator = null;
                msmqMessageReceived = null;
                msmqTransaction = null;
            }
        }

        #endregion

        public delegate bool MSMQProcessMessageRecieved(Message pCurrentMessage);

        public delegate bool MSMQProcessBeforeMessageSend(Object pBody, String pMessageLabel);

        /// <summary>
        /// Envio de mensagem para fila;
        /// </summary>
        /// <param name="pObject">Objeto a ser colocado no corpo da mensagem.</param>
        /// <param name="pMessageLabel">Label da mensagem (facilitador na indentificação da mensagem)</param>
        /// <param name="pProcessMethod">
        /// Método que será utilizado para processamento no caso de envio de mensagens transacionais, caso retorne true será dado um commit na transação e a mensagem será retirada da fila
        /// caso retorne false será efetuado um abort e a mensagem continuará na fila para ser consumida posteriormente.
        /// Não faz diferença se a mensagem não é transacional.</param>
        /// <returns>Retorno do método que foi passado em pProcessMethod ou caso tenha passado null irá retornar true caso mensagem tenha sido enviada com sucesso</returns>
        public bool SendMessage(Object pObject, String pMessageLabel, MessageQueueHelper.MSMQProcessBeforeMessageSend pProcessMethod)
        {
            bool result = false;
            System.Messaging.MessageQueue msmqQueue = null;
            MessageQueueTransaction msmqTransaction = null;
            try
            {
                msmqQueue = new System.Messaging.MessageQueue(NmQueue);
                msmqQueue.Formatter = new XmlMessageFormatter();

                if (this.IsTransactional)
                {
                    msmqTransaction = new MessageQueueTransaction();
                    msmqTransaction.Begin();
                    msmqQueue.Send(pObject, pMessageLabel, msmqTransaction);
                }
                else
                    msmqQueue.Send(pObject, pMessageLabel);

                // The processor runs after the send but before the commit. Returning false aborts
                // the transaction, so the message is never delivered. For non-transactional queues
                // the message is already sent, and the result is only passed back to the caller.
                result = (pProcessMethod != null) ? pProcessMethod(pObject, pMessageLabel) : true;

                if (this.IsTransactional)
                {
                    if (result)
                        msmqTransaction.Commit();
                    else
                        msmqTransaction.Abort();
                }
            }
            catch (Exception ex)
            {
                // The Status check avoids aborting a transaction that was already committed or
                // aborted before the exception.
                if (msmqTransaction != null && msmqTransaction.Status == MessageQueueTransactionStatus.Pending)
                    msmqTransaction.Abort();
                throw ex;
            }
            finally
            {
                if (msmqTransaction != null) msmqTransaction.Dispose();
                if (msmqQueue != null) msmqQueue.Dispose();
                msmqQueue = null;
                msmqTransaction = null;
            }
            return result;
        }
    }
}
