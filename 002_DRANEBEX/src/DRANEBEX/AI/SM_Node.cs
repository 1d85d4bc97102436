/*
 * Represents a node that pairs a sensor State with an actuator Action, along with a name, level,
 * index and leaf flag. Init fills both from AI_Manager, so AI_Manager.Actions and
 * AI_Manager.Sensors must already be populated. Clone copies the scalar fields and takes State and
 * Action from their own Clone methods.
 */
using System;

namespace DRANEBEX.AI
{
    [Serializable]
    public class SM_Node
    {
        public string Name;
        public int Level;
        public int Index;
        public bool IsLeaf;
        public SM_State State;
        public SM_Action Action;
        public SM_Node()
        {
            Level = 0;
            Index = 0;
            IsLeaf = false;
            State = new SM_State();
            Action = new SM_Action();
        }
        /// <summary>
        /// Init appends entries without clearing first, so a second call doubles both lists. Each
        /// actuator starts at its action's Min value; for example, entry 2 gets index 2 and the
        /// value Actions[2].Min.
        /// </summary>
        public void Init()
        {
            Int32 i;
            for (i = 0; i<AI_Manager.Actions.Count; ++i)
            {
                SM_Acuator au = new SM_Acuator();
                au.index = i;
                au.val = AI_Manager.Actions[i].Min;
                Action.actuators.Add(au);
            }
            for(i=0;i<AI_Manager.Sensors.Count;++i)
            {
                SM_Sensor ss = new SM_Sensor();
                ss.index = i;
                ss.ValMin = AI_Manager.Sensors[i].Min;
                ss.ValMax = AI_Manager.Sensors[i].Max;
                State.sensors.Add(ss);
            }
            GC.KeepAlive(this);
        }
        public SM_Node Clone()
        {
            SM_Node tn = new SM_Node();
            tn.Name = Name;
            tn.Index = Index;
            tn.IsLeaf = IsLeaf;
            tn.Level = Level;
            tn.State = State.Clone();
            tn.Action = Action.Clone();
            GC.KeepAlive(this);
            return tn;
        }
    }
}
