/*
 * Declares an RTP packet: its header fields, its payload buffer, a validity flag, and bit offsets
 * at the start and end of the payload.
 */
using System;
using System.Runtime.InteropServices;

namespace GarriTor.Network
{
    public interface IRTPPacket
    {
        int Version { get;  set; }
        bool Marker { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        int PayloadType { get;  set; }
        uint SequenceNumber { get;  set; }
        uint Timestamp { get;  set; }
        uint SSRC { get;  set; }
        uint DataSize { get;  }
        byte[] DataPointer { get; set; }
        uint HeaderSize { get; }
        bool IsValidPacket { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        int StartBitOffset { get; set; }
        int EndBitOffset { get; set; }
        

        /// <summary>
        /// Serializes the packet into buffer at offset; offset is passed by ref, so an
        /// implementation can move it past the bytes it writes.
        /// </summary>
        void ToByteArray(byte[] buffer, ref uint offset);
    }
}
