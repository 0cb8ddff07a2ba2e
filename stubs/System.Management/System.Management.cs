// Stand-in for Windows' WMI (System.Management), which this machine lacks: answers the program's
// two queries, Win32_ComputerSystem and Win32_Processor, from Linux's /proc and /sys.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            // A property the stub did not fill in throws KeyNotFoundException here, unlike
            // System.Management, which throws ManagementException.
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObjectSearcher
    {
        private const string CpuFolder = "/sys/devices/system/cpu";
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        /// <summary>
        /// The scope is ignored in this stub, unlike System.Management, which queries the machine
        /// and namespace it names; here every query reads the local machine.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            query = queryString;
        }

        public IEnumerable<ManagementObject> Get()
        {
            Match from = Regex.Match(query, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase);
            string wmiClass = from.Success ? from.Groups[1].Value.ToLowerInvariant() : "";
            List<IGrouping<string, int>> packages = Packages();
            if (wmiClass == "win32_computersystem")
            {
                // Win32_ComputerSystem has only these two properties in this stub, where the WMI
                // class has many more.
                return new[] { new ManagementObject(new Dictionary<string, object> {
                    { "NumberOfProcessors", (uint)packages.Count },
                    { "TotalPhysicalMemory", MemTotalKiB() * 1024 },
                }) };
            }
            if (wmiClass == "win32_processor")
            {
                List<Dictionary<string, string>> cpuinfo = CpuInfo();
                return packages.Select(package =>
                {
                    int first = package.First();
                    Dictionary<string, string> info = cpuinfo.FirstOrDefault(p => p.ContainsKey("processor") && p["processor"] == first.ToString()) ?? new Dictionary<string, string>();
                    uint megahertz = 0;
                    string mhz;
                    if (info.TryGetValue("cpu MHz", out mhz))
                    {
                        megahertz = (uint)Math.Round(double.Parse(mhz, Globalization.CultureInfo.InvariantCulture));
                    }
                    return new ManagementObject(new Dictionary<string, object> {
                        { "Name", CpuName(info) },
                        { "NumberOfCores", (uint)package.Select(cpu => ReadSys(cpu, "topology/core_id")).Distinct().Count() },
                        { "NumberOfLogicalProcessors", (uint)package.Count() },
                        { "CurrentClockSpeed", FrequencyMHz(first, "cpufreq/scaling_cur_freq") ?? megahertz },
                        { "MaxClockSpeed", FrequencyMHz(first, "cpufreq/cpuinfo_max_freq") ?? megahertz },
                    });
                }).ToList();
            }
            throw new ManagementException("Invalid class " + (from.Success ? from.Groups[1].Value : query));
        }

        /// <summary>
        /// The logical processors grouped by their physical package.
        /// </summary>
        private static List<IGrouping<string, int>> Packages()
        {
            return Directory.GetDirectories(CpuFolder, "cpu*")
                .Select(Path.GetFileName)
                .Where(name => Regex.IsMatch(name, @"^cpu\d+$"))
                .Select(name => int.Parse(name.Substring(3)))
                .OrderBy(cpu => cpu)
                .GroupBy(cpu => ReadSys(cpu, "topology/physical_package_id"))
                .ToList();
        }

        private static string ReadSys(int cpu, string file)
        {
            string path = Path.Combine(CpuFolder, "cpu" + cpu, file);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }

        private static uint? FrequencyMHz(int cpu, string file)
        {
            uint kilohertz;
            return uint.TryParse(ReadSys(cpu, file), out kilohertz) ? kilohertz / 1000 : (uint?)null;
        }

        /// <summary>
        /// /proc/cpuinfo as one dictionary per processor block.
        /// </summary>
        private static List<Dictionary<string, string>> CpuInfo()
        {
            List<Dictionary<string, string>> blocks = new List<Dictionary<string, string>>();
            Dictionary<string, string> block = null;
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    block = null;
                    continue;
                }
                if (block == null)
                {
                    block = new Dictionary<string, string>();
                    blocks.Add(block);
                }
                block[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            return blocks;
        }

        /// <summary>
        /// x86 names its model; Arm gives only the implementer and part numbers.
        /// </summary>
        private static string CpuName(Dictionary<string, string> info)
        {
            foreach (string key in new[] { "model name", "Processor", "cpu model" })
            {
                if (info.ContainsKey(key))
                {
                    return info[key];
                }
            }
            string implementer, part;
            info.TryGetValue("CPU implementer", out implementer);
            info.TryGetValue("CPU part", out part);
            return String.Format("CPU implementer {0} part {1}", implementer ?? "unknown", part ?? "unknown");
        }

        private static ulong MemTotalKiB()
        {
            string line = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            return ulong.Parse(Regex.Match(line, @"\d+").Value);
        }
    }
}
