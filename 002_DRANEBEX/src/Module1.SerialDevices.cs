using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.IO;
using System.Threading;
using CS.Device;

/// <summary>
/// The device layer behind CS.Device.CsDevManager, over System.IO.Ports: open, send, receive,
/// close and unplug detection of the serial devices, and the list of registered robots.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>CIDs of the robots registered in this run.</summary>
    private static readonly List<string> RegisteredCIDs = new List<string>();

    /// <summary>Init: no device open, none registered.</summary>
    internal static void InitDevices()
    {
        lock (CsDevManager.DMComPorts)
        {
            CsDevManager.DMComPorts.Clear();
        }
        RegisteredCIDs.Clear();
    }

    private static ComPort FindPort(ComPara port_para)
    {
        lock (CsDevManager.DMComPorts)
        {
            return CsDevManager.DMComPorts.Find(p => p.Para.PortName == port_para.PortName);
        }
    }

    /// <summary>Opens the port; what the device sends goes to packet_paser as characters.</summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool OpenPort(ComPara port_para, string RobotID, ParsePacket packet_paser)
    {
        try
        {
            if (FindPort(port_para) != null)
            {
                ClosePort(port_para, RobotID);
            }
            ComPort comPort = new ComPort { Para = port_para, RobotID = RobotID, Parser = packet_paser };
            if (DevicePorts.IsWindows)
            {
                comPort.Port = new SerialPort(port_para.PortName, port_para.BaudRate, Parity.None, 8, StopBits.One);
                comPort.Port.ReadTimeout = 100;
                comPort.Port.Open();
                comPort.Stream = comPort.InStream = comPort.Port.BaseStream;
            }
            else
            {
                // Mono's SerialPort sets DTR on open, which a pseudo-terminal (the device
                // stand-in, in raw mode) refuses; the device file is opened directly.
                comPort.Stream = new FileStream(DevicePorts.PathOf(port_para.PortName), FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                comPort.InStream = new FileStream(DevicePorts.PathOf(port_para.PortName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            }
            comPort.IsOpen = true;
            // A reading thread rather than the DataReceived event, which Mono does not raise.
            Thread reader = new Thread(() =>
            {
                byte[] buf = new byte[1024];
                while (comPort.IsOpen)
                {
                    try
                    {
                        int n = comPort.InStream.Read(buf, 0, buf.Length);
                        if (n <= 0)
                        {
                            break;
                        }
                        if (comPort.Parser != null)
                        {
                            char[] data = new char[n];
                            for (int i = 0; i < n; i++)
                            {
                                data[i] = (char)buf[i];
                            }
                            comPort.Parser(data);
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                    catch (Exception ex)
                    {
                        // Closing the port ends a blocked read with an error: not worth a log line.
                        if (comPort.IsOpen)
                        {
                            BRASAREL.Archive.Log(ex.Message);
                        }
                        break;
                    }
                }
                comPort.IsOpen = false;
            });
            reader.IsBackground = true;
            reader.Start();
            lock (CsDevManager.DMComPorts)
            {
                CsDevManager.DMComPorts.Add(comPort);
            }
            return true;
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
            return false;
        }
    }

    /// <summary>Closes the port: 1 when it was open, -1 otherwise.</summary>
    internal static int ClosePort(ComPara port_para, string RobotID)
    {
        ComPort comPort = FindPort(port_para);
        if (comPort == null)
        {
            return -1;
        }
        lock (CsDevManager.DMComPorts)
        {
            CsDevManager.DMComPorts.Remove(comPort);
        }
        try
        {
            comPort.IsOpen = false;
            comPort.Stream.Close();
            comPort.InStream.Close();
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
        }
        return 1;
    }

    internal static void SendToPort(ComPara port_para, byte[] data, int len)
    {
        ComPort comPort = FindPort(port_para);
        try
        {
            if (comPort != null && comPort.IsOpen)
            {
                comPort.Stream.Write(data, 0, len);
                comPort.Stream.Flush();
            }
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
        }
    }

    internal static void SendToPort(ComPara port_para, char[] data)
    {
        ComPort comPort = FindPort(port_para);
        try
        {
            if (comPort != null && comPort.IsOpen)
            {
                byte[] bytes = new byte[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    bytes[i] = (byte)data[i];
                }
                comPort.Stream.Write(bytes, 0, bytes.Length);
                comPort.Stream.Flush();
            }
        }
        catch (Exception ex)
        {
            BRASAREL.Archive.Log(ex.Message);
        }
    }

    /// <summary>
    /// Closes the first open device whose port has gone and returns its COM number (the digits
    /// of its port name), or 0 when every device is still there.
    /// </summary>
    internal static int DetectUnplug()
    {
        List<string> names = new List<string>(DevicePorts.Names());
        ComPort gone = null;
        lock (CsDevManager.DMComPorts)
        {
            gone = CsDevManager.DMComPorts.Find(p => !p.IsOpen || !names.Contains(p.Para.PortName));
        }
        if (gone == null)
        {
            return 0;
        }
        ClosePort(gone.Para, gone.RobotID);
        return GetCOMNumber(gone.Para.PortName);
    }

    /// <summary>The trailing digits of a port name (COM4 gives 4, /dev/pts/3 gives 3), or 0.</summary>
    internal static int GetCOMNumber(string portName)
    {
        int i = portName.Length;
        while (i > 0 && char.IsDigit(portName[i - 1]))
        {
            i--;
        }
        return i < portName.Length ? int.Parse(portName.Substring(i)) : 0;
    }

    /// <summary>The hardware id of a device: its serial number, for this software and user type.</summary>
    internal static string ami(string software, string userType, string SerialNumber)
    {
        return software + "-" + userType + "-" + SerialNumber;
    }

    /// <summary>The CID of a device from its hardware id.</summary>
    internal static string amk(string HID)
    {
        return HID == null ? "" : HID.Substring(HID.LastIndexOf('-') + 1);
    }

    /// <summary>
    /// The product id of a hardware id is derived by the native library, which is not in the
    /// sources; none is made here, so no product id matches.
    /// </summary>
    internal static string amj(string HID)
    {
        return null;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool amo(string CID)
    {
        return !string.IsNullOrEmpty(CID) && RegisteredCIDs.Contains(CID);
    }

    internal static List<string> amn()
    {
        return new List<string>(RegisteredCIDs);
    }

    /// <summary>
    /// Registers a device. The checked registration (bCheck) accepts only a device registered
    /// before; the unchecked one (new 12-hex-digit devices) adds it to the registered robots.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool amq(string SerialNumber, string software, string userType, DRANEBEXSystem* sys, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bCheck)
    {
        string cid = amk(ami(software, userType, SerialNumber));
        if (bCheck || string.IsNullOrEmpty(SerialNumber))
        {
            return amo(cid);
        }
        if (!RegisteredCIDs.Contains(cid))
        {
            RegisteredCIDs.Add(cid);
        }
        return true;
    }
}
