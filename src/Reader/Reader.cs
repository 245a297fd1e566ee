/*
 * Declares a media file reader that pulls frames track by track from the file named by FileName
 * and reports each track's status and metadata, with a seekable Position.
 */
using System;
using GarriTor;
using System.Runtime.InteropServices;

namespace GarriTor.Reader
{
    public interface Reader : IDisposable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Init();

        MediaPackage GetNextFrame(uint track);

        TrackStatus GetTrackStatus(uint track);

        string FileName { get; set; }

        uint TrackCount { get; }

        /// <summary>
        /// IndexerName makes this indexer appear as Track to other .NET languages.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Track")]
        TrackInfo this[uint index] { get; }

        TrackInfo GetTrack(uint track);


        double Position { get; set; }
    }
}
