// Replacement of protobuf-csharp-port 2.4 (Google.ProtocolBuffers.Collections): the namespace only, which the generated code's `pbc` alias names.
namespace Google.ProtocolBuffers.Collections
{
    /// <summary>
    /// Empty here, unlike the library's Lists.
    /// </summary>
    internal static class Lists
    {
    }
}
