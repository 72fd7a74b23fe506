namespace EvlaRex.Components.Services
{
    using System;

    /// <summary>
    ///     <see cref="IMessageMediator" /> can be used for sending/publishing messages as well
    ///     as subscribing to/unsubscribing from messages. Messages must be a reference type.
    /// </summary>
    /// <remarks>
    ///     This mediator is targetted directly at the problem of decoupling ViewModels as well
    ///     as logic components. It follows the publish/subscribe pattern. This mediator can
    ///     support the same level of functionality of the other popular message-based messengers.
    ///     Specifically, it supports the abilitiy to leverage generic type arguments for message
    ///     publication and subscription, it supports subscription to base classes and interfaces
    ///     for polymorphic messaging, it supports registering instances and static methods as
    ///     message targets, it supports strong or weak referencs to simplify memory managagement,
    ///     it supports basic UI marshalling support through optional UIDispatcher delegate
    ///     and it supports message filtering to the method level, i.e., each recipient method
    ///     is invoked seperately so one a bad apple can't block delivery to others. The mediator also
    ///     adds 1st class support for sub/pub over channels, which provide another layer of granularity
    ///     and simplifies development. Finally, the brokering is decoupled from the invocation
    ///     of IHandle interface methods.
    /// </remarks>
    public interface IMessageMediator
    {
        /// <summary>
        ///     Registers an <see cref="IHandle{TMessage}" /> instance for notification when TMessages are published to
        ///     the specified channel.
        /// </summary>
        /// <typeparam name="T">Type of message to be received.</typeparam>
        /// <param name="handler">Instance to receive message notifications.</param>
        /// <param name="channel">Channel to listen on. Defaults to "*" to listen to all channels.</param>
        void Register<T>(
               IHandle<T> handler,
               string channel = "*")
            where T : class;

        /// <summary>
        ///     Unregister a message handler class with the messenger from receiving the notifications for
        ///     a specific channel and message.
        /// </summary>
        /// <typeparam name="T">Type of message to unregister from.</typeparam>
        /// <param name="handler">Instance to be unregistered.</param>
        /// <param name="channel">Channel to unsubscribe from. Defaults to "*" to unregister from all channels.</param>
        /// <remarks>Note that this API only unregisters for TMessages if Publish was called with TMessage.</remarks>
        void Unregister<T>(
               IHandle<T> handler,
                    string channel = "*")
            where T : class;

        /// <summary>
        ///     Unregisters a class handler for all channel/type pairs.
        /// </summary>
        /// <typeparam name="T">Type of message to unregister from.</typeparam>
        /// <param name="handler">Instance to unregister.</param>
        void UnregisterAllChannels<T>(IHandle<T> handler) where T : class;

        /// <summary>
        ///     Unregisters a class handler instance from all 
        ///     channels.
        /// </summary>
        /// <param name="handler">Instance to unregister.</param>
        void UnregisterAllTypes(IHandle handler);


        /// <summary>
        ///     Method to publish a message to all subscribers on the channel.  The channel is optional
        ///     and defaults to the same as a normal broadcast.
        /// </summary>
        /// <typeparam name="T">Type of message to publish.</typeparam>
        /// <param name="message">Message instance to publish.</param>
        /// <param name="channel">Channel to publish to. Default value is "*".</param>
        void Send<T>(
            T message,
            string channel = "*") 
            where T : class;
    }
}
