// Stand-in for System.Management (WMI) on Linux, where Mono's own throws NotImplementedException.
// Only the members that DelegateManager.GetID calls, answered from this machine: win32_processor
// from /proc/cpuinfo and the logical disk's VolumeSerialNumber from /etc/machine-id.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class EnumerationOptions
    {
        private bool enumerateDeep;
        private bool returnImmediately;

        public bool EnumerateDeep { get { return enumerateDeep; } set { enumerateDeep = value; } }
        public bool ReturnImmediately { get { return returnImmediately; } set { returnImmediately = value; } }
    }

    public class ManagementClass
    {
        /// <summary>
        /// Fields of a /proc/cpuinfo entry that name the processor model (x86, then ARM), the
        /// counterpart of the CPUID signature that a processorID holds.
        /// </summary>
        private static readonly string[] idFields = { "vendor_id", "cpu family", "model", "stepping",
            "CPU implementer", "CPU variant", "CPU part", "CPU revision" };

        /// <summary>
        /// Serves win32_processor only.
        /// </summary>
        public ManagementClass(string path)
        {
        }

        /// <summary>
        /// One instance a processor entry of /proc/cpuinfo.
        /// </summary>
        public ManagementObjectCollection GetInstances(EnumerationOptions options)
        {
            ManagementObjectCollection instances = new ManagementObjectCollection();
            string text = File.ReadAllText("/proc/cpuinfo");
            foreach (string entry in text.Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                Dictionary<string, string> fields = new Dictionary<string, string>();
                foreach (string line in entry.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                List<string> id = new List<string>();
                foreach (string name in idFields)
                {
                    if (fields.ContainsKey(name))
                        id.Add(fields[name]);
                }
                ManagementObject instance = new ManagementObject("win32_processor");
                instance.Properties.Add("ProcessorId", new PropertyData(string.Join(":", id)));
                instances.Add(instance);
            }
            return instances;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        private PropertyDataCollection properties = new PropertyDataCollection();

        /// <summary>
        /// Serves the logical disk only, through Get.
        /// </summary>
        public ManagementObject(string path)
        {
        }

        /// <summary>
        /// A volume serial number is 8 hex digits: the first 8 of this machine's ID.
        /// </summary>
        public void Get()
        {
            string machineId = File.ReadAllText("/etc/machine-id").Trim();
            properties["VolumeSerialNumber"] = new PropertyData(machineId.Substring(0, 8).ToUpperInvariant());
        }

        public object this[string propertyName] { get { return properties[propertyName].Value; } }

        public PropertyDataCollection Properties { get { return properties; } }
    }

    /// <summary>
    /// WMI property names are not case-sensitive.
    /// </summary>
    public class PropertyDataCollection : Dictionary<string, PropertyData>
    {
        public PropertyDataCollection() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
    }

    public class PropertyData
    {
        private object value;

        public PropertyData(object value)
        {
            this.value = value;
        }

        public object Value { get { return value; } }
    }
}
