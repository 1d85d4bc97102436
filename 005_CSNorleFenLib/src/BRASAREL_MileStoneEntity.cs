/*
 * Turns a station mesh in the scene into an entity whose displayed color follows its delivery
 * status, and reads the station or center number from that mesh's file name. SYS_MileStone wraps
 * one BRASAREL_MileStoneEntity. Assigning obj parses MeshName into StationID and CenterID, and
 * smStatus reads and writes the entity's eStatus. After changing the status, callers call
 * UpdateStatus, which queues a SetMileStone_InSim message only when the status differs from the
 * one last sent.
 */
using System;
using System.IO;
using CS.Base.Doc;
using CS.Math3D;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// 站点（收集点/配送中心）实体，颜色随状态变化
    /// </summary>
    public class BRASAREL_MileStoneEntity : BRASAREL_Entity
    {
        public string MeshName = "";
        public Vector3 MeshScale = new Vector3(1, 1, 1);
        public Vector3 MeshRotation = new Vector3(0, 0, 0);
        public MileStoneStatus eStatus = MileStoneStatus.Working;

        Vector4 _ColorNormal = new Vector4(1, 1, 1, 1), _ColorStopped = new Vector4(1, 1, 1, 1), _ColorNoItems = new Vector4(1, 1, 1, 1);
        /// <summary>
        /// Last status sent to the simulator. SetColor puts it back to -1 so that UpdateStatus
        /// sends again even when eStatus has not changed.
        /// </summary>
        int _SentStatus = -1;

        public BRASAREL_MileStoneEntity(int entityID)
        {
            CreateFixEntity(entityID);
        }

        public void SetColor(Vector4 normal, Vector4 stopped, Vector4 noItems)
        {
            _ColorNormal = normal;
            _ColorStopped = stopped;
            _ColorNoItems = noItems;
            _SentStatus = -1;
            UpdateStatus();
        }

        /// <summary>
        /// 状态变化时，把状态和颜色发送到模拟器
        /// </summary>
        public void UpdateStatus()
        {
            // When this status was already sent, nothing is queued, so repeated calls with an
            // unchanged status send no message.
            if (_SentStatus == (int)eStatus) return;
            _SentStatus = (int)eStatus;
            Vector4 color = _ColorNormal;
            // Working (and Reached): no parcel on the car for this station (DeliveryTaskManager).
            if (eStatus == MileStoneStatus.Working || eStatus == MileStoneStatus.Reached) color = _ColorNoItems;
            else if (eStatus == MileStoneStatus.Loading || eStatus == MileStoneStatus.Delivered) color = _ColorStopped;
            // The payload is the status as an int, followed by the chosen color.
            byte[] buf = new byte[32];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, (int)eStatus);
            MSG_Manager.AddToBuffer(ref idx, buf, color);
            MSG_Manager.AddMSG(EntityID, (int)MSG_CmdID.SetMileStone_InSim, buf, idx, true);
        }
    }

    /// <summary>
    /// 站点信息：站号来自网格文件名 brasarel_station_N（N&gt;=0 为收集点），brasarel_station_cN 为配送中心 N
    /// </summary>
    public class SYS_MileStone
    {
        BRASAREL_MileStoneEntity _obj;
        public int StationID = -1;
        public int CenterID = -1;
        public DateTime DeliverTime;

        public BRASAREL_MileStoneEntity obj
        {
            get { return _obj; }
            set
            {
                _obj = value;
                StationID = -1;
                CenterID = -1;
                if (value == null || value.MeshName == null) return;
                // Backslashes become slashes so that a Windows-style path also loses its
                // directory, and the name is lowercased. For example,
                // Meshes\Brasarel_Station_C2.obj gives brasarel_station_c2.
                string n = Path.GetFileNameWithoutExtension(value.MeshName.Replace('\\', '/')).ToLower();
                int p = n.LastIndexOf("station_");
                if (p < 0) return;
                // Skips the 8 characters of "station_". For brasarel_station_c2 this leaves c2,
                // and for brasarel_station_5 it leaves 5.
                n = n.Substring(p + 8);
                int id;
                if (n.StartsWith("c") && int.TryParse(n.Substring(1), out id))
                {
                    CenterID = id;
                    // A center gets a negative StationID, so centers from c0 upward fall below
                    // every non-negative station number. For example, c0 gives -1, and c2 gives
                    // CenterID 2 and StationID -3.
                    StationID = -1 - id;
                }
                else if (int.TryParse(n, out id))
                    StationID = id;
            }
        }

        public MileStoneStatus smStatus
        {
            // With no entity, the station reads as Working and writes to it are dropped.
            get { return _obj == null ? MileStoneStatus.Working : _obj.eStatus; }
            set { if (_obj != null) _obj.eStatus = value; }
        }

        public void Reset()
        {
            DeliverTime = DateTime.MinValue;
            smStatus = MileStoneStatus.Working;
        }

        public override string ToString()
        {
            return _obj == null ? "MileStone" : _obj.MeshName;
        }
    }
}
