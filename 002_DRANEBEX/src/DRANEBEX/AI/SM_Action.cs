/*
 * Describes one action of the state machine: a list of actuators plus its name, advanced text,
 * exit state, type, state action, duration and key action, with a Clone method that deep-copies
 * the actuator list.
 */
using System;
using System.Collections.Generic;

using BRASAREL;

namespace DRANEBEX.AI
{
    [Serializable]
    public class SM_Action
    {
        [System.Xml.Serialization.XmlArray("Actions")]
        [System.Xml.Serialization.XmlArrayItem("Action", typeof(SM_Acuator))]
        public List<SM_Acuator> actuators;

        public string Name;
        public string Adv_Action;
        public string ExitState;
        public ACTION_TYPE type;
        public string State_Action;
        public int Duration;
        public TribotKeyAction KeyAction;

        /// <summary>
        /// Starts with an empty actuator list, the Default type, empty advanced and state text,
        /// zero duration and no key action. Name and ExitState stay null.
        /// </summary>
        public SM_Action()
        {
            this.actuators = new List<SM_Acuator>();
            this.type = ACTION_TYPE.Default;
            Adv_Action = "";
            State_Action = "";
            Duration = 0;
            KeyAction = TribotKeyAction.None;
        }
        /// <summary>
        /// Falls back to the type name when Name is null, so unnamed actions still print as
        /// something readable.
        /// </summary>
        public override string ToString()
        {
            if (Name == null)
            {
                return base.ToString();
            }
            return Name;
        }

        /// <summary>
        /// Copies each scalar and string field directly; strings are immutable, so sharing them is
        /// harmless. Each actuator is copied through its own Clone, so changing the copy's actuator
        /// list does not affect this action.
        /// </summary>
        public SM_Action Clone()
        {
            SM_Action newAction = new SM_Action();
            newAction.Adv_Action = Adv_Action;
            newAction.State_Action = State_Action;
            newAction.Duration = Duration;
            newAction.ExitState = ExitState;
            newAction.KeyAction = KeyAction;
            newAction.Name = Name;
            newAction.type = type;

            for (int j = 0; j < actuators.Count; j++)
            {
                newAction.actuators.Add(actuators[j].Clone());
            }
            return newAction;
        }

    }
}
