/*
 * Sleeps the calling thread on a waitable timer that is created lazily for each thread, passing
 * milliseconds as 100-nanosecond units.
 */
using System;

namespace GarriTor.Timing
{
    public class ThisThread
    {
        [ThreadStatic()]
        static WaitableTimer timer;

        public static void Sleep(int ms)
        {
            if (timer == null)
                timer = new WaitableTimer();

            timer.WaitMicro10(ms * 10000);
        }
    }
}
