/*
 * Models a wheeled robot that trades binary messages with a simulator, feeds the readings to a
 * loaded AI and sends the AI's wheel and LED commands back. ReceiveMSG parses each new sensor
 * packet into _MySensors and stores camera JPEG bytes under jpg_lock. It then calls Update, which
 * converts the pose to field coordinates, decodes and records camera data, passes sensor data to
 * the AILoader, advances the clocks and, on the virtual field, applies the AI's actuator commands
 * through SetCommand_U3D. Start, Play, Pause and Stop set play_state and _field_state, which
 * decide whether the AI loop runs and which clock is reported. StartAILoader must run before
 * LoadAI, Start or Play, because those use _AILoader directly.
 */
using System;
using System.ComponentModel;

using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using CS.Base.Doc;
using System.Windows.Forms;
using DRANEBEX;
using DRANEBEX.AI;
using DRANEBEX.AI.Robot_Manager;
using MMF_AI_Server;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// Entity registered under a fixed entity id that holds the latest sensor packet, the actuator
    /// values last sent, the AI loader and the game clocks.
    /// </summary>
    [Browsable(false)]
    public class BRASAREL_WheelWithArm_RobotEntity : BRASAREL_Entity
    {
        #region Robot Parameters 
        /// <summary>
        /// Display settings for the laser and cameras, replaced either by SetBotPara, which also
        /// sends them out, or by an incoming MSG_BotPara message, which does not.
        /// </summary>
        BotPara _MyBotPara;
        #region Robot Structures
        /// <summary>
        /// ReadFromMF and SendToMF use the same field order, so a field added or moved here must be
        /// changed in both methods.
        /// </summary>
        public struct BotPara
        {
            public bool bShowLaser;
            public bool bShowFrontCam;
            /// <summary>
            /// Each RectangleF is used only as a group of four floats, read and written in the
            /// order X, Y, Width, Height.
            /// </summary>
            public RectangleF CamPara;
            public RectangleF LaserPara;
            public int iShowLaser_ZALDEREN;

            public bool bShowLeftCam;
            public bool bShowRightCam;
            public RectangleF CamPara_Left;
            public RectangleF CamPara_Right;

            //--------------------------------------------------------------
            public void ReadFromMF(byte[] msg)
            {
                // Skips the first 12 bytes, the same header size ReceiveMSG skips with its
                // msgOffset of 12, so reading starts at the first field.
                int offset = 12;

                // Each MSG_Manager read advances offset past the value it read, so the order of
                // these calls is the wire order.
                bShowLaser = MSG_Manager.ReadBool(msg,ref offset);
                LaserPara.X = MSG_Manager.ReadFloat(msg,ref offset);
                LaserPara.Y = MSG_Manager.ReadFloat(msg,ref offset);
                LaserPara.Width = MSG_Manager.ReadFloat(msg,ref offset);
                LaserPara.Height = MSG_Manager.ReadFloat(msg,ref offset);

                bShowFrontCam = MSG_Manager.ReadBool(msg,ref offset);
                CamPara.X = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara.Y = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara.Width = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara.Height = MSG_Manager.ReadFloat(msg,ref offset);

                iShowLaser_ZALDEREN = MSG_Manager.ReadInt(msg,ref offset);

                bShowLeftCam = MSG_Manager.ReadBool(msg,ref offset);
                CamPara_Left.X = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara_Left.Y = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara_Left.Width = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara_Left.Height = MSG_Manager.ReadFloat(msg,ref offset);

                bShowRightCam = MSG_Manager.ReadBool(msg,ref offset);
                CamPara_Right.X = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara_Right.Y = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara_Right.Width = MSG_Manager.ReadFloat(msg,ref offset);
                CamPara_Right.Height = MSG_Manager.ReadFloat(msg,ref offset);
            }
            //-----------------------------------------------------------------
            public void SendToMF(int EntityID)
            {
                byte[] msg;
                int offset;
                // The 128-byte buffer must hold all 21 values written below (four bools, sixteen
                // floats and one int), so any new field needs a check against that size.
                msg = new byte[128]; offset = 0;

                MSG_Manager.AddToBuffer(ref offset, msg, bShowLaser);
                MSG_Manager.AddToBuffer(ref offset, msg, LaserPara.X);
                MSG_Manager.AddToBuffer(ref offset, msg, LaserPara.Y);
                MSG_Manager.AddToBuffer(ref offset, msg, LaserPara.Width);
                MSG_Manager.AddToBuffer(ref offset, msg, LaserPara.Height);

                MSG_Manager.AddToBuffer(ref offset, msg, bShowFrontCam);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara.X);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara.Y);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara.Width);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara.Height);

                MSG_Manager.AddToBuffer(ref offset, msg, iShowLaser_ZALDEREN);

                MSG_Manager.AddToBuffer(ref offset, msg, bShowLeftCam);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Left.X);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Left.Y);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Left.Width);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Left.Height);

                MSG_Manager.AddToBuffer(ref offset, msg, bShowRightCam);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Right.X);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Right.Y);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Right.Width);
                MSG_Manager.AddToBuffer(ref offset, msg, CamPara_Right.Height);

                // Passing offset as the length sends only the bytes actually written, not the
                // whole 128-byte buffer.
                MSG_Manager.AddMSG(EntityID, (int)MSG_CMD.MSG_BotParaFromMF, msg, offset, true);
            }

        }//BotPara;
        //-----------------------------------------------------------
        public struct Sensors
        {
            /// <summary>
            /// Tick count of the last accepted sensor packet; ReceiveMSG drops a packet whose ticks
            /// equal this value.
            /// </summary>
            public int Ticks;
            /// <summary>
            /// Rotations in whole degrees, derived from the entity rotation in
            /// Update_Position_Rotation_InAI rather than read from the packet.
            /// </summary>
            public int AI_RotX;
            public int AI_RotY;
            public int AI_RotZ;

            /// <summary>
            /// Field coordinates clamped to 0..1999; AI_PosY is taken from the entity's Z axis.
            /// </summary>
            public int AI_PosX;
            public int AI_PosY;

            public int US_Front;
            public int US_Left;
            public int US_Right;

            public int FB_LSpeed;
            public int FB_RSpeed;
            public int FB_LED1;
            public int FB_LED2;

            /// <summary>
            /// Clock values from the latest packet; Update subtracts the Last_ values below from
            /// them to get each frame's time step.
            /// </summary>
            public float U3D_SimuTime;
            public float U3D_RealTime;

            /// <summary>
            /// Clock values at the end of the previous Update; ResetTime sets them to the current
            /// values so that the next step starts from zero.
            /// </summary>
            public float Last_SimuTime;
            public float Last_RealTime;

            //----------------------------------------------------------
            public Math3D.Vector3 CenterPos;
            public Math3D.Vector3 Rotation;

            public int DeltaDist;
            public int DeltaAngle;
            public int CtrID;
            public int CtrDist;
            public int NavPtID;
            public int StnID;
            public int NavPtDist;
            public int StnDist;

            /// <summary>
            /// Allocated once with 1080 entries when the first sensor packet with laser data
            /// arrives, and null before then.
            /// </summary>
            public int[] LaserData;

            /// <summary>
            /// The valid byte count is kept apart from the buffer because the buffer is reused and
            /// can be larger than the current image.
            /// </summary>
            public int JPGFront_DataLen;
            public Byte[] JPGFront_Data;

            public int JPGLeft_DataLen;
            public Byte[] JPGLeft_Data;

            public int JPGRight_DataLen;
            public Byte[] JPGRight_Data;


        }//sensors;

        /// <summary>
        /// Values last set for output; SetCommand_U3D sends LSpeed, RSpeed and LED1, and MyState
        /// comes from the AI command array.
        /// </summary>
        public struct Actuators
        {
            public int LSpeed, RSpeed;
            public int LED1, MyState;

        }


        #endregion
        #endregion

        // 相关数据采集不要参与对物理刷新频率的影响
        bool bPhysic = true;
        /// <summary>
        /// When false, SetActuatorCommand judges stopping by the replay speeds and returns before
        /// sending any commands.
        /// </summary>
        public void SetPhysic(bool val) { bPhysic = val; }
        public bool getPhysic() { return bPhysic; }

        public BotPara GetBotPara()
        {
            return _MyBotPara;
        }
        /// <summary>
        /// Stores a copy of the struct and sends it out at once under this entity's id.
        /// </summary>
        public void SetBotPara(BotPara para)
        {
            _MyBotPara = para;
            _MyBotPara.SendToMF(EntityID);
        }
        /// <summary>
        /// Returns a copy of the struct, so changing the returned value does not change the
        /// entity's sensors.
        /// </summary>
        public Sensors MySensors
        {
            get { return _MySensors; }
        }
        public Actuators MyActuators
        {
            get { return _MyActuators; }
        }
        public float SimuTime
        {
            get { return MySensors.U3D_SimuTime; }
        }

        public int FrameNumber;

        /// <summary>
        /// Guards the three JPEG buffers while ReceiveMSG copies into them and UpdateSimuCamImage
        /// decodes, forwards and records them.
        /// </summary>
        readonly Object jpg_lock = new Object();
        // ================================================================
        Math3D.Vector3 FieldOffset = new Math3D.Vector3(0.0f, 0.0f, 0.0f);

        // ================================================================
        public bool bSaveSensorData = false;
        /// <summary>
        /// Stream recording state: 0 means off, 1 means the next RecordSensorDataStream call opens
        /// the file, and 2 or more means recording, with the value also counting frames.
        /// </summary>
        int iSaveRobotDataStream = 0;
        /// <summary>
        /// Open only while stream recording is active; RecordSensorDataStream closes it and sets it
        /// back to null when the state returns to 0.
        /// </summary>
        BinaryWriter SensorStream_Writer = null;
        public string SensorDataFile = "";
        public string SensorDataStreamFile = "";
        
        public Int32 Team
        {
            get
            {
                return _Team;
            }
            set
            {
                _Team = value;
            }
        }//---Team
        public Bitmap CamBMP_ForShowOnGUI = null;
        Bitmap BMP_FC = new Bitmap(320, 240, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

      
        public ImageProcess ImageProc = new ImageProcess();
        int[] ImgProc_Results = new int[256];
        public string DebugInfo = "";

        /// <summary>
        /// Team value passed as the robot id argument of each OnDetect_Load_Unload event.
        /// </summary>
        int _Team = TeamID.Team_Virtual_Blue;
        /// <summary>
        /// Changed by SetActuatorCommand as the robot stops and moves, and reset by StartSearch.
        /// </summary>
        protected SearchState _RobSearchState = SearchState.Search;
        int _TeammateState = 1;
        int _MyState = 1;

        /// <summary>
        /// Chooses which clock advances in Update and which clock GetData, GetTime and
        /// Update_FrameStr report.
        /// </summary>
        FieldState _field_state = FieldState.OutField;
        PlayState play_state = PlayState.Stop;

        /// <summary>
        /// Null until StartAILoader runs. ExeAI_SetSensorData returns early while it is null; the
        /// other wrapper methods call it directly.
        /// </summary>
        AILoader _AILoader = null;
        int _MyGameID = 0;

        /// <summary>
        /// Keeps the last AI file name after UnLoadAI clears AI_File.
        /// </summary>
        string _Last_AI_File = null;
        /// <summary>
        /// Text log. LoadAI starts it with a header, Update_FrameStr appends one line per
        /// virtual-field frame, and UnLoadAI hands it to CompetitionLog.Save.
        /// </summary>
        string _Archive_Str = null;
   
        public string LastAI_TeamName = "";

        /// <summary>
        /// Set before the load is tried and cleared again if the load fails; while true, camera and
        /// laser data go to the AI and Play skips loading.
        /// </summary>
        public bool bAILoaded = false;
        public int USL_Threshold = 5;
        public int USR_Threshold = 5;
        /// <summary>
        /// Position captured on the first stopped frame with LED1 on and reported in the events
        /// that follow when the robot moves again.
        /// </summary>
        Math3D.Vector3 Pos_AtStop = new Math3D.Vector3(0f, 0f, 0f);
        /// <summary>
        /// When false, every SetActuatorCommand call raises a successful finish event at the
        /// current position.
        /// </summary>
        bool _bStopAtStation = true;
        /// <summary>
        /// Only Search, AI_FindObjectStart and AI_FindObject are assigned by the code in this
        /// class.
        /// </summary>
        public enum SearchState{
            Search,
            AI_FindObjectStart,
            GUI_FindObjectStart,
            AI_FindObject,
            AI_UnloadObjectStart,
            GUI_UnloadObjectStart,
            AI_UnloadObject,
        };
        /// <summary>
        /// bFinish is false when a stop with LED1 on begins and true when the robot moves again;
        /// bSuccess says whether that stop lasted long enough.
        /// </summary>
        public delegate void Load_Unload_Event(bool bFinish, int robID, int LED_ID, Math3D.Vector3 cs_pos, bool bSuccess);
        public Load_Unload_Event OnDetect_Load_Unload;
        public delegate void Update_DeliveryItemList_Event();
        /// <summary>
        /// Invoked on every sensor push to the AI, before the sensor array is built.
        /// </summary>
        public Update_DeliveryItemList_Event OnUpdate_DeliveryItemList;

        /// <summary>
        /// Counts consecutive actuator updates with zero speed and LED1 equal to 1; it is cleared
        /// on every moving update.
        /// </summary>
        int StoppedTimeUnits_LED1 = 0;
        /// <summary>
        /// Counts consecutive actuator updates with non-zero speed; it is cleared on every stopped
        /// update.
        /// </summary>
        int MovedTimeUnits = 0;

        /// <summary>
        /// Virtual_Time advances only on the virtual field. Simu_Time advances on both the virtual
        /// and the real field, using the real-time difference on the real field.
        /// </summary>
        double Virtual_Time = 0;
        double Simu_Time = 0;
        /// <summary>
        /// Snapshot of Simu_Time taken by Update_CompetitionTime or replay; Stop rewinds Simu_Time
        /// to it.
        /// </summary>
        double CompetitionTime_PassResetPoint = 0;
        /// <summary>
        /// Set to 6 on every virtual-field frame, so after leaving the field Update sends six brake
        /// commands and then stops.
        /// </summary>
        private int StopFramesLeft = 0;

        /// <summary>
        /// FieldOffset is the origin that Update_Position_Rotation_InAI and
        /// ConvertTo_PositionOnField subtract positions from.
        /// </summary>
        public void SetFieldOffset(Math3D.Vector3 offset)
        {
            FieldOffset = offset;
        }
        /// <summary>
        /// Only X is converted, and it is mirrored and scaled by 100; for example FieldOffset.X 5
        /// and pos.X 3 give (5 - 3) * 100 = 200, while Y and Z are returned unchanged.
        /// </summary>
        public Math3D.Vector3 ConvertTo_PositionOnField(Math3D.Vector3 pos)
        {
            pos.X = (FieldOffset.X - pos.X) * 100;
            return pos;
        }
        //-------------------------------------------------
        public void StartRecordRobotDataStream()
        {
            // The next RecordSensorDataStream call sees 1, opens the stream file and moves the
            // state to 2.
            iSaveRobotDataStream = 1;
        }
        public void StopRecordRobotDataStream()
        {
            // The next RecordSensorDataStream call sees 0 and closes the writer if one is open.
            iSaveRobotDataStream = 0;
        }
        public bool IsRobotDataStreamStopped()
        {
            if (iSaveRobotDataStream > 0) return false;
            else return true;
        }


        // ==============================================================
        Sensors _MySensors;
        Actuators _MyActuators;




        // ==================================================================
        public BRASAREL_WheelWithArm_RobotEntity()
        {
            // This constructor leaves the pin counts at zero and BotPara at default values; the
            // position constructor sets both.
            CreateFixEntity((int)MF_EntityID.EntityID_FepBotRobot);  // create fixed entity
        }
        /// <summary>
        /// mActuatorPara_Num sets the size of the command array in SetActuatorCommand, which reads
        /// indices 0 to 3.
        /// </summary>
        int mSensorPara_Num, mActuatorPara_Num;

        void ReadPinCounts()
        {
            // Both counts come from the pin lists of the motherboard interface that
            // RobotInterfaceHelp returns.
            MotherBoard_Interface MBI = RobotInterfaceHelp.GetMBInterface_AutoDeliveryBot();
            mActuatorPara_Num = MBI.OutputPins.Count;
            mSensorPara_Num = MBI.InputPins.Count ;
        }
        //---------------------------------------------
        public BRASAREL_WheelWithArm_RobotEntity(Math3D.Vector3 position)
        {
            // Default camera and laser rectangles; SetBotPara or an MSG_BotPara message replaces
            // them later.
            _MyBotPara.CamPara.Height = 0.3f;
            _MyBotPara.CamPara.Width = 0.3f;
            _MyBotPara.CamPara.X = 0.2f;
            _MyBotPara.CamPara.Y = 0.2f;

            _MyBotPara.LaserPara.Height = 0.01f;
            _MyBotPara.LaserPara.Width = 0.3f;
            _MyBotPara.LaserPara.X = 0.2f;
            _MyBotPara.LaserPara.Y = 0.2f;
            CreateFixEntity((int)MF_EntityID.EntityID_FepBotRobot);  // create fixed entity
            Position = position;
            ReadPinCounts();
        }//---

        #region setup_entities

        public FieldState GetFieldState()
        {
            return _field_state;
        }
        
        #endregion

        //---------------------------------------------------------------------
        private void Update_FrameStr()
        {
            // Builds one line of tag:value pairs separated by semicolons. Position and rotation
            // are multiplied by 1000 and truncated, so X = 1.2345 becomes PX:1234.
            String Data;
            Data = "";
            Data += "DT:" + DateTime.Now.ToString() + ";";

            Data += "PX:" + ((int)(Position.X * 1000)).ToString() + ";";
            Data += "PY:" + ((int)(Position.Y * 1000)).ToString() + ";";
            Data += "PZ:" + ((int)(Position.Z * 1000)).ToString() + ";";

            Data += "RX:" + ((int)(Rotation.X * 1000)).ToString() + ";";
            Data += "RY:" + ((int)(Rotation.Y * 1000)).ToString() + ";";
            Data += "RZ:" + ((int)(Rotation.Z * 1000)).ToString() + ";";

            Data += "USF:" + _MySensors.US_Front.ToString() + ";";
            Data += "USL:" + _MySensors.US_Left.ToString() + ";";
            Data += "USR:" + _MySensors.US_Right.ToString() + ";";

            Data += "AIPX:" + _MySensors.AI_PosX.ToString() + ";";
            Data += "AIPY:" + _MySensors.AI_PosY.ToString() + ";";
            Data += "AIRX:" + _MySensors.AI_RotX.ToString() + ";";
            Data += "AIRY:" + _MySensors.AI_RotY.ToString() + ";";
            Data += "AIRZ:" + _MySensors.AI_RotZ.ToString() + ";";

            Data += "DCID:" + _MySensors.CtrID.ToString() + ";";
            Data += "DCDS:" + _MySensors.CtrDist.ToString() + ";";
            Data += "NPID:" + _MySensors.NavPtID.ToString() + ";";
            Data += "NPDS:" + _MySensors.NavPtDist.ToString() + ";";
            Data += "CPID:" + _MySensors.StnID.ToString() + ";";
            Data += "CPDS:" + _MySensors.StnDist.ToString() + ";";
            //----
            Data += "DANG:" + _MySensors.DeltaAngle.ToString() + ";";
            Data += "DDIS:" + _MySensors.DeltaDist.ToString() + ";";

            // The time is in milliseconds of the active clock; for example Virtual_Time 12.3456
            // becomes T:12345.
            if (_field_state == FieldState.VirtualField)
                Data += "T:" + ((int)(Virtual_Time * 1000)).ToString() + ";";
            else
                Data += "T:" + ((int)(Simu_Time * 1000)).ToString() + ";";

            Data += "ST:" + _MyActuators.MyState.ToString() + ";";
            Data += "W1:" + _MyActuators.LSpeed.ToString() + ";";
            Data += "W2:" + _MyActuators.RSpeed.ToString() + ";";
            // The CRLF ending puts each frame on its own line in the archive text.
            Data += "LED1:" + _MyActuators.LED1.ToString() + ";\r\n";
            
            // The archive grows by one line per virtual-field frame until LoadAI resets it.
            _Archive_Str += Data;

        }//------------------------
        //--------------------------


        //---------------------------------------------------------------
        public void SetSpeed(int left, int right, bool bBrake = false)
        {
            // The Int16 casts wrap out-of-range values, for example 70000 becomes 4464, before the
            // command is built and sent right away.
            _MyActuators.LSpeed = (Int16)left;
            _MyActuators.RSpeed = (Int16)right;
            SetCommand_U3D(bBrake);
        }
        public virtual void SetLED(int LED, int state)
        {
            // Only state is used; it is stored in LED1 and sent at once with the brake off.
            _MyActuators.LED1 = (Int16)state;
            SetCommand_U3D(false);
        }
        /// <summary>
        /// Replay speeds and LED. They start non-zero, so with bPhysic off the robot counts as
        /// moving until replay values arrive.
        /// </summary>
        int _RP_SpeedL = 22, _RP_SpeedR = 22, _RP_LED = 22;
        public void SetReplayActuators(int SpeedL, int SpeedR, int LED)
        {
            _RP_SpeedL = SpeedL;
            _RP_SpeedR = SpeedR;
            _RP_LED = LED;
            _MyActuators.LED1 = (Int16)LED;
            // Sends the live actuator values with the brake off; the replay speeds are stored but
            // not sent.
            SetCommand_U3D();
        }

        
        //-------------------------------------------
        void SetCommand_U3D(bool bBrake = false)
        {
            // Rewrites the shared send buffer from offset 0 on each call, in this order: left
            // speed, right speed, LED1 twice as shorts, an int based on the app id, and the brake
            // flag.
            int offset = 0;
            MSG_Manager.AddToBuffer(ref offset, _SendBuf, _MyActuators.LSpeed);
            MSG_Manager.AddToBuffer(ref offset, _SendBuf, _MyActuators.RSpeed);

            MSG_Manager.AddToBuffer(ref offset, _SendBuf, (Int16)_MyActuators.LED1);// short
            MSG_Manager.AddToBuffer(ref offset, _SendBuf, (Int16)_MyActuators.LED1);// short

            MSG_Manager.AddToBuffer(ref offset, _SendBuf, (int)(ZALDEREN_SYS.GetDeafault_AppID() + 3000));// int 

            MSG_Manager.AddToBuffer(ref offset, _SendBuf, bBrake);// bool

            // offset is the byte count written above, so only those bytes are queued under
            // MSG_Actuators.
            MSG_Manager.AddMSG(EntityID, (int)MSG_CMD.MSG_Actuators, _SendBuf, offset, true);
        }

        //------------------------------------------------
        protected override Int32 ReceiveMSG(Byte[] msg, ref Int32 msgCmdID)
        {
            // A negative base result rejects the message. Otherwise the result is used as the
            // payload length for image messages and returned for commands not handled here.
            int res = base.ReceiveMSG(msg, ref msgCmdID);
            if (res < 0) return -1;


            // Payload starts after the 12-byte header; BotPara.ReadFromMF uses the same offset.
            int msgOffset = 12;
            if (msgCmdID == (int)MSG_CMD.MSG_Sensors)
            {
                // A packet with the same tick count as the last one is ignored, so Update runs
                // once per new sensor frame.
                int ticks = System.BitConverter.ToInt32(msg, msgOffset);
                if (ticks == _MySensors.Ticks)
                    return 0;

                msgOffset += 4;
                _MySensors.Ticks = ticks;

                // Each value sits in a 4-byte slot, but only its first two bytes are read as
                // Int16.
                _MySensors.US_Front = System.BitConverter.ToInt16(msg, msgOffset);
                _MySensors.US_Left = System.BitConverter.ToInt16(msg, msgOffset + 4);
                _MySensors.US_Right = System.BitConverter.ToInt16(msg, msgOffset + 8);

                msgOffset += 12;

                _MySensors.DeltaAngle = System.BitConverter.ToInt16(msg, msgOffset);
                _MySensors.DeltaDist = System.BitConverter.ToInt16(msg, msgOffset + 4);

                // NavPtID and CtrID are shifted by one, so a raw 0 becomes 1, while StnID is used
                // as received.
                _MySensors.NavPtID = System.BitConverter.ToInt16(msg, msgOffset + 8) + 1;
                _MySensors.NavPtDist = System.BitConverter.ToInt16(msg, msgOffset + 12);
                _MySensors.CtrID = System.BitConverter.ToInt16(msg, msgOffset + 16) + 1;
                _MySensors.CtrDist = System.BitConverter.ToInt16(msg, msgOffset + 20);

                _MySensors.StnID = System.BitConverter.ToInt16(msg, msgOffset + 24);
                _MySensors.StnDist = System.BitConverter.ToInt16(msg, msgOffset + 28);

                // Offset trace: 12 header, +4 ticks = 16, +12 = 28, +32 = 60 for the feedback
                // block, +16 = 76 for the clocks, +8 = 84 where laser data begins.
                msgOffset += 32;

                // The speeds are read as Int32 and truncated to Int16, while both LED values keep
                // the full Int32.
                _MySensors.FB_LSpeed = (Int16)System.BitConverter.ToInt32(msg, msgOffset);
                _MySensors.FB_RSpeed = (Int16)System.BitConverter.ToInt32(msg, msgOffset + 4);
                _MySensors.FB_LED1 = System.BitConverter.ToInt32(msg, msgOffset + 8);
                _MySensors.FB_LED2 = System.BitConverter.ToInt32(msg, msgOffset + 12);

                msgOffset += 16;

                _MySensors.U3D_SimuTime = System.BitConverter.ToSingle(msg, msgOffset);
                _MySensors.U3D_RealTime = System.BitConverter.ToSingle(msg, msgOffset + 4);

                msgOffset += 8;

                // Laser data is present only when the packet is longer than the 84 bytes parsed so
                // far.
                if (msg.Length > msgOffset)
                {
                    if (_MySensors.LaserData == null) _MySensors.LaserData = new int[1080];
                    int iCount = MSG_Manager.ReadInt(msg, ref msgOffset);

                    // A count other than 1080 is logged but reading still goes ahead, bounded
                    // below.
                    if (iCount != 1080)
                    {
                        BRASAREL.Archive.Log("Robot Laser Sensor Error!");
                    }
                    // Reads at most the smallest of the stated count, the array length and the
                    // shorts left in the packet; for example a count of 1080 with 1000 bytes left
                    // reads 500 values.
                    int iAvail = (msg.Length - msgOffset) / 2;
                    int iRead = Math.Min(iCount, Math.Min(_MySensors.LaserData.Length, iAvail));
                    for (int i = 0; i < iRead; i++)
                        _MySensors.LaserData[i] = MSG_Manager.ReadShort(msg, ref msgOffset);
                    msgOffset += iCount;

                }
                // The whole per-frame pipeline (pose, images, AI, clocks, commands) runs here,
                // once for each accepted sensor packet.
                Update();
                return 0;
            }

            // Copies the front image payload under jpg_lock. The length is bounded by the base
            // result and by the bytes left, and is never below 0.
            if (msgCmdID == (int)MSG_CMD.MSG_ImageFromMF_120_Array)//132
            {
                lock (jpg_lock)
                {
                    int len = Math.Max(0, Math.Min(res, msg.Length - msgOffset));
                    // The buffer is replaced only when too small, with a minimum size of 100000; a
                    // 5000-byte image reuses the existing buffer, and a 150000-byte image
                    // allocates 150000 bytes.
                    if (_MySensors.JPGFront_Data == null || _MySensors.JPGFront_Data.Length < len) _MySensors.JPGFront_Data = new Byte[Math.Max(100000, len)];
                    _MySensors.JPGFront_DataLen = len;

                    for (int i = 0; i < len; i++)
                        _MySensors.JPGFront_Data[i] = msg[msgOffset + i];
                    msgOffset += res;
                }
                return 0;
            }
            // Same copy as the front image, into the left buffer.
            if (msgCmdID == (int)MSG_CMD.MSG_ImageFromMF_120_Left)//201
            {
                lock (jpg_lock)
                {
                    int len = Math.Max(0, Math.Min(res, msg.Length - msgOffset));
                    if (_MySensors.JPGLeft_Data == null || _MySensors.JPGLeft_Data.Length < len) _MySensors.JPGLeft_Data = new Byte[Math.Max(100000, len)];
                    _MySensors.JPGLeft_DataLen = len;

                    for (int i = 0; i < len; i++)
                        _MySensors.JPGLeft_Data[i] = msg[msgOffset + i];
                    msgOffset += res;
                }
                return 0;
            }
            // Same copy as the front image, into the right buffer.
            if (msgCmdID == (int)MSG_CMD.MSG_ImageFromMF_120_Right)//202
            {
                lock (jpg_lock)
                {
                    int len = Math.Max(0, Math.Min(res, msg.Length - msgOffset));
                    if (_MySensors.JPGRight_Data == null || _MySensors.JPGRight_Data.Length < len) _MySensors.JPGRight_Data = new Byte[Math.Max(100000, len)];
                    _MySensors.JPGRight_DataLen = len;

                    for (int i = 0; i < len; i++)
                        _MySensors.JPGRight_Data[i] = msg[msgOffset + i];
                    msgOffset += res;
                }
                return 0;
            }
            if (msgCmdID == (int)MSG_CMD.MSG_BotPara)
            {
                // Overwrites the display settings from the message without sending them back out.
                _MyBotPara.ReadFromMF(msg);
                return 0;
            }

            // Commands not handled above return the base result unchanged.
            return res;
        }//-------

        #region sensor_data


        //AI pos/rot sensors
        private void Update_Position_Rotation_InAI()
        {
            //get rotation sensors;
            _MySensors.AI_RotY = (int)(Rotation.Y + 720) % 360;

            // Adding 720 keeps the value positive for angles above -720 before the modulo. X is
            // then mapped to -180..180 and negated; for example 350 gives 1070 % 360 = 350, then
            // -10, then 10.
            int r = (int)(Rotation.X + 720) % 360;
            if (r > 180) r -= 360;

            r = -r;
            _MySensors.AI_RotX = r;

            _MySensors.AI_RotZ = (int)(Rotation.Z + 720) % 360;

            // X is measured from the offset and Z from the reversed offset, both scaled by 100 and
            // centred at 1000; for example Position.X = FieldOffset.X + 2.5 gives 1250.
            Math3D.Vector3 pos = new Math3D.Vector3((Position.X - FieldOffset.X) * 100.0f + 1000.0f, 0, (FieldOffset.Z - Position.Z) * 100.0f + 1000.0f);

            // Both axes are clamped to 0..1999, so a point 25 units beyond the offset (3500)
            // becomes 1999.
            pos.X = pos.X < 0.0f ? 0.0f : (pos.X > 1999.0f ? 1999.0f : pos.X);
            pos.Z = pos.Z < 0.0f ? 0.0f : (pos.Z > 1999.0f ? 1999.0f : pos.Z);

            _MySensors.AI_PosX = (int)pos.X;
            _MySensors.AI_PosY = (int)pos.Z;
        }

        #endregion

        #region log_for_debug
        /// <summary>
        /// Writes one snapshot per request. The flag is cleared before writing, so a failed write
        /// is not retried, and nothing happens unless all three images were decoded.
        /// </summary>
        private void RecordSensorData(int[] bmpF, int[] bmpL, int[] bmpR)
        {
            if (bmpF == null || bmpL == null || bmpR == null) return;
            if (bSaveSensorData)
            {
                bSaveSensorData = false;
                try
                {
                    // FileMode.Create replaces an existing snapshot file. Each image then adds
                    // 76800 ints, which is 240 * 320, and any exception is swallowed by the catch.
                    using (BinaryWriter BW = new BinaryWriter(File.Open(SensorDataFile, FileMode.Create)))
                    {
                        RecordSensorDataInner(BW);

                        for (int i = 0; i < 240 * 320; i++)
                            BW.Write(bmpF[i]);

                        for (int i = 0; i < 240 * 320; i++)
                            BW.Write(bmpL[i]);

                        for (int i = 0; i < 240 * 320; i++)
                            BW.Write(bmpR[i]);
                        BW.Close();
                    }
                }
                catch{}
            }
        }

        /// <summary>
        /// Record layout shared by the snapshot file and the stream file, so changing it affects
        /// both readers. LaserData must be non-null, or the write throws.
        /// </summary>
        private void RecordSensorDataInner(BinaryWriter writer)
        {
            writer.Write(Position.X);
            writer.Write(Position.Y);
            writer.Write(Position.Z);

            writer.Write(Rotation.X);
            writer.Write(Rotation.Y);
            writer.Write(Rotation.Z);

            writer.Write(_MySensors.US_Front);
            writer.Write(_MySensors.US_Left);
            writer.Write(_MySensors.US_Right);

            writer.Write(_MySensors.AI_PosX);
            writer.Write(_MySensors.AI_PosY);
            writer.Write(_MySensors.AI_RotX);
            writer.Write(_MySensors.AI_RotY);
            writer.Write(_MySensors.AI_RotZ);

            writer.Write(_MySensors.NavPtID);
            writer.Write(_MySensors.NavPtDist);
            writer.Write(_MySensors.CtrID);
            writer.Write(_MySensors.CtrDist);
            writer.Write(_MySensors.StnID);
            writer.Write(_MySensors.StnDist);
            writer.Write(_MySensors.DeltaAngle);
            writer.Write(_MySensors.DeltaDist);

            // Only the virtual clock is recorded, not Simu_Time.
            writer.Write(Virtual_Time);
            writer.Write(_MyActuators.LSpeed);
            writer.Write(_MyActuators.RSpeed);
            writer.Write(_MyActuators.LED1);
            writer.Write(_MyActuators.MyState);
            // Writing the count first lets a reader size the laser array before reading the
            // values.
            writer.Write(_MySensors.LaserData.Length);
            for (int i = 0; i < _MySensors.LaserData.Length; i++) writer.Write(_MySensors.LaserData[i]);
        }

        private void RecordSensorDataStream()
        {
            if (iSaveRobotDataStream == 0)
            {
                if (SensorStream_Writer != null)
                {
                    SensorStream_Writer.Close();
                    SensorStream_Writer = null;
                }
            }
            else if (iSaveRobotDataStream == 1)
            {
                // The file is opened on this call, but no frame is written until the next call.
                SensorStream_Writer = new BinaryWriter(File.Open(SensorDataStreamFile, FileMode.Create));
                iSaveRobotDataStream = 2;
            }
            else
            {
                // Frames are written while the state is 2 to 24000 before the increment, which is
                // 23999 frames; the next call stops the stream and the call after that closes the
                // file.
                if (iSaveRobotDataStream > 24000) { StopRecordRobotDataStream(); return; }
                iSaveRobotDataStream++;
                RecordSensorDataInner(SensorStream_Writer);

                // Each image is written as its length followed by that many bytes; a null buffer
                // adds only the length, which is then 0.
                SensorStream_Writer.Write(_MySensors.JPGFront_DataLen);
                if (_MySensors.JPGFront_Data != null) SensorStream_Writer.Write(_MySensors.JPGFront_Data, 0, _MySensors.JPGFront_DataLen);
                SensorStream_Writer.Write(_MySensors.JPGLeft_DataLen);
                if (_MySensors.JPGLeft_Data != null) SensorStream_Writer.Write(_MySensors.JPGLeft_Data, 0, _MySensors.JPGLeft_DataLen);
                SensorStream_Writer.Write(_MySensors.JPGRight_DataLen);
                if (_MySensors.JPGRight_Data != null) SensorStream_Writer.Write(_MySensors.JPGRight_Data, 0, _MySensors.JPGRight_DataLen);
            }
  
        }
        #endregion
        //----------------------------------------
        private void UpdateSimuCamImage() 
        {
            try
            {
                // For any other app id the whole camera step is skipped, including decoding, the
                // AI data push and both kinds of recording.
                if (ZALDEREN_SYS.GetDeafault_AppID() != ZALDEREN_SYS.ZALDEREN_AppID.FeupBot) return;
                // The lock is held while decoding, forwarding and recording, so the image buffers
                // cannot change partway through a frame.
                lock (jpg_lock)
                {
                    // GetBMPDataFromJPG returns null when an image is missing or cannot be
                    // decoded, which makes RecordSensorData return without writing.
                    int[] bmpF = GetBMPDataFromJPG(_MySensors.JPGFront_Data, _MySensors.JPGFront_DataLen);
                    int[] bmpL = GetBMPDataFromJPG(_MySensors.JPGLeft_Data, _MySensors.JPGLeft_DataLen);
                    int[] bmpR = GetBMPDataFromJPG(_MySensors.JPGRight_Data, _MySensors.JPGRight_DataLen);
                  
                    if (bAILoaded && ZALDEREN_SYS.curPltfm.AppID == ZALDEREN_SYS.ZALDEREN_AppID.FeupBot)
                    {
                        // The AI receives the raw JPEG bytes and the laser array, not the decoded
                        // pixel arrays.
                        _AILoader.SendAIData((int)InAiDataType.Start, _MySensors.LaserData, _MySensors.LaserData.Length,
                            _MySensors.JPGFront_Data, _MySensors.JPGFront_DataLen,
                            _MySensors.JPGLeft_Data, _MySensors.JPGLeft_DataLen,
                            _MySensors.JPGRight_Data, _MySensors.JPGRight_DataLen);
                    }
                    
                    RecordSensorData(bmpF, bmpL, bmpR);
                    RecordSensorDataStream();
                }
            }catch{}
        }
        //-----------------------------------------

        #region for_AI_ZALDEREN22

        // For multiple robots and communication.
        public void EXEAI_Update_DeliveryItemList(ref int idx, int ItemID, int CenterID, int StationID, int ItemScore, int Deadline, int CurStatus)
        {
            // CenterID is shifted by one, matching the +1 applied to CtrID in ReceiveMSG.
            _AILoader.AddDeliveryItem(ref idx, ItemID, CenterID + 1, StationID, ItemScore, Deadline, CurStatus);
        }
        public bool SendAllDeliveryItems(int ByteLen, int TotalNum)
        {
            return _AILoader.SendAllDeliveryItems(ByteLen, TotalNum);
        }

        #endregion

        #region set_get_sensor_commands


        #endregion


        #region loadAI_unloadAI
        public SearchState RobSearchState { get { return _RobSearchState; } }

        public void StartSearch()
        {
            _RobSearchState = SearchState.Search;
        }
        public Int32 TeammateState
        {
            set { _TeammateState = value; }
            get { return _TeammateState; }
        }
        public Int32 MyState
        {
            set { _MyState = value; }
            get { return _MyState; }
        }

        public PlayState GetPlayState()
        {
            return play_state;
        }

        /// <summary>
        /// Creates the loader that LoadAI, SetTask, Update and the AI wrapper methods use.
        /// </summary>
        public void StartAILoader(Int32 robID, string MMF_Name)
        {
            _AILoader = new AILoader(robID, MMF_Name);
        }

        public int MyGameID
        {
            get { return _MyGameID; }
        }

        public string AI_File { get; set; }

        /// <summary>
        /// Returns the name remembered by the public LoadAI, even after UnLoadAI.
        /// </summary>
        public string Get_AI_FileName()
        {
            return _Last_AI_File;
        }
        //---------------------------------------
        public string Get_AI_ArchiveString()
        {
            return _Archive_Str;
        }

        /// <summary>
        /// Sensor data reaches the AI loop only while Playing; Pause keeps the state but stops this
        /// step.
        /// </summary>
        private void SetSensorData(int[] data)
        {
            if (data == null) return;
            if (play_state == PlayState.Playing)
            {
                _AILoader.SetSensorDataAndAILoop(data);
            }
        }
        private bool GetActuatorCommand(int[] command)
        {
            // Fills command in place; SetActuatorCommand ignores the returned bool.
            return _AILoader.GetActuatorCommand(command);
        }
        public bool RequestItems(int[] reqs)
        {
            return _AILoader.RequestItems(reqs);
        }
        private int GetGameID()
        {
            return _AILoader.GetGameID();
        }

        /// <summary>
        /// Strips single quotes from the loader's team name and caches it, so the last non-empty
        /// name is still returned once the loader's name is empty.
        /// </summary>
        public string GetTeamName()
        {
            if (_AILoader.TeamName != null && _AILoader.TeamName.Length != 0)
            {
                _AILoader.TeamName = _AILoader.TeamName.Replace("'","");
                LastAI_TeamName = _AILoader.TeamName;
                return _AILoader.TeamName;
            }
            else
                return LastAI_TeamName;
        }
        public string GetDebugInfo()
        {
            return _AILoader.GetDebugInfo();
        }

        /// <summary>
        /// Pushes the current task to the AI only when the task manager has tasks and curTask is
        /// between 0 and 5 and inside the task list; each failed check prints the index and
        /// returns.
        /// </summary>
        private void SetTask()
        {
            if (!ICh_Task_Manager.HasTask()) return;
            if (ICh_Task_Manager.curTask < 0 || ICh_Task_Manager.curTask > 5)
            {
                Console.WriteLine("Cur task ID : " + ICh_Task_Manager.curTask.ToString());
                return;
            }
            ICh_Task task;
            if (ICh_Task_Manager.curTask >= ICh_Task_Manager.MyTaskList.Count)
            {
                Console.WriteLine("Cur task ID : " + ICh_Task_Manager.curTask.ToString() +
                    " Total Tasks : " + ICh_Task_Manager.MyTaskList.Count.ToString());
                return;
            }
            task = ICh_Task_Manager.MyTaskList[ICh_Task_Manager.curTask];
            // The game id is set to -1 and then 0 before the task data is added.
            _AILoader.SetGameID(-1);
            _AILoader.SetGameID(0);
            // Type 1 adds each step as an item and type 2 sends a task string; any other type
            // sends no task data.
            if (task.TaskType == 1)
            {
                foreach (ICh_OneStep oneStep in task.Task)
                {
                    _AILoader.AddTaskItem(oneStep.ID, oneStep.StationID, oneStep.ActionID);
                }
            }
            else if (task.TaskType == 2)
            {
                _AILoader.SetTaskString(task.TaskString_ICT); 
            }
        }

        //-----------------------------
        private bool LoadAI()
        {
            // Starts the task manager and restarts the archive with a header, dropping all frame
            // lines logged earlier.
            ICh_Task_Manager.StartTask();

            if (_AILoader.TeamName != null)
                _Archive_Str = "Team ID: " + _AILoader.TeamName + "\r\n";
            else
                _Archive_Str = "Team ID: NULL" + "\r\n";
            if (AI_File != null)
                _Archive_Str += "AIFile: " + AI_File+"\r\n";
            else 
                _Archive_Str += "AIFile: NULL" + "\r\n";

            try
            {
                bAILoaded = true;
                // A null AI_File throws here, and the catch below clears bAILoaded and shows the
                // message.
                string suffix = AI_File.Substring(AI_File.Length - 3);
                if (!_AILoader.LoadAI(AI_File, 3))
                {
                    bAILoaded = false;
                    _AILoader.UnLoadAI();
                    // Shows a modal message box before returning false.
                    MessageBox.Show("Failed to load AI File : " + AI_File);
                    return false;                   // no task is set on an AI that is not there
                }

                // The task is set only after a successful load.
                SetTask();
                return true;
            }
            catch (Exception ex)
            {
                bAILoaded = false;
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Always records the file name; with bLoad false it returns true without loading.
        /// </summary>
        public bool LoadAI(string AI_FileName, bool bLoad = true)
        {
            AI_File = AI_FileName;
            _Last_AI_File = AI_File;
            //---------------
            if (!bLoad) return true;
            return LoadAI();
        }




        public void UnLoadAI()
        {
            bAILoaded = false;

            // Clears AI_File while _Last_AI_File keeps the name; the archive is passed by ref to
            // CompetitionLog.Save.
            AI_File = null;
            _AILoader.UnLoadAI();
            CompetitionLog.Save(EntityID, ref _Archive_Str);
        }

        /// <summary>
        /// Snapshot for callers outside the AI loop. Time is in hundredths of a second from the
        /// active clock, so Virtual_Time 12.345 gives 1234.
        /// </summary>
        public BotInOutData GetData()
        {
            BotInOutData data = new BotInOutData();

            data.USF = _MySensors.US_Front;
            data.USL = _MySensors.US_Left;
            data.USR = _MySensors.US_Right;
            data.DeltaAngle = _MySensors.DeltaAngle;
            data.DeltaDist = _MySensors.DeltaDist;
            data.NavPtDist = _MySensors.NavPtDist;
            data.NavPtID = _MySensors.NavPtID;
            data.CtrDist = _MySensors.CtrDist;
            data.CtrID = _MySensors.CtrID;
            data.StnDist = _MySensors.StnDist;
            data.StnID = _MySensors.StnID;
            data.MyState = _MyState;
            //------------------
            data.PosX = _MySensors.AI_PosX;
            data.PosY = _MySensors.AI_PosY;
            data.Rotation = _MySensors.AI_RotY;
            // The wheel and LED values are the feedback readings from the packet, not the
            // commanded actuators.
            data.Wheel_L = _MySensors.FB_LSpeed;
            data.Wheel_R = _MySensors.FB_RSpeed;
            data.LED = _MySensors.FB_LED1;
            if (_field_state == FieldState.VirtualField)
                data.Time = (int)(Virtual_Time * 100);
            else
                data.Time = (int)(Simu_Time * 100);
            return data;
        }
        /// <summary>
        /// Whole seconds. Off the virtual field it returns the packet's SimuTime property, not the
        /// accumulated Simu_Time.
        /// </summary>
        public int GetTime()
        {
            if (_field_state == FieldState.VirtualField)
                return (int)(Virtual_Time);
            else
                return (int)SimuTime;
        }
        //---------------------------------------



        //---------------------------------------------------
        public void SetStopAtStation(bool bStop)
        {
            _bStopAtStation = bStop;
        }


        /// <summary>
        /// Counts Update calls and is used only for the periodic game id resend below.
        /// </summary>
        private int updCount = 0;
        public void Update()
        {
            try
            {
                // The pose is converted first so the sensor data sent to the AI in this frame uses
                // the latest position.
                Update_Position_Rotation_InAI();
                UpdateSimuCamImage();

                // Computed before the Last_ values are overwritten at the end; for example 10.05 -
                // 10.00 gives a step of 0.05.
                float timeStep = (MySensors.U3D_SimuTime - MySensors.Last_SimuTime);
                // The AI gets Virtual_Time in hundredths before this frame's step is added.
                ExeAI_SetSensorData((int)(Virtual_Time * 100));
              
                // On the real field only Simu_Time advances, by the real-time difference;
                // Virtual_Time stays the same.
                if (_field_state == FieldState.RealField)
                {
                    Simu_Time += (_MySensors.U3D_RealTime - _MySensors.Last_RealTime);
                }
                // On the virtual field both clocks advance, AI commands are applied, task steps
                // are checked against X and Z, the brake countdown is reset and the frame is
                // logged.
                if (_field_state == FieldState.VirtualField)
                {
                    Virtual_Time += timeStep;
                    Simu_Time += timeStep;
                    ExeAI_SetActuatorCommand();
                    ICh_Task_Manager.CheckAllSteps(Position.X, Position.Z,_MyActuators.LSpeed, _MyActuators.RSpeed, _MyActuators.LED1);
                    StopFramesLeft = 6;
                    Update_FrameStr();
                }
                else
                {
                    // Off the virtual field, six brake commands follow the last virtual frame;
                    // after that Update sends no actuator commands.
                    if (StopFramesLeft > 0)
                    {
                        StopFramesLeft--;
                        SetSpeed(0, 0, true);
                    }
                }
                _MySensors.Last_SimuTime = _MySensors.U3D_SimuTime;
                _MySensors.Last_RealTime = _MySensors.U3D_RealTime;
                updCount++;
                // Fires at update counts 666, 1666, 2666 and so on, sending the current game id to
                // the loader again.
                if(updCount % 1000 == 666)
                {
                    _AILoader.SetGameID(MyGameID);
                }
            }
            catch{}
        }

        public void Update_CompetitionTime() { CompetitionTime_PassResetPoint = Simu_Time; }
        /// <summary>
        /// Sets both clocks for replay and moves to OutField, so Update then advances neither
        /// clock.
        /// </summary>
        public void CSRS_Replay_Update_CompetitionTime(double time)
        {
            CompetitionTime_PassResetPoint = time;
            Simu_Time = time;
            _field_state = FieldState.OutField;
        }
        public double Get_CompetitionTime() { return CompetitionTime_PassResetPoint; }
        /// <summary>
        /// Milliseconds, truncated; 1.2345 seconds gives 1234.
        /// </summary>
        public int Get_CompetitionTime_MS() { return (int)(CompetitionTime_PassResetPoint * 1000); }
        public int Get_SimuTime_MS() { return (int)(Simu_Time * 1000); }
        /// <summary>
        /// Returns the live clock while Playing or Paused, and the last snapshot otherwise.
        /// </summary>
        public double Get_SimuTime()
        {
            if (play_state == PlayState.Playing || play_state == PlayState.Pause)
                return Simu_Time;
            return CompetitionTime_PassResetPoint;
        }

        private bool SetActuatorCommand()
        {
            try
            {
                // The array size comes from the pin count, and the code below reads indices 0 to
                // 3.
                int[] command = new int[mActuatorPara_Num];
                GetActuatorCommand(command);
                if (command != null)
                {
                    _MyActuators.LSpeed = command[0];
                    _MyActuators.RSpeed = command[1];
                    _MyActuators.LED1 = command[2];
                    _MyActuators.MyState = command[3];
                }

                //------------------------------------

                bool bSpeedZero = _MyActuators.LSpeed == 0 && _MyActuators.RSpeed == 0;
                // With bPhysic off, stopping is judged by the replay speeds instead of the AI's
                // speeds.
                if (!bPhysic) bSpeedZero = _RP_SpeedL == 0 && _RP_SpeedR == 0;
                if (bSpeedZero)
                {
                    // With bPhysic off the counter rises by two per frame, so the first-frame test
                    // below matches on 2 instead of 1.
                    if (_MyActuators.LED1 == 1) StoppedTimeUnits_LED1++;
                    if (!bPhysic && _MyActuators.LED1 == 1) StoppedTimeUnits_LED1++;
                    if (StoppedTimeUnits_LED1 == 1 || (!bPhysic && StoppedTimeUnits_LED1 == 2))    // the first stopped frame (counted twice with physics off)
                    {

                        // The start of a stop records the position, marks AI_FindObjectStart and
                        // raises an unfinished event.
                        Pos_AtStop = Position;
                        _RobSearchState = SearchState.AI_FindObjectStart;

                        if (OnDetect_Load_Unload != null)
                            OnDetect_Load_Unload.Invoke(false, Team, 1, Pos_AtStop, false);
                    }
                    MovedTimeUnits = 0;
                }
                else
                {
                    MovedTimeUnits++;
                    // On the first moving frame after a stop, the stop length decides the result:
                    // more than 72 counts gives success and AI_FindObject. With physics on, 73
                    // stopped frames succeed and 72 fail.
                    if (MovedTimeUnits == 1)
                    {
                        // The debug print appears only when the marker file exists in the desktop
                        // folder.
                        if (File.Exists(CSF.Get(CSFolder.desktop) + "BRASAREL_DEBUG.MTU"))
                            Console.WriteLine("SU1 : " + StoppedTimeUnits_LED1.ToString() + "  SU2 : " + 0 +
                                                     "bPhysic : " + bPhysic);

                        if (StoppedTimeUnits_LED1 > 72)
                        {
                            _RobSearchState = SearchState.AI_FindObject;
                            if (OnDetect_Load_Unload != null)
                                OnDetect_Load_Unload.Invoke(true, Team, 1, Pos_AtStop, true);
                        }
                         
                        else if (!bPhysic && StoppedTimeUnits_LED1 > 6)
                        {
                            if (OnDetect_Load_Unload != null)
                                OnDetect_Load_Unload.Invoke(true, Team, 1, Pos_AtStop, true);
                        }
                        else if (OnDetect_Load_Unload != null)
                            OnDetect_Load_Unload.Invoke(true, Team, 1, Pos_AtStop, false);

                       
                    }
                    // The stop counter is cleared on every moving frame, so only a continuous stop
                    // counts.
                    StoppedTimeUnits_LED1 = 0;
                    // More than 60 moving frames in a row bring the state back to Search.
                    if (MovedTimeUnits > 60)
                        _RobSearchState = SearchState.Search;
                }//else
                if (File.Exists(CSF.Get(CSFolder.desktop) + "BRASAREL_DEBUG.MTU"))
                    Console.WriteLine("M:" + MovedTimeUnits.ToString());
                /*-------------------------*/
                if (!_bStopAtStation && OnDetect_Load_Unload != null)
                    OnDetect_Load_Unload.Invoke(true, Team, 1, Position, true); // 不停靠站点
                if (!bPhysic) return true; // 不调整物理刷新频率，不执行以下代码
                // Sends two messages, speeds and then LED, each with the brake off.
                SetSpeed(_MyActuators.LSpeed, _MyActuators.RSpeed);
                SetLED(0, _MyActuators.LED1);

            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, and the method still returns true.
                CSF.Log(ex.Message);
                MessageBox.Show(ex.ToString());
            }
            return true;
        }

        #endregion


        //----------------------------------------
        [ReadOnly(true)]
        public int SensorPara_Num
        {
            // ReadOnly affects only property-grid editing; code can still call the setter.
            get { return mSensorPara_Num; }
            set { mSensorPara_Num = value; }
        }
        [ReadOnly(true)]
        public int ActuatorPara_Num
        {
            get { return mActuatorPara_Num; }
            set { mActuatorPara_Num = value; }
        }
        string _nickname;
        //-----------------
        [ReadOnly(true)]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        //-------------------
        public override string ToString()
        {
            // Returns the nickname when one is set, otherwise a fixed label.
            if (_nickname != null) return _nickname;
            return "CoSpace TriBot";
        }

        #region objects
        public virtual void Stop()
        {
            // Brakes, sets game id -1, leaves the field and rewinds Simu_Time to the last
            // competition snapshot.
            SetSpeed(0, 0, true);
            play_state = PlayState.Stop;
            NewGame(-1);
            _field_state = FieldState.OutField;
            Simu_Time = CompetitionTime_PassResetPoint;

        }
        //---------------------------------------
        public virtual void Pause()
        {
            // Brakes and leaves the field but keeps the clocks and game id.
            SetSpeed(0, 0, true);
            play_state = PlayState.Pause;
            _field_state = FieldState.OutField;
        }

        //=====================================================
        private static void DeleteDirectory(string target_dir)
        {
            // Empties the folder but keeps the folder itself; a file or subfolder that cannot be
            // deleted is skipped without notice.
            try
            {
                if (!Directory.Exists(target_dir))
                    return;
                DirectoryInfo root = new DirectoryInfo(target_dir);
                foreach (FileInfo file in root.GetFiles())
                {
                    try { file.Delete(); }
                    catch { }
                }
                foreach (DirectoryInfo subDir in root.GetDirectories())
                {
                    try { subDir.Delete(true); }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void ResetTime()
        {
            Simu_Time = 0.0;
            Virtual_Time = 0.0;
            CompetitionTime_PassResetPoint = 0.0;
            // Aligning the Last_ values with the current packet makes the next time step start
            // from the reset, not include the time before it.
            _MySensors.Last_RealTime = _MySensors.U3D_RealTime;
            _MySensors.Last_SimuTime = _MySensors.U3D_SimuTime;
        }
        //===================================================================
        public virtual void Start()
        {
            // The result of LoadAI is ignored. The entity then resets to Stop with game id 0,
            // zeroed clocks and a brake command.
            LoadAI();

            play_state = PlayState.Stop;
            _field_state = FieldState.OutField;
            NewGame(0);
            ResetTime();
            SetSpeed(0, 0, true);
        }

        #region set_play_state

        public virtual void Play(FieldState state, int GameID)
        {
            // The field and play state are set before loading, and the AI is loaded only if it is
            // not already loaded.
            _field_state = state;
            play_state = PlayState.Playing;
            if (!bAILoaded) LoadAI();
            NewGame(GameID);
        }
        public virtual void NewGame(int gameID)
        {
            _MyGameID = gameID;
        }
        #endregion


        #endregion
        //---------------------
       
        public int[] GetBMPDataFromJPG(Byte[] JPG_Data, int JPG_Data_Len)
        {
            try
            {
                // Decodes the first JPG_Data_Len bytes. With 32bpp ARGB each row is exactly Width
                // ints, so one contiguous copy fills the array with one int per pixel.
                MemoryStream Mem = new MemoryStream(JPG_Data, 0, JPG_Data_Len);
                Bitmap TMP_Bmp = new Bitmap(Mem);

                int[] BMP_Data = new int[TMP_Bmp.Width*TMP_Bmp.Height];
                System.Drawing.Imaging.BitmapData bmpData = TMP_Bmp.LockBits(new System.Drawing.Rectangle(0, 0, TMP_Bmp.Width ,TMP_Bmp.Height ),
                                                System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, BMP_Data, 0, BMP_Data.Length);
                TMP_Bmp.UnlockBits(bmpData);
                TMP_Bmp.Dispose(); Mem.Dispose();
                return BMP_Data;
            }
            catch
            {
                // Null or undecodable data returns null instead of throwing.
                return null;
            }

        }//-------------------


        //-------------------------------
        private int[] GetSensorData(Int32 AI_Time)
        {
            // Fixed 16-int layout sent to the AI: readings at 0 to 2, position and Y rotation at 3
            // to 5, deltas and ids at 6 to 13, time at 14 and the entity's MyState at 15.
            int[] data = new int[16];
            data[0] = _MySensors.US_Front; data[1] = _MySensors.US_Left; data[2] = _MySensors.US_Right;
            data[3] = _MySensors.AI_PosX; data[4] = _MySensors.AI_PosY; data[5] = _MySensors.AI_RotY;

            data[6] = _MySensors.DeltaAngle; data[7] = _MySensors.DeltaDist;
            data[8] = _MySensors.NavPtID; data[9] = _MySensors.NavPtDist;
            data[10] = _MySensors.CtrID; data[11] = _MySensors.CtrDist;
            data[12] = _MySensors.StnID; data[13] = _MySensors.StnDist;

            data[14] = AI_Time;
            data[15] = MyState;
            return data;
        }

        public virtual void ExeAI_SetSensorData(Int32  AI_Time)
        {
            try
            {
                // Skipped when stopped or without a loader; while paused it still runs, but
                // SetSensorData forwards nothing. The game id result is discarded.
                if (play_state == PlayState.Stop) return;
                if (_AILoader == null) return;
            
                GetGameID();
                if (OnUpdate_DeliveryItemList != null) OnUpdate_DeliveryItemList.Invoke();
                int[] data = GetSensorData(AI_Time);
                SetSensorData(data);
            }
            catch (Exception ex)
            {
                CSF.Log(ex.Message);
                MessageBox.Show(ex.Message);
            }

        }//-----------------
        public virtual void ExeAI_SetActuatorCommand()
        {
            try
            {
                SetActuatorCommand();
                // DebugInfo is refreshed from the loader after each command update.
                DebugInfo = GetDebugInfo();
            }
            catch (Exception ex)
            {
                CSF.Log(ex.Message);
                MessageBox.Show(ex.Message);
            }

        }//-----------------
    }//--class   

}//---namespace
