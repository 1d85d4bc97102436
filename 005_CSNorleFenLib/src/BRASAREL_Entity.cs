/*
 * Maps the library's entity and command names onto MSG_EntityID and MSG_CmdID values, and defines
 * the base of scene entities. An entity gets its ID from CreateFixEntity, which also registers it
 * once with MSG_Manager; each incoming message then passes OnMSG, which drops messages for an
 * older scene, and ReceiveMSG, which subclasses override to read their own commands. Pose flows
 * both ways: SetPose queues a state message and updates locally, and state messages from the
 * simulator update the local pose through SetPoseLocal.
 */
using System;
using System.ComponentModel;
using CS.Base.Doc;
using CS.Math3D;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// 实体 ID （和模拟器约定的固定 ID）
    /// </summary>
    public enum MF_EntityID
    {
        EntityID_GOManager = MSG_EntityID.GOManager,
        EntityID_MainCamera = MSG_EntityID.MainCamera,
        EntityID_FepBotRobot = MSG_EntityID.Bot_Blue,
        EntityID_MileStone = MSG_EntityID.MileStone,
        EntityID_MeshEntity = MSG_EntityID.MeshEntity,
    }

    /// <summary>
    /// 机器人实体的消息 ID （和 MSG_CmdID 一致）
    /// </summary>
    public enum MSG_CMD
    {
        MSG_Actuators = MSG_CmdID.SetCommand_InSim,                         // 130
        MSG_Sensors = MSG_CmdID.UpdateSensor_InApp,                         // 131
        MSG_ImageFromMF_120_Array = MSG_CmdID.UpdateVisionCam_InApp,        // 132
        MSG_BotParaFromMF = MSG_CmdID.SetBotPara_InSim,                     // 133
        MSG_BotPara = MSG_CmdID.UpdateBotPara_InApp,                        // 134
        MSG_ImageFromMF_120_Left = MSG_CmdID.ZALDEREN_UpdateVisionCam_Left_InApp,   // 201
        MSG_ImageFromMF_120_Right = MSG_CmdID.ZALDEREN_UpdateVisionCam_Right_InApp, // 202
    }

    public static class TeamID
    {
        public const int Team_Virtual_Blue = 1;
    }

    /// <summary>
    /// 模拟器里的一个实体：ID、位姿，消息通过 MSG_Manager 收发
    /// </summary>
    public class BRASAREL_Entity
    {
        protected Byte[] _SendBuf = new Byte[1024];
        internal static int SceneNo = 0;                // CSRS_Help.UnloadScene 之后，旧场景的实体不再接收消息
        /// <summary>
        /// The scene number is captured at construction; entities built before the number changes
        /// ignore all later messages.
        /// </summary>
        readonly int _SceneNo = SceneNo;
        int _EntityID = -1;
        Vector3 _Position = new Vector3(0, 0, 0);
        Vector3 _Rotation = new Vector3(0, 0, 0);

        [ReadOnly(true)]
        public int EntityID { get { return _EntityID; } }

        /// <summary>
        /// 设定实体 ID，并登记到 MSG_Manager 接收消息
        /// </summary>
        public void CreateFixEntity(int entityID)
        {
            // The handler is added only on the first ID assignment, so calling this again changes
            // the ID without a second subscription.
            bool bFirst = _EntityID < 0;
            _EntityID = entityID;
            if (bFirst) MSG_Manager.AddMsgHandler(OnMSG);
        }

        void OnMSG(byte[] msg)
        {
            if (_SceneNo != SceneNo) return;
            int cmd = 0;
            ReceiveMSG(msg, ref cmd);
        }

        /// <summary>
        /// msg = EntityID + CmdID + 内容长度 + 内容；不是本实体的消息返回 -1，否则返回内容长度
        /// </summary>
        protected virtual int ReceiveMSG(byte[] msg, ref int msgCmdID)
        {
            // 12 bytes is the smallest message: three integers for entity ID, command ID and
            // length.
            if (msg == null || msg.Length < 12) return -1;
            int idx = 0;
            if (MSG_Manager.ReadInt(msg, ref idx) != _EntityID) return -1;
            msgCmdID = MSG_Manager.ReadInt(msg, ref idx);
            int len = MSG_Manager.ReadInt(msg, ref idx);
            // a pose frame from before the simulator applied SetPose would undo it
            if (msgCmdID == (int)MSG_CmdID.UpdateState_InApp && msg.Length >= idx + 24 && !MSG_Manager.IsPending(_EntityID, (int)MSG_CmdID.SetState_InSim))
            {
                Vector3 pos = MSG_Manager.ReadVector3D(msg, ref idx);
                SetPoseLocal(pos, MSG_Manager.ReadVector3D(msg, ref idx));
            }
            // Returns the declared content length even when no pose was read, so an override can
            // take a non-negative result as a message for this entity.
            return len;
        }

        public Vector3 Position
        {
            get { return _Position; }
            // Each setter sends the full pose, keeping the other half at its current value.
            set { SetPose(value, _Rotation); }
        }
        public Vector3 Rotation
        {
            get { return _Rotation; }
            set { SetPose(_Position, value); }
        }

        /// <summary>
        /// 设定位置和姿态（角度），并发送到模拟器
        /// </summary>
        public void SetPose(Vector3 pos, Vector3 rot)
        {
            byte[] buf = new byte[24];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, pos);
            MSG_Manager.AddToBuffer(ref idx, buf, rot);
            MSG_Manager.AddMSG(_EntityID, (int)MSG_CmdID.SetState_InSim, buf, idx, true);
            // The local pose changes at once, so Position returns the new value before the
            // simulator answers.
            SetPoseLocal(pos, rot);
        }

        /// <summary>
        /// 只更新本地的位姿（来自模拟器的消息）
        /// </summary>
        protected void SetPoseLocal(Vector3 pos, Vector3 rot)
        {
            _Position = pos;
            _Rotation = rot;
        }
    }
}
