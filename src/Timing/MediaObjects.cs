/*
 * Defines the timing resolution enum and the media writer contract. A writer adds tracks, writes
 * packages to them (optionally marked as key frames), and ends each track.
 */
using System;
using System.Runtime.InteropServices;




namespace GarriTor.Timing
{
    /// <summary>
    /// Each value is the number of microseconds in its unit, so MILLISECONDS is 1000.
    /// </summary>
    public enum Resolution
    {
        /// <summary>
        /// Microseconds 1/1000000 seconds
        /// </summary>
        MICROSECONDS = 1,

        /// <summary>
        /// Miliseconds  1/1000 seconds
        /// </summary>
        MILLISECONDS = 1000
    }
}
namespace GarriTor.Writer
{
    public interface Writer : IDisposable
    {
        TrackInfo AddTrack(TrackInfo track);

        [return: MarshalAs(UnmanagedType.U1)]
        bool WriteTrack(TrackInfo track, MediaPackage mediaPack);
        [return: MarshalAs(UnmanagedType.U1)]
        bool WriteTrack(TrackInfo track, MediaPackage mediaPack, [MarshalAs(UnmanagedType.U1)]bool isKeyFrame);

        void EndTrack(TrackInfo track);

        string Filename { get; set; }

        bool CompatibilityMode { get; set; }

        [return: MarshalAs(UnmanagedType.U1)]
        bool Init();
    }
}
