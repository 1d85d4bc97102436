using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CBase;
using BRASAREL;
using CS.Base.Doc;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;
using CS.Math3D;

namespace CS.NorleFen
{
    public static class FieldLoader
    {
        static DraneBexConfig _DraneBexCfg = null;
        static DraneBexConfig _DraneBexCfg_Edit = null;

        /// <summary>
        /// 获取背景的ID
        /// </summary>
        /// <returns></returns>
        public static string GetMapID()
        {
            //默认值
            if (_DraneBexCfg == null || _DraneBexCfg.MapID == null) return "P20";
            else
                return _DraneBexCfg.MapID;
        }

        /// <summary>
        /// Load the Simu Environment.
        /// 系统只加载一次
        /// </summary>
        public static DraneBexConfig LoadField(DraneBexConfig cfg = null)
        {
            try
            {
                // 区域 Config
                _DraneBexCfg = cfg;
                // A config passed in takes priority. Otherwise System.CFG is read from the
                // configure folder, and if that yields null the built-in defaults are used.
                if (_DraneBexCfg == null)
                    _DraneBexCfg = DraneBexConfig.LoadDraneBexConfig(CSF.Get(CSFolder.Configure) + @"Field\System.CFG");

                if (_DraneBexCfg == null) //默认的Config
                {
                    _DraneBexCfg = new DraneBexConfig();
                    _DraneBexCfg.InitDefaultConfig();
                }

                LoadScene();

                // The edit copy is taken after LoadScene, which writes the start and end points
                // from scene objects into _DraneBexCfg.Field, so the copy includes them.
                _DraneBexCfg_Edit = _DraneBexCfg.Clone();

                //计算裁判
                CarRacingReferee referee = new CarRacingReferee();
                AllEntities.Referee = referee;

                //统一交互状态，为系统级
                GameControl.InitDelegates();

                return _DraneBexCfg;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取 当前编辑环境
        /// </summary>
        /// <returns></returns>
        public static DraneBexField LoadField_Edit()
        {
            try
            {
                // This returns null before LoadField runs. Callers get a Clone of the field rather
                // than the stored field.
                if (_DraneBexCfg_Edit == null) return null;
                return (DraneBexField)_DraneBexCfg_Edit.Field.Clone();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 保存 当前的编辑结果
        /// </summary>
        /// <param name="field"></param>
        public static void SaveField_Edit(DraneBexField field)
        {
            try
            {
                _DraneBexCfg_Edit.Field = field; //应用新的参数
                // The file is written to the local app data folder, not the configure folder
                // LoadField reads, and the live _DraneBexCfg is left unchanged.
                bool ret = Archive.Save_XMLObj(_DraneBexCfg_Edit, typeof(DraneBexConfig), CSF.Get(CSFolder.LocalAppData) + "System.CFG");
                if (!ret)
                    MessageBox.Show("Error Save Field Confiure");
            }
            catch (Exception ex)
            {
                CSF.Log(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 保存 Scene
        /// </summary>
        public static void SaveScene_Edit()
        {
            try
            {
                // The list starts from the objects CSRS_Help returns and gets one entry per
                // milestone with its mesh and placement.
                List<DraneBexObj> lstObj = CSRS_Help.Get_DraneBexObjs_List();
                foreach (SYS_MileStone msObj in AllEntities.SYS_MileStones)
                {
                    DraneBexObj obs = new DraneBexObj();
                    BRASAREL_MileStoneEntity ms = msObj.obj;

                    obs.ObjFile = ms.MeshName;
                    obs.Mesh_Scale_Rot = new CVector6(ms.MeshScale.X, ms.MeshScale.Y, ms.MeshScale.Z,
                        ms.MeshRotation.X, ms.MeshRotation.Y, ms.MeshRotation.Z);
                    // Pos holds position first and then rotation, the layout LoadScene reads back.
                    obs.Pos = new CVector6(ms.Position.X, ms.Position.Y, ms.Position.Z,
                        ms.Rotation.X, ms.Rotation.Y, ms.Rotation.Z);
                    lstObj.Add(obs);
                }
                Archive.Save_XMLObj(lstObj, typeof(List<DraneBexObj>), CSF.Get(CSFolder.LocalAppData) + "Obj.xml");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 装载真正的机器人
        /// </summary>
        /// <returns></returns>
        static bool Load_RealRobot(ref WheelBot_Real robot, string rob_name)
        {
            // After a map change the robot still linked (WheelBot_Real.Close keeps the link) is handed on.
            if (robot != null && robot.ConnectedState != 0) return true;
            try
            {
                // If construction throws, robot is left unchanged and false is returned.
                robot = new WheelBot_Real(rob_name, default(CS.Device.ComPara), "123456");
                robot.nickname = rob_name;

                return true;
            }
            catch (Exception ex)
            {
                LanHelp.Show("Loading DIY Wheel Robot : " + ex.Message, "装载实体机器人：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// ZALDEREN 多机器人的情况
        /// </summary>
        static void Load_Robots()
        {
            // 0. 先进行 CameraExt 系统初始化
            if (true)
            {
                CSRS_Help.Add_AP_Bot();
                CSRS_Help.Add_AP_Cam();
                CSRS_Help.Add_AP_Pic();
                CSRS_Help.Add_MainCam();
            }

            //// 1. Load Blue Virtual Robot.
            if(true)
            {
                DraneBexField f = _DraneBexCfg.Field;
                MBotDesp rd = _DraneBexCfg.RobDesp;
                // Load_Robots runs before LoadScene reads any BRASAREL_Start object, so the robot is
                // placed at the start point already in the config.
                CVector6 startPoint = f.GetStartPoint();

                Vector3 pos = new Vector3(startPoint.X, startPoint.Y, startPoint.Z);
                Vector3 rot = new Vector3(startPoint.rX, startPoint.rY, startPoint.rZ);
                string ofile = rd.BlueRob_ObjFile;
                CSRS_Help.Add_Robot(rd, 0, pos, rot, "Virtual_BlueBot", ofile, ref AllEntities.Virtual_Blue);
                AllEntities.Virtual_Blue.Team = TeamID.Team_Virtual_Blue;
            }

            //// 2. Load Blue Real Robot.
            Load_RealRobot(ref AllEntities.Real_Blue, "Real BlueBot");

        }

        /// <summary>
        /// 装载环境
        /// </summary>
        static void LoadScene()
        {
            //1. 测试模型的装载
            Load_Robots();

            // 2. Obs Load
            DraneBexField fld = _DraneBexCfg.Field;

            List<DraneBexObj> lstObs = fld.GetAll_DraneBexObjs();

            //// 2.1 起始收集点后边还有收集点
            List<DraneBexObj> lstAdd = new List<DraneBexObj>();
            foreach (DraneBexObj dranebex in lstObs)
            {
                // Each start station needs a plain station whose name has the "a" removed, so
                // brasarel_station_a1.obj needs brasarel_station_1.obj. Names are compared
                // case-insensitively, and a missing one is added.
                if (dranebex.ObjFile.ToLower().Contains("brasarel_station_a")) //如果是起始收集点
                {
                    bool bfind = true;
                    string objFile = dranebex.ObjFile.ToLower().Replace("brasarel_station_a","brasarel_station_");
                    foreach (DraneBexObj os in lstObs)
                        if (os.ObjFile.ToLower().Equals(objFile))
                            bfind = false;
                    if (!bfind) continue;

                    //增加一个点
                    DraneBexObj addcs = new DraneBexObj();
                    // The added object takes the lowercased name and the start station's Pos.
                    addcs.ObjFile = objFile;
                    addcs.Pos = dranebex.Pos;
                    addcs.Mesh_Scale_Rot = new CVector6(dranebex.Mesh_Scale_Rot.X, dranebex.Mesh_Scale_Rot.Y, dranebex.Mesh_Scale_Rot.Z,
                        dranebex.Mesh_Scale_Rot.rX, dranebex.Mesh_Scale_Rot.rY, dranebex.Mesh_Scale_Rot.rZ);

                    lstAdd.Add(addcs);
                }
            }
            if (lstAdd.Count > 0) lstObs.AddRange(lstAdd);

            AllEntities.MeshEntities.Clear();
            foreach (DraneBexObj objs in lstObs)
            {
                // Start stations never become milestones; only their plain counterparts do.
                if (objs.ObjFile.ToLower().Contains("brasarel_station_") &&
                    !objs.ObjFile.ToLower().Contains("brasarel_station_a")) //如果是收集站点
                {
                    BRASAREL_MileStoneEntity ms = CSRS_Help.Add_RE_MileStone(objs);

                    //一并增加到 INfo 里
                    SYS_MileStone ms_info = new SYS_MileStone();
                    ms_info.Reset();
                    ms_info.obj = ms;

                    //因为有前后放置的时候是（0，0，0）， 导致第一个和第三个冲突
                    if (ms.Position.X == 0 && ms.Position.Y == 0 && ms.Position.Z == 0)
                    {
                        // Count is read before this station is inserted, so the first three
                        // stations at the origin go to Z = 0, 0.2 and 0.4.
                        ms.Position = new Vector3(0, 0.1f, AllEntities.SYS_MileStones.Count * 0.2f );
                    }

                    //按照 OBJ 的名称大小排序

                    int index = 0;
                    // This keeps SYS_MileStones ordered by mesh name, and a name equal to an
                    // existing one is inserted after it.
                    for (int i = 0; i < AllEntities.SYS_MileStones.Count; i++)
                    {
                        if (objs.ObjFile.CompareTo(AllEntities.SYS_MileStones[i].obj.MeshName) < 0)
                        {
                            break;
                        }
                        index++;
                    }
                    AllEntities.SYS_MileStones.Insert(index, ms_info);
                }
                else if (objs.ObjFile.Contains("BRASAREL_Start"))
                {
                    _DraneBexCfg.Field.SetStartPoint(new Vector3(objs.Pos.X,objs.Pos.Y,objs.Pos.Z),
                        new Vector3(objs.Pos.rX, objs.Pos.rY, objs.Pos.rZ));
                }
                else if (objs.ObjFile.Contains("BRASAREL_End"))
                {
                    _DraneBexCfg.Field.SetEndPoint(new Vector3(objs.Pos.X, objs.Pos.Y, objs.Pos.Z),
                        new Vector3(objs.Pos.rX, objs.Pos.rY, objs.Pos.rZ));
                }
                else
                {
                    CSRS_Help.Add_MyTriangleMeshEnvironmentEntity(objs);
                }

            } //End of Foreach


            //3. 设置所有的距离为无限大。 Refresh ZALDEREN Stations.for ZALDEREN TSP  Calculation

            CSRS_Help.ZALDEREN_Update_Stations_InSimu();

            // 初始化 视角
            ResetCamView();
        }

        /// <summary>
        /// 恢复默认的 位置
        /// </summary>
        public static void ResetCamView()
        {
            DraneBexField fld = _DraneBexCfg.Field;
            // This uses the view at SelBVIdx and requires _DraneBexCfg, which LoadField sets.
            CamView cr = fld.BotAndViews[fld.SelBVIdx].CamPos;
            AllEntities.MainCamera.SetCamView(cr.Pos, cr.LookAt);
        }
    }
}
