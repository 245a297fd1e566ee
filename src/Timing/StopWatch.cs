using System.Security;
using Microsoft.Win32.SafeHandles;

namespace GarriTor.Timing
{
    /// <summary>
    /// High resolution timer.
    /// </summary>
    public partial class StopWatch
    {
        private Resolution resolution;
        private long start, freq;
        private double duration;
        private double freqfraction;

        public Resolution TimingResolution
        {
            get { return resolution; }
            // Any Resolution value is accepted without checking it against the named members.
            set { resolution = value; }
        }

        /// <summary>
        /// Starts the stopwatch on the framework's high-resolution counter.
        /// </summary>
        private void Init(double duration)
        {
            this.duration = duration;
            freq = System.Diagnostics.Stopwatch.Frequency;
            // Counter ticks per microsecond, since a Resolution value counts microseconds.
            freqfraction = freq / 1000000.0;
            resolution = Resolution.MILLISECONDS;
            start = System.Diagnostics.Stopwatch.GetTimestamp();
        }

        public StopWatch(double duration)
        {
            Init(duration);
        }

        /// <summary>
        /// Same as StopWatch(0).
        /// </summary>
        public StopWatch()
        {
            Init(0);
        }
    }
}
