/*
 * Static slots for the scene's entities, shared by the forms and the library; each stays empty
 * until some code assigns it.
 */
using System;
using System.Collections.Generic;

namespace CS.NorleFen.Lib
{
    /// <summary>
    /// 场景里的所有实体
    /// </summary>
    public static class AllEntities
    {
        public static BRASAREL_WheelWithArm_RobotEntity Virtual_Blue = null;
        public static WheelBot_Real Real_Blue = null;
        public static CarRacingReferee Referee = null;
        public static object SelectedRobot = null;
        public static MainCamera MainCamera = null;
        public static List<SYS_MileStone> SYS_MileStones = new List<SYS_MileStone>();
        public static List<BRASAREL_Entity> MeshEntities = new List<BRASAREL_Entity>();

        public static RobotID GetSelectedRobID()
        {
            // The null test makes an empty selection give Virtual_Blue even while Real_Blue is
            // also null; only the Real_Blue object itself selects Real_Blue.
            if (SelectedRobot != null && SelectedRobot == Real_Blue)
                return RobotID.Real_Blue;
            return RobotID.Virtual_Blue;
        }
    }
}
