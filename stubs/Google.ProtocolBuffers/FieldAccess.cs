// Replacement of protobuf-csharp-port 2.4 (Google.ProtocolBuffers.FieldAccess): the accessor table checks each named property on the message type.
using System;
using Google.ProtocolBuffers.Descriptors;

namespace Google.ProtocolBuffers.FieldAccess
{
    public sealed class FieldAccessorTable<TMessage, TBuilder>
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>
    {
        public FieldAccessorTable(MessageDescriptor descriptor, string[] propertyNames)
        {
            Descriptor = descriptor;
            // Only checks that each named property exists; unlike the library, this stub builds no
            // field accessors.
            foreach (string name in propertyNames)
            {
                if (typeof(TMessage).GetProperty(name) == null)
                    throw new ArgumentException(typeof(TMessage).Name + " has no property " + name);
            }
        }

        public MessageDescriptor Descriptor { get; }
    }
}
