// Stand-in for the licence library's serial configuration: the machine code of this computer
// and a small deterministic hash used for the company part of the serial number.
using System;
using System.Management;

namespace SKGL
{
    public class SerialKeyConfiguration : BaseConfiguration
    {
        /// <summary>
        /// A five-digit code of this machine: Get8BitHash of the machine name, the processor id
        /// and the board serial number (each left out where WMI can't give it), modulo 100000.
        /// </summary>
        public int MachineCode
        {
            get
            {
                string identity = Environment.MachineName
                    + ReadWmi("Win32_Processor", "ProcessorId")
                    + ReadWmi("Win32_BaseBoard", "SerialNumber");
                return Get8BitHash(identity, 100000);
            }
        }

        /// <summary>
        /// Hash of <paramref name="s"/> reduced below <paramref name="mustBeLessThan"/>:
        /// h starts at 17 and becomes h * 31 + c for each char code c (32-bit unsigned, wrapping);
        /// the result is h modulo mustBeLessThan.
        /// </summary>
        public int Get8BitHash(string s, int mustBeLessThan)
        {
            uint h = 17;
            foreach (char c in s ?? "")
            {
                h = unchecked(h * 31 + c);
            }
            return (int)(h % (uint)mustBeLessThan);
        }

        private static string ReadWmi(string wmiClass, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        if (value != null)
                        {
                            return value.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // No WMI (another OS or no rights): the machine name alone identifies the machine.
            }
            return "";
        }
    }
}
