/*
 * Checks the timing helpers. ThisThread.Sleep must wait at least as long as asked, whether on one
 * thread or on several threads at once. Disposing a WaitableTimer a second time must leave a newer
 * timer working. StopWatch must record its start time when it is constructed.
 */
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using GarriTor.Timing;
using Xunit;

namespace GarriTor.Tests
{
    public class TimingTests
    {
        // Lower bounds only: these machines are noisy.
        private static long SleptMilliseconds(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            ThisThread.Sleep(ms);
            return watch.ElapsedMilliseconds;
        }

        [Fact]
        public void SleepWaitsAtLeastTheGivenTime()
        {
            Assert.True(SleptMilliseconds(30) >= 30);
            // The second sleep reuses the thread's timer, which must have been reset.
            Assert.True(SleptMilliseconds(60) >= 60);
        }

        [Fact]
        public void ThreadsSleepOnTheirOwnTimers()
        {
            // Each thread writes only its own slot through the copied index, because the lambda
            // would otherwise capture the one shared loop variable i.
            long[] slept = new long[2];
            Thread[] threads = new Thread[2];
            for (int i = 0; i < 2; i++)
            {
                int index = i;
                threads[i] = new Thread(() => { slept[index] = SleptMilliseconds(50); });
                threads[i].Start();
            }
            foreach (Thread thread in threads)
            {
                // Join with a ten-second limit turns a sleep that never returns into a failure
                // instead of a hung test run.
                Assert.True(thread.Join(10000), "a sleeping thread never woke");
            }
            Assert.True(slept[0] >= 50 && slept[1] >= 50);
        }

        [Fact]
        public void DisposingTwiceLeavesANewerTimerAlone()
        {
            WaitableTimer first = new WaitableTimer();
            first.Dispose();
            // The newer timer may be given the handle value that the first one released.
            using (WaitableTimer second = new WaitableTimer())
            {
                first.Dispose();
                Stopwatch watch = Stopwatch.StartNew();
                // After first is disposed again, this wait must still last at least 30 ms.
                second.WaitMicro10(300000);
                Assert.True(watch.ElapsedMilliseconds >= 30);
            }
        }

        [Fact]
        public void StopWatchStartsAtConstruction()
        {
            long before = Stopwatch.GetTimestamp();
            StopWatch watch = new StopWatch(2.5);
            long after = Stopwatch.GetTimestamp();

            // Reading start by reflection and finding it between two timestamps taken around the
            // constructor shows that it is set there.
            long start = (long)typeof(StopWatch).GetField("start", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(watch);
            Assert.InRange(start, before, after);
            // A constructor argument of 2.5 still gives millisecond resolution.
            Assert.Equal(Resolution.MILLISECONDS, watch.TimingResolution);
        }
    }
}
