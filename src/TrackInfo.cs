namespace GarriTor
{
    /// <summary>
    /// A track of a file, as a reader gives it and a writer takes it.
    /// </summary>
    public class TrackInfo
    {
    }
}
