using System;

using System.Runtime.InteropServices;

using System.Security;
using Microsoft.Win32.SafeHandles;

namespace GarriTor.Timing
{
    public partial class WaitableTimer : IDisposable
    { 
        private unsafe void* timerHandle;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern unsafe void* CreateWaitableTimerW(void* lpTimerAttributes, int bManualReset, char* lpTimerName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern unsafe int CloseHandle(void* hObject);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern unsafe int SetWaitableTimer(void* hTimer, long* lpDueTime, int lPeriod, void* pfnCompletionRoutine, void* lpArgToCompletionRoutine, int fResume);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern unsafe uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

        public unsafe WaitableTimer()
        {
            // Unnamed auto-reset timer (bManualReset 0) with default security. The handle is null
            // if creation fails.
            timerHandle = CreateWaitableTimerW(null, 0, null);
        }

        /// <summary>
        /// Waits for time100ns units of 100 ns, the unit of SetWaitableTimer's due time.
        /// </summary>
        public unsafe void WaitMicro10(int time100ns)
        {
            // A negative due time is relative to now.
            long dueTime = -(long)time100ns;
            SetWaitableTimer(timerHandle, &dueTime, 0, null, null, 0);
            WaitForSingleObject(timerHandle, 0xFFFFFFFF); // INFINITE
        }

        unsafe void  DestructorNew()
        {
 	        CloseHandle(timerHandle);
        }

        /// <summary>
        /// Raw handle owned by this instance. It is no longer usable once Dispose closes it.
        /// </summary>
        public unsafe void* Handle { get { return timerHandle; } }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)
        {
            // The handle is closed only on the Dispose(true) path, and only once: a second
            // Dispose finds it null.
            if (bDisposing && timerHandle != null)
            {
                CloseHandle(timerHandle);
                timerHandle = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
