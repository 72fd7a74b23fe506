namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Non-generic marker so a handler can be removed for all message types.
    /// </summary>
    public interface IHandle
    {
        
    }

    /// <summary>
    ///     An <see cref="IHandle{TMessage}"/> is used to provide a general way to subscribe to a messages without knowing their types.
    ///     Note that the <see cref="MessageMediator"/> does not support notification of inherited types.
    ///     If you need to receive notification of a base message type, your subscription should open the type.
    /// </summary>
    /// <typeparam name="TMessage">TMessage</typeparam>
    public interface IHandle<TMessage> : IHandle
    {
        /// <summary>
        ///     Handle the message.
        /// </summary>
        /// <param name="message">Message instance.</param>
        /// <param name="channel">Channel on which the message was published.</param>
        void Handle(TMessage message, string channel);
    }
}
