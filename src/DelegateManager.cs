using System;
using System.Text;

using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Timers;
using System.Management;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace GarriTor
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class DelegateManager : IDisposable
    {
        /// <summary>
        /// Elapsed runs OnEvent; the timer is turned off before the notice is shown.
        /// </summary>
        private System.Timers.Timer dTimer; //timer for each second
        private Mutex mutex;
        /// <summary>
        /// Once true it stays true, so later ticks skip the mutex wait.
        /// </summary>
        private bool mutexOwned = false;
        private int count = 0; //count of calls to form

        /// <summary>
        /// Created with the manager, so the notice form exists before any tick shows it.
        /// </summary>
        InfoForm iForm = new InfoForm();

        [DllImport("kernel32.dll")]
        private static extern unsafe int TerminateProcess(void* hProcess, uint uExitCode);

        public DelegateManager()
        {
            mutex = new Mutex(false, "GarriTor.DelegateManager");
            dTimer = new System.Timers.Timer(1000);
            dTimer.Elapsed += new ElapsedEventHandler(OnEvent);
            // Without a valid key the first tick shows the notice and ends the process.
            dTimer.Enabled = !IsKeyValid() && !isPowerKey();
        }

        #region Destructors
        //Calles on dispose
        private void DisposeThis()
        {
            if (mutex != null) { mutex.Dispose(); }
            if (dTimer != null) { dTimer.Dispose(); }
        }
        #endregion


        #region Delegate Functions
        

        //Calls on event every second
        private unsafe void OnEvent(Object source, ElapsedEventArgs e)
        {
            //try to check every second that instance is only one
            if (!mutexOwned)
            {
                // Waits at most 1 ms. A tick that cannot take the mutex returns at once and tries
                // again on the next tick.
                mutexOwned = mutex.WaitOne(1, false);

                if (!mutexOwned)
                {
                    //another instance owns the mutex; skip this tick
                    return;
                }
            }

            //count calls and if more 5 quit
            if (count < 5)
            {
                // System.Timers.Timer raises Elapsed on pool threads. Stopping it first keeps
                // later ticks from showing the modal dialog again.
                dTimer.Enabled = false;
                iForm.ShowDialog();
                Process.GetCurrentProcess().Close();
                // Runs only after the dialog closes, and ends the process with exit code 0.
                TerminateProcess((void*)Process.GetCurrentProcess().Handle, (uint)0);
                count++;
            }
            else
            {
                Process.GetCurrentProcess().Close();
            }
        }
        #endregion


        #region Security
        //Machine ID from processor and volume serial number
        string GetID()
        {
            // Shallow enumeration that returns immediately, used for the processor class.
            EnumerationOptions oEnumOptions = new EnumerationOptions();
            oEnumOptions.EnumerateDeep = false;
            oEnumOptions.ReturnImmediately = true;
            ManagementClass oMgmtClass;

            ManagementObjectCollection oColl;
            string strProcessorID = string.Empty;
            oMgmtClass = new ManagementClass("win32_processor");
            oColl = oMgmtClass.GetInstances(oEnumOptions);
            foreach (ManagementObject oManagementObject in oColl)
            {
                // Only the first processor's processorID is used.
                if (strProcessorID == "")
                {
                    strProcessorID = oManagementObject.Properties["processorID"].Value.ToString();
                    break;
                }
            }

            // Always reads drive C:, so the ID changes if that volume's serial number changes.
            ManagementObject volume = new ManagementObject("win32_logicaldisk.deviceid=\"" + "C" + ":\"");
            volume.Get();
            string driveVsn = volume["VolumeSerialNumber"].ToString();

            // "<processorID>:<serial>" becomes 32 lowercase hex characters, then
            // "<MachineName>::<hex>" is Base64-encoded. Renaming the computer changes the result.
            string sMachineIDSource = String.Format("{0}:{1}", strProcessorID, driveVsn);
            sMachineIDSource = this.ToMD5Hex(sMachineIDSource);
            // Create a string combining the computer name and the Machine ID
            string sMachineAppName = String.Format("{0}::{1}", Environment.MachineName, sMachineIDSource);

            // Encode the Machine + AppName
            ASCIIEncoding enc = new ASCIIEncoding();
            // ASCIIEncoding turns characters outside 0 to 127 in the machine name into '?'.
            return System.Convert.ToBase64String(enc.GetBytes(sMachineAppName));
        }

 

        string ToMD5(string str)
        {
            byte[] arrByte;
            MD5 md5 = MD5.Create();
            // The raw 16 hash bytes are read as ASCII, so any byte above 0x7F becomes '?'.
            arrByte = md5.ComputeHash(Encoding.Default.GetBytes(str));
            var enc = new ASCIIEncoding();
            return enc.GetString(arrByte);
        }

        string ToMD5Hex(string str)
        {
            int i;
            byte[] arrByte;
            MD5 md5 = MD5.Create();
            // Encoding.Default is the system ANSI code page, so non-ASCII input hashes differently
            // under different code pages.
            arrByte = md5.ComputeHash(Encoding.Default.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            for (i = 0; i < arrByte.Length; i++)
            {
                // Two digits per byte keep leading zeros, so 0x0A gives "0a" and 16 bytes give 32
                // characters.
                sb.Append(arrByte[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Function to encode a string to BASE-64 using ASCIIEncoding
        /// </summary>
        private string EncodeTo64(string toEncode)
        {
            var enc = new ASCIIEncoding();
            return System.Convert.ToBase64String(enc.GetBytes(toEncode));
        }

        //Stored key: the key file beside the library assembly, empty when there is none
        string GetKey()
        {
            string keyFile = Path.ChangeExtension(typeof(DelegateManager).Assembly.Location, ".key");
            if (!File.Exists(keyFile)) { return string.Empty; }
            return File.ReadAllText(keyFile).Trim();
        }

        //Check key
        bool IsKeyValid()
        {
            //get ProcessorID and VolumeSerialNumber
            string sMachineID = GetID();
            //Get HS
            string key = GetKey();
            //Encode ProcessorID and VolumeSerialNumber & get HI
            var enc = new ASCIIEncoding();
            // GetID output is Base64-encoded a second time before hashing, so the key must be
            // derived the same way.
            var HI = System.Convert.ToBase64String(enc.GetBytes(sMachineID));
            HI = ToMD5Hex(HI);
            // String == is ordinal and case-sensitive, so only an exact lowercase-hex match
            // passes.
            if (HI == key) { return true; } else { return false; }
        }

        //Check key to power user
        bool isPowerKey()
        {
            //build fixed power user ID
            string sMachineID = "";
            // Builds "012345678910111213141516171819" on every machine.
            for (int i = 0; i < 20; i++) { sMachineID = sMachineID + i; }
            //Get HS
            string key = GetKey();
            //Encode ID & get HI
            var enc = new ASCIIEncoding();
            var HI = System.Convert.ToBase64String(enc.GetBytes(sMachineID));
            HI = ToMD5Hex(HI);
            if (HI == key) { return true; } else { return false; }
        }
        #endregion


        #region Standart Dispose Functions
        /// <summary>
        /// The mutex and timer are released only when bDisposing is true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)
        {
            if (bDisposing)
            {
                if (mutex != null) { mutex.Dispose(); }
                if (dTimer != null) { dTimer.Dispose(); }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Resources are already released here, so finalization is skipped.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
