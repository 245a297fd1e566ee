namespace GarriTor
{
    /// <summary>
    /// Encoded or decoded media handed between readers, decoders, encoders and writers.
    /// </summary>
    public class MediaPackage
    {
    }
}
