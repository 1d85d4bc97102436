/*
 * Holds the serializable settings the library stores or displays. These are the main overhead
 * camera window; the robot's sensor, pose, navigation and wheel values for the interface and
 * replays; start and reset points; scene objects; and the files that describe a robot. DraneBexObj
 * is what CSRS_Help turns into mesh and station entities. It packs position with rotation, and
 * mesh scale with mesh rotation, in one CVector6 each. StPoint and MBotDesp can be copied with
 * Clone, and their Category and Description attributes label the properties in a property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CS.Math3D;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// 主摄像机（俯视）窗口参数
    /// </summary>
    [Serializable]
    public struct MainCamWindowPara
    {
        public bool bShow;
        /// <summary>
        /// Rectangle of the camera window. CSRS_Help sends its X, Y, Width and Height in that
        /// order.
        /// </summary>
        public RectangleF CamPara;
    }

    /// <summary>
    /// 机器人的输入输出数据（界面显示和回放）
    /// </summary>
    [Serializable]
    public class BotInOutData
    {
        public int USF, USL, USR;
        public int PosX, PosY, Rotation;
        public int DeltaAngle, DeltaDist;
        public int NavPtID, NavPtDist;
        public int CtrID, CtrDist;
        public int StnID, StnDist;
        public int Time, MyState;
        public int Wheel_L, Wheel_R, LED;
    }
}

namespace CS.NorleFen.Lib.CFG
{
    /// <summary>
    /// 起点/重置点
    /// </summary>
    [Serializable]
    public class StPoint
    {
        private string _Name = "";
        [Category("Basic"), Description("The Name of Point")]
        public string Name { get { return _Name; } set { _Name = value; } }

        private StPointType _SP_Type = StPointType.CurDirection;
        [Category("Basic"), Description("The type of direction")]
        public StPointType SP_Type { get { return _SP_Type; } set { _SP_Type = value; } }

        private int _SlectedDiretion = 0;
        [Category("Basic"), Description("The selected direction")]
        public int SlectedDiretion { get { return _SlectedDiretion; } set { _SlectedDiretion = value; } }

        /// <summary>
        /// Defaults to X and Z at 0, with Y at 0.06.
        /// </summary>
        private Vector3 _Pos = new Vector3(0, 0.06f, 0);
        [Category("Basic"), Description("The position of point")]
        public Vector3 Pos { get { return _Pos; } set { _Pos = value; } }

        private Vector3 _Rot = new Vector3(0, 0, 0);
        [Category("Basic"), Description("The rotation of point")]
        public Vector3 Rot { get { return _Rot; } set { _Rot = value; } }

        public StPoint Clone()
        {
            StPoint rt = new StPoint();
            rt.Name = _Name;
            rt.SP_Type = _SP_Type;
            rt.SlectedDiretion = _SlectedDiretion;
            // The clone gets its own vectors built from the components, so changing one point's
            // Pos or Rot in place leaves the other unchanged.
            rt.Pos = new Vector3(_Pos.X, _Pos.Y, _Pos.Z);
            rt.Rot = new Vector3(_Rot.X, _Rot.Y, _Rot.Z);
            return rt;
        }

        public override string ToString()
        {
            // A point with a null or empty name shows as StPoint.
            if (_Name != null && _Name.Length > 0)
                return _Name;
            return "StPoint";
        }
    }

    /// <summary>
    /// 场景中的一个物体：网格文件、位置姿态、网格缩放和旋转
    /// </summary>
    [Serializable]
    public class DraneBexObj
    {
        public string ObjFile = "";
        /// <summary>
        /// X, Y and Z are the position, and rX, rY and rZ the orientation, as CSRS_Help reads them.
        /// </summary>
        public CVector6 Pos = new CVector6(0, 0, 0, 0, 0, 0);
        /// <summary>
        /// X, Y and Z scale the mesh, and rX, rY and rZ rotate it. The default is unit scale with
        /// no rotation.
        /// </summary>
        public CVector6 Mesh_Scale_Rot = new CVector6(1, 1, 1, 0, 0, 0);

        public override string ToString()
        {
            return ObjFile;
        }
    }

    /// <summary>
    /// 机器人描述文件
    /// </summary>
    [Serializable]
    public class MBotDesp : ICloneable
    {
        private string _BlueRob_ObjFile = "";
        [Category("Basic"), Description("The model file of the blue robot.")]
        public string BlueRob_ObjFile { get { return _BlueRob_ObjFile; } set { _BlueRob_ObjFile = value; } }

        private string _ActionRob_ObjFile = "";
        [Category("Basic"), Description("The model file of the action robot.")]
        public string ActionRob_ObjFile { get { return _ActionRob_ObjFile; } set { _ActionRob_ObjFile = value; } }

        private string _RDI_File = "";
        [Category("Basic"), Description("The robot description file.")]
        public string RDI_File { get { return _RDI_File; } set { _RDI_File = value; } }

        private string _EC_File = "";
        [Category("Basic"), Description("The robot EC file.")]
        public string EC_File { get { return _EC_File; } set { _EC_File = value; } }

        public object Clone()
        {
            // MemberwiseClone copies the four file-name strings. Strings cannot be changed in
            // place, so the copy and the original stay independent.
            return MemberwiseClone();
        }
    }
}
