/*
 * Tracks progress through scripted tasks for something driven by a left and a right wheel speed
 * and an LED colour. Each task is a list of steps, and each step asks for a wheel-speed pair and
 * colour to be held for a time, starting inside a rectangular or circular region. ICh_Task_Manager
 * keeps the task list and the index of the current task in static fields. Callers load or start
 * tasks, then feed each position and actuator sample to CheckAllSteps, which hands it to every
 * step of the current task. Starting a task decodes each step's ActionID, resolves any random
 * parts and rebuilds the task's bracketed text. A step marks itself passed once enough matching
 * samples accumulate, and a task is finished when all its steps have passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using CS.Math3D;

namespace CS.NorleFen.Lib
{
    [Serializable]
    public class ICh_OneStep
    {
        public int ID;//次序
        public int StationID;//站号
        public int ActionID;//动作

        /// <summary>
        /// InitOneStep reads this value: 1 redraws the colour (0–3), 2 redraws the motion (0–6), 3
        /// redraws both, and any other value keeps what ActionID encodes.
        /// </summary>
        public int ActionType;//1是多选1，2是随机某个动作，3是多选1和随机动作
        //如果ActionType==0，则正常执行，要求ActionID最后一个数是零；
        //如果ActionType==1，则不确定灯的颜色，要求ActionID最后一个数==9；
        //如果ActionType==2，则说明不确定左右轮运动速度，要求L=9, R=9；
        //如果ActionType==3，则说明不确定左右轮和灯的状态，要求L=9,R=9, Light=9。

        public int RegionType = 1;//区域类型，1是矩形，2是圆形
        public float CtX;//X的坐标
        public float CtY;//Y的坐标
        public float HalfWidth;//矩形参数，半宽度
        public float HalfHeight;//矩形参数，半高度
        public float Radius;//圆形参数，半径

        private bool bPassed;//该步骤是否被通过
        private int Duration;//动作执行的时间，0.1s的倍数
        private int LeftSpeed;//左轮速度
        private int RightSpeed;//右轮速度
        private int LED;//灯颜色

        /// <summary>
        /// Both start at -1000, so in the any-speed mode the first sample after InitOneStep counts
        /// as a change and zeroes the tick count.
        /// </summary>
        private int lastSPL = -1000; // 上一次成功的左轮速度
        private int lastSPR = -1000; // 上一次成功的右轮速度
        private int ActionTick = 0;// 这个动作尝试了几次？
        private ICh_Action LastMove = new ICh_Action(0, 0, 0);// 上一步执行了什么动作。
        private static readonly Random StepRandom = new Random();// shared by all steps: steps set up in the same millisecond draw apart

        public bool IsPassed() { return bPassed; }



        public ICh_OneStep()
        {
            ID = 0; StationID = 0; ActionType = 0; ActionID = 0;
            // RegionType 0 matches neither shape, so CheckInTheRegion returns false until a region
            // type is assigned.
            RegionType = 0; CtX = 0.0f; CtY = 0.0f;
            HalfWidth = 0.0f; HalfHeight = 0.0f; Radius = 0.0f;
            bPassed = false;
        }

        public ICh_OneStep(int id, int SID, int AType, int AID, int rgnType, float cx, float cy, float hw, float hh, float r)
        {
            ID = id; StationID = SID; ActionType = AType; ActionID = AID;
            RegionType = rgnType; CtX = cx; CtY = cy;
            HalfWidth = hw; HalfHeight = hh; Radius = r;
            bPassed = false;
        }

        /// <summary>
        /// 检查当前
        /// 需要持续在规定的区域内占
        /// </summary>
        /// <param name="CX"></param>
        /// <param name="CY"></param>
        /// <returns></returns>
        public bool CheckInTheRegion(float CX, float CY)
        {
            // Both shapes include their boundary. For example, with CtX 1 and HalfWidth 0.5, X =
            // 1.5 is inside and X = 1.6 is outside; the circle test compares squared distances, so
            // no square root is taken.
            float xd = CX - CtX;
            float yd = CY - CtY;
            if (RegionType == 1)
            {
                xd = (xd >= 0) ? xd : -xd;
                yd = (yd >= 0) ? yd : -yd;
                if (xd > HalfWidth || yd > HalfHeight)
                    return false;
                else
                    return true;
            }
            else if (RegionType == 2)
            {
                if (xd * xd + yd * yd > Radius * Radius)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 动作执行情况判断
        /// 注意有delay问题，因此要求一段时间要一直达到设定目标
        /// </summary>
        /// <param name="cSPL"></param> 
        /// <param name="cSPR"></param>
        /// <param name="cLED"></param>
        /// <returns></returns>
        public bool IsRequiredAction(int cSPL, int cSPR, int cLED)
        {
            // LeftSpeed is above 100 only when the resolved motion is 6, which sets both speeds to
            // 1000. Then any wheel speeds are accepted, but a change in either speed since the
            // last sample zeroes ActionTick, so the speeds must stay constant.
            if (LeftSpeed > 100)
            {
                // 借用速度参数
                if (cSPL != lastSPL)
                    ActionTick = 0;
                if (cSPR != lastSPR)
                    ActionTick = 0;
                lastSPL = cSPL;
                lastSPR = cSPR;
            }
            else
            {
                if (LeftSpeed != cSPL)
                    return false;
                if (RightSpeed != cSPR)
                    return false;
            }
            // A required colour of 3 accepts any LED value; every other colour must match exactly.
            if (LED == 3 || cLED == LED)
                return true;
            else
                return false;
        }

        public void CheckPassed(float CX, float CY, int cSPL, int cSPR, int cLED)
        {
            if (bPassed) return; // 检查过，则返回
            // 检查点的位置和动作的所需区域之间的情况，检查点的
            // 位置是它的所需位置
            bool bInRegion = CheckInTheRegion(CX, CY);
            // 检查点的动作和当前设定的动作是否一致
            bool bActionMatches = IsRequiredAction(cSPL, cSPR, cLED);

            // Counting must start inside the region. Once ActionTick is at least 1, the count
            // keeps growing outside the region as long as the action still matches; any mismatch
            // resets it to zero.
            if (bInRegion && bActionMatches)// 如果走到位置上开始执行动作
                ActionTick++;
            else if (ActionTick >= 1 && bActionMatches)
                ActionTick++;
            else
            {
                ActionTick = 0; // 如果中断，就重新统计动作
                return;
            }
            // Integer division, so with Duration 2 the step passes on tick 76 (76 / 38 = 2). With
            // Duration 0 it passes on the first matching tick.
            int elapsed = ActionTick / 38;
            if (elapsed >= Duration)
                bPassed = true;
        }

        public void InitOneStep()
        {
            ///初始化，主要是根据类型，选择新的动作
            int duration = ActionID / 100; // 持续时间
            // For example, ActionID 213 gives duration 213 / 100 = 2, motion (213 − 200) / 10 = 1
            // and colour 3. Motion 1 sets both speeds to 10, and colour 3 accepts any LED.
            int motion = (ActionID - duration * 100) / 10; // 运动方式0-6
            int color = ActionID % 10;// LED颜色

            Duration = duration;
            LED = color;
            if (motion > 5) { LeftSpeed = 1000; RightSpeed = 1000; }

            // Resets the pass state and tick count, so re-initialising a step restarts its
            // progress.
            bPassed = false; ActionTick = 0;
            lastSPL = -1000; lastSPR = -1000;

            // ActionType 0 draws nothing below, but its motion still sets the wheel speeds
            Random rd = StepRandom;
            // Each draw comes from the shared StepRandom.
            if (ActionType == 1)
                color = rd.Next(4); // 随机颜色
            else if (ActionType == 2)// 随机速度
                motion = rd.Next(7);
            else if (ActionType == 3)// 随机速度和随机颜色
            {
                color = rd.Next(4);
                motion = rd.Next(7);
            }
            // ActionID is rewritten with the resolved motion and colour. A later call keeps the
            // duration and, for types 1–3, draws the random parts again.
            ActionID = duration * 100 + motion * 10 + color;// 确定的动作
            if (motion == 0) // 速度
            {   LeftSpeed = 0; RightSpeed = 0;}
            else if (motion == 1)
            {   LeftSpeed = 10; RightSpeed = 10;}
            else if (motion == 2)
            {   LeftSpeed = 20; RightSpeed = 20;}
            else if (motion == 3)
            {   LeftSpeed = 30; RightSpeed = 30;}
            else if (motion == 4)
            {   LeftSpeed = 10; RightSpeed = -10;}
            else if (motion == 5)
            {   LeftSpeed = -10; RightSpeed = 10;}
            else
            { LeftSpeed = 1000; RightSpeed = 1000; }
            LED = color; // 用灯的颜色

        }
        #region Export
        /// <summary>
        /// With bracket "(", sep "," and names on, a step gives "(ID:1,SID:2,AID:213)"; without
        /// names it gives "(1,2,213)". A bracket containing neither "[" nor "{", such as a letter,
        /// is closed with ")".
        /// </summary>
        public string GetTaskString(string bracket, string sep, bool bHasName)
        {
            string sTask = "";
            sTask += bracket;
            if (bHasName) sTask += "ID:" + ID.ToString() + sep;
            else sTask += ID.ToString() + sep;
            if (bHasName) sTask += "SID:" + StationID.ToString() + sep;
            else sTask += StationID.ToString() + sep;
            string endB = ")";
            if (bracket.Contains("[")) endB = "]";
            if (bracket.Contains("{")) endB = "}";
            if (bHasName) sTask += "AID:" + ActionID.ToString() + endB;
            else sTask += ActionID.ToString() + endB;
            return sTask;
        }




        #endregion





    }//类结束

    /// <summary>
    /// 动作的描述
    /// </summary>
    /// <param name="spl"></param> 
    /// <param name="spr"></param>
    /// <param name="led"></param>
    public class ICh_Action
    {
        public int SPL;
        public int SPR;
        public int LED;

        public ICh_Action(int spl, int spr, int led)
        {
            SPL = spl; SPR = spr; LED = led;
        }
        public ICh_Action()
        {
            SPL = SPR = LED = 0;
        }
    }

    [Serializable]
    public class ICh_Task
    {
        public string TaskName;
        /// <summary>
        /// Only stored here; none of this class's methods read it.
        /// </summary>
        public int TaskType = 1;//0是非空投，区别是t
        public int TaskOrder = 0;//该Task第几次任务
        //sepStr_OneStep is a parameter for string reprentation.converting OneStep class;
        //sepStr_Task is angther parameter for string representation, converting Task class;
        public string sepStr_OneStep = ",";//task2string need such sperating strings
        public string sepStr_Task = ";";
        public string sepBracket_OneStep = "(";//方括号可以随意使用，小括号，中括号或者大括号都可以
        //也可以是字母，比如I,J,K,X,Y,Z等，根据系统要求选择。
        public string sepBracket_Task = "{";

        public bool bHasItemName = false;//had Item Names;
        public int ActionStringType = 1;//0--many strings, 1--A11; 2--A0A8; 

        public Vector3 Pos;
        public Vector3 Rot;

        /// <summary>
        /// Steps are checked together, not one after another; each one passes on its own samples.
        /// </summary>
        public List<ICh_OneStep> Task = new List<ICh_OneStep>();

        private ICh_Action LastMove = new ICh_Action(0, 0, 0);

        public string TaskString_ICT;//Task.ICT 


        public ICh_Task()
        {
            Pos = new Vector3(0.0f, 0.0f, 0.0f);
            Rot = new Vector3(0.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// InitAction
        /// </summary>
        public void InitAllActionIDs()
        {
            // Count is never negative, so only a null list returns early. An empty list leaves
            // TaskString_ICT as just the opening bracket with no closing one.
            if (Task == null || Task.Count < 0) return;

            TaskString_ICT = sepBracket_Task;

            string endTask = ")";
            if (sepBracket_Task.Contains("[")) endTask = "]";
            if (sepBracket_Task.Contains("{")) endTask = "}";

            // Each step is resolved before its text is appended, so the string shows the chosen
            // speeds and colours, not the random markers. Steps are joined by sepStr_Task, and the
            // closing bracket follows the last one, e.g. "{(1,2,213);(2,3,160)}".
            for (int i = 0; i < Task.Count; i++)
            {
                Task[i].InitOneStep();

                TaskString_ICT += Task[i].GetTaskString(sepBracket_OneStep, sepStr_OneStep, bHasItemName);
                if (i == Task.Count - 1)
                    TaskString_ICT += endTask;
                else
                    TaskString_ICT += sepStr_Task;
            }
        }

        /// <summary>
        /// Start Task, Initialize all Action IDs
        /// </summary>
        public void StartTask()
        {
            if (Task == null || Task.Count < 0) return;
            InitAllActionIDs();
        }

        public bool IsTaskFinished()
        {
            // An empty step list reports finished, because no step fails the check.
            if (Task == null || Task.Count < 0) return false;
            foreach (ICh_OneStep step in Task)
                if (!step.IsPassed()) return false;

            return true;
        }

        public int GetPassedStepNum()
        {
            if (Task == null || Task.Count < 0) return 0;
            int res = 0;
            foreach (ICh_OneStep step in Task)
                if (step.IsPassed()) res++;

            return res;
        }

        /// <summary>
        /// 注意坐标定义，Y是向右
        /// </summary>
        /// <param name="CX"></param> 
        /// <param name="CY"></param> 
        /// <param name="SPL"></param> 
        /// <param name="SPR"></param> 
        /// <param name="LED"></param>
        public void CheckAllSteps(float CX, float CY, int SPL, int SPR, int LED)
        {
            // Every step gets the same sample, so several steps can advance or pass in one call,
            // in any order. There is no null check on Task here.
            foreach (ICh_OneStep step in Task)
            {
                step.CheckPassed(CX, CY, SPL, SPR, LED);
            }
        }
    }//class


    public class ICh_Task_Manager
    {
        /// <summary>
        /// Static and shared by every caller. LoadTask replaces the whole list.
        /// </summary>
        public static List<ICh_Task> MyTaskList = new List<ICh_Task>();
        /// <summary>
        /// Index into MyTaskList for the checks, pose and name. It starts at 0, and every reader
        /// checks its range first.
        /// </summary>
        public static int curTask;

        /// <summary>
        /// 获得Task的名称
        /// </summary>
        /// <returns></returns> 
        public static string GetName()
        {
            // The name is shown 1-based, so curTask 0 with TaskName "A" gives "1: A".
            if (MyTaskList == null || curTask < 0 || curTask >= MyTaskList.Count)
                return "No Task";
            else
                return (curTask + 1).ToString() + ": " + MyTaskList[curTask].TaskName;
        }

        public static void LoadTask(string fn)
        {
            try
            {
                // A missing file returns silently and leaves the current list in place.
                if (!File.Exists(fn)) return;
                // The result replaces MyTaskList even if it is null. HasTask and the other readers
                // then report no task.
                MyTaskList = (List<ICh_Task>)BRASAREL.Archive.Load_XMLObj(fn, MyTaskList.GetType());
                if (MyTaskList != null)
                {
                    foreach (ICh_Task task in MyTaskList)
                    {
                        // StartTask calls InitAllActionIDs again, so random steps are drawn twice
                        // and the second draw is the one kept.
                        task.InitAllActionIDs(); // 初始化所有动作
                        task.StartTask();
                    }
                }
            }
            catch
            {
                // Any exception in loading or initialising ends here with a message box, and none
                // is rethrown. MyTaskList may already have been replaced by then.
                MessageBox.Show("Failed to load Task!");
            }
        }

        public static bool HasTask()
        {
            if (MyTaskList == null) return false;
            if (MyTaskList.Count == 0) return false;
            return true;
        }
        /// <summary>
        /// 保存选定的任务列表
        /// </summary>
        /// <param name="fn"></param>
        /// <param name="task"></param> 
        public static void SaveTask(string fn, List<ICh_Task> task)
        {
            // Names shorter than three characters are ignored without notice.
            if (fn == null || fn.Length < 3) return;
            if (task == null) return;

            // Writes the list passed in, which need not be MyTaskList.
            BRASAREL.Archive.Save_XMLObj(task, task.GetType(), fn);
        }

        /// <summary>
        /// Restarts every task, not just the current one, re-drawing random steps and clearing all
        /// pass states.
        /// </summary>
        public static void StartTask()
        {
            if (MyTaskList != null)
            {
                foreach (ICh_Task task in MyTaskList)
                    task.StartTask();
            }
        }

        /// <summary>
        /// Samples are dropped when no valid current task is selected.
        /// </summary>
        public static void CheckAllSteps(float CX, float CY, int SPL, int SPR, int LED)
        {
            if (MyTaskList == null) return;
            if (curTask < 0 || curTask >= MyTaskList.Count) return;
            MyTaskList[curTask].CheckAllSteps(CX, CY, SPL, SPR, LED);
        }

        public static bool IsTaskFinished()
        {
            if (MyTaskList == null) return false;
            if (curTask < 0 || curTask >= MyTaskList.Count) return false;
            return MyTaskList[curTask].IsTaskFinished();
        }

        public static int GetPassedStepNum()
        {
            if (MyTaskList == null) return 0;
            if (curTask < 0 || curTask >= MyTaskList.Count) return 0;
            return MyTaskList[curTask].GetPassedStepNum();
        }

        /// <summary>
        /// Returns false and leaves pos and rot unchanged when there is no valid current task.
        /// </summary>
        public static bool GetPose(ref Vector3 pos, ref Vector3 rot)
        {
            if (MyTaskList == null) return false;
            if (curTask < 0 || curTask >= MyTaskList.Count) return false;
            pos = MyTaskList[curTask].Pos;
            rot = MyTaskList[curTask].Rot;
            return true;

        }



    };//类结束

}//namespace结束
