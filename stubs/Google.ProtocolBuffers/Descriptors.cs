// Replacement of protobuf-csharp-port 2.4 (Google.ProtocolBuffers.Descriptors) over Google.Protobuf: file and message descriptors read from the descriptor bytes.
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Reflection;

namespace Google.ProtocolBuffers.Descriptors
{
    public sealed class FileDescriptor
    {
        public delegate ExtensionRegistry InternalDescriptorAssigner(FileDescriptor descriptor);

        FileDescriptor(FileDescriptorProto proto)
        {
            Name = proto.Name;
            Package = proto.Package;
            string prefix = Package.Length == 0 ? "" : Package + ".";
            MessageTypes = proto.MessageType.Select(m => new MessageDescriptor(m, prefix)).ToList().AsReadOnly();
        }

        public string Name { get; }
        public string Package { get; }
        public IList<MessageDescriptor> MessageTypes { get; }

        /// <summary>
        /// In this stub dependencies is ignored and the registry returned by descriptorAssigner is
        /// dropped, unlike the library, which links types across dependencies and re-parses the
        /// file with that registry.
        /// </summary>
        public static FileDescriptor InternalBuildGeneratedFileFrom(byte[] descriptorData, FileDescriptor[] dependencies, InternalDescriptorAssigner descriptorAssigner)
        {
            var file = new FileDescriptor(FileDescriptorProto.Parser.ParseFrom(descriptorData));
            descriptorAssigner(file);
            return file;
        }
    }

    public sealed class MessageDescriptor
    {
        internal MessageDescriptor(DescriptorProto proto, string prefix)
        {
            Name = proto.Name;
            FullName = prefix + proto.Name;
            Fields = proto.Field.Select(f => new FieldDescriptor(f.Name, f.Number)).ToList().AsReadOnly();
        }

        public string Name { get; }
        public string FullName { get; }
        public IList<FieldDescriptor> Fields { get; }
    }

    public sealed class FieldDescriptor
    {
        internal FieldDescriptor(string name, int fieldNumber)
        {
            Name = name;
            FieldNumber = fieldNumber;
        }

        public string Name { get; }
        public int FieldNumber { get; }
    }
}
