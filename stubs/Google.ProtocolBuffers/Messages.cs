// Replacement of protobuf-csharp-port 2.4 (Google.ProtocolBuffers): the message and builder bases that generated code derives from.
namespace Google.ProtocolBuffers
{
    public interface IMessage<TMessage, TBuilder>
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>
    {
        TBuilder ToBuilder();
    }

    public interface IBuilder<TMessage, TBuilder>
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>
    {
        TMessage Build();
    }

    public abstract class GeneratedMessage<TMessage, TBuilder> : IMessage<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>
    {
        public abstract TBuilder ToBuilder();
    }

    public abstract class GeneratedBuilder<TMessage, TBuilder> : IBuilder<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>
    {
        public abstract TMessage Build();
    }

    /// <summary>
    /// Empty in this stub, unlike the library's ExtensionRegistry, which holds registered
    /// extensions.
    /// </summary>
    public sealed class ExtensionRegistry
    {
    }
}
