/*
 * Scans Plug and Play devices through WMI, keeps those that look like serial adapters or known USB
 * boards as ComPortInfo entries, and tries to get one of them registered with CsDevManager.
 * Update_COMPortsInfo fills each entry's name, description, device id and a serial derived from
 * the device id, and it rebuilds the shared HID_Info text. The scan is published to the static
 * lastComPortInfoList only once a registered robot is found or a checked registration succeeds;
 * otherwise the previous list stays. GetUSBComPort and GetCOMPortsArduino read from that list, and
 * the public HasRobotRegisteredC6 checks it. Update_DriveInfo is separate and only prints USB
 * disks with their drive letters.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using DRANEBEX.AI;

namespace CS.Device
{
    public class ComPortInfo
    {
        private string name;                  //COM+X
        private string description;           //USB Serial Port (COM4)
        /// <summary>
        /// Update_COMPortsInfo builds this from the device id; it is at most 20 characters long.
        /// </summary>
        private string serialNumber;
        private string cid;
        private string deviceID;              //USB\VID_0403&PID_6001\\
        private bool regged;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }


        }
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }


        }
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }


        }
        public string CID
        {
            get
            {
                return this.cid;
            }
            set
            {
                this.cid = value;
            }


        }
        public string DeviceID
        {
            get
            {
                return this.deviceID;
            }
            set
            {
                this.deviceID = value;
            }


        }
        /// <summary>
        /// The value is marshalled as a one-byte bool in both directions.
        /// </summary>
        public bool bRegged
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.regged;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.regged = value;
            }
 
        }
        /// <summary>
        /// Holds the last published scan. Only Update_COMPortsInfo replaces it; the getters and the
        /// public HasRobotRegisteredC6 read it.
        /// </summary>
        private static List<ComPortInfo> lastComPortInfoList = new List<ComPortInfo>();
        /// <summary>
        /// Emptied at the start of every Update_COMPortsInfo call. Each accepted device then adds
        /// one line: its name, " : ", and Module1.ami's result for its serial, ending in CRLF.
        /// </summary>
        public static string HID_Info;
        public override string ToString()
        {
            // Returns the port name, such as "COM4", so lists of ports display by name.
            return this.name;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool HasRobotRegisteredC6()
        {
            if (lastComPortInfoList == null)
            {
                return false;
            }
            foreach (ComPortInfo comPortInfo in lastComPortInfoList)
            {
                if (comPortInfo.DeviceID != null)
                {
                    bool flag = comPortInfo.DeviceID.Contains("F055") && comPortInfo.DeviceID.Contains("9800");
                    if (flag)
                    {
                        bool flag2 = CsDevManager.FindRobot(CsDevManager.GetCID(comPortInfo.SerialNumber));
                        if (flag2)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private static bool HasRobotRegisteredC6(List<ComPortInfo> ports)
        {
            if (ports == null)
            {
                return false;
            }
            foreach (ComPortInfo comPortInfo in ports)
            {
                if (comPortInfo.DeviceID != null)
                {
                    bool flag = comPortInfo.DeviceID.Contains("F055") && comPortInfo.DeviceID.Contains("9800");
                    if (flag)
                    {
                        bool flag2 = CsDevManager.FindRobot(CsDevManager.GetCID(comPortInfo.SerialNumber));
                        if (flag2)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static void Update_DriveInfo()
        {
            // Only prints to the console and stores nothing. Each USB disk is followed to its
            // partitions, and each partition to its logical disks, whose Name is printed as the
            // drive letter.
            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType LIKE 'USB%'"))
            using (ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get())
            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                Console.WriteLine(managementObject.GetPropertyValue("DeviceID"));
                Console.WriteLine(managementObject.GetPropertyValue("PNPDeviceID"));
                using (ManagementObjectSearcher managementObjectSearcher2 = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + managementObject.Properties["DeviceID"].Value.ToString() + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition"))
                {
                    foreach (ManagementObject managementObject2 in managementObjectSearcher2.Get())
                    {
                        using (ManagementObjectSearcher managementObjectSearcher3 = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + managementObject2["DeviceID"].ToString() + "'} WHERE AssocClass = Win32_LogicalDiskToPartition"))
                        {
                            foreach (ManagementObject managementObject3 in managementObjectSearcher3.Get())
                            {
                                Console.WriteLine("Drive letter " + managementObject3["Name"].ToString());
                            }
                        }
                    }
                }
            }
        }

        public static void Update_COMPortsInfo()
        {
            // Matches exactly twelve hex digits. It is applied to the third backslash-separated
            // part of a device id, so an id like USB\VID_0403&PID_6001\A1B2C3D4E5F6 qualifies.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[0-9A-Fa-f]{12}$");
            // This list receives every accepted device; the second list receives only those whose
            // id part matches the regex.
            List<ComPortInfo> list = new List<ComPortInfo>();
            List<ComPortInfo> list2 = new List<ComPortInfo>();
            ConnectionOptions connectionOptions = ProcessConnection.ProcessConnectionOptions();
            ManagementScope scope = ProcessConnection.ConnectionScope(Environment.MachineName, connectionOptions, "\\root\\CIMV2");
            // On non-Windows no searcher is created, and null is passed to DevicePorts.Get.
            using (ManagementObjectSearcher managementObjectSearcher = !DevicePorts.IsWindows ? null : new ManagementObjectSearcher(scope, new System.Management.ObjectQuery("SELECT * FROM Win32_PnPEntity WHERE ConfigManagerErrorCode = 0")))
            {
                string text = null;
                ComPortInfo.HID_Info = "";
                foreach (DevicePort managementObject in DevicePorts.Get(managementObjectSearcher))
                {
                    if (managementObject != null)
                    {
                        object obj = managementObject["Caption"];
                        if (obj != null)
                        {
                            string text2 = obj.ToString();
                            // Only captions mentioning COM or USB are considered. Of these, a
                            // device is kept if its caption names one of the listed adapter
                            // families or its id contains one of three id pairs.
                            if (text2.Contains("COM") || text2.Contains("USB"))
                            {
                                bool flag = text2.Contains("Serial") | text2.Contains("SERIAL") | text2.Contains("CP210x") | text2.Contains("Arduino") | text2.Contains("2560") | text2.Contains("CH340");
                                string text3 = managementObject["DeviceID"].ToString();
                                bool flag2 = (text3.Contains("F055") && text3.Contains("9800")) || (text3.Contains("2342") && text3.Contains("0043"));
                                flag2 = (flag2 | (text3.Contains("2341") && text3.Contains("0042")));
                                if (flag | flag2)
                                {
                                    ComPortInfo comPortInfo = new ComPortInfo();
                                    // For "USB Serial Port (COM4)", LastIndexOf finds "(COM4)" and
                                    // removing both brackets leaves "COM4". A caption with no
                                    // "(COM" gets the name "USB".
                                    if (text2.Contains("(COM"))
                                    {
                                        string value = ")";
                                        string value2 = "(";
                                        string value3 = "(COM";
                                        string text4 = text2.Substring(text2.LastIndexOf(value3)).Replace(value2, string.Empty).Replace(value, string.Empty);
                                        comPortInfo.name = text4;
                                    }
                                    else
                                    {
                                        string name = "USB";
                                        comPortInfo.name = name;
                                    }
                                    comPortInfo.description = text2;
                                    comPortInfo.deviceID = text3;
                                    int num;
                                    if (text3 == null || text3.Length <= 0)
                                    {
                                        comPortInfo.serialNumber = "00000000000000000000";
                                    }
                                    else
                                    {
                                        comPortInfo.serialNumber = "";
                                        // Walks the device id backwards, keeping only ASCII
                                        // letters and digits and stopping once 20 are collected,
                                        // so the serial holds the id's last alphanumerics in
                                        // reverse. An id ending in "AB12" starts the serial with
                                        // "21BA".
                                        for (num = text3.Length - 1; num >= 0; num--)
                                        {
                                            if ((text3[num] >= '0' && text3[num] <= '9') || (text3[num] >= 'a' && text3[num] <= 'z') || (text3[num] >= 'A' && text3[num] <= 'Z'))
                                            {
                                                string text5 = comPortInfo.serialNumber;
                                                text5 += text3[num];
                                                comPortInfo.serialNumber = text5;
                                                if (text5.Length >= 20)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        if (comPortInfo.serialNumber.Length < 20)
                                        {
                                            for (num = text3.Length; num < 20; num++)
                                            {
                                                string text5 = comPortInfo.serialNumber + "0";
                                                comPortInfo.serialNumber = text5;
                                            }
                                        }
                                    }
                                    list.Add(comPortInfo);
                                    ComPortInfo.HID_Info += comPortInfo.name + " : " + Module1.ami("CSP", "U1", comPortInfo.serialNumber) + "\r\n";
                                    // Takes the third backslash-separated part, or an empty string
                                    // when there are two parts or fewer; the empty string never
                                    // matches the regex, so the device stays out of the second
                                    // list.
                                    if (text3.Split(new char[]
                                    {
                                        '\\'
                                    }).Length > 2)
                                    {
                                        text = text3.Split(new char[]
                                        {
                                            '\\'
                                        })[2];
                                    }
                                    else
                                    {
                                        text = "";
                                    }
                                    if (regex.IsMatch(text))
                                    {
                                        list2.Add(comPortInfo);
                                    }
                                }
                            }
                        }
                    }
                }
                // If a robot on the new scan is already found, the scan is published and the
                // method stops. Otherwise each device gets a checked registration in scan order,
                // and the scan is published at the first success.
                if (ComPortInfo.HasRobotRegisteredC6(list))
                {
                    ComPortInfo.lastComPortInfoList = list;
                    return;
                }
                foreach (ComPortInfo port in list)
                {
                    if (CsDevManager.RegisterCsDevice(port.serialNumber, true))
                    {
                        ComPortInfo.lastComPortInfoList = list;
                        return;
                    }
                }
                // Devices whose id part matched the regex and whose serial is absent from the last
                // published list get an unchecked registration. Its result is not used here.
                foreach (ComPortInfo current2 in list2)
                {
                    if (ComPortInfo.lastComPortInfoList == null)
                    {
                        continue;
                    }
                    bool flag3 = false;
                    foreach (ComPortInfo lastPort in ComPortInfo.lastComPortInfoList)
                    {
                        string serialNumber = lastPort.serialNumber;
                        // Once any serial matches, the flag stays true; the inner loop runs
                        // through the whole list without breaking.
                        flag3 = (current2.serialNumber.Equals(serialNumber) || flag3);
                    }
                    if (!flag3)
                    {
                        CsDevManager.RegisterCsDevice(current2.serialNumber, false);
                    }
                }
                // The scan is published only if the unchecked registrations made a robot findable.
                // Otherwise the earlier list stays and this scan is dropped.
                if (ComPortInfo.HasRobotRegisteredC6(list))
                {
                    ComPortInfo.lastComPortInfoList = list;
                }
            }
        }

        /// <summary>
        /// Returns a new list holding the same entries. Callers can add to or remove from it
        /// without changing the published list, but the ComPortInfo objects themselves are shared.
        /// </summary>
        public static List<ComPortInfo> GetUSBComPort()
        {
            List<ComPortInfo> list = new List<ComPortInfo>();
            if (ComPortInfo.lastComPortInfoList == null)
            {
                return list;
            }
            foreach (ComPortInfo comPortInfo in ComPortInfo.lastComPortInfoList)
            {
                list.Add(comPortInfo);
            }
            return list;
        }

        /// <summary>
        /// Filters the published list by description text. The filter does not match "Serial"
        /// captions, so generic serial adapters are left out.
        /// </summary>
        public static List<ComPortInfo> GetCOMPortsArduino()
        {
            List<ComPortInfo> list = new List<ComPortInfo>();
            if (ComPortInfo.lastComPortInfoList != null)
            {
                foreach (ComPortInfo comPortInfo in ComPortInfo.lastComPortInfoList)
                {
                    if (comPortInfo.description.Contains("Arduino") || comPortInfo.description.Contains("2560") || comPortInfo.description.Contains("CP210") || comPortInfo.description.Contains("CH340"))
                    {
                        list.Add(comPortInfo);
                    }
                }
            }
            return list;
        }
    }
}
