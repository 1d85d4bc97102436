using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CBase
{
    /// <summary>
    /// Identifiers of this PC for registration files and licence requests.
    /// </summary>
    public static class Func
    {
        /// <summary>The old PC id (the machine name); registrations made with it move to GetPCUniqueId.</summary>
        public static string GetPC()
        {
            return Environment.MachineName;
        }

        /// <summary>A hash of the machine name and the system's machine id.</summary>
        public static string GetPCUniqueId()
        {
            string id = Environment.MachineName;
            try
            {
                if (File.Exists("/etc/machine-id"))
                {
                    id += File.ReadAllText("/etc/machine-id").Trim();
                }
                else
                {
                    id += Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") + Environment.OSVersion.VersionString;
                }
            }
            catch (Exception)
            {
            }
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(id))).Replace("-", "");
            }
        }

        /// <summary>The id sent with licence requests.</summary>
        public static string GetUID()
        {
            return GetPCUniqueId();
        }
    }
}
