/*
 * Exchanges framed messages with another process through one shared-memory region split into two
 * halves: this side writes its packets to the first half and reads the peer's packets from the
 * second. Callers queue messages with AddMSG into a staging list, and a thread started by Start
 * loops over three steps: AddMSGs_OneFrame moves staged messages into the pending list,
 * InnerReceive reads the peer's half and passes its messages to the registered handlers, and
 * InnerSend writes a packet. Sending waits on acknowledgements: each pending message carries the
 * ID of the packet it went out in, and it is dropped once the peer echoes that ID back. A 0/1/2
 * status flag coordinates adders with the copying step, while _MSGLock serialises the thread's
 * steps and handler registration. AddToBuffer and the Read helpers write and read the field
 * layouts used in message bodies.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.IO;
using BRASAREL;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using CS.Base;
using CS.Math3D;

namespace CS.Base.Doc
{
    public static class MSG_Manager
    {

        #region 客户端Server 的消息发送和接收   

        /// <summary>
        /// Last physics state requested; it starts true, so Set_Physics(true) before any
        /// Set_Physics(false) queues nothing.
        /// </summary>
        private static bool bPhysic = true;

        /// <summary>
        /// One queued message. After SetData, Data holds only the caller's raw bytes; after the
        /// four-argument constructor, Data holds the full framed record that is copied into send
        /// packets.
        /// </summary>
        private class CS_MSG
        {
            public int SendPktID;                   //发送序号，如果发送出来了，则Read回来的，会有Send ID，进行请求
            public int CmdID;                       //消息ID    
            public int EntityID;                     //实体ID
            public byte[] Data;                     // 数据内容 这个data 是Server 计算好的包内容，因此直接存放，发送时候，直接进行拷贝即可
            public bool bDiscardable;               // 是否需要丢弃

            /// <summary>
            /// Builds the framed record: head marker, EntityID, CmdID and content length (4 bytes
            /// each), then the content, then the tail marker. For content_len 8 the array is 28
            /// bytes, with content at 16..23 and the tail at 24..27. If msgData is null or shorter
            /// than content_len it returns early and leaves Data null.
            /// </summary>
            public CS_MSG(int entityID, int cmdID, byte[] msgData, int content_len)
            {
                if (msgData == null || msgData.Length < content_len)
                    return;

                this.CmdID = cmdID;                        // 数据的CmdID
                this.EntityID = entityID;                     // Entity ID         
                this.Data = new byte[content_len + 20];     // 这个 +20 是包头 0xFFD8FFD8 + EntityID 4 + CmdID 4 + contentLen 4  + 包尾 0xFFD9FFD9
                int offset = 0;
                AddToBuffer(ref offset, Data, 0xFFD8FFD8u);
                AddToBuffer(ref offset, Data, this.EntityID);
                AddToBuffer(ref offset, Data, this.CmdID);
                AddToBuffer(ref offset, Data, content_len);
                // Content is written straight after the 16 header bytes, and offset is then
                // advanced by hand so the tail marker lands right after the content.
                for (int i = 0; i < content_len; i++)
                    Data[i + 16] = msgData[i];
                offset += content_len;
                AddToBuffer(ref offset, Data, 0xFFD9FFD9u);
            }
            /// <summary>
            /// Copies the first content_len bytes without framing; msgData must hold at least
            /// content_len bytes.
            /// </summary>
            public void SetData(int entityID, int cmdID, byte[] msgData, int content_len, bool bDiscard)
            {
                this.EntityID = entityID;
                this.CmdID = cmdID;
                Data = new byte[content_len];
                for (int i = 0; i < content_len; i++)
                    Data[i] = msgData[i];
                this.bDiscardable = bDiscard;
            }

            public delegate void UpdateMSG(int Reply);      // 更新数据信息
            public CS_MSG()
            {
            }
        }
        /// <summary>
        /// Receives the bytes found between a head marker and a tail marker in the peer's packet;
        /// it is called on the message thread while _MSGLock is held.
        /// </summary>
        public delegate void ProcessMsgHandler(byte[] msg);     // 最关键的处理消息的 回调函数 将 msg arry 传入进去

        /// <summary>
        /// Every received message is passed to each handler here, in registration order.
        /// </summary>
        static List<ProcessMsgHandler> all_MsgHandlers = new List<ProcessMsgHandler>();
        /// <summary>
        /// The whole packet is assembled here and then copied to the write view in one call;
        /// _ReceiveBuffer holds the peer's packet body while it is scanned for messages.
        /// </summary>
        private static byte[] _SendBuffer = new byte[MAX_BUFFER_SIZE];                // MAX_BUFFER_SIZE 作为发送缓冲区 MAX_BUFFER_SIZE 524288
        private static byte[] _ReceiveBuffer = new byte[MAX_BUFFER_SIZE];              // MAX_BUFFER_SIZE 作为解包缓冲区 MAX_BUFFER_SIZE 524288
        private static MemoryMappedFile _MM_file;                                                        // 内存共享文件
        private static MemoryMappedViewStream _MMV_Wr = null;                                            // 两个 Write 和Read
        private static MemoryMappedViewStream _MMV_Rd = null;

        private static readonly object _MSGLock = new object();                 // 消息分配的线程锁，直接存放到 文件

        /// <summary>
        /// Framed messages waiting for acknowledgement. An entry leaves only when a received
        /// acknowledgement matches its SendPktID, or when a newer discardable message for the same
        /// entity and command replaces it.
        /// </summary>
        private static List<CS_MSG> _MSGs = new List<CS_MSG>();                 // 发送消息包的缓冲区
        /// <summary>
        /// Filled by AddMSG from any thread and drained into _MSGs by the message thread;
        /// iStatus_OneFrame_MSGs guards it rather than _MSGLock.
        /// </summary>
        private static List<CS_MSG> _OneFrame_MSGs = new List<CS_MSG>();        // 每帧会调用一次，把消息缓存在临时列表里
        
        /// <summary>
        /// ID of the packet currently in the write half; it starts at 10 and grows by one only when
        /// a new packet is built after the peer acknowledged the previous one.
        /// </summary>
        private static int _MySendPktID = 10;
        /// <summary>
        /// Last packet ID read from the peer; it is echoed in every header so the peer knows which
        /// of its packets arrived.
        /// </summary>
        private static int _Rcv_ClientSendPktID = 0;
        /// <summary>
        /// Packet ID the peer last reported as received; a value below 10 means nothing has been
        /// acknowledged yet.
        /// </summary>
        private static int _ACK_MySendPktID = 0;
        /// <summary>
        /// Queues a 4-byte int payload (Idx ends at 4) for GOManager. It is discardable, so a later
        /// call replaces an earlier one that is still pending.
        /// </summary>
        public static void Set_LanguageID(int Lan)
        {
            int Idx = 0;
            byte[] Buffer = new byte[8];
            AddToBuffer(ref Idx, Buffer, Lan );
            MSG_Manager.AddMSG((int)MSG_EntityID.GOManager, (int)MSG_CmdID.SetLanguage_InSim, Buffer, Idx, true);

        }
        /// <summary>
        /// Queues a 1-byte bool payload, and only when the value actually changes.
        /// </summary>
        public static void Set_Physics(bool bOn )
        {
            if (bPhysic == bOn )
                return;             // 相同
            bPhysic = bOn;
            int Idx = 0;
            byte[] Buffer = new byte[8];
            AddToBuffer(ref Idx, Buffer, bOn );
            MSG_Manager.AddMSG((int)MSG_EntityID.GOManager, (int)MSG_CmdID.SetPhysics, Buffer, Idx, true);
        }

        private const int MAX_BUFFER_SIZE = 524288;
        /// <summary>
        /// Uses the same lock as the message thread, so a handler is never added while InnerReceive
        /// is looping over the list.
        /// </summary>
        public static void AddMsgHandler(ProcessMsgHandler mh)
        {
            lock (_MSGLock)        // 把 添加信息的  操作锁住
            {
                _MSGLock_Steps.Add(1);
                all_MsgHandlers.Add(mh);        // 把要执行的操作函数存储到 回调列表里，这样在发送消息之后，第一个就会接收到

            }
        }

        /// <summary>
        /// Must run before any message can flow, because it creates the views the thread uses and
        /// then starts the thread. The region is 2 × 524288 = 1048576 bytes.
        /// </summary>
        public static void Start()             // 开始初始化发送和接收的管道
        {
            lock (_MSGLock)
            {
                _MSGLock_Steps.Add(2);
                // On Windows this is a named map; elsewhere it is backed by a file under /dev/shm
                // that is opened or created with the same size, so both processes map the same
                // bytes.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    _MM_file = MemoryMappedFile.CreateOrOpen("BRASAREL_DRANEBEX_MSF", MAX_BUFFER_SIZE * 2L);           // SendBuffer + ReceiveBuffer
                else    // a named map without a file is private to one process here: back it with a shared file
                    _MM_file = MemoryMappedFile.CreateFromFile("/dev/shm/BRASAREL_DRANEBEX_MSF", FileMode.OpenOrCreate, null, MAX_BUFFER_SIZE * 2L);
                // Offsets are as seen from this side: write half at 0 and read half at 524288. The
                // peer must use the opposite halves.
                _MMV_Wr = _MM_file.CreateViewStream(0, MAX_BUFFER_SIZE, MemoryMappedFileAccess.Write);                                      // 发送用共享文件的前半部分空间
                _MMV_Rd = _MM_file.CreateViewStream(MAX_BUFFER_SIZE, MAX_BUFFER_SIZE, MemoryMappedFileAccess.Read);                        // 接收用共享文件的后半部分空间

                // Zeroing the whole write half clears any packet left in a reused map, so the peer
                // does not read old IDs or lengths.
                _MMV_Wr.Seek(0, SeekOrigin.Begin);
                for (int i = 0; i < MAX_BUFFER_SIZE; i++)                           // 写入0 到 共享内存，同步2个进程的内存状态
                    _MMV_Wr.WriteByte(0);

                // A thread created with default settings is a foreground thread, so it keeps the
                // process alive until StopMSGThread or Close ends its loop.
                Thread thread = new Thread(MSG_Thread);
                thread.Start();
            }
        }

        /// <summary>
        /// Does not stop the thread itself. Once the views are null, MSG_Thread leaves its loop on
        /// its next pass; an exception raised in the meantime is caught and logged there.
        /// </summary>
        public static void Close()
        {
            if (_MMV_Wr != null)
            {
                _MMV_Wr.Close();
                _MMV_Wr = null;
            }
            if (_MMV_Rd != null)
            {
                _MMV_Rd.Close();
                _MMV_Rd = null;
            }
            if (_MM_file != null)
            {
                _MM_file.Dispose();
                _MM_file = null;
            }
        }

        



        /// <summary>
        /// 发送消息到共享文件
        /// </summary>
        static void InnerSend()
        {
            // Write-half layout: send packet ID, echoed peer ID, body length, then the framed
            // messages back to back.
            lock (_MSGLock)
            {
                // Trims the oldest trace entries so the list never grows past about 200.
                if (_MSGLock_Steps.Count > 200) {
                    _MSGLock_Steps.RemoveRange(0, 100);
                }
                _MSGLock_Steps.Add(3);

                // 首先把消息的头部和头部持续时间 写到_SendBuffer
                // SendPktID(MySendPktID) + Receive_Client(已接收Client发过来的消息) + 消息内容长度 + 各个消息包
                int idx = 0;
                // The body starts after the three 4-byte header ints.
                int idx_len = 4 * 3;
                // When nothing is pending, or the peer has not yet acknowledged the current
                // packet, only the two ID ints are rewritten and the length and body of the
                // previous packet stay in place. Example: with _MySendPktID 12 and an
                // acknowledgement of 11, the peer keeps seeing packet 12 until it echoes 12.
                // Before any acknowledgement (below 10), this branch is taken only when nothing is
                // pending.
                if (_MSGs.Count == 0 || ((_ACK_MySendPktID >= 10) && (_MySendPktID != _ACK_MySendPktID)))        // AKC 是Client的接收包
                {
                    idx = 0;
                    AddToBuffer(ref idx, _SendBuffer, _MySendPktID);            // 消息的ID号
                    AddToBuffer(ref idx, _SendBuffer, _Rcv_ClientSendPktID);    // 这是已经接收到的Client发给我的包的序号
                    _MMV_Wr.Seek(0, SeekOrigin.Begin);
                    _MMV_Wr.Write(_SendBuffer, 0, 8);
                    return;
                }
                    // A new ID is used only after an acknowledgement; until then, packet 10 is
                    // rebuilt from all pending messages on each pass.
                    if (_ACK_MySendPktID >= 10) {
                        _MySendPktID += 1;
                    }
                    foreach (CS_MSG msg in _MSGs)                           // 把所有待发送的消息拼接赋
                {
                    // Stops at the first message that would not fit, leaving it and every later
                    // message for a following packet.
                    if (idx_len + (long)msg.Data.Length >= MAX_BUFFER_SIZE - 12 )              // 不要超过发送缓冲区
                        break;
                    for (int i = 0; i < msg.Data.Length; i++)               // 把待发送的消息一次性写入要发送的包
                        _SendBuffer[idx_len + i] = msg.Data[i];
                    idx_len += msg.Data.Length;
                    // Tags the message with this packet's ID so InnerReceive can remove it when
                    // the peer echoes that ID.
                    msg.SendPktID = _MySendPktID;                    // 把包的发送ID 也存下来，Read的时候可以校验
                }


                idx = 0;
                AddToBuffer(ref idx, _SendBuffer, _MySendPktID);                // 把当前发送的ID写入缓冲区的头部
                AddToBuffer(ref idx, _SendBuffer, _Rcv_ClientSendPktID);        // 测试用，把本次要发往的Client 把接收到的最新包的ID 写到包里面，写到前面3个32Bit的前面，被Client的Read函数一起接收到
                // The length excludes the 12 header bytes; for example, two 28-byte messages give
                // idx_len 68 and a length of 56.
                AddToBuffer(ref idx, _SendBuffer, idx_len - 12);                // 这里也存储 消息内容的字节数
                _MMV_Wr.Seek(0, SeekOrigin.Begin);
                _MMV_Wr.Write(_SendBuffer, 0, idx_len);
            }
        }


        /// <summary>
        /// 从共享文件读取消息
        /// </summary>
        static void InnerReceive()
        {
            // Read-half layout: peer packet ID, the ID of our packet that the peer acknowledged,
            // body length, then the body.
            lock (_MSGLock)
            {
                _MSGLock_Steps.Add(4);

                _MMV_Rd.Seek(0, SeekOrigin.Begin);
                // A negative first int means the peer has not started, so nothing is processed,
                // not even the acknowledgement.
                int ClientSendPktID = ReadIntMMF();        // 这里接收到的是Client发送出来的序号，如果小于0 说明还没开始
                if (ClientSendPktID < 0)
                    return;

                _ACK_MySendPktID = ReadIntMMF();       // 接收到开始的包的ID
                // The acknowledged messages are also kept in _AckedNow until the next read, so
                // IsPending still reports them.
                List<CS_MSG> tobedeleted = _AckedNow = new List<CS_MSG>();
                foreach (CS_MSG sentMsg in _MSGs)     // 把DLL以前发送过去，但是Client没处理过的消息 ，丢弃掉，删除
                {
                    if (sentMsg.SendPktID == _ACK_MySendPktID)     // 有相同的发送包
                        tobedeleted.Add(sentMsg);       // 把有接收到的消息，删除掉
                }
                foreach (CS_MSG ackedMsg in tobedeleted)
                    _MSGs.Remove(ackedMsg);              // 把所有ACK 的包都从内存删除

                // Acknowledgements are handled before this check, so they take effect even when
                // the peer repeats a packet; the body is dispatched only once for each peer packet
                // ID.
                if (ClientSendPktID == _Rcv_ClientSendPktID)                    // 如果是UE刚发送过来的包，则直接返回
                    return;
                _Rcv_ClientSendPktID = ClientSendPktID;

                // The stream now sits just after the first two ints, so the length and then the
                // body are read in order.
                int len = ReadIntMMF();                // +变成Int ，读取后续的消息内容，就是共享内容文件的头部 8字节空间
                // 20 bytes is the size of one framed record with empty content.
                if (len < 4 * (3 + 1 + 1))               // 至少保证有5个整数，20个字节
                    return;
                if (len > MAX_BUFFER_SIZE - 12)          // 不能超过接收区去掉头部12字节后的空间
                    return;

                _MMV_Rd.Read(_ReceiveBuffer, 0, len);    //  读取内容，长度是 len，这些内容后面要解析
                byte[] msg = null;
                int bodyStart = 0;
                int tail = 0;
                // Scans byte by byte for the little-endian head marker D8 FF D8 FF and tail marker
                // D9 FF D9 FF. Each head resets the start, and each tail found after a head passes
                // on the bytes in between. Example: a head at 0 and a tail at 20 give bodyStart 4
                // and a 16-byte message from bytes 4..19. For a record laid out like CS_MSG,
                // handlers therefore get the EntityID, CmdID and length ints followed by the
                // content, without the markers.
                for (int i = 0; i <= len - 4; i++)
                {
                    if (_ReceiveBuffer[i] == 216 && _ReceiveBuffer[i + 1] == 255 && _ReceiveBuffer[i + 2] == 216 && _ReceiveBuffer[i + 3] == 255)     // 获取包的头 4 个位置    216 = 0XD8 
                    {
                        bodyStart = i + 4;
                    }
                    if (bodyStart > 0 && _ReceiveBuffer[i] == 217 && _ReceiveBuffer[i + 1] == 255 && _ReceiveBuffer[i + 2] == 217 && _ReceiveBuffer[i + 3] == 255)     // 找到了包的尾部
                    {
                        tail = i;                                                                                                                       // 更新了包的尾部位置
                        // A tail directly after a head yields no message.
                        if (tail != bodyStart)
                        {
                            msg = new byte[tail - bodyStart];
                            for (int j = bodyStart; j < tail; j++)                                                                                            // 把消息全部读取出来
                                msg[j - bodyStart] = _ReceiveBuffer[j];

                            // Each handler receives the same array instance.
                            foreach (ProcessMsgHandler handler in all_MsgHandlers)
                                handler(msg);                                                                                                                // 执行以前传进来的所有被注册了的函数
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Replaced on each read that passes the negative-ID check; it holds the messages that read
        /// removed from _MSGs.
        /// </summary>
        static List<CS_MSG> _AckedNow = new List<CS_MSG>();     // 本次读取时才确认的消息：同一个包里的帧可能还早于它们

        /// <summary>
        /// 实体的这个消息客户端还没处理过（待发、已发未确认，或在本次读到的包里才确认）
        /// </summary>
        public static bool IsPending(int entity_id, int cmd_id)
        {
            // The predicate skips null entries. A message counts as pending from AddMSG until the
            // read after the one that acknowledged it.
            Predicate<CS_MSG> m = c => c != null && c.EntityID == entity_id && c.CmdID == cmd_id;
            return _OneFrame_MSGs.Exists(m) || _MSGs.Exists(m) || _AckedNow.Exists(m);
        }

        /// <summary>
        /// Builds a little-endian int from the next four bytes of the read view and advances its
        /// position by four. For example, bytes 0C 00 00 00 give 12, and a last byte of 0x80 or
        /// more gives a negative value.
        /// </summary>
        public static int ReadIntMMF()
        {
            return _MMV_Rd.ReadByte() + (_MMV_Rd.ReadByte() << 8) + (_MMV_Rd.ReadByte() << 16) + (_MMV_Rd.ReadByte() << 24);           // 小端存储模式(Little-endian) 是指数据的低位保存在内存的低地址中，而数据的高位，保存在内存的高地址中
        }


        /// <summary>
        /// Current send packet ID and the last peer packet ID, as text.
        /// </summary>
        public static string GetDebugStr()
        {
            return "S_ID : " + _MySendPktID.ToString() + "   R_ID : " + _Rcv_ClientSendPktID.ToString();
        }
        /// <summary>
        /// 当客户端的线程退出后，调用这个函数
        /// </summary>
        public static void StopMSGThread()
        {
            bStopMSG_Thread = true;
        }
        static List<int> _MSGLock_Steps = new List<int>();
        static bool bStopMSG_Thread = false;


        /// <summary>
        /// 消息线程：循环收发消息，直到被停止
        /// </summary>
        static void MSG_Thread()
        {
            while (true)
            {
                if (bStopMSG_Thread == true)
                    break;
                try
                {
                    if (_MMV_Wr == null || _MMV_Rd == null)
                        break;
                    AddMSGs_OneFrame();     // 把属性，位置，挂接等消息，打包成一个，发送的大的 包头信息，加尾部信息，这样DLL接收到之后，解包进行处理， 0xFFD8FFD8 和 0xFFD9FFD9 是包的头尾
                    InnerReceive();         // 处理Client （UE）端发送过来的消息
                    InnerSend();            // 处理发送给Client端 UE 的消息
                    Thread.Sleep(6);
                }
                catch (Exception ex) {
                    // The exception is logged and the loop goes on to the next pass.
                    Archive.Log("Error_COM : " + ex);
                }
            }
        }

        /// <summary>
        /// 添加消息到缓存列表，到ClientTrhead 一次性处理掉          当前帧内，需要发送到UE部分的消息统一添加到_MSGs临时消息池里，每帧会调用一次InnerSend进行发送
        /// EIC将在Tick　F，解包F－1的消息，调用的代理事件是StartTick；注册的委托函数会调用MSG_Manager的AddMSG函数；消息会添加到消息列表；
        /// </summary>
        /// <param name="entity_id"></param>
        /// <param name="cmd_id"></param>
        /// <param name="msg"></param>
        /// <param name="msg_len"></param>
        /// <param name="bDiscardable">一帧内如果有2个相同的消息，是否要丢弃前一个</param>
        /// 
        
        public static bool bServer = false;
        /// <summary>
        /// Staging state: 0 free, 1 an AddMSG call is appending, 2 the message thread is copying.
        /// Interlocked.CompareExchange claims it from 0 in one atomic step.
        /// </summary>
        private static int iStatus_OneFrame_MSGs = 0;
        /// <summary>
        /// Copies msg, so the caller may reuse its buffer afterwards. It sleeps 1 ms at a time
        /// while the message thread is copying, and spins without sleeping while another adder
        /// holds the flag.
        /// </summary>
        public static void AddMSG(int entity_id, int cmd_id, byte[] msg, int msg_len, bool bDiscardable = true)  // true - 可以被丢弃 （对于动态的属性、挂接则不能）
        {
            
            while (true)
            {
                if (Interlocked.CompareExchange(ref iStatus_OneFrame_MSGs, 1, 0) == 0)  // 0 - 没有开始进行拷贝所有的消息， 因此可以进行添加消息 (checked and set to 1 in one step)
                    break;
                else if (iStatus_OneFrame_MSGs == 2)                // 2 - 正在把一帧中存储的消息向内存写
                    Thread.Sleep(1);
            }

            // The flag must go back to 0 on every exit, or later adders and copies would wait
            // indefinitely.
            if (msg == null)
            {
                iStatus_OneFrame_MSGs = 0;                          // 非状态
                return;
            }

            // The data is copied here without framing; framing happens later in AddMSG_Inner on
            // the message thread.
            CS_MSG cmsg = new CS_MSG();
            cmsg.SetData(entity_id, cmd_id, msg, msg_len, bDiscardable);      // 构造一个消息，把 消息的实体 ，CmdID, 已经消息体 和消息长度 传递进去

            _OneFrame_MSGs.Add(cmsg);                               // 添加需要解析的消息
            iStatus_OneFrame_MSGs = 0;
        }
        /// <summary>
        /// Holds _MSGLock and sets the flag to 2, so no adder touches _OneFrame_MSGs while its
        /// entries are framed into _MSGs.
        /// </summary>
        private static void AddMSGs_OneFrame()                      // 一帧只判断一次 （把1帧内待处理的消息拷贝到消息列表）
        {
            lock (_MSGLock)
            {
                while (true)
                {
                    if (Interlocked.CompareExchange(ref iStatus_OneFrame_MSGs, 2, 0) == 0)  // 0 - 没有开始进行添加消息，因此可以进行拷贝所有消息到内存 (checked and set to 2 in one step)
                        break;
                    else if (iStatus_OneFrame_MSGs == 1)                  // 1 - 正在添加消息，因此在这里等待添加消息结束
                        Thread.Sleep(1);
                }

                try
                {
                    if (_OneFrame_MSGs.Count == 0)                          // 如果没有，直接退出
                        return;

                    foreach (CS_MSG c in _OneFrame_MSGs)                    // 把新添加的消息赋值
                    {
                        // c.Data.Length is passed because SetData already trimmed Data to msg_len.
                        AddMSG_Inner(c.EntityID, c.CmdID, c.Data, c.Data.Length, c.bDiscardable);
                    }
                    _OneFrame_MSGs.Clear();
                }
                finally
                {
                    iStatus_OneFrame_MSGs = 0;                          // also after a failed copy, else adders and the next copy wait for ever
                }
            }
        }

        /// <summary>
        /// Called only from AddMSGs_OneFrame, while _MSGLock is held.
        /// </summary>
        private static void AddMSG_Inner(int entity_id, int cmd_id, byte[] msg, int msg_len, bool bDiscardable = true)
        {
            if (msg == null)
                return;
            
            _MSGLock_Steps.Add(5);
            // Each discardable add removes its predecessor, so at most one discardable entry per
            // entity and command is pending. Non-discardable ones are never removed here and can
            // pile up. Removing an entry that already went out in an unacknowledged packet does
            // not take it back out of the write half.
            if (bDiscardable)                                      // True - 可以丢弃，如果有1样的就把前一个丢弃
            {
                CS_MSG  MSG_Old = null;
                foreach (CS_MSG cmsg in _MSGs)
                {
                    if (cmsg.EntityID == entity_id && cmd_id == cmsg.CmdID && cmsg.bDiscardable)     // a must-keep message is never the one dropped
                    {
                        MSG_Old = cmsg;
                        break;
                    }
                }
                if (MSG_Old != null)
                    _MSGs.Remove(MSG_Old);                          // 因为和前一个消息重复，则删除掉前一个             但是如果是 赋予属性信息，则必须不能舍弃
            }
            CS_MSG NewMSG = new CS_MSG(entity_id, cmd_id, msg, msg_len);         // 创建新的消息
            // Packet IDs start at 10 and grow by one, so no acknowledgement matches this value
            // before InnerSend tags the message.
            NewMSG.SendPktID = Int32.MaxValue;                       //表明还没有发送
            NewMSG.bDiscardable = bDiscardable;
            _MSGs.Add(NewMSG);                                              // 把消息记录到临时消息缓冲区
        }

        #endregion 客户端Server 的消息发送和接收   END
        

        #region ／／内存分配
        /// <summary>
        /// Writes one byte from BitConverter (1 for true, 0 for false); idx is passed by ref so
        /// consecutive calls append.
        /// </summary>
        public static void AddToBuffer(ref int idx, byte[] buffer, bool val)    // 一定要有ref
        {
            Byte[] data = BitConverter.GetBytes(val);
            buffer[idx] = data[0];
            idx += 1;
        }
        public static void AddToBuffer(ref int idx, byte[] buffer, short val)
        {
            Byte[] data = BitConverter.GetBytes(val);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            idx += 2;
        }
        /// <summary>
        /// Multi-byte overloads copy BitConverter bytes in machine byte order, which matches
        /// ReadIntMMF only on little-endian machines.
        /// </summary>
        public static void AddToBuffer(ref int idx, byte[] buffer, Int32 val)
        {
            Byte[] data = BitConverter.GetBytes(val);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;
        }
        public static void AddToBuffer(ref int idx, byte[] buffer, UInt32 val)
        {
            Byte[] data = BitConverter.GetBytes(val);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;
        }
        public static void AddToBuffer(ref int idx, byte[] buffer, Single val)
        {
            Byte[] data = BitConverter.GetBytes(val);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;
        }
        /// <summary>
        /// Writes a 4-byte count of UTF-8 bytes, then the bytes themselves; null is written like ""
        /// with a count of 0. A 3-byte UTF-8 string advances idx by 7.
        /// </summary>
        public static void AddToBuffer(ref int idx, byte[] buffer, String val)
        {
            if (val == null)
                val = "";
            Byte[] data = Encoding.UTF8.GetBytes(val);
            AddToBuffer(ref idx, buffer, data.Length);      // 获取原始字符长度
            for (int i = 0; i < data.Length; i++)
                buffer[idx + i] = data[i];
            idx += data.Length;
        }
        /// <summary>
        /// Writes X, Y and Z as three 4-byte floats, 12 bytes in all; the Vector4 overload adds W
        /// for 16 bytes.
        /// </summary>
        public static void AddToBuffer(ref int idx, byte[] buffer, Vector3 val)     // 直接存储3D点
        {
            Byte[] data = BitConverter.GetBytes(val.X);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;

            data = BitConverter.GetBytes(val.Y);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;

            data = BitConverter.GetBytes(val.Z);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;
        }
        public static void AddToBuffer(ref int idx, byte[] buffer, Vector4 val)
        {
            Byte[] data = BitConverter.GetBytes(val.X);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;

            data = BitConverter.GetBytes(val.Y);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;

            data = BitConverter.GetBytes(val.Z);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;

            data = BitConverter.GetBytes(val.W);
            buffer[idx] = data[0];
            buffer[idx + 1] = data[1];
            buffer[idx + 2] = data[2];
            buffer[idx + 3] = data[3];
            idx += 4;
        }
        /// <summary>
        /// Each reader advances idx first and then reads at negative offsets, so after the call idx
        /// points to the next field, mirroring the matching AddToBuffer.
        /// </summary>
        public static Vector3 ReadVector3D(byte[] msg, ref int idx)
        {
            idx += 12;          // 解析出3D的点
            return new Vector3(BitConverter.ToSingle(msg, idx - 12), BitConverter.ToSingle(msg, idx - 8), BitConverter.ToSingle(msg, idx - 4));
        }
        public static Vector4 ReadVector4D(byte[] msg, ref int idx)
        {
            idx += 16;          // 解析出4D的点
            return new Vector4(BitConverter.ToSingle(msg, idx - 16), BitConverter.ToSingle(msg, idx - 12), BitConverter.ToSingle(msg, idx - 8), BitConverter.ToSingle(msg, idx - 4));
        }
        /// <summary>
        /// A count of 0 or less returns "" with idx moved only past the count, which is what
        /// AddToBuffer writes for null or "".
        /// </summary>
        public static string ReadString(byte[] msg, ref int idx)
        {
            int len = BitConverter.ToInt32(msg, idx);
            idx += 4;
            if (len <= 0)
                return "";
            idx += len;
            return Encoding.UTF8.GetString(msg, idx - len, len);
        }
        /// <summary>
        /// Reads one byte; any non-zero byte gives true.
        /// </summary>
        public static  bool ReadBool( byte[] msg, ref int idx)
        {
            idx += 1;
            return BitConverter.ToBoolean(msg, idx - 1);
        }
        public static short ReadShort(byte[] msg, ref int idx)
        {
            idx += 2;
            return BitConverter.ToInt16(msg, idx - 2);
        }
        public static int ReadInt(byte[] msg, ref int idx)
        {
            idx += 4;
            return BitConverter.ToInt32(msg, idx - 4);
        }
        public static uint ReadUInt(byte[] msg, ref int idx)
        {
            idx += 4;
            return BitConverter.ToUInt32(msg, idx - 4);
        }
        public static float ReadFloat(byte[] msg, ref int idx)
        {
            idx += 4;
            return BitConverter.ToSingle(msg, idx - 4);
        }
        #endregion ／／内存分配 END
    }
}
