/*
 * Client side of a request and answer link with a separate AI console through one named shared
 * memory map. Each public method becomes a Call, which writes the request and its payload, raises
 * the request sequence last, and spins until the console echoes that number as answer sequence; it
 * then copies the return value, integers and string into instance fields that the calling method
 * reads at once. LoadAI must run first: it checks the console heartbeat and sets the alive flag,
 * without which every other call fails immediately. The lock in Call keeps one request in flight
 * per instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Threading;
using MMF_AI_Server;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// 发送给 AI 的数据类型
    /// </summary>
    public enum InAiDataType
    {
        Start = 0,
    }

    /// <summary>
    /// 机器人摄像头的图像处理
    /// </summary>
    public class ImageProcess
    {
    }

    /// <summary>
    /// AI 服务端（控制台）的客户端：每个函数把 MMF_AI_Server.FunID 和参数通过共享内存发送给控制台，并读取结果
    /// 共享内存（整数均为小端）：
    ///   0 请求序号  4 应答序号  8 控制台心跳  12 FunID  16 RobID  20 整数个数  24 字符串字节数  28 数据字节数
    ///   32 应答值(1 成功/真)  36 应答整数个数  40 应答字符串字节数
    ///   64 起：请求的整数、UTF8 字符串、数据；ANS_DATA 起：应答的整数、UTF8 字符串
    /// 客户端先写参数，最后写请求序号；控制台处理后写应答，最后写应答序号。
    /// </summary>
    public class AILoader
    {
        /// <summary>
        /// With the 2 MiB map, ANS_DATA = 2097152 - 65536 = 2031616, so a request may fill offsets
        /// 64 up to 2031616 and the answer owns the last 64 KiB.
        /// </summary>
        public const int MMF_SIZE = 2 * 1024 * 1024, REQ_DATA = 64, ANS_DATA = MMF_SIZE - 65536;
        const int CALL_TIMEOUT_MS = 1000;            // 一次调用等待应答的最长时间（程序的循环是 32 ms）

        readonly int _RobID;
        readonly string _MMF_Name;
        public string TeamName = null;

        MemoryMappedFile _MMF = null;
        MemoryMappedViewAccessor _Acc = null;
        /// <summary>
        /// Taken from offset 0 when the map is opened, so a reopened map continues the sequence
        /// instead of restarting at a number the answer field may already hold.
        /// </summary>
        int _Seq = 0;
        bool _bAlive = false;                       // 控制台应答过 LoadAI；超时后控制台不再运行时为 false，其它调用立即失败
        int _AnsRet = 0;
        int[] _AnsInts = new int[0];
        string _AnsStr = "";
        /// <summary>
        /// 4 + 24576 bytes: room for 1024 items of 24 bytes each.
        /// </summary>
        byte[] _Items = new byte[4 + 24 * 1024];    // AddDeliveryItem 写入的物品表：总数 + 每个物品 6 个整数

        public AILoader(int robID, string MMF_Name)
        {
            _RobID = robID;
            _MMF_Name = MMF_Name;
        }

        bool Open()
        {
            // Opens only once; a failed open leaves the accessor null, so the next call tries
            // again.
            if (_Acc != null) return true;
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    _MMF = MemoryMappedFile.CreateOrOpen(_MMF_Name, MMF_SIZE);
                else    // a named map without a file is private to one process here: back it with a shared file
                    _MMF = MemoryMappedFile.CreateFromFile("/dev/shm/" + _MMF_Name, FileMode.OpenOrCreate, null, MMF_SIZE);
                _Acc = _MMF.CreateViewAccessor(0, MMF_SIZE);
                _Seq = _Acc.ReadInt32(0);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("AILoader: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 控制台是否在运行：它的心跳在 1 s 内有变化
        /// </summary>
        bool ConsoleRunning()
        {
            if (!Open()) return false;
            int beat = _Acc.ReadInt32(8);
            Stopwatch sw = Stopwatch.StartNew();
            // Polls every millisecond for up to one second, so a stopped console costs a full
            // second each time this runs.
            while (sw.ElapsedMilliseconds < 1000)
            {
                if (_Acc.ReadInt32(8) != beat) return true;
                Thread.Sleep(1);
            }
            return false;
        }

        /// <summary>
        /// 发送一个请求并等待应答；没有控制台应答时在 timeoutMS 内返回 false
        /// </summary>
        bool Call(FunID fid, int[] ints, string str = null, byte[] data = null, int dataLen = 0, int timeoutMS = CALL_TIMEOUT_MS)
        {
            // Only LoadAI may pass while the link is not alive.
            if (!_bAlive && fid != FunID.LoadAI) return false;
            lock (this)
            {
                if (!Open()) return false;
                if (ints == null) ints = new int[0];
                byte[] s = Encoding.UTF8.GetBytes(str ?? "");
                if (data == null) dataLen = 0;
                // Summed in long so a huge ints array cannot overflow; e.g. 1000 ints with a
                // 10-byte string need 64 + 4000 + 10 = 4074 bytes, far below ANS_DATA.
                if (REQ_DATA + ints.Length * 4L + s.Length + dataLen > ANS_DATA) return false;
                _Acc.Write(12, (int)fid);
                _Acc.Write(16, _RobID);
                _Acc.Write(20, ints.Length);
                _Acc.Write(24, s.Length);
                _Acc.Write(28, dataLen);
                // Integers go first at offset 64, the UTF-8 string right after them and the data
                // after the string; the header counts tell where each part ends.
                _Acc.WriteArray(REQ_DATA, ints, 0, ints.Length);
                _Acc.WriteArray(REQ_DATA + ints.Length * 4, s, 0, s.Length);
                if (dataLen > 0) _Acc.WriteArray(REQ_DATA + ints.Length * 4 + s.Length, data, 0, dataLen);
                // Barrier so all payload writes are done before the new request sequence becomes
                // visible.
                Thread.MemoryBarrier();
                _Seq++;
                _Acc.Write(0, _Seq);
                Stopwatch sw = Stopwatch.StartNew();
                while (_Acc.ReadInt32(4) != _Seq)
                {
                    if (sw.ElapsedMilliseconds > timeoutMS)
                    {
                        _bAlive = ConsoleRunning();     // a late answer fails this call alone; a console that stopped ends the link
                        Console.WriteLine("AILoader: no answer from the AI console to " + fid);
                        return false;
                    }
                    Thread.Yield();
                }
                // Barrier so the answer values are read only after the matching answer sequence
                // was seen.
                Thread.MemoryBarrier();
                _AnsRet = _Acc.ReadInt32(32);
                // The count is clamped to 0..16384 integers, the whole 64 KiB answer area, so a
                // bad count cannot read past the map.
                int n = Math.Max(0, Math.Min(_Acc.ReadInt32(36), 65536 / 4));
                _AnsInts = new int[n];
                _Acc.ReadArray(ANS_DATA, _AnsInts, 0, n);
                // The string length is clamped to what remains of the answer area after the
                // integers; with 10 integers at most 65536 - 40 = 65496 bytes.
                byte[] a = new byte[Math.Max(0, Math.Min(_Acc.ReadInt32(40), 65536 - n * 4))];
                _Acc.ReadArray(ANS_DATA + n * 4, a, 0, a.Length);
                _AnsStr = Encoding.UTF8.GetString(a);
                // Only an answer value of exactly 1 counts as success; the integers and string are
                // stored either way.
                return _AnsRet == 1;
            }
        }

        public bool LoadAI(string AI_File, int iTimeOut)
        {
            TeamName = null;
            _bAlive = ConsoleRunning();
            if (!_bAlive) return false;
            try { AI_File = Path.GetFullPath(AI_File); } catch { }     // the console runs in another folder
            // iTimeOut is in seconds; e.g. 5 gives a 5000 ms wait for the console to load the AI.
            if (!Call(FunID.LoadAI, null, AI_File, null, 0, iTimeOut * 1000))
            {
                // Printed only while the console still runs; on success the answer string is taken
                // as the team name.
                if (_bAlive) Console.WriteLine("AILoader: " + _AnsStr);
                return false;
            }
            TeamName = _AnsStr;
            return true;
        }
        public void UnLoadAI() { Call(FunID.UnLoadAI, null); }
        public void SetGameID(int GameID) { Call(FunID.SetGameID, new int[] { GameID }); }
        /// <summary>
        /// Gives -1 when the call fails or the answer holds no integers.
        /// </summary>
        public int GetGameID() { return Call(FunID.GetGameID, null) && _AnsInts.Length > 0 ? _AnsInts[0] : -1; }
        public void SetSensorDataAndAILoop(int[] data) { Call(FunID.SetSensorDataAndAILoop, data); }
        public bool GetActuatorCommand(int[] command)
        {
            // Sends only the array length; up to that many answer integers are copied back, and
            // elements past the answer's count keep their old values.
            if (command == null || !Call(FunID.GetActuatorCommand, new int[] { command.Length })) return false;
            Array.Copy(_AnsInts, command, Math.Min(command.Length, _AnsInts.Length));
            return true;
        }
        public bool RequestItems(int[] reqs)
        {
            if (reqs == null || !Call(FunID.RequestItems, new int[] { reqs.Length })) return false;
            Array.Copy(_AnsInts, reqs, Math.Min(reqs.Length, _AnsInts.Length));
            return true;
        }
        public string GetDebugInfo() { return Call(FunID.GetDebugInfo, null) ? _AnsStr : ""; }
        public void AddTaskItem(int ID, int StationID, int ActionID) { Call(FunID.AddTaskItem, new int[] { ID, StationID, ActionID }); }
        public void SetTaskString(string task) { Call(FunID.SetTaskString, null, task); }

        /// <summary>
        /// 把一个物品写到物品表的 idx 字节处（idx 从 4 开始，前 4 字节是总数），由 SendAllDeliveryItems 一次发送
        /// </summary>
        public void AddDeliveryItem(ref int idx, int ItemID, int CenterID, int StationID, int ItemScore, int Deadline, int CurStatus)
        {
            // Each item needs 24 bytes: skipped when idx points into the count field or the table
            // has no room left; one item moves idx from 4 to 28.
            if (idx < 4 || idx + 24 > _Items.Length) return;
            foreach (int v in new int[] { ItemID, CenterID, StationID, ItemScore, Deadline, CurStatus })
            {
                Array.Copy(BitConverter.GetBytes(v), 0, _Items, idx, 4);
                idx += 4;
            }
        }
        public bool SendAllDeliveryItems(int ByteLen, int TotalNum)
        {
            // The count goes into the first 4 bytes just before sending; e.g. two items added from
            // idx 4 end at idx 52, the length that covers them.
            Array.Copy(BitConverter.GetBytes(TotalNum), 0, _Items, 0, 4);
            return Call(FunID.AddDeliveryItem, null, null, _Items, Math.Min(ByteLen, _Items.Length));
        }
        public void SendAIData(int type, int[] laser, int laserLen, byte[] jpgF, int lenF, byte[] jpgL, int lenL, byte[] jpgR, int lenR)
        {
            // Does nothing until LoadAI succeeded, and a failed call is not reported.
            if (!_bAlive) return;
            // Each length is clamped to its array, and is 0 for a null array.
            lenF = jpgF == null ? 0 : Math.Min(lenF, jpgF.Length);
            lenL = jpgL == null ? 0 : Math.Min(lenL, jpgL.Length);
            lenR = jpgR == null ? 0 : Math.Min(lenR, jpgR.Length);
            laserLen = laser == null ? 0 : Math.Min(laserLen, laser.Length);
            // The integer header is type, laser count and the three image lengths, followed by the
            // laser readings.
            int[] ints = new int[5 + laserLen];
            ints[0] = type; ints[1] = laserLen; ints[2] = lenF; ints[3] = lenL; ints[4] = lenR;
            if (laserLen > 0) Array.Copy(laser, 0, ints, 5, laserLen);
            // Images are joined front, left, right; e.g. lenF 1000, lenL 0, lenR 500 give 1500
            // bytes with the right image starting at byte 1000.
            byte[] jpg = new byte[lenF + lenL + lenR];
            if (lenF > 0) Array.Copy(jpgF, 0, jpg, 0, lenF);
            if (lenL > 0) Array.Copy(jpgL, 0, jpg, lenF, lenL);
            if (lenR > 0) Array.Copy(jpgR, 0, jpg, lenF + lenL, lenR);
            Call(FunID.ImageProcess, ints, null, jpg, jpg.Length);
        }
    }
}
