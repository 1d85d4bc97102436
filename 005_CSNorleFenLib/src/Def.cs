/*
 * Defines the shared enums and the editable, XML-serialized configuration model for the delivery
 * field. A DraneBexConfig holds deadline parts, display colors, a robot description, team results
 * and one DraneBexField. The field holds a list of CBotAndView entries, each with start and end
 * StPoints, a camera view and reset points; SelBVIdx picks the entry that GetStartPoint and
 * GetEndPoint read, and InitResetPoints turns those two poses into ResetPointsBlue. The list must
 * hold an entry at SelBVIdx before either getter runs, which CheckStartPoints or InitDefaultConfig
 * provide. Loaders go through BRASAREL.Archive.Load_XMLObj, and each Clone builds new objects and
 * lists rather than reusing the source's lists.
 */
using System;
using CS.Base;
using CS.Base.Doc;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using CS.Math3D;
using System.ComponentModel;
using CS.Base.Net;
using CS.Robot;
using System.Xml.Serialization;
using System.IO;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// Only three underlying values exist, and the last three names are aliases (Real is 0,
    /// Simulate is 1, Virtual is 2), so converting a value back to text may give either name for
    /// the same number.
    /// </summary>
    public enum FieldState
    {
        RealField = 0,
        VirtualField = 1,
        OutField=2,
        Real = RealField,
        // The game's names (GameControl): Simulate runs the virtual robot's AI (the entity runs
        // its AI only in VirtualField); Virtual is the referee's state between them, in which the
        // real robot plays and the virtual one waits outside the field.
        Simulate = VirtualField,
        Virtual = OutField
    }

    /// <summary>
    /// A value type, so assigning a MapPara copies every field at once; a default instance has null
    /// strings, zero numbers and false flags.
    /// </summary>
    public struct MapPara
    {
        public string groundMatName;
        public float timeScale;
        public float fixedDeltaTime;
        public Int32 MainCamera_FID;
        public Int32 qualityLevel;
        public bool bShadow;
        public Single sunIntensity;
        public Single CS_Factor;
        public MyVector3 sunRotation;
        public MyColor sunColor;
        public MyColor ambientColor;
        public bool bShowStatusBar;
        public MyVector3 OverheadCamPosition;
        public MyVector3 OverheadCamLookAt;

        public MainCamWindowPara MCWPara;

        public BRASAREL_WheelWithArm_RobotEntity.BotPara BlueBotPara;
        public BRASAREL_WheelWithArm_RobotEntity.BotPara RedBotPara;
    }

    /// <summary>
    /// Ready and Working share 1, Waiting and Inactive share 2, Delivering and Loading share 3, and
    /// only Delivered (4) and Reached (5) are distinct, so a check against one alias also matches
    /// the other; no member is 0, so default(MileStoneStatus) has no name.
    /// </summary>
    public enum MileStoneStatus
    {
        Ready = 1,
        Waiting = 2,
        Delivering = 3,
        Delivered = 4,
        Working = Ready,
        Inactive = Waiting,
        Loading = Delivering,
        Reached = 5
    }
    public enum PlayState
    {
        Stop = 0,
        Playing = 1,
        Pause = 2,
        Waiting = 3,
        TeleMode = 4
    }
    /// <summary>
    /// Virtual_Blue is 0 and so is the default value of an unset RobotID.
    /// </summary>
    public enum RobotID
    {
        Virtual_Blue = 0,
        Real_Blue = 1,
    }
}

namespace CS.NorleFen.Lib.CFG
{
    /// <summary>
    /// A named camera placement given as an eye position and a target point, edited through the
    /// property grid.
    /// </summary>
    public class CamView
    {
        private string _Name = "";
        [Category("Basic"), Description("The Name of Point")]
        public string Name { get { return _Name; } set { _Name = value; } }

        private CS.Math3D.Vector3 _Pos = new CS.Math3D.Vector3(0, 0, 0);
        [Category("Basic"), Description("The position of point")]
        public CS.Math3D.Vector3 Pos { get { return _Pos; } set { _Pos = value; } }

        private CS.Math3D.Vector3 _LookAt = new CS.Math3D.Vector3(0,0,0);
        [Category("Basic"), Description("The rotation of point")]
        public CS.Math3D.Vector3 LookAt { get { return _LookAt; } set {_LookAt = value; } }

        /// <summary>
        /// The default view sits at (2,2,2) looking at the origin and replaces the field
        /// initializers' zero vectors.
        /// </summary>
        public CamView()
        {
            Name = "CamView";
            Pos = new CS.Math3D.Vector3(2,2,2);
            LookAt = new CS.Math3D.Vector3(0, 0, 0);
        }
        public CamView(string name, CS.Math3D.Vector3 pos, CS.Math3D.Vector3 lookAt)
        {
            Name = name;
            LookAt = lookAt;
            Pos = pos;
        }
        /// <summary>
        /// Starts from the default constructor and then overwrites name, target and position with
        /// this instance's values.
        /// </summary>
        public CamView Clone()
        {
            CamView rt = new CamView();
            rt.Name = _Name;
            rt.LookAt = _LookAt;
            rt.Pos = _Pos;
            return rt;
        }

        /// <summary>
        /// An empty or null name falls back to the position's text, so the item never shows blank
        /// in a list.
        /// </summary>
        public override string ToString()
        {
            if (Name != null && Name.Length > 0)
                return Name;
            else
                return Pos.ToString();
        }
    }

    /// <summary>
    /// One team's entry in the results list; Score and Time are stored as given with no range
    /// check.
    /// </summary>
    public class NorleFenTeamResult: ICloneable
    {
        private string _TeamName;
        
        private int _Score;
        private float _Time;

        [Category("Basic"), Description("The Team Name")]
        public string TeamName { get => _TeamName; set => _TeamName = value; }

        [Category("Basic"), Description("The Score for Auto-Delivary")]
        public int Score { get => _Score; set => _Score = value; }

        [Category("Basic"), Description("The time for Auto-Delivary")]
        public float Time { get => _Time; set => _Time = value; }

        /// <summary>
        /// Returns object to satisfy ICloneable, so callers such as DraneBexConfig.Clone cast the
        /// result back.
        /// </summary>
        public object Clone()
        {
            NorleFenTeamResult rt = new NorleFenTeamResult();
            rt.TeamName = _TeamName;
            rt.Time = _Time;
            rt.Score = _Score;
            return rt;
        }
    }

    /// <summary>
    /// Field Design
    /// </summary>
    /// 
    public class CBotAndView
    {
        /// <summary>
        /// One start/end pose pair with its camera view and reset points; DraneBexField keeps a
        /// list of these and selects one by index.
        /// </summary>
        private string _Name;
        [Category("Basic"), Description("The name of field."),
            ]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private StPoint _StP = new StPoint();
        [Category("Position"), Description("Start Position")]
        public StPoint StP
        {
            get { return _StP; }
            set { _StP = value; }
        }

        private StPoint _EndP= new StPoint();
        [Category("Position"), Description("End Position")]
        public StPoint EndP
        {
            get { return _EndP; }
            set { _EndP = value; }
        }

        private CamView _CamPos = new CamView();
        [Category("Position"), Description("Camera Pos")]
        public CamView CamPos
        {
            get { return _CamPos; }
            set { _CamPos = value; }
        }

        /// <summary>
        /// Only a null name yields "Field"; an empty name is returned as an empty string.
        /// </summary>
        public override string ToString()
        {
            if (Name != null)
                return Name;
            else
                return "Field";
        }

        /// <summary>
        /// StP, EndP and CamPos are copied through their own Clone methods, so edits to the copy's
        /// poses and view do not reach this instance's objects.
        /// </summary>
        public CBotAndView Clone()
        {
            CBotAndView rt = new CBotAndView();
            rt.Name = _Name;
            rt.StP = _StP.Clone();
            rt.EndP = _EndP.Clone();
            rt.CamPos = _CamPos.Clone();
            // The new instance already has an empty list from its field initializer, so each
            // cloned point is appended to that list.
            foreach (StPoint p in ResetPts)
                rt.ResetPts.Add(p.Clone());
            return rt;
        }


        private List<StPoint> _ResetPts = new List<StPoint>();


        /// <summary>
        /// Serialized as an element named StPoint holding one ResetPts element per point; renaming
        /// either breaks reading files written with these names.
        /// </summary>
        [Category("Position"), Description("Reset Points")]
        [XmlArray("StPoint"), XmlArrayItem("ResetPts", typeof(StPoint))]
        public List<StPoint> ResetPts
        {
            get { return _ResetPts; }
            set { _ResetPts = value; }
        }

    }

    /// <summary>
    /// The field layout: the design file reference, the list of pose/view entries with the selected
    /// index, and the blue reset points.
    /// </summary>
    [Serializable]
    public class DraneBexField : ICloneable
    {
        private string _FD_File;
        private string _Name;

        [Category("Basic"), Description("The Field Design."),
            ReadOnly(true)]
        public string FD_File
        {
            get { return _FD_File; }
            set { _FD_File = value; }
        }

        [Category("Basic"), Description("The name of field.")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Builds one object per .obj file in the folder, placing it from numbers embedded in the
        /// underscore-separated file name.
        /// </summary>
        private List<DraneBexObj> GetAll_DraneBexObjs_In_Dir(string DirName)
        {
            List<DraneBexObj> rt = new List<DraneBexObj>();
            try
            {
                DirectoryInfo dir = new DirectoryInfo(DirName);
                foreach (FileInfo file in dir.GetFiles("*.*"))
                {
                    // The extension test ignores case, so ".OBJ" is also accepted; every other
                    // file is skipped.
                    if (!file.Extension.Equals(".obj",StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    // The split keeps the extension on the last part, and RemoveEmptyEntries makes
                    // doubled underscores count as one separator. Example: "box_150_-200_90_a.obj"
                    // gives box, 150, -200, 90, a.obj, so X = 1.5, Z = -2.0 and rY = 90.
                    string[] parts = file.Name.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    CVector6 pos = new CVector6(0, 0, 0, 0, 0, 0);
                    try
                    {
                        // Parts 1 and 2 are hundredths of a unit, hence the 0.01 factor; part 3 is
                        // a rotation about Y used unscaled. Convert.ToSingle follows the current
                        // culture, and if it throws, the coordinates already set are kept and the
                        // object is still added.
                        if (parts.Length >= 4)
                        {
                            pos.X = Convert.ToSingle(parts[1]) * 0.01f;
                            pos.Z = Convert.ToSingle(parts[2]) * 0.01f;
                            pos.rY = Convert.ToSingle(parts[3]);
                        }
                        else if (parts.Length >= 3)
                        {
                            pos.X = Convert.ToSingle(parts[1]) * 0.01f;
                            pos.Z = Convert.ToSingle(parts[2])*0.01f;
                        }
                    }
                    catch{ }
                    // Every object starts at unit scale with no mesh rotation, whatever the file
                    // name held.
                    DraneBexObj myobj = new DraneBexObj();
                    // The path is stored after passing through CSF.GetShortFile with the project
                    // folder rather than as the full path.
                    myobj.ObjFile = CSF.GetShortFile(file.FullName, CSFolder.PROJ_Dir);
                    myobj.Pos = pos;
                    myobj.Mesh_Scale_Rot = new CVector6(1, 1, 1, 0, 0, 0);
                    rt.Add(myobj);
                }

                return rt;
            }
            catch
            {
                // Returns the objects gathered before the failure; an unreadable folder gives an
                // empty list.
                return rt;
            }
        }

        /// <summary>
        /// Property-grid file picker for field design files: a single existing file, with the
        /// working directory restored after the dialog closes.
        /// </summary>
        internal class RDIFileNameEditor : FileNameEditor
        {
            protected override void InitializeDialog(System.Windows.Forms.OpenFileDialog openFileDialog)
            {
                base.InitializeDialog(openFileDialog);
                openFileDialog.Filter = "Field Design|*.fd;|All File(*.*)|*.*";
                openFileDialog.Title = "Open";
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;
                openFileDialog.RestoreDirectory = true;
            }
        }

        /// <summary>
        /// Same picker setup, but filtered to common image formats.
        /// </summary>
        internal class PictureFileNameEditor : FileNameEditor
        {
            protected override void InitializeDialog(System.Windows.Forms.OpenFileDialog openFileDialog)
            {
                base.InitializeDialog(openFileDialog);
                // Set the file dialog to filter for graphics files.
                openFileDialog.Filter = "Picture File|*.bmp;*.jpg;*.png;*.gif|All File(*.*)|*.*";
                openFileDialog.Title = "Select Picture File";
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;
                openFileDialog.RestoreDirectory = true;
            }
        }

        /// <summary>
        /// Maps a base-36 digit to its value: '0'–'9' give 0–9 and letters give 10–35 in either
        /// case, so 'b' is 11 and 'Z' is 35; any other character gives 0, the same as '0'.
        /// </summary>
        private int GetNumber(char c)
        {
            if (c >= '0' && c <= '9')
                return c - '0';
            else if (c >= 'a' && c <= 'z')
                return c - 'a' + 10;
            else if (c >= 'A' && c <= 'Z')
                return c - 'A' + 10;
            else
                return 0;
        }
        /// <summary>
        /// Reads the object list from Obj.xml in the CSD folder rather than scanning a directory.
        /// </summary>
        public List<DraneBexObj> GetAll_DraneBexObjs()
        {
            List<DraneBexObj> rt = new List<DraneBexObj>();
            try
            {
                rt = (List<DraneBexObj>)BRASAREL.Archive.Load_XMLObj(CSF.Get(CSFolder.CSD_Dir) + "Obj.xml", typeof(List<DraneBexObj>));
            }
            catch (Exception x)
            {
                // On a load error the user sees the message and the method returns the empty list
                // it started with.
                System.Windows.Forms.MessageBox.Show(x.Message);
            }

            return rt;
        }
        private List<CBotAndView> _BotAndViews = new List<CBotAndView>();

        /// <summary>
        /// The setter has no range check; GetStartPoint and GetEndPoint index BotAndViews with this
        /// value, so it must lie between 0 and Count - 1.
        /// </summary>
        [Category("View"), Description("Curret index of Bot position And Camera View")]
        public int SelBVIdx
        {
            set { _SelBotViewIdx = value; }
            get { return _SelBotViewIdx; }
        }

        /// <summary>
        /// Stored as a CBotAndViews element with one CBotAndView element per entry.
        /// </summary>
        [Category("FieldView"), Description("Indexs for start and view point")]
        [XmlArray("CBotAndViews"), XmlArrayItem("CBotAndView", typeof(CBotAndView))]
        public List<CBotAndView> BotAndViews { get => _BotAndViews; set => _BotAndViews = value; }

        private int _SelBotViewIdx = 0;

        /// <summary>
        /// Ensures entry 0 exists, so a default SelBVIdx of 0 can be used by the pose getters.
        /// </summary>
        public void CheckStartPoints()
        {
            if (_BotAndViews.Count == 0)
                _BotAndViews.Add(new CBotAndView());
        }

        /// <summary>
        /// Rebuilds the list from the selected entry, so afterwards index 0 holds the start pose
        /// and index 1 the end pose.
        /// </summary>
        public void InitResetPoints()
        {
            ResetPointsBlue.Clear();
            ResetPointsBlue.Add(GetStartPoint());
            ResetPointsBlue.Add(GetEndPoint());
        }
        /// <summary>
        /// Writes entry 0 whatever SelBVIdx says and does nothing on an empty list; switching to
        /// CurDirection makes GetStartPoint return pos and rot unchanged.
        /// </summary>
        public void SetStartPoint(CS.Math3D.Vector3 pos, CS.Math3D.Vector3 rot)
        {
            if (_BotAndViews.Count > 0)
            {
                _BotAndViews[0].StP.SP_Type = StPointType.CurDirection;
                _BotAndViews[0].StP.Pos = pos;
                _BotAndViews[0].StP.Rot = rot;
            }
        }
        /// <summary>
        /// Mirror of SetStartPoint for the end pose of entry 0.
        /// </summary>
        public void SetEndPoint(CS.Math3D.Vector3 pos, CS.Math3D.Vector3 rot)
        {
            if (_BotAndViews.Count > 0)
            {
                _BotAndViews[0].EndP.SP_Type = StPointType.CurDirection;
                _BotAndViews[0].EndP.Pos = pos;
                _BotAndViews[0].EndP.Rot = rot;
            }
        }

        /// <summary>
        /// Result order is X, Y, Z, rotX, rotY, rotZ. In the fixed-direction modes only yaw is set,
        /// computed as (SlectedDiretion % n) * step because % and * bind left to right.
        /// </summary>
        public CVector6 GetStartPoint()
        {
            StPoint sp = _BotAndViews[_SelBotViewIdx].StP;
            if (sp != null)
            {
                // Examples: FourDirection with 6 gives 6 % 4 = 2, so 180 degrees; EightDirection
                // with 11 gives 3 * 45 = 135; SixteenDirection with 5 gives 112.5.
                if (sp.SP_Type == StPointType.CurDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, sp.Rot.X, sp.Rot.Y, sp.Rot.Z);
                else if (sp.SP_Type == StPointType.FourDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, 0, sp.SlectedDiretion % 4 * 90, 0);
                else if (sp.SP_Type == StPointType.EightDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, 0, sp.SlectedDiretion % 8 * 45, 0);
                else if (sp.SP_Type == StPointType.SixteenDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, 0, sp.SlectedDiretion % 16 * 22.5f, 0);
                else
                    return new CVector6(0, 0.06f, 0, 0, 0, 0);
            }
            else
            {
                // A missing start point, like an unknown type, falls back to the origin raised
                // 0.06 on Y with no rotation.
                return new CVector6(0, 0.06f, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Same mapping and fallback as GetStartPoint, but it reads EndP of the selected entry.
        /// </summary>
        public CVector6 GetEndPoint()
        {
            StPoint sp = _BotAndViews[_SelBotViewIdx].EndP;
            if (sp != null)
            {
                if (sp.SP_Type == StPointType.CurDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, sp.Rot.X, sp.Rot.Y, sp.Rot.Z);
                else if (sp.SP_Type == StPointType.FourDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, 0, sp.SlectedDiretion % 4 * 90, 0);
                else if (sp.SP_Type == StPointType.EightDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, 0, sp.SlectedDiretion % 8 * 45, 0);
                else if (sp.SP_Type == StPointType.SixteenDirection)
                    return new CVector6(sp.Pos.X, sp.Pos.Y, sp.Pos.Z, 0, sp.SlectedDiretion % 16 * 22.5f, 0);
                else
                    return new CVector6(0, 0.06f, 0, 0, 0, 0);
            }
            else
            {
                return new CVector6(0, 0.06f, 0, 0, 0, 0);
            }
        }

        private List<CVector6> _ResetPointsBlue= new List<CVector6>();

        /// <summary>
        /// Serialized as a ResetPoints element with one MyVector6 element per point;
        /// InitResetPoints overwrites the list.
        /// </summary>
        [Category("Position"), Description("Reset Points on Racing Track")]
        [XmlArray("ResetPoints"), XmlArrayItem("MyVector6", typeof(CVector6))]
        public List<CVector6> ResetPointsBlue
        {
            get { return _ResetPointsBlue; }
            set { _ResetPointsBlue = value; }
        }

       
        /// <summary>
        /// The copy gets its own lists, so adding or removing items in the copy leaves this field's
        /// lists unchanged; entries are copied through their Clone methods.
        /// </summary>
        public  object Clone()
        {
            DraneBexField rt = new DraneBexField();
            rt.ResetPointsBlue= new List<CVector6>();
            rt.FD_File = _FD_File;
           
            foreach (var v in _ResetPointsBlue)
                rt.ResetPointsBlue.Add(v.Clone());
            foreach (var v in _BotAndViews)
                rt.BotAndViews.Add(v.Clone());

            // The index is copied as is, so it refers to the same position in the cloned
            // BotAndViews list.
            rt.SelBVIdx = _SelBotViewIdx;
            rt.Name = _Name;
            return rt;
        }

    }

    /// <summary>
    /// Selects how GetStartPoint and GetEndPoint build rotation: the stored Rot as is, or a yaw in
    /// 90, 45 or 22.5 degree steps.
    /// </summary>
    [Serializable]
    public enum StPointType
    {
        CurDirection = 0,
        FourDirection = 1,
        EightDirection = 2,
        SixteenDirection=3
    }


    /// <summary>
    /// Configuraton of NorleFen
    /// </summary>
    public class DraneBexConfig
    {
        /// <summary>
        /// The deadline is kept as three separate integers with no check that they form a valid
        /// date.
        /// </summary>
        private int _DL_Year = 2023;

        [Category("Basic"), Description("The year of the deadline .")]
        public int DL_Year
        {
            get => _DL_Year;
            set => _DL_Year = value;
        }

        private int _DL_Month = 1;
        [Category("Basic"), Description("The month of the deadline .")]
        public int DL_Month
        {
            get => _DL_Month;
            set => _DL_Month = value;
        }

        private int _DL_Day = 1;
        [Category("Basic"), Description("The day of the deadline .")]
        public int DL_Day
        {
            get => _DL_Day;
            set => _DL_Day = value;
        }

        private string _Password = "";
        [Category("Basic"), Description("The password for the map.")]
        public string Password
        {
            get => _Password;
            set => _Password = value;
        }

        private bool _bStopAtStation = true;

        [Category("Basic"), Description("Whether the robot should stop at each Station.")]

        public bool bStopAtStation
        {
            get { return _bStopAtStation; }
            set { _bStopAtStation = value; }
        }

        private bool _bDeafault = false;
        [Category("Basic"), Description("Whether this config is an default config.")]
        public bool bDeafault
        {
            get { return _bDeafault; }
            set { _bDeafault = value; }
        }

        private string _DisplayName;




        /// <summary>
        /// DisplayName wins when it is non-empty; otherwise FileName is shown, which may be null.
        /// </summary>
        public override string ToString()
        {
            if (_DisplayName != null && _DisplayName.Length > 0)
                return _DisplayName;
            else
                return this.FileName;
        }

        /// <summary>
        /// Four-component colors; the defaults are listed in constructor order.
        /// </summary>
        private CS.Math3D.Vector4 _PitColor_Normal = new CS.Math3D.Vector4(1, 0.2f, 0.2f, 1.0f);
        [Category("Basic"), Description("The pit color before stopped.")]
        public CS.Math3D.Vector4 PitColor_Normal { get { return _PitColor_Normal; } set { _PitColor_Normal = value; } }

        private CS.Math3D.Vector4 _PitColor_Stopped = new CS.Math3D.Vector4(0.2f, 1f, 1f, 1f);
        [Category("Basic"), Description("The pit color after stopped.")]
        public CS.Math3D.Vector4 PitColor_Stopped { get { return _PitColor_Stopped; } set { _PitColor_Stopped = value; } }

        private CS.Math3D.Vector4 _PitColor_NoItems = new CS.Math3D.Vector4(0.2f, 0.2f, 0.2f, 1f);
        [Category("Basic"), Description("The pit color indicate the station has no items to be delivered.")]
        public CS.Math3D.Vector4 PitColor_NoItems { get => _PitColor_NoItems; set => _PitColor_NoItems = value; }

        private CS.Math3D.Vector4 _CenterColor_Normal = new CS.Math3D.Vector4(0.6f, 0.6f, 0.6f, 1f);
        [Category("Basic"), Description("The Center color before stopped.")]
        public CS.Math3D.Vector4 CenterColor_Normal { get { return _CenterColor_Normal; } set { _CenterColor_Normal = value; } }

        private CS.Math3D.Vector4 _Center_Stopped = new CS.Math3D.Vector4(1.2f, 0.2f, 0.2f, 1f);
        [Category("Basic"), Description("The Center color after stopped.")]
        public CS.Math3D.Vector4 Center_Stopped { get { return _Center_Stopped; } set { _Center_Stopped = value; } }

        [Category("Basic"), Description("The Display Name Name of archived Field.")]
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        private string _FileName;


        [Category("Basic"), Description("The File Name of archived Field.")]

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        private long _ARCFileLen;

        [Category("Basic"), Description("The File Length of archived Field.")]
        public long ARCFileLen
        {
            get { return _ARCFileLen; }
            set { _ARCFileLen = value; }
        }

        private string _MapID;

        [Category("Basic"), Description("The File Name of archived Field.")]
        public string MapID
        {
            get { return _MapID; }
            set { _MapID = value; }
        }

        private string _Version;
        [Category("Basic"), Description("The current version of CSBot Simulator.")]
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        

        private MBotDesp _RobDesp= new MBotDesp();
        [Category("Basic"), Description("The robot decription.")]
        public MBotDesp RobDesp { get => _RobDesp; set => _RobDesp = value; }

        private List<NorleFenTeamResult> _Results = new List<NorleFenTeamResult>();

        /// <summary>
        /// Stored as a TeamResults element with one Result element per team.
        /// </summary>
        [Category("Basic"), Description("The Results of teams")]
        [XmlArray("TeamResults"), XmlArrayItem("Result", typeof(NorleFenTeamResult))]
        public List<NorleFenTeamResult> Results { get => _Results; set => _Results = value; }

        private DraneBexField _Field = new DraneBexField();
        [Category("Field"), Description("The Training Field.")]
        public DraneBexField Field
        {
            get { return _Field; }
            set { _Field = value; }
        }

        /// <summary>
        /// Any failure, such as a missing file or malformed XML, is swallowed and gives null, so
        /// callers must check for null.
        /// </summary>
        public static List<DraneBexConfig> LoadDraneBexConfigList(string tfile)
        {
            List<DraneBexConfig> rt = null;
            try
            {
                
                rt = (List<DraneBexConfig>)BRASAREL.Archive.Load_XMLObj(tfile, typeof(List<DraneBexConfig>));

            }
            catch { rt = null; }
            return rt;
        }

        /// <summary>
        /// Same null-on-failure rule as LoadDraneBexConfigList, for a single config.
        /// </summary>
        public static DraneBexConfig LoadDraneBexConfig(string tfile)
        {
            DraneBexConfig rt = null;
            try
            {

                rt= (DraneBexConfig)BRASAREL.Archive.Load_XMLObj(tfile, typeof(DraneBexConfig));
               
            }
            catch { rt= null; }
            return rt;
        }
        /// <summary>
        /// Builds a fresh config, copying scalars and strings and cloning Field, RobDesp and each
        /// team result.
        /// </summary>
        public DraneBexConfig Clone()
        {
            DraneBexConfig rt = new DraneBexConfig();

            rt.Version = _Version;
            // DraneBexField.Clone returns object, hence the cast.
            rt.Field = (DraneBexField)_Field.Clone();
            rt.MapID = _MapID;
            rt.ARCFileLen = _ARCFileLen;
            rt.bDeafault = _bDeafault;
            rt.bStopAtStation = _bStopAtStation;
            rt.CenterColor_Normal = _CenterColor_Normal;
            rt.Center_Stopped = _Center_Stopped;
            rt.DisplayName = _DisplayName;
            rt.DL_Day = _DL_Day;
            rt.DL_Month = _DL_Month;
            rt.DL_Year = _DL_Year;
            rt.Field = (DraneBexField)_Field.Clone();
            rt.FileName = _FileName;
            rt.MapID = _MapID;
            rt.Password = _Password;

            rt.PitColor_Normal = _PitColor_Normal;
            rt.PitColor_Stopped = _PitColor_Stopped;
            rt.PitColor_NoItems = _PitColor_NoItems;

            rt.RobDesp = (MBotDesp)this.RobDesp.Clone();

            // Results of the new config starts empty from its initializer, so the loop appends
            // cloned entries in the same order.
            foreach (NorleFenTeamResult v in  this.Results)
                rt.Results.Add((NorleFenTeamResult)v.Clone());
     

            rt.RobDesp = (MBotDesp)_RobDesp.Clone();
           
            rt.Version = _Version;
            return rt;
        }

        /// <summary>
        /// Fills paths and a version text for a fresh config; Version and the file paths are
        /// overwritten, while the view list is added to.
        /// </summary>
        public void InitDefaultConfig()
        {
            string rootdir = "CS.C\\ADC\\Field\\";
            _Version = "CoSpace Auto-Delivering  16 - FEB - 2021  V1.8.0.0";

            _Field.SelBVIdx = 0;
            // Appends rather than replaces, so each call adds another CBotAndView; on a new config
            // this makes entry 0 exist for the pose getters.
            _Field.BotAndViews.Add(new CBotAndView());
            _Field.SelBVIdx = 0;
            // Every path is built from the same root folder string plus a subfolder and file name.
            _Field.FD_File = rootdir + @"\Obj\Obj.xml";


            // The action robot and the blue robot are given the same model file.
            _RobDesp.ActionRob_ObjFile = rootdir + @"\Car\TopDesignB.bos";
            _RobDesp.BlueRob_ObjFile = rootdir + @"\Car\TopDesignB.bos";
            _RobDesp.RDI_File = rootdir + @"\Car\Car.RDI";
            _RobDesp.EC_File= rootdir + @"\Car\Car.ec";
        }
    }
}
