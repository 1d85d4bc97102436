/*
 * Keeps the delivery task in three copies: OriginTask is read from a file at startup, EditTask is
 * the copy for the task editor, and GameTask is rebuilt from OriginTask by StartGame for each
 * game. AppStart_LoadTask has to succeed before StartGame can run. StartGame resets the items,
 * sets the station states and loads packages according to the loading type. GetMileStoneStatus and
 * GetCurrentItemsOnCar read GameTask without a null check, so they need a started game.
 * Edit_LoadTask and Edit_SaveTask only move EditTask between .tsk files and file dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CBase;
using BRASAREL;
using CS.Base.Doc;
using CS.NorleFen.Lib;

namespace CS.NorleFen
{
    /// <summary>
    /// Task 的相关处理
    /// </summary>
    public static class DeliveryTaskManager
    {
        static DeliveryTask OriginTask = null; //Origin Task.
        public static DeliveryTask EditTask = null; //任务编辑框相匹配的 Task

        //Game Task get from  OriginTask.
        public static DeliveryTask GameTask = null;

        /// <summary>
        /// A station with CenterID &gt;= 0 is a center and is always Inactive. Any other station is
        /// Inactive while a GameTask item collected there is OnTheCar, and Working otherwise.
        /// </summary>
        public static MileStoneStatus GetMileStoneStatus(SYS_MileStone ms)
        {
            //0. 如果不是中间站，就不管了
            if (ms.CenterID >= 0) return MileStoneStatus.Inactive;

            //1. 如果在配送清单里发现是我的要取的
            foreach (DeliveryItem di in GameTask.AllItems)
            {
                // Example: an item with CollectionPtID 3 and status OnTheCar makes station 3
                // Inactive, even if other items for station 3 are in a different state.
                if (di.CollectionPtID == ms.StationID && di.CurStatus == DeliveryItemStatus.OnTheCar)
                {
                    return MileStoneStatus.Inactive;
                }
            }

            return MileStoneStatus.Working;
        }

        //根据 DeliveryItem 包裹的初始化，去更新正确的收集点的状态。
        public static void UpdateMileStoneStatus_BasedOnDI(DeliveryItem di)
        {
            if (AllEntities.SYS_MileStones == null) return;
            // Only the first station whose StationID matches is changed, because of the return
            // below. If no station matches, nothing changes.
            for (int i = 0; i < AllEntities.SYS_MileStones.Count; i++)
            {
                if (di.CollectionPtID != AllEntities.SYS_MileStones[i].StationID) continue;

                // This sets smStatus on the SYS_MileStone, while StartGame sets eStatus on its
                // obj, so the two flags are kept apart.
                AllEntities.SYS_MileStones[i].smStatus = MileStoneStatus.Inactive;

                return;
            }
        }
        

        /// <summary>
        /// 开始比赛 GAME
        /// </summary>
        public static void StartGame()
        {
            try
            {
                // StartGame uses only the startup task. A task loaded through Edit_LoadTask into
                // EditTask does not change what is played.
                if (OriginTask == null)
                {
                    LanHelp.Show("Task isn't loaded！", "任务没有装载！");
                    return;
                }

                ///新的Game Task 保存
                GameTask = OriginTask.Clone();
                // Only the first center is moved to the robot position. Any other centers keep the
                // positions from the file.
                GameTask.CenterPos[0] = AllEntities.Virtual_Blue.Position; //只有起始中心设定为机器位置.

                /// DualCenter 任务模式
                foreach (DeliveryItem d in GameTask.AllItems)
                {
                    // Every item starts again from None. bReadyAtStart makes all items available
                    // at time 0, and bNoDeadLine clears every duration.
                    d.CurStatus = DeliveryItemStatus.None;
                    if (GameTask.bReadyAtStart) d.StartTime = 0;
                    if (GameTask.bNoDeadLine) d.Duration = 0;
                }
                GameTask.UpdateCenter(0); //更新为最近的中心

                // Centers start Inactive and all other stations start Working, before the loading
                // type below changes anything.
                foreach (SYS_MileStone ms in AllEntities.SYS_MileStones)
                {
                    if (ms.CenterID >= 0) 
                        ms.obj.eStatus = MileStoneStatus.Inactive;
                    else 
                        ms.obj.eStatus = MileStoneStatus.Working;
                }

                // The file's items are dropped here, and each non-center station gets one bag:
                // CenterID 0, already OnTheCar, no start time or deadline, and a score of 20.
                // Example: three stations give three bags, and each of those stations gets an
                // Inactive smStatus.
                if (GameTask.loadingType == LoadingType.LoadAllOneTime)
                {
                    GameTask.AllItems.Clear();
                    foreach (SYS_MileStone ms in AllEntities.SYS_MileStones)
                    {
                        if (ms.CenterID >= 0) continue;
                        DeliveryItem bag = new DeliveryItem();
                        bag.CenterID = 0;
                        bag.CurStatus = DeliveryItemStatus.OnTheCar;
                        bag.Duration = 0;
                        bag.StartTime = 0;
                        bag.CollectionPtID = ms.StationID;
                        bag.ItemScore = 20;
                        UpdateMileStoneStatus_BasedOnDI(bag);

                        GameTask.AllItems.Add(bag);
                    }
                }
                else if ( GameTask.loadingType == LoadingType.LoadOnOrder )
                {
                    // With any other loading type, the items stay as they were reset above.
                    GameTask.LoadToCarInOrder(0);
                }

            }
            catch (Exception e)
            {
                // After an exception, GameTask can be left partly set up, because it was assigned
                // before the step that failed.
                LanHelp.Show("Error in Starting Game : " + e, "无法开始比赛：" + e);
            }

        }

        /// <summary>
        /// 应用程序启动时， 装载任务
        /// </summary>
        /// <param name="TaskFile"></param>
        public static void AppStart_LoadTask(string TaskFile)
        {
            try
            {
                //Load Task
                if (!File.Exists(TaskFile))
                {
                    LanHelp.Show("No Task File.", "任务文件不存在.");
                    return;
                }

                OriginTask = (DeliveryTask)Archive.LoadObj(TaskFile, typeof(DeliveryTask), Archive.GetMap());
                // A task with null or empty AllItems counts as a load failure: it is not kept, so
                // StartGame reports no task, and EditTask is then not updated.
                if (OriginTask == null || OriginTask.AllItems == null || OriginTask.AllItems.Count < 1)
                {
                    // When the load fails, EditTask is not changed and keeps any earlier value.
                    OriginTask = null;
                    LanHelp.Show("Error in Loading Task.", "装载任务错误.");
                    return;
                }
                // EditTask is assigned only after the task passes the check above.
                EditTask = OriginTask.Clone();   //任务编辑框相匹配的 Task

            }
            catch (Exception e)
            {
                LanHelp.Show("Error in Loading Task : " + e, "装载任务错误：" + e);
            }
        }

        public static DeliveryTask GetOriginTask()
        {
            // This needs a loaded task; while OriginTask is null it throws a
            // NullReferenceException.
            return OriginTask.Clone();
        }

        /// <summary>
        /// 装载配置脚本
        /// </summary>
        /// <returns></returns>
        public static bool Edit_LoadTask()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = CSF.Get(CSFolder.AssembyDir);
                ofd.Filter = "Load Task(*.tsk)|*.tsk|All Files|*.*";
                ofd.RestoreDirectory = true;
                ofd.Multiselect = false;
                ofd.FilterIndex = 1;
                if (ofd.ShowDialog() != DialogResult.OK)
                    return false;
                string fn = ofd.FileName;

                DeliveryTask t = (DeliveryTask)Archive.LoadObj(fn, typeof(DeliveryTask), Archive.GetMap());
                // This is the same validity rule as at startup. A rejected file leaves the
                // previous EditTask in place.
                if (t == null || t.AllItems == null || t.AllItems.Count < 1)
                {
                    LanHelp.Show("Error in Loading Task.", "装载任务错误.");
                    return false;
                }
                // Only EditTask is replaced; OriginTask and GameTask keep their current values.
                EditTask = t;

                return true;
            }
            catch (Exception e)
            {
                LanHelp.Show("Error in Loading Task : " + e, "装载任务错误：" + e);
                return false;
            }
        }

        /// <summary>
        /// Save .tsk file
        /// </summary>
        /// <returns></returns>
        public static bool Edit_SaveTask()
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.AddExtension = true;
                sfd.Filter = "Save Task(*.tsk)|*.tsk|All Files|*.*";
                sfd.Title = "Save CoSpace Auto-delivery Task";
                sfd.RestoreDirectory = true;
                sfd.AddExtension = true;
                sfd.FileName = "task1.tsk";
                sfd.InitialDirectory = sfd.InitialDirectory = CSF.Get(CSFolder.LocalAppData);

                // Cancelling the dialog returns true, the same as a successful save. False comes
                // only from SaveObj or from an exception.
                if (sfd.ShowDialog() != DialogResult.OK)
                    return true;

                // If EditTask is null, EditTask.GetType() throws, and the catch below reports the
                // error and returns false.
                return Archive.SaveObj(EditTask, EditTask.GetType(), sfd.FileName, Archive.GetMap());

            }
            catch (Exception e)
            {
                LanHelp.Show("Error in Saving Task : " + e, "保存任务错误：" + e);
                return false;
            }
        }

        /// <summary>
        /// 只有在Package装载模式时，才需要显示Packages 到车上的信息
        /// </summary>
        /// <returns></returns>
        public static bool NeedShowPackageInfo()
        {
            // The result is true only while a game exists and its loading type is not
            // LoadAllOneTime.
            if (GameTask == null) //没有任务
                return false;
            if (GameTask.loadingType == LoadingType.LoadAllOneTime) //都装载的模式
                return false;

            return true;
        }

        /// <summary>
        /// The buffer holds six pairs of collection station ID and urgency level. The same static
        /// array is returned on every call, so an array from an earlier call is overwritten.
        /// </summary>
        static int[] CurPackagesOnCar = new int[2 * 6]; //最大的可能是中心到车上的Package 数量
        public static int[] GetCurrentItemsOnCar()
        {
            //格式转换
            for (int i = 0; i < CurPackagesOnCar.Length; i++) CurPackagesOnCar[i] = -1;

            //Check DeliveryTask GameTask
            int k = -1;
            for (int i = 0; i < GameTask.AllItems.Count; i++)
            {
                // k is the index of the last filled pair, so the scan stops after six packages.
                // Example: packages on the car for station 4 with urgency 2 and station 7 with
                // urgency 1 give [4,2,7,1,-1,...], with -1 in every unused slot.
                if (k >= 5)  //只有这么多位置
                    break;

                DeliveryItem di = GameTask.AllItems[i];
                if (di.CurStatus == DeliveryItemStatus.OnTheCar)
                {
                    k++;
                    CurPackagesOnCar[k * 2 + 0] = di.CollectionPtID;
                    CurPackagesOnCar[k * 2 + 1] = di.UrgencyLevel;
                }
            }

            return CurPackagesOnCar;
        }
    }
}
