/*
 * Keeps the simulator's main camera in step in both directions. SetCamView and SetOverheadCamView
 * pack a mode, a position and a look-at point into _SendBuf and queue a SetLookAt_InSim message
 * for the simulator. ReceiveMSG takes UpdateLookAt_InApp messages coming back and refreshes the
 * local position and look-at from them. GetMCPosition and GetMCLookAt copy these out as MyVector3.
 */
using System;
using CS.Base.Doc;
using CS.Math3D;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// 模拟器的主摄像机：位置和观察点
    /// </summary>
    public class MainCamera : BRASAREL_Entity
    {
        Vector3 _LookAt = new Vector3(0, 0, 0);

        public MainCamera()
        {
            CreateFixEntity((int)MF_EntityID.EntityID_MainCamera);
        }

        /// <summary>
        /// 设定当前视角 （mode 0）
        /// </summary>
        public void SetCamView(Vector3 pos, Vector3 lookAt)
        {
            SendLookAt(0, pos, lookAt);
        }

        /// <summary>
        /// 设定俯视摄像机视角 （mode 1）
        /// </summary>
        public void SetOverheadCamView(Vector3 pos, Vector3 lookAt)
        {
            SendLookAt(1, pos, lookAt);
        }

        void SendLookAt(int mode, Vector3 pos, Vector3 lookAt)
        {
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, _SendBuf, mode);
            MSG_Manager.AddToBuffer(ref idx, _SendBuf, pos);
            MSG_Manager.AddToBuffer(ref idx, _SendBuf, lookAt);
            MSG_Manager.AddMSG(EntityID, (int)MSG_CmdID.SetLookAt_InSim, _SendBuf, idx, mode == 0);
            // The overhead view (mode 1) only goes to the simulator; it leaves this camera's local
            // pose and _LookAt unchanged, so the getters keep reporting the mode 0 view.
            if (mode != 0) return;
            SetPoseLocal(pos, Rotation);
            _LookAt = lookAt;
        }

        public MyVector3 GetMCPosition()
        {
            return new MyVector3 { X = Position.X, Y = Position.Y, Z = Position.Z };
        }
        public MyVector3 GetMCLookAt()
        {
            return new MyVector3 { X = _LookAt.X, Y = _LookAt.Y, Z = _LookAt.Z };
        }

        protected override int ReceiveMSG(byte[] msg, ref int msgCmdID)
        {
            int res = base.ReceiveMSG(msg, ref msgCmdID);
            if (res >= 24 && msgCmdID == (int)MSG_CmdID.UpdateLookAt_InApp)
            {
                // Both vectors are read from offset 12 on, position first, then the look-at point.
                int idx = 12;
                Vector3 pos = MSG_Manager.ReadVector3D(msg, ref idx);
                _LookAt = MSG_Manager.ReadVector3D(msg, ref idx);
                // The current Rotation is kept; only the position is replaced.
                SetPoseLocal(pos, Rotation);
            }
            return res;
        }
    }
}
