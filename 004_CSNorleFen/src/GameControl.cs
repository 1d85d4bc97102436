/*
 * Runs one blue robot's delivery competition. GameControl starts, plays, pauses and stops the real
 * and virtual robot entities and records state in the static GameInfo. GameControl_2C, when
 * polled, ends the race on task completion or timeout. DeliveryTask and DeliveryItem hold the
 * scoring: items become available at their start time, are loaded onto the car at a center, and
 * score when dropped at their collection point, less a lateness penalty. Callbacks wired by
 * InitDelegates refresh the item list, react to the robot stopping near a milestone, and switch
 * field states on referee signals. Init must run before anything reads the stored config.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CBase;
using CS.Base.Doc;
using CS.Math3D;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;

namespace CS.NorleFen
{
    /// <summary>
    /// Per-update race logic for the single blue robot. It reads and writes GameInfo and calls back
    /// into GameControl to record results and stop the game.
    /// </summary>
    static class GameControl_2C
    {
        // Statics
        private static DraneBexConfig _DraneBexCfg; // SYS初始化文件
        private static DraneBexField field; // 场地
        private static MBotDesp robDesp; // 机器人基本描述
        /// <summary>
        /// Last step count reported in task mode. It is compared with the current count so the pass
        /// number and competition time are only pushed when the count changes.
        /// </summary>
        private static int PassedNum;

        public static void Init(ref DraneBexConfig cfg)
        {
            // A null config is ignored, so any earlier field and robot description stay in place.
            if (cfg == null) return;

            _DraneBexCfg = cfg;
            field = _DraneBexCfg.Field;
            robDesp = _DraneBexCfg.RobDesp;

        }

        // 件到达终点
        public static bool IsBotPassedEnd(BRASAREL_WheelWithArm_RobotEntity rob, GameInfoRobot rob_info)
        {
            // Completion only counts on the simulated field; in Real or Virtual states this always
            // reports not finished.
            if (rob_info.field_state != FieldState.Simulate)
                return false;

            return DeliveryTaskManager.GameTask.IsTaskCompleted();
        }

        public static string GetTimeString_MS(int tms)
        {
            // Splits milliseconds into minutes, seconds and milliseconds, padding to two and three
            // digits. For 125007: sec 125, ms 7, min 2, seconds 5, giving "2:05:007". Minutes are
            // not padded or capped at 60.
            int sec = tms / 1000;
            int ms = tms - sec * 1000;
            int min = sec / 60;
            int seconds = sec - min * 60;
            string timeStr = min.ToString();
            if (seconds < 10)
                timeStr += ":0";
            else
                timeStr += ":";

            timeStr += seconds.ToString();

            if (ms < 10)
                timeStr += ":00";
            else if (ms < 100)
                timeStr += ":0";
            else
                timeStr += ":";

            timeStr += ms.ToString();
            return timeStr;
        }

        /// 计算比赛成绩
        public static void GetTeamResultStr(GameInfoRobot rob_info, BRASAREL_WheelWithArm_RobotEntity rob, out string ScoreStr, out string timeStr)
        {
            // Time comes from the virtual robot's competition clock, not from the rob argument;
            // the score text comes from the shared task.
            timeStr = GetTimeString_MS(AllEntities.Virtual_Blue.Get_CompetitionTime_MS());

            ScoreStr = GameControl.GetGameScoreStr();

        }

        // 比赛场逻辑过程。 包括路标判断、OBJ判断等
        public static void GameAIUpdate()
        {
            // Does nothing unless the game is in Play, so calls during Ready, Pause or GameEnd are
            // harmless.
            if (GameInfo.game_state != GameState.Play)
                return;

            // 已经到达终点
            bool task_end = IsBotPassedEnd(AllEntities.Virtual_Blue, GameInfo.BlueBot);
            // The value 1300 is passed to the helper once every item is at its station.
            if (task_end)
                CSRS_Help.Set_PassedWayPointNum(1300);

            // 跑超过时间
            bool forcedend1 = GameInfo.bCoSpaceGame && (AllEntities.Virtual_Blue.Get_SimuTime() > GameInfo.MaxCSRaceTime);
            bool forcedend2 = !GameInfo.bCoSpaceGame && (AllEntities.Virtual_Blue.Get_SimuTime() > GameInfo.MaxVRaceTime);
            if (forcedend1 || forcedend2 || task_end)
            {
                // 已经结束

                // 补充
                if (GameInfo.iCSRS_Replay_Status == 2)
                    AllEntities.Virtual_Blue.CSRS_Replay_Update_CompetitionTime(GameInfo.fCSRS_Replay_EndTime);

                // Results must be added before GameStop: GetTeamResults returns null once the
                // state is no longer Play. GameStop also resets the replay status checked above.
                GameControl.AddTeamResults_1Rob();
                GameControl.GameStop(true);
                AllEntities.Virtual_Blue.UnLoadAI();

            }
        }

        // 机器人接收到编程任务信息
        public static void GameAIUpdate_ForTaskMode()
        {
            // Task-mode variant: progress is the number of program steps received rather than
            // parcels delivered, and no team result is recorded when it ends.
            if (GameInfo.game_state != GameState.Play)
                return;

            // 已经接收完任务信息
            bool task_end = ICh_Task_Manager.IsTaskFinished();

            if (task_end)
            {
                // Sets the pass number from the final step count, giving TotalScore = steps*100 +
                // 100. The competition time is updated both before and after.
                PassedNum = 1300;
                AllEntities.Virtual_Blue.Update_CompetitionTime();
                CSRS_Help.Set_PassedWayPointNum(1300);
                DeliveryTaskManager.GameTask.SetPassNum(ICh_Task_Manager.GetPassedStepNum());
                AllEntities.Virtual_Blue.Update_CompetitionTime();
            }
            else
            {
                // 取得已经接收了多少行程序
                int passedStepNum = ICh_Task_Manager.GetPassedStepNum();
                // Within the first second of simulation the remembered count is cleared, so a
                // restarted run reports its first step again instead of matching a stale value.
                if (AllEntities.Virtual_Blue.Get_SimuTime_MS() < 1000)
                    PassedNum = 0;

                // Only a change in step count pushes an update. With 3 steps received, the task's
                // TotalScore becomes 400 and the competition time is refreshed.
                if (PassedNum != passedStepNum)
                {
                    PassedNum = passedStepNum;
                    CSRS_Help.Set_PassedWayPointNum(1100);
                    DeliveryTaskManager.GameTask.SetPassNum(passedStepNum);
                    AllEntities.Virtual_Blue.Update_CompetitionTime();
                }
            }
            // A competition time under 600 ms also clears the remembered count, the same guard
            // applied on the competition clock.
            if (AllEntities.Virtual_Blue.Get_CompetitionTime_MS() < 600)
                PassedNum = 0;


            // 跑超过时间
            bool forcedend1 = GameInfo.bCoSpaceGame && (AllEntities.Virtual_Blue.Get_SimuTime() > GameInfo.MaxCSRaceTime);
            bool forcedend2 = !GameInfo.bCoSpaceGame && (AllEntities.Virtual_Blue.Get_SimuTime() > GameInfo.MaxVRaceTime);
            if (forcedend1 || forcedend2 || task_end)
            {
                // 已经结束

                // 补充
                if (GameInfo.iCSRS_Replay_Status == 2)
                    AllEntities.Virtual_Blue.CSRS_Replay_Update_CompetitionTime(GameInfo.fCSRS_Replay_EndTime);

                // Unlike GameAIUpdate, no team result is added before stopping.
                GameControl.GameStop(true);
                AllEntities.Virtual_Blue.UnLoadAI();

            }
        }

    } // GameControl_2C


        /// <summary>
        /// class GameControl
        /// </summary>
    static class GameControl
    {
        // Statics
        private static DraneBexConfig _DraneBexCfg; // SYS初始化文件

        /// <summary>
        /// Stores the config for result bookkeeping and resets, and passes the same config to
        /// GameControl_2C. Unlike GameControl_2C.Init, a null config is stored here.
        /// </summary>
        public static void Init(ref DraneBexConfig cfg)
        {
            _DraneBexCfg = cfg;
            GameControl_2C.Init(ref cfg);
        }

        // --------------------------------------------------------------
        // Competition

        public static void GameStart_Virtual()
        {
            // State is Ready while entities start and the task is created; GamePlay at the end
            // switches it to Play.
            GameInfo.game_state = GameState.Ready;

            if (AllEntities.Virtual_Blue != null)
                AllEntities.Virtual_Blue.Start();

            if (AllEntities.Real_Blue != null)
                AllEntities.Real_Blue.Start();

            GameInfo.BlueBot.bRaceCompleted = false;

            // The delivery task is started before GamePlay, so the virtual robot plays against a
            // fresh task.
            DeliveryTaskManager.StartGame();

            // Marking the field Simulate makes GamePlay stop any real robot and run only the
            // virtual one.
            GameInfo.BlueBot.field_state = FieldState.Simulate;
            GamePlay();
        }

        public static void GameStart_Real()
        {
            LanHelp.Show("Start Real Robot Competition!", "开始实体机器人比赛!");

            GameInfo.BlueBot.Quit = false;
            GameInfo.BlueBot.field_state= FieldState.Real;
            // The task starts before the state is Play, as in GameStart_Virtual: the virtual robot's
            // AI thread reads it as soon as the robot plays.
            DeliveryTaskManager.StartGame();
            GameInfo.game_state = GameState.Play;

            // The virtual robot is started in Real mode only when a real robot exists; otherwise
            // only the state changes.
            if (AllEntities.Real_Blue != null)
            {
                AllEntities.Real_Blue.Start();
                AllEntities.Real_Blue.Play();

                AllEntities.Virtual_Blue.Start();
                AllEntities.Virtual_Blue.Play(FieldState.Real, 0);

            }

            GameInfo.BlueBot.bRaceCompleted = false;
        }

        /// <summary>
        /// Switches to Play and drives the entities according to the field state. In the Real state
        /// only game_state changes.
        /// </summary>
        public static void GamePlay()
        {
            // Both Play calls start from simulation time 0.
            int simu_last = 0; 
            GameInfo.game_state = GameState.Play;

            if (GameInfo.BlueBot.field_state == FieldState.Virtual)
            {
                if (AllEntities.Real_Blue != null)
                    AllEntities.Real_Blue.Play();

                if (AllEntities.Virtual_Blue != null)
                    AllEntities.Virtual_Blue.Play(FieldState.Virtual, simu_last);
                  
            }
            else if (GameInfo.BlueBot.field_state == FieldState.Simulate)
            {
                // In simulation the real robot is stopped rather than paused, so only the virtual
                // one moves.
                if (AllEntities.Real_Blue != null)
                    AllEntities.Real_Blue.Stop();

                if (AllEntities.Virtual_Blue != null)
                    AllEntities.Virtual_Blue.Play(FieldState.Simulate, simu_last);
            }

        }

        public static void GamePause()
        {
            if (AllEntities.Virtual_Blue != null)
                AllEntities.Virtual_Blue.Pause();

            if (AllEntities.Real_Blue != null)
                AllEntities.Real_Blue.Pause();

            GameInfo.game_state = GameState.Pause;

        }

        /// <summary>
        /// Ends the game. Physics is switched back on, both robots are stopped, and the replay
        /// status is cleared to 0 (not replaying). The bSet parameter is not read.
        /// </summary>
        public static void GameStop(bool bSet = true)
        {

            MSG_Manager.Set_Physics(true);
            AllEntities.Virtual_Blue.SetPhysic(true);

            if (AllEntities.Virtual_Blue != null)
                AllEntities.Virtual_Blue.Stop();

            if (AllEntities.Real_Blue != null)
                AllEntities.Real_Blue.Stop();

            GameInfo.game_state = GameState.GameEnd;
            GameInfo.iCSRS_Replay_Status = 0;

        }

        public static void ResetRobotAll()
        {
            // Moves the virtual robot back to the field's start pose and clears the AI file, so a
            // new AI must be loaded. Any real robot connection is closed.
            ReLocate(_DraneBexCfg.Field.GetStartPoint(), AllEntities.Virtual_Blue);
            GameInfo.BlueBot.AIFile = "";

            if (AllEntities.Real_Blue != null)
                AllEntities.Real_Blue.Close();
        }

        /// <summary>
        /// Wires the callbacks. The virtual robot and referee entities must already exist, since
        /// their members are set without null checks. The same referee handler serves the entity,
        /// TCP and wire referee sources.
        /// </summary>
        public static void InitDelegates()
        {
            AllEntities.Virtual_Blue.OnUpdate_DeliveryItemList = OnUpdate_DeliveryItemList;
            AllEntities.Virtual_Blue.OnDetect_Load_Unload = OnStopAtMileStone;

            AllEntities.Referee.OnRefereeStateChange = OnRefereeStateChange;

            TCPRefereeBox.OnRefereeStateChange = OnRefereeStateChange;
            WireRefereeBox.OnRefereeStateChange=OnRefereeStateChange;
        }

        /// <summary>
        /// Rebuilds and sends the delivery list to the virtual robot's AI. Only works during Play.
        /// </summary>
        public static void OnUpdate_DeliveryItemList()
        {
            if (GameInfo.game_state != GameState.Play)
                return;

            // The offset starts at 4 and is passed by reference through every item write. It is
            // then handed to SendAllDeliveryItems with the count of items written.
            int byte_offset = 4;
            int byte_num = 0;
            for (int i=0;i<DeliveryTaskManager.GameTask.AllItems.Count;i++)
            {
                // ItemID is renumbered to the list index on each call, so IDs always match
                // positions. LoadToCarOnDemand matches requests against these IDs.
                DeliveryTaskManager.GameTask.AllItems[i].ItemID = i;
                DeliveryItem item = DeliveryTaskManager.GameTask.AllItems[i];
                // Items not yet released by UpdateCenter are left out of both the data and the
                // count.
                if (item.CurStatus == DeliveryItemStatus.None)
                {
                    continue;
                }

                // Items with no duration (urgency 4) report 999 as their end time. Otherwise the
                // end is StartTime + Duration, e.g. 20 + 30 = 50.
                int end_time = 999;
                if (item.Duration > 0)
                    end_time = item.StartTime + item.Duration;

                AllEntities.Virtual_Blue.EXEAI_Update_DeliveryItemList(ref byte_offset,i, item.CenterID, item.CollectionPtID, item.ItemScore, end_time, (int)item.CurStatus);

                byte_num++;
            }
            AllEntities.Virtual_Blue.SendAllDeliveryItems(byte_offset,byte_num);

        }

        /// <summary>
        /// Both overloads place the robot directly; the CVector6 form splits X/Y/Z and rX/rY/rZ
        /// into position and rotation.
        /// </summary>
        public static void ReLocate(Vector3 Pos, Vector3 Rot, BRASAREL_WheelWithArm_RobotEntity robot)
        {
            robot.SetPose(Pos, Rot);
        }

        public static void ReLocate(CVector6 v6, BRASAREL_WheelWithArm_RobotEntity robot)
        {
            robot.SetPose(new Vector3(v6.X, v6.Y, v6.Z), new Vector3(v6.rX, v6.rY, v6.rZ));
        }

        /// <summary>
        /// /////////////////// 比赛计分规则
        /// 具体值
        /// </summary>

        // 比赛积分
        public static int GetScore()
        {
            // Before any task exists, the score is 0 and the text is " 0 ".
            if (DeliveryTaskManager.GameTask == null)
                return 0;
            return DeliveryTaskManager.GameTask.GetGameScore();
        }

        public static string GetGameScoreStr()
        {
            if (DeliveryTaskManager.GameTask == null)
                return " 0 ";
            return DeliveryTaskManager.GameTask.GetGameScore().ToString();
        }

        // 得到比赛成绩，当没有结束比赛时返回Null
        public static NorleFenTeamResult GetTeamResults(GameInfoRobot rob_info, BRASAREL_WheelWithArm_RobotEntity rob)
        {
            // Results exist only during Play and for a team name of at least two characters;
            // otherwise null, which AddTeamResults_1Rob treats as nothing to record.
            if (GameInfo.game_state != GameState.Play)
                return null;

            if (rob_info.TeamName == null || rob_info.TeamName.Length < 2)
                return null;

            NorleFenTeamResult result = new NorleFenTeamResult();
            // The name comes from GameInfo.BlueBot and the time from the virtual robot, whatever
            // robot is passed in.
            result.TeamName = GameInfo.BlueBot.TeamName;
            result.Time =AllEntities.Virtual_Blue.Get_CompetitionTime_MS();
            result.Score = GetScore();

            return result;
        }

        /// <summary>
        /// Sort order: higher score first, then shorter time; equal score and time compare as 0.
        /// Score 500 beats 400 whatever the times; at 500 each, 90000 ms beats 95000 ms.
        /// </summary>
        public static int CompareTeamResult(NorleFenTeamResult A, NorleFenTeamResult B)
        {
            if (A.Score > B.Score)
                return -1;

            if (A.Score < B.Score)
                return 1;

            if (A.Time < B.Time)
                return -1;

            if  (A.Time==B.Time)
                return 0;
            return 1;
        }

        public static void SortTeams()
        {
            // Sorts the config's list in place with the score-then-time ordering, so the best team
            // is at index 0.
            List<NorleFenTeamResult> Rs = _DraneBexCfg.Results;
            Rs.Sort(CompareTeamResult);
            _DraneBexCfg.Results = Rs;
        }

        public static void EmptyTeamResults()
        {
            _DraneBexCfg.Results.Clear();
        }

        /// <summary>
        /// Keeps one entry per team name. A new team is appended. An existing entry is kept only if
        /// it ranks strictly better; on a tie or a worse result it is replaced by the new one. The
        /// list is re-sorted after any change.
        /// </summary>
        public static void AddTeamResults_1Rob()
        {
            NorleFenTeamResult result = GetTeamResults(GameInfo.BlueBot, AllEntities.Virtual_Blue);
            if (result == null) return;

            NorleFenTeamResult original = null;

            foreach (NorleFenTeamResult one in _DraneBexCfg.Results)
            {
                if (one.TeamName.Equals(result.TeamName))
                {
                    original = one;
                    break;
                }
            }

            if (original == null)
            {
                _DraneBexCfg.Results.Add(result);
                SortTeams();
                return;
            }
            else
            {
                // A negative comparison means the stored result ranks ahead of the new one, so it
                // stays.
                if (CompareTeamResult(original, result) < 0)
                    return;
                else
                {
                    _DraneBexCfg.Results.Remove(original);
                    _DraneBexCfg.Results.Add(result);
                    SortTeams();
                    return;
                }
            }
        }


        /// <summary>
        /// Handles referee signals for team 1 only, and only during Play. Signal 1 moves a Real
        /// robot to Virtual and replays; signal 2 moves a Virtual robot to Simulate and refreshes
        /// the competition time. Other combinations do nothing. The console writes trace how far a
        /// signal got.
        /// </summary>
        private static void OnRefereeStateChange(int team, int state)
        {
            System.Console.Write(" ---A--- ");

            if (GameInfo.game_state != GameState.Play)
                return;

            System.Console.Write(" ---B--- ");

            if (team == 1)
            {
                if (state == 1)
                {
                    if (GameInfo.BlueBot.field_state == FieldState.Real)
                    {
                        System.Console.Write(" ---C--- ");
                        GameInfo.BlueBot.field_state = FieldState.Virtual;
                        GamePlay();

                    }
                }
                else if (state == 2)
                {
                    if (GameInfo.BlueBot.field_state == FieldState.Virtual)
                    {
                        System.Console.Write(" ---D--- ");
                        if (AllEntities.Virtual_Blue != null)
                        {
                            System.Console.Write(" ---E--- ");
                            GameInfo.BlueBot.field_state = FieldState.Simulate;
                            AllEntities.Virtual_Blue.Play(FieldState.Simulate, 0);
                            AllEntities.Virtual_Blue.Update_CompetitionTime();

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Called when the robot starts (bFinish false) or ends (bFinish true) a load or unload at
        /// cs_pos. The first milestone in range handles the event and returns; if none is in range,
        /// a parking or continue message is shown.
        /// </summary>
        private static void OnStopAtMileStone(bool bFinish, int robID, int LED_Status, Vector3 cs_pos, bool bSuccess)
        {
            foreach (SYS_MileStone ms in AllEntities.SYS_MileStones)
            {
                if (ms.obj == null)
                    continue;

                // Distance is measured in the X–Z plane, and only squared distances are compared.
                float deltaX = cs_pos.X - ms.obj.Position.X;
                float deltaZ = cs_pos.Z - ms.obj.Position.Z;
                // The squared radius 0.0256 is a 0.16 radius when stopping at stations is
                // required, and 0.0081 (0.09) otherwise. Replays use a wider 0.0324 (0.18).
                float rad = 0.0256f;
                if (!_DraneBexCfg.bStopAtStation)
                    rad = 0.0081f;

                if (GameInfo.iCSRS_Replay_Status == 2) // 防抖动
                    rad = 0.0324f;

                if ((deltaX * deltaX + deltaZ * deltaZ) > rad)
                {
                    continue;
                }

                if (bFinish == false)
                {
                    // Starting a stop only shows a message; a non-negative StationID marks a
                    // delivery point, otherwise it is treated as loading.
                    ms.smStatus = MileStoneStatus.Loading;
                    if (ms.StationID >= 0)
                        CSRS_Help.ShowInfo_InSim("Delivering...", "投递开始...");
                    else
                        CSRS_Help.ShowInfo_InSim("Loading...", "装载开始...");
                    return;                    
                }
                else // bFinish==true
                {
                    if (bSuccess == false)
                    {
                        // On failure the milestone status is recalculated by DeliveryTaskManager
                        // instead of left as Loading.
                        ms.smStatus = DeliveryTaskManager.GetMileStoneStatus(ms);
                        if (ms.StationID >= 0)
                            CSRS_Help.ShowInfo_InSim("Failed Delivery!", "投递失败！");
                        else
                            CSRS_Help.ShowInfo_InSim("Failed to Load parcels!", "装载包裹失败！");
                        return;
                    }
                    else 
                    {


                    // 配货中心
                    if (ms.CenterID >= 0)
                    {
                        // At a center the milestone is marked Delivered and parcels are loaded
                        // according to the task's loading type. For LoadAllOneTime neither branch
                        // runs, so loaded stays 0.
                        int loaded = 0;
                        ms.DeliverTime = DateTime.Now;
                        ms.smStatus = MileStoneStatus.Delivered;
                        if (DeliveryTaskManager.GameTask.loadingType == LoadingType.LoadOnOrder)
                            loaded = DeliveryTaskManager.GameTask.LoadToCarInOrder(ms.CenterID);

                        if (DeliveryTaskManager.GameTask.loadingType == LoadingType.LoadOnRequest)
                        {
                            // Request buffer of six item IDs, matching MaxLoaded, which
                            // LoadToCarOnDemand requires; an invalid request falls back to loading
                            // in order.
                            int[] req = new int[6];
                            bool bValid=AllEntities.Virtual_Blue.RequestItems(req);
                            if (bValid)
                                loaded = DeliveryTaskManager.GameTask.LoadToCarOnDemand(req,ms.CenterID);
                            else
                                loaded = DeliveryTaskManager.GameTask.LoadToCarInOrder(ms.CenterID);
                        }

                        // A negative count means the request was rejected. The else below pairs
                        // only with the zero test, so a negative count shows both the error and
                        // the loaded-count message. The robot resumes searching in every case.
                        if (loaded < 0)
                            CSRS_Help.ShowInfo_InSim("Error requesting Information!", "装载需求信息错误！");
                        if (loaded == 0)
                            CSRS_Help.ShowInfo_InSim("No Parcels Loaded!", "没有装载包裹！");
                        else
                            CSRS_Help.ShowInfo_InSim(loaded.ToString() + "Parcels Loaded!", "装载了"+loaded.ToString()+"个包裹！");

                            AllEntities.Virtual_Blue.StartSearch();

                            return;
                        }
                        // 取货地
                        else
                        {
                            // The competition time is refreshed before scoring, so lateness uses
                            // the current time.
                            AllEntities.Virtual_Blue.Update_CompetitionTime();

                            int score = DeliveryTaskManager.GameTask.DeliveryToStation(ms.StationID, AllEntities.Virtual_Blue.GetTime());

                            // A zero score marks the milestone Reached instead of Delivered and
                            // sends the robot back to searching.
                            if (score <= 0)
                            {
                                CSRS_Help.ShowInfo_InSim("No Parcels Deliveried!", "没有投递包裹！");
                                ms.smStatus = MileStoneStatus.Reached;
                                AllEntities.Virtual_Blue.StartSearch();
                                return;
                            }

                            // During Play, 1000 plus the delivery score is passed to the helper,
                            // e.g. 1060 for a 60-point drop.
                            if (GameInfo.game_state == GameState.Play)
                                CSRS_Help.Set_PassedWayPointNum(1000 + score);

                            ms.DeliverTime = DateTime.Now;
                            ms.smStatus = MileStoneStatus.Delivered;

                            CSRS_Help.ShowInfo_InSim("Deliveried Successfully! SCORE:" + score, "包裹投递成功：得分：" + score);
                            AllEntities.Virtual_Blue.StartSearch();

                            return;
                        }
                    }
                }
            }

            if (bFinish == false)
            {
                CSRS_Help.ShowInfo_InSim("Parking outside stations.", "站外停车.");
            }
            else
            {
                CSRS_Help.ShowInfo_InSim("Continue Taskes.", "继续投递...");
            }

        }

        /// <summary>
        /// Shows the AI loading dialog for the robot and, on OK, loads the chosen file and reads
        /// the team name. A failed load reports and returns before the name is read.
        /// </summary>
        public static void LoadAI(string RobString, ref GameInfoRobot robinfo, ref BRASAREL_WheelWithArm_RobotEntity Robot)
        {
            try
            {
                LoadAIForm loadf = new LoadAIForm(ref Robot);
                loadf.SetTitle("Load Robot AI -- " + RobString);
                DialogResult res = loadf.ShowDialog();
                loadf.Dispose(); // under Mono an undisposed owned form is disposed later by the finalizer thread, which crashes the program
                if (res == DialogResult.OK)
                {
                    robinfo.AIFile = loadf.AIFile;
                    bool ok = Robot.LoadAI(robinfo.AIFile, true);
                    if (!ok)
                    {
                        LanHelp.Show("Failed to Load " + robinfo.AIFile + ".", "装载失败：" + robinfo.AIFile + ".");
                        return;
                    }

                    robinfo.TeamName = Robot.GetTeamName();
                    // A name shorter than two characters only warns, but GetTeamResults will then
                    // return null, so no result is recorded for that run.
                    if (robinfo.TeamName == null || robinfo.TeamName.Length < 2)
                    {
                        LanHelp.Show("TeamName is NULL or invalid!", "队伍名没有填写或不符合格式!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during loading is shown in a message box rather than passed to the
                // caller.
                MessageBox.Show(ex.Message);
            }


        }

        public static byte[] DeliveryItemBuffer = new byte[1024];

    } // GameControl


    /// <summary>
    /// ////////////////////////////////////////////////////// 
    /// LSC
    /// </summary>
    // 机器人比赛信息
    class GameInfoRobot
    {
        public GameInfoRobot()
        {
        }


        public string TeamName;
        public string AIFile;
        public bool Quit;
        /// <summary>
        /// Starts at 100, the same base that UpdateCenter gives TotalScore at time 0.
        /// </summary>
        public int Score = 100;

        public bool bRaceCompleted = false;
        /// <summary>
        /// Defaults to Real; the start methods overwrite it to Simulate or Real before play.
        /// </summary>
        public FieldState field_state = FieldState.Real;
    }

    // 本地比赛信息
    static class GameInfo
    {
        // 0 非回放；2 回放中
        public static int iCSRS_Replay_Status = 0;
        /// <summary>
        /// Competition time written in place of the clock when a replay ends (status 2).
        /// </summary>
        public static float fCSRS_Replay_EndTime = 1000;

        public static bool bCoSpaceGame = false;
        public static GameState game_state = GameState.Ready;
        public static bool RefereeConnected = false;
        public static GameInfoRobot BlueBot = new GameInfoRobot();
        /// <summary>
        /// Race time limits compared against the virtual robot's simulation time; bCoSpaceGame
        /// chooses which one applies.
        /// </summary>
        public static int MaxVRaceTime = 360;
        public static int MaxCSRaceTime = 360;
    }

    // 配送任务内容组成（配送清单）
    public class DeliveryItem
    {
        /// <summary>
        /// Lifecycle as used here: None until its start time, then AtCenter, OnTheCar once loaded,
        /// and AtStation once delivered.
        /// </summary>
        public DeliveryItemStatus CurStatus;

        public int ItemID;
        public int CenterID = 0;
        public int CollectionPtID = 0;
        public int StartTime = 0;
        public int Duration = 0;

        /// <summary>
        /// Setting the level also sets the score and time allowance. Level 1 gives 90 points in 30,
        /// level 2 gives 60 in 50, level 3 gives 30 in 70. Level 4 or above is clamped to 4 with 20
        /// points and no deadline. Zero or negative values are stored but leave the score and
        /// duration unchanged.
        /// </summary>
        public int UrgencyLevel
        {
            get { return _UrgencyLevel; }
            set
            {
                _UrgencyLevel = value;
                
                if (_UrgencyLevel == 1)
                {
                    ItemScore = 90;
                    Duration = 30;
                }
                if (_UrgencyLevel == 2 )
                {
                    ItemScore = 60;
                    Duration = 50;
                }
                if (_UrgencyLevel == 3)
                {
                    ItemScore = 30;
                    Duration = 70;
                }
                if (_UrgencyLevel >= 4)
                {
                    ItemScore = 20;
                    Duration = 0;
                    _UrgencyLevel = 4;
                }
            }
        }

        /// <summary>
        /// Public backing field; writing it directly skips the setter, so ItemScore and Duration do
        /// not follow.
        /// </summary>
        public int _UrgencyLevel=4;

        public int MyScore = 0;

        public int ItemScore = 20;

        /// <summary>
        /// Duration and ItemScore are not copied directly; assigning UrgencyLevel recomputes them.
        /// A clone therefore gets its level's default deadline, and a level-4 clone gets Duration
        /// 0.
        /// </summary>
        public DeliveryItem Clone()
        {
            DeliveryItem item = new DeliveryItem();
            item.ItemID = this.ItemID;
            item.CenterID = this.CenterID;
            item.CollectionPtID = this.CollectionPtID;
            item.StartTime = this.StartTime;
            item.UrgencyLevel = this._UrgencyLevel;
            item.MyScore = this.MyScore;
            item.CurStatus = this.CurStatus;

            return item;

        }

        public override string ToString()
        {
            return "CID:" + this.CenterID.ToString() + ", Type:" + this._UrgencyLevel.ToString() + ", SID:" + this.CollectionPtID.ToString() + ", Time:" + StartTime.ToString(); 
        }
    }

    //配送任务类
    public class DeliveryTask
    {
        /// <summary>
        /// Items are cloned one by one, while the clone shares the same CenterPos array.
        /// </summary>
        public DeliveryTask Clone()
        {
            DeliveryTask task = new DeliveryTask();

            task.loadingType = this.loadingType;
            foreach (DeliveryItem item in AllItems)
                task.AllItems.Add(item.Clone());

            task.CenterPos = this.CenterPos;

            return task;
        }


        #region DeliveryTask
        /// <summary>
        /// 投递任务名称，用于调试
        /// </summary>
        public string Name = "";

        /// <summary>
        /// 装载类型，一次装完（on order），一次装部分（0n request）
        /// </summary>
        public LoadingType loadingType = LoadingType.LoadAllOneTime;

        /// <summary>
        /// 开始的时候是否投递任务已经准备好。如果是准备好，直接刷新投递中心信息。
        /// </summary>
        public bool bReadyAtStart = false;

        /// <summary>
        /// 不考虑截止日期
        /// </summary>
        public bool bNoDeadLine = false;

        /// <summary>
        ///  投递清单
        /// </summary>
        public List<DeliveryItem> AllItems = new List<DeliveryItem>();

        /// <summary>
        /// Car capacity. Both loading methods stop at six parcels on board, and LoadToCarOnDemand
        /// requires a request array of exactly this length.
        /// </summary>
        private int MaxLoaded = 6;
        /// <summary>
        /// Running score. Set to 100 at time 0, raised by each delivery, and overwritten by
        /// SetPassNum in task mode.
        /// </summary>
        private int TotalScore = 0;


        /// <summary>
        /// 配送中心坐标
        /// </summary>
        public Vector3[] CenterPos = new Vector3[3];

        #endregion

        #region methods
        /// <summary>
        /// 配货中心更新系统
        /// </summary>
        /// <param name="time"></param>
        public void UpdateCenter(int time)
        {
            // Time 0 resets the score to the base 100, so this must be called at start before any
            // delivery.
            if (time == 0)
                TotalScore = 100;

            DeliveryItem item = new DeliveryItem();
            item.CurStatus = DeliveryItemStatus.None;

            for (int i = 0; i < this.AllItems.Count;i++)
            {
                // Releases every waiting item whose start time has come. Items already past None
                // keep their status, so calling this repeatedly is harmless.
                if (time >= AllItems[i].StartTime && AllItems[i].CurStatus == DeliveryItemStatus.None)
                    AllItems[i].CurStatus = DeliveryItemStatus.AtCenter;
            }
       }

        /// <summary>
        /// 配货中心进行配货装车
        /// </summary>
        public int LoadToCarInOrder(int CenterID)
        {
            // Counts parcels already on the car first, so the limit covers earlier loads. The
            // return value is only the number added by this call.
            int loaded = 0, loadedBefore;

            foreach (DeliveryItem item in AllItems)
                if (item.CurStatus == DeliveryItemStatus.OnTheCar)
                    loaded++;

            if (loaded >= MaxLoaded)
                return 0;

            loadedBefore = loaded;
            foreach (DeliveryItem item in AllItems)
            {
                // Center IDs of 100 or more are reduced by 100 in place on every item visited
                // before comparing, so the stored ID changes permanently.
                if (item.CenterID >= 100)
                    item.CenterID -= 100;

                if (item.CenterID != CenterID)  continue;
                
                if (item.CurStatus != DeliveryItemStatus.AtCenter)
                    continue;

                item.CurStatus = DeliveryItemStatus.OnTheCar;
                DeliveryTaskManager.UpdateMileStoneStatus_BasedOnDI(item);

                loaded++;
                // Stops as soon as the car is full. With 4 already on board and 3 waiting at this
                // center, only 2 are loaded and 2 is returned.
                if (loaded >= MaxLoaded)
                    return loaded-loadedBefore;
            }

            return loaded - loadedBefore;

        }

        /// <summary>
        /// Puts every item on the car whatever its status or center, with no capacity limit, and
        /// returns the item count.
        /// </summary>
        public int LoadToCarAll()
        {
            int loaded = 0;

            foreach (DeliveryItem item in AllItems)
            {
                loaded++;
                item.CurStatus = DeliveryItemStatus.OnTheCar;

                DeliveryTaskManager.UpdateMileStoneStatus_BasedOnDI(item);
            }

            return loaded;
        }

        // 按需装车
        public int LoadToCarOnDemand(int [] req, int CenterID)
        {
            // Returns -1 when the request is missing or not exactly six long; the caller shows
            // this as a request error.
            if (req == null || req.Length != this.MaxLoaded)
                return -1;
            int loaded = 0, loadedBefore;

            foreach (DeliveryItem item in AllItems)
                if (item.CurStatus == DeliveryItemStatus.OnTheCar)
                    loaded++;

            if (loaded >= MaxLoaded)
                return 0;

            loadedBefore = loaded;

            // Follows the request order. A repeated ID finds its item already OnTheCar and is
            // skipped, so duplicates never load twice.
            for (int i = 0; i < this.MaxLoaded; i++)
            {
                foreach (DeliveryItem item in AllItems)
                {
                    if (item.CenterID >= 100)
                        item.CenterID -= 100;

                    if (item.ItemID != req[i]) 
                        continue;

                    if (item.CenterID != CenterID)
                        continue;

                    if (item.CurStatus != DeliveryItemStatus.AtCenter)                        
                        continue;

                    item.CurStatus = DeliveryItemStatus.OnTheCar;
                    DeliveryTaskManager.UpdateMileStoneStatus_BasedOnDI(item);
                
                    loaded++;
                    if (loaded >=MaxLoaded)
                        return loaded - loadedBefore;
                }
            }
            return loaded - loadedBefore;
        }

        /// <summary>
        /// Delivers every on-board item addressed to this collection point and returns the points
        /// earned, which are also added to TotalScore. An item with CollectionPtID of 100 or more
        /// makes it return 1 at once, leaving that item on the car and TotalScore unchanged.
        /// </summary>
        public int DeliveryToStation(int CollectionPtID, int time)
        {
            int score = 0;
            foreach (DeliveryItem item in AllItems)
            {
                if (item.CurStatus == DeliveryItemStatus.OnTheCar
                    && CollectionPtID == item.CollectionPtID)
                {
                    if (item.CollectionPtID >= 100)
                    {
                        return 1;
                    }
                    item.CurStatus = DeliveryItemStatus.AtStation;
                    // On time or without a deadline earns the full score. Late items lose (4 -
                    // level) points per time unit: level 1 (90 points, 30 allowed) started at 10
                    // and delivered at 50 is 10 late, so 90 - 10*3 = 60.
                    if (item.Duration == 0 || time <= item.StartTime + item.Duration || item.Duration==999)
                        item.MyScore = item.ItemScore;
                    else
                        item.MyScore = item.ItemScore - (time - item.StartTime - item.Duration) * (4 - item.UrgencyLevel);

                    // Every delivered item is worth at least 10 points, however late.
                    if (item.MyScore < 10)
                        item.MyScore = 10;

                    score += item.MyScore;
                }
            }
            TotalScore += score;
            return score;
        }

        public bool IsTaskCompleted()
        {
            // An empty or missing list never counts as complete.
            if (AllItems == null || AllItems.Count < 1)
                return false;

            foreach (DeliveryItem item in AllItems)
            {
                if (item.CurStatus != DeliveryItemStatus.AtStation)
                    return false;
            }

            return true;
        }

        public int GetGameScore()
        {
            return TotalScore;
        }
        /// <summary>
        /// Task mode replaces the running score: 100 per passed step plus the base 100, so 3 steps
        /// give 400.
        /// </summary>
        public void SetPassNum(int num)
        {
            TotalScore = num * 100 + 100;
        }

        #endregion

    }
}
