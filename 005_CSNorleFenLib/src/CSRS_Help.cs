/*
 * Builds and queues the byte messages that tell the simulator's GOManager to create entities,
 * unload the scene, apply map and camera settings, show text and refresh logistics stations. It
 * keeps the current map parameters in a static MapPara whose defaults the static constructor
 * fills, plus the scene's mesh objects and a station counter. UnloadScene clears that state and
 * raises BRASAREL_Entity.SceneNo. Each sender writes its fields with MSG_Manager.AddToBuffer in a
 * fixed order and passes the filled length to MSG_Manager.AddMSG, so the order of AddToBuffer
 * calls is the message layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CBase;
using CS.Base.Doc;
using CS.Math3D;
using CS.NorleFen.Lib.CFG;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// 和模拟器的场景交互：创建实体、卸载场景、地图参数、主摄像机、状态栏、提示信息、站点
    /// 每个函数发送名字对应的 MSG_CmdID 到 GOManager
    /// </summary>
    public static class CSRS_Help
    {
        const int GOManager = (int)MSG_EntityID.GOManager;
        /// <summary>
        /// Current map parameters. Because this is a value type, GetMapPara hands out a copy, and
        /// editing that copy changes nothing until it is passed to UpdateMapPara.
        /// </summary>
        static MapPara _MapPara;
        static List<DraneBexObj> _DraneBexObjs = new List<DraneBexObj>();
        /// <summary>
        /// Number of stations created since the last UnloadScene. Each new station's entity ID is
        /// MileStone plus this count.
        /// </summary>
        static int _MileStoneNum = 0;

        static CSRS_Help()
        {
            _MapPara.timeScale = 1;
            _MapPara.fixedDeltaTime = 0.02f;
            _MapPara.MainCamera_FID = (int)MSG_EntityID.MainCamera;
            _MapPara.bShowStatusBar = true;
            // Fills the vectors and colors so that an UpdateMapPara issued before any file is
            // loaded still has camera vectors to send.
            FillDefaults(ref _MapPara);
        }

        // 文件里没有的向量和颜色用默认值
        static void FillDefaults(ref MapPara mp)
        {
            // Only null members are replaced, so values loaded from a file are kept.
            if (mp.OverheadCamPosition == null) mp.OverheadCamPosition = new MyVector3(0, 3, 0);
            if (mp.OverheadCamLookAt == null) mp.OverheadCamLookAt = new MyVector3(0, 0, 0.02f);
            if (mp.sunRotation == null) mp.sunRotation = new MyVector3(50, -30, 0);
            if (mp.sunColor == null) mp.sunColor = new MyColor();
            if (mp.ambientColor == null) mp.ambientColor = new MyColor();
        }

        #region 创建实体
        /// <summary>
        /// CreateEntity_V2: EntityID, 类型, 网格文件, 位置, 姿态, 网格缩放, 网格旋转
        /// </summary>
        static void CreateEntity(int entityID, string type, string meshFile, Vector3 pos, Vector3 rot, CVector6 mesh)
        {
            if (mesh == null) mesh = new CVector6(1, 1, 1, 0, 0, 0);
            // The fixed 128 bytes hold the ID and four vectors. The UTF-8 byte counts of the type
            // and mesh file are added on top, so longer names still fit.
            byte[] buf = new byte[128 + Encoding.UTF8.GetByteCount(type ?? "") + Encoding.UTF8.GetByteCount(meshFile ?? "")];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, entityID);
            MSG_Manager.AddToBuffer(ref idx, buf, type);
            MSG_Manager.AddToBuffer(ref idx, buf, meshFile);
            MSG_Manager.AddToBuffer(ref idx, buf, pos);
            MSG_Manager.AddToBuffer(ref idx, buf, rot);
            // Mesh scale comes from X, Y, Z of the CVector6 and mesh rotation from rX, rY, rZ. A
            // null mesh was replaced above with unit scale and no rotation.
            MSG_Manager.AddToBuffer(ref idx, buf, new Vector3(mesh.X, mesh.Y, mesh.Z));
            MSG_Manager.AddToBuffer(ref idx, buf, new Vector3(mesh.rX, mesh.rY, mesh.rZ));
            MSG_Manager.AddMSG(GOManager, (int)MSG_CmdID.CreateEntity_V2, buf, idx, false);
        }
        static void CreateEntity(MSG_EntityID id, string type)
        {
            // Entities that need no mesh are created at the origin with no rotation and the
            // default mesh values.
            CreateEntity((int)id, type, "", new Vector3(0, 0, 0), new Vector3(0, 0, 0), null);
        }

        public static void Add_AP_Bot() { CreateEntity(MSG_EntityID.AP_Bot, "AP_Bot"); }
        public static void Add_AP_Cam() { CreateEntity(MSG_EntityID.AP_Cam, "AP_Cam"); }
        public static void Add_AP_Pic() { CreateEntity(MSG_EntityID.AP_Pic, "AP_Pic"); }

        public static void Add_MainCam()
        {
            AllEntities.MainCamera = new MainCamera();
            CreateEntity(MSG_EntityID.MainCamera, "MainCamera");
        }

        /// <summary>
        /// 创建机器人实体，并启动它的 AILoader
        /// </summary>
        public static void Add_Robot(MBotDesp desp, int robID, Vector3 pos, Vector3 rot, string name, string objFile,
            ref BRASAREL_WheelWithArm_RobotEntity robot)
        {
            robot = new BRASAREL_WheelWithArm_RobotEntity(pos);
            robot.nickname = name;
            // The robot object is built first because the create message carries its EntityID. The
            // pose and the AI loader are set up after that message is queued.
            CreateEntity(robot.EntityID, "Robot", objFile, pos, rot, null);
            robot.SetPose(pos, rot);
            robot.StartAILoader(robID, name + "_AI");
        }

        /// <summary>
        /// 站点：物体的 Pos 是位置和姿态，Mesh_Scale_Rot 是网格的缩放和旋转
        /// </summary>
        public static BRASAREL_MileStoneEntity Add_RE_MileStone(DraneBexObj obj)
        {
            // Station IDs run MileStone, MileStone+1 and so on, in the order stations are added.
            // The count restarts at 0 in UnloadScene, so a reloaded scene reuses the same IDs.
            BRASAREL_MileStoneEntity ms = new BRASAREL_MileStoneEntity((int)MSG_EntityID.MileStone + _MileStoneNum++);
            // MeshName is set here so that assigning the returned entity to SYS_MileStone.obj can
            // read the station number from it.
            ms.MeshName = obj.ObjFile;
            ms.MeshScale = new Vector3(obj.Mesh_Scale_Rot.X, obj.Mesh_Scale_Rot.Y, obj.Mesh_Scale_Rot.Z);
            ms.MeshRotation = new Vector3(obj.Mesh_Scale_Rot.rX, obj.Mesh_Scale_Rot.rY, obj.Mesh_Scale_Rot.rZ);
            Vector3 pos = new Vector3(obj.Pos.X, obj.Pos.Y, obj.Pos.Z);
            Vector3 rot = new Vector3(obj.Pos.rX, obj.Pos.rY, obj.Pos.rZ);
            CreateEntity(ms.EntityID, "MileStone", obj.ObjFile, pos, rot, obj.Mesh_Scale_Rot);
            ms.SetPose(pos, rot);
            return ms;
        }

        /// <summary>
        /// 环境中的网格物体
        /// </summary>
        public static void Add_MyTriangleMeshEnvironmentEntity(DraneBexObj obj)
        {
            BRASAREL_Entity ent = new BRASAREL_Entity();
            // The ID is MeshEntity plus the number of meshes already listed, so the Add below must
            // follow for the next mesh to get a new ID. UnloadScene empties the list and restarts
            // the numbering.
            ent.CreateFixEntity((int)MSG_EntityID.MeshEntity + AllEntities.MeshEntities.Count);
            CreateEntity(ent.EntityID, "Mesh", obj.ObjFile, new Vector3(obj.Pos.X, obj.Pos.Y, obj.Pos.Z),
                new Vector3(obj.Pos.rX, obj.Pos.rY, obj.Pos.rZ), obj.Mesh_Scale_Rot);
            AllEntities.MeshEntities.Add(ent);
            // Stations go through Add_RE_MileStone and are not recorded here, so this list holds
            // only environment objects.
            _DraneBexObjs.Add(obj);
        }

        /// <summary>
        /// 场景中的环境物体（不含站点）
        /// </summary>
        public static List<DraneBexObj> Get_DraneBexObjs_List()
        {
            // Callers get a new list they can change without touching the scene's own list, but
            // the objects in it are shared.
            return new List<DraneBexObj>(_DraneBexObjs);
        }

        public static void UnloadScene()
        {
            _DraneBexObjs.Clear();
            _MileStoneNum = 0;
            AllEntities.MeshEntities.Clear();
            BRASAREL_Entity.SceneNo++;
            SendInt((int)MSG_CmdID.UnloadScene, 0);
        }
        #endregion

        #region 地图参数和显示
        public static MapPara GetMapPara()
        {
            return _MapPara;
        }

        /// <summary>
        /// SetMapPara_InSim: 地面材质, 时间参数, 主摄像机, 画质, 阴影, 光照, 状态栏, 俯视摄像机
        /// </summary>
        public static void UpdateMapPara(MapPara mp)
        {
            // Defaults are filled in before storing, so parameters from a file that lacks the
            // camera vectors still have vectors to send below.
            FillDefaults(ref mp);
            _MapPara = mp;
            // 256 bytes cover the fixed numeric fields and the two camera vectors, plus the UTF-8
            // length of the ground material name.
            byte[] buf = new byte[256 + Encoding.UTF8.GetByteCount(mp.groundMatName ?? "")];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, mp.groundMatName);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.timeScale);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.fixedDeltaTime);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.MainCamera_FID);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.qualityLevel);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.bShadow);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.sunIntensity);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.CS_Factor);
            MSG_Manager.AddToBuffer(ref idx, buf, mp.bShowStatusBar);
            MSG_Manager.AddToBuffer(ref idx, buf, new Vector3(mp.OverheadCamPosition.X, mp.OverheadCamPosition.Y, mp.OverheadCamPosition.Z));
            MSG_Manager.AddToBuffer(ref idx, buf, new Vector3(mp.OverheadCamLookAt.X, mp.OverheadCamLookAt.Y, mp.OverheadCamLookAt.Z));
            MSG_Manager.AddMSG(GOManager, (int)MSG_CmdID.SetMapPara_InSim, buf, idx, true);
        }

        /// <summary>
        /// 读取加密的地图显示参数文件 (disp*.cse)，密码和保存时一样
        /// </summary>
        public static void LoadMapParaEncrypt(string file)
        {
            string password = BRASAREL.Archive.GetMap();
            BRASAREL.Archive.InitString(ref password, 8);
            object o = BRASAREL.Archive.LoadObj(file, typeof(MapPara), password);
            // When the loaded object is not a MapPara, nothing is sent and the current parameters
            // stay.
            if (o is MapPara) UpdateMapPara((MapPara)o);
        }

        public static void Set_MainCamera_FID(int fid)
        {
            _MapPara.MainCamera_FID = fid;
            // Changing the camera ID resends the whole map parameter message, not just the ID.
            UpdateMapPara(_MapPara);
        }

        public static MainCamWindowPara GetMainCamWindowPara()
        {
            return _MapPara.MCWPara;
        }

        public static void SetMainCamWindowPara(MainCamWindowPara para)
        {
            // Stored in the map parameters but sent in its own SetMainCameraWindow_inSim message.
            // UpdateMapPara does not send it.
            _MapPara.MCWPara = para;
            byte[] buf = new byte[32];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, para.bShow);
            MSG_Manager.AddToBuffer(ref idx, buf, para.CamPara.X);
            MSG_Manager.AddToBuffer(ref idx, buf, para.CamPara.Y);
            MSG_Manager.AddToBuffer(ref idx, buf, para.CamPara.Width);
            MSG_Manager.AddToBuffer(ref idx, buf, para.CamPara.Height);
            MSG_Manager.AddMSG(GOManager, (int)MSG_CmdID.SetMainCameraWindow_inSim, buf, idx, true);
        }

        public static void Set_ShowStatus(bool bShow)
        {
            // Stored as well, so a later UpdateMapPara of the stored parameters keeps the same
            // status-bar setting.
            _MapPara.bShowStatusBar = bShow;
            byte[] buf = new byte[4];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, bShow);
            MSG_Manager.AddMSG(GOManager, (int)MSG_CmdID.SetShowStatus_InSim, buf, idx, true);
        }

        public static void Set_PassedWayPointNum(int num)
        {
            SendInt((int)MSG_CmdID.SetPassedWayPointNum_InSim, num);
        }

        public static void ShowInfo_InSim(string en, string cn = null)
        {
            // With only English text, the text is sent as is. When a Chinese text is given,
            // LanHelp.Get chooses between the two.
            string info = cn == null ? en : LanHelp.Get(en, cn);
            byte[] buf = new byte[8 + Encoding.UTF8.GetByteCount(info ?? "")];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, info);
            MSG_Manager.AddMSG(GOManager, (int)MSG_CmdID.ShowInfo_InSim, buf, idx, true);
        }
        #endregion

        #region 物流站点
        public static void ZALDEREN_SetShowTS_InSim(int iShow)
        {
            SendInt((int)MSG_CmdID.ZALDEREN_SetShowTS_InSim, iShow);
        }

        /// <summary>
        /// 刷新所有站点：站点数, 然后每个站点的 站号, X, Z
        /// </summary>
        public static void ZALDEREN_Update_Stations_InSimu()
        {
            List<SYS_MileStone> all = AllEntities.SYS_MileStones;
            // 8 bytes for the count plus 12 per station for its ID, X and Z. For example, 3
            // stations need 8 + 36 = 44 bytes.
            byte[] buf = new byte[8 + all.Count * 12];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, all.Count);
            foreach (SYS_MileStone ms in all)
            {
                MSG_Manager.AddToBuffer(ref idx, buf, ms.StationID);
                // A station without an entity is sent at X and Z of 0. Only X and Z are sent, so
                // station heights play no part.
                MSG_Manager.AddToBuffer(ref idx, buf, ms.obj == null ? 0f : ms.obj.Position.X);
                MSG_Manager.AddToBuffer(ref idx, buf, ms.obj == null ? 0f : ms.obj.Position.Z);
            }
            MSG_Manager.AddMSG(GOManager, (int)MSG_CmdID.ZALDEREN_UpdateStations_InSim, buf, idx, true);
        }
        #endregion

        static void SendInt(int cmdID, int val)
        {
            // Used by every command whose only payload is one int.
            byte[] buf = new byte[4];
            int idx = 0;
            MSG_Manager.AddToBuffer(ref idx, buf, val);
            MSG_Manager.AddMSG(GOManager, cmdID, buf, idx, true);
        }
    }
}
