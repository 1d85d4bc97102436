using System.Drawing;

namespace CS.Base.Doc
{
    public enum CSFolder
    {
        CSRS,
        CSRS_APP,
        CSRS_User,
        CSRS_Bot,
        CSRS_APP_Bin,
        CSRS_APP_Sys,
        CSRS_APP_Gui,
        CSRS_APP_MapLib,
        CSRS_APP_Field,
        CSFolder_End,
        Root,
        Core,
        AssembyDir,
        LocalAppData,
        desktop,
        Configure,
        Skin,
        Team,
        AIRoot,
        Proj_Info,
        PROJ_Dir,
        CSD_Dir,
        CSF_Export,
        CSF_Help,
        Edu2,
        ADC_Resource,
        ADC_SunMoon,
        DRANEBEX_Resource,
        NorleFen,
        NorleFen_Config,
        NorleFen_Map,
        VirtualTurtlebot,
        ZALDEREN,
    }

    public enum CSPlatform
    {
        Rescue = 1,
        Dance,
        Math,
        SDT,
        ITravel,
        CC5,
        LOGISTICS,
    }

    public enum MSG_CmdID
    {
        CreateEntity = 1, //Deprecated, 自从App引擎从2012.12.18 SDK 1.55版本更新引擎内核到NET40且操作系统所有用户WIN7的的风格。需要创建EntityV2这套函数。
        CreateEntity_V2 = 10001,
        CreateEntity_RSCField = 2,
        UnloadScene = 3,
        SetMapPara_InSim = 4,
        SetGroundMat_InSim = 5,
        SetShowStatus_InSim = 6, //设置App的窗口状态(显示缩略地图、显示App窗口)
        UpdateMapPara_InApp = 7,
        ResetSceneView_InApp = 8, //App端的第一人称视点复位的通知
        ShowInfo_InSim = 9, //暂支持空间雷达图。

        SetState_InSim = 61,
        UpdateState_InApp = 62,

        SetLookAt_InSim = 101,
        UpdateLookAt_InApp = 102,

        SetMainCameraWindow_inSim = 103, //调整Bot缩略视频分辨率到100*100.传递给APP主摄像机应灌入的渲染目标纹理

        SetAPPic_InSim = 110,
        UpdateAPPic_InApp = 120,

        SetCommand_InSim = 130,
        UpdateSensor_InApp = 131,
        UpdateVisionCam_InApp = 132,
        SetBotPara_InSim = 133,
        UpdateBotPara_InApp = 134,

        SetMileStone_InSim = 140,
        SetPassedWayPointNum_InSim = 141,

        SetLanguage_InSim = 150,

        SetPhysics = 161,

        /// <summary>
        /// 更新贴图，收到的参数是一个字符串，表示要修改的textureid，和一个图片信息（用CvMat2D封装后传输、图像编码成string存入msg[]）
        /// </summary>
        ZALDEREN_UpdateVisionCam_Left_InApp = 201, //左边部分
        ZALDEREN_UpdateVisionCam_Right_InApp = 202, //右边部分
        ZALDEREN_SetShowTS_InSim = 203, //setShowTS.arg3.bool1, msg[0] == "TS_ALL" for all shelfs...
        ZALDEREN_UpdateStations_InSim = 204 //Two Ns of Shequences in float[].
    }

    ///Object's uniqueness in the Application is promised in the HG GameEngine
    ///and this array is read-only which should be initialized when simulation
    ///start. The finally ids should be written to the ZALDEREN script.
    public enum MSG_EntityID
    {
        GOManager = 168,
        MainCamera = 1000, //Also as the unique entryID of message from App to simulator, typically for ZALDEREN.
        Sun = 2000,
        Ground = 3000,
        AP_Bot = 4000, //AP entity, no camera mouted, acting as a billboard or video plane,带相机的AP使用了Bot的ID,因为计算朝向会用到。
        AP_Pic = 4010, //AP entity, no camera mouted, acting as billboard or video plane.
        AP_Cam = 4020, //AP from a camera acting as the USB camera on Sim or connecting a camera to Personal Computer.
        MileStone = 5000, //End of a waymap

        Bot_Blue = 6000, //vehicel body entity with a following virtual guiding camera... 

        Bot_Blue_FCam = 6001,
        Bot_Red = 6010, //4 verticel
        Bot_Red_FCam = 6011,

        RSC_World1 = 6020, //Poles, CC5
        RSC_World2 = 6030, //Poles, CC6
        MeshEntity = 7000, //Change Mesh Prefab, stead of using ignie physics entity.
        ZALDEREN_Editor = 10000,
    }

    public delegate void Delegate_StateMachineFormStatusUpdate(bool bActive);
    public delegate void Delegate_AppCamUpdate(Bitmap CamBMP, bool bClone);

    public enum SerializedFormat
    {
        Binary,
        Document,
    }
}
