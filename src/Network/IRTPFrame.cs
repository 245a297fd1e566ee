/*
 * Declares a frame built from RTP packets. Packets are added, then taken back one at a time,
 * peeked at, or joined into a single assembled buffer. The frame also has an optional custom
 * header, a flag for sequence gaps, and a completeness flag.
 */
using System.Runtime.InteropServices;

namespace GarriTor.Network
{
    public interface IRTPFrame
    {
        void AddPacket(IRTPPacket p);

        byte[] GetAssembledFrame();
        IRTPPacket GetNextPacket();
        IRTPPacket Peek();

        void SetCustomHeader(byte[] buffer);

        byte[] GetCustomHeader();

        bool HasSequenceGaps { [return: MarshalAs(UnmanagedType.U1)] get; }

        uint PacketCount { get; }
        uint TotalPayloadSize { get; }

        int Age { get; }
        int UpdateAge { get; }
        bool FrameComplete { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        uint Timestamp { get; }
        uint LowestSequenceNumber { get; }
    }
}
