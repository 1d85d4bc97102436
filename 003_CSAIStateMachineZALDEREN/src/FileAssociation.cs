using System;
using System.Diagnostics;
using System.IO;

using Microsoft.Win32;

namespace CS.AI.StateMachine.ZALDEREN
{
    /// <summary>
    /// Tells whether the system has a program that opens files of a given extension, so that the
    /// help buttons can ask the user to set one instead of failing in Process.Start.
    /// </summary>
    public static class FileAssociation
    {
        /// <summary>
        /// ext is given with its dot, for example ".pdf". On Windows the extension's key under
        /// HKEY_CLASSES_ROOT must name a file type (or carry an open-with list). Elsewhere files are
        /// opened through xdg-open, so its presence counts as an association.
        /// </summary>
        public static bool IsAssociated(string ext)
        {
            if (ext == null || ext.Length == 0)
                return false;
            if (!ext.StartsWith("."))
                ext = "." + ext;
            try
            {
                string opener = Opener();
                if (opener != null)
                    return File.Exists(opener);

                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(ext, false))
                {
                    if (key == null)
                        return false;
                    object progId = key.GetValue("");
                    if (progId != null && progId.ToString().Length > 0)
                        return true;
                    using (RegistryKey openWith = key.OpenSubKey("OpenWithProgids", false))
                        return openWith != null && openWith.ValueCount > 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Elsewhere than on Windows the file or address of si is handed, as the one argument, to
        /// the opener that IsAssociated counts, started directly (Mono's shell execute opens no
        /// document). Nothing waits for it, as with shell execute. On Windows si is left as it is.
        /// </summary>
        public static void UseOpener(ProcessStartInfo si)
        {
            string opener = Opener();
            if (opener == null)
                return;
            si.Arguments = "\"" + si.FileName + "\"";
            si.FileName = opener;
            si.UseShellExecute = false;
        }

        /// <summary>The opener elsewhere than on Windows: xdg-open, else open; null on Windows.</summary>
        static string Opener()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix && Environment.OSVersion.Platform != PlatformID.MacOSX)
                return null;
            return File.Exists("/usr/bin/xdg-open") ? "/usr/bin/xdg-open" : "/usr/bin/open";
        }
    }
}
