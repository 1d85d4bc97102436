/*
 * Describes one state as per-sensor value ranges plus free advanced text, and turns it into a
 * condition string. GenerateStateString produces a C-style expression in parentheses, and
 * Py_GenerateStateString produces a Python-style one ending in a colon. Both compare each sensor
 * range with the bounds in AI_Manager.Sensors at the same index, and both rewrite the AndOr field
 * as a side effect. Init fills sensors with full ranges, so a fresh state produces no sensor
 * clauses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRASAREL;

namespace DRANEBEX.AI
{
    [Serializable]
    public class SM_State
    {
        [System.Xml.Serialization.XmlArray("Sensores Ranage")]
        [System.Xml.Serialization.XmlArrayItem("Sennsor", typeof(SM_Sensor))]
        public List<SM_Sensor> sensors;
        public string Name;
        public string Adv_State;
        public string AndOr;

        /// <summary>
        /// AndOr defaults to "&amp;&amp;", so advanced text is joined to sensor clauses with a
        /// logical and unless it is changed.
        /// </summary>
        public SM_State()
        {
            this.sensors = new List<SM_Sensor>();
            this.Adv_State = "";
            this.AndOr = "&&";
        }
        /// <summary>
        /// Adds one sensor entry per AI_Manager sensor, with index i and that sensor's full Min and
        /// Max range, so sensors[i] lines up with AI_Manager.Sensors[i]. Calling it again appends a
        /// second set of entries.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < AI_Manager.Sensors.Count; i++)
            {
                SM_Sensor sm = new SM_Sensor();
                sm.index = i;
                sm.ValMin = AI_Manager.Sensors[i].Min;
                sm.ValMax = AI_Manager.Sensors[i].Max;
                sensors.Add(sm);
            }
        }

        /// <summary>
        /// Emits one clause per sensor whose range is narrower than its full bounds, joined by "
        /// &amp;&amp; ", then adds Adv_State. For example, with a sensor named Dist whose bounds
        /// are 0 to 100, a range of 20 to 80 gives "(Dist&gt;=20 &amp;&amp; Dist&lt;=80)", and a
        /// range of 20 to 100 gives "(Dist&gt;=20)". isReal chooses "1" or "true" when nothing else
        /// would fill the parentheses.
        /// </summary>
        public string GenerateStateString(bool isReal)
        {
            string s = null;
            try
            {
                s = "(";
                bool isAddAnd = false;
                foreach (SM_Sensor sensor in sensors)
                {
                    ParameterDesp param = AI_Manager.Sensors[sensor.index];
                    // Sensors left at their full range add nothing, so a state with no narrowed
                    // sensors and no advanced text gives "(1)" or "(true)".
                    if (sensor.ValMin != param.Min || sensor.ValMax != param.Max)
                    {
                        if (isAddAnd)
                        {
                            s = s + " && ";
                        }
                        else
                        {
                            isAddAnd = true;
                        }

                        int iMax = sensor.ValMax;
                        int iMin = sensor.ValMin;
                        if (iMin != param.Min && iMax != param.Max)
                        {
                            s = s + param.Name + ">=" + iMin + " && " + param.Name + "<=" + iMax;
                        }
                        else if (iMin != param.Min)
                        {
                            s = s + param.Name + ">=" + iMin;
                        }
                        else if (iMax != param.Max)
                        {
                            s = s + param.Name + "<=" + iMax;
                        }
                    }
                }
                // Rewrites the AndOr field itself, so the change persists after this call. For
                // example, "and" becomes " && ".
                if (AndOr != null && AndOr.Length > 0)
                {
                    string t = AndOr.Replace("and", " && ");
                    AndOr = t;
                    AndOr = t.Replace("or", " || ");
                }
                // When no joiner is set but advanced text exists, a logical and is used by
                // default.
                if (AndOr == null || AndOr.Length == 0)
                {
                    if (Adv_State != null && Adv_State.Length > 0)
                    {
                        AndOr = " && ";
                    }
                }

                string state = Adv_State;
                string strAdv = state;
                if (isAddAnd)
                {
                    if (state != null)
                    {
                        // Semicolons are stripped so statement-style text fits inside an
                        // expression; text of one character or less after stripping is dropped.
                        strAdv = strAdv.Replace(";", "");
                        if (strAdv.Length > 1)
                            s = s + AndOr + "(" + strAdv + ")";
                    }
                }
                else
                {
                    if (strAdv == null)
                    {
                        if (isReal)
                        {
                            s = s + "1";
                        }
                        else
                        {
                            s = s + "true";
                        }

                    }

                    else
                    {
                        strAdv = strAdv.Replace(";", "");
                        if (strAdv.Length > 1)
                            s = s + strAdv;
                        else
                        {
                            if (isReal)
                            {
                                s = s + "1";
                            }
                            else
                            {
                                s = s + "true";
                            }
                        }
                    }
                }
                s = s + ")";
            }
            catch (Exception e)
            {
                Archive.Log(e.Message);
                return "";
            }
            return s;
        }

        /// <summary>
        /// Python-style counterpart of GenerateStateString: it starts with a space, joins clauses
        /// with " and ", ends with ":", and always uses "1" as the fallback.
        /// </summary>
        public string Py_GenerateStateString()
        {
            string s = null;
            try
            {
                s = " ";
                bool isAddAnd = false;
                foreach (SM_Sensor sensor in sensors)
                {
                    ParameterDesp param = AI_Manager.Sensors[sensor.index];

                    if (sensor.ValMin != param.Min || sensor.ValMax != param.Max)
                    {
                        if (isAddAnd)
                        {
                            s = s + " and ";
                        }
                        else
                        {
                            isAddAnd = true;
                        }
                        int iMax = sensor.ValMax;
                        int iMin = sensor.ValMin;
                        if (iMin != param.Min && iMax != param.Max)
                        {
                            s = s + param.Name + ">=" + iMin + " and " + param.Name + "<=" + iMax;
                        }
                        else if (iMin != param.Min)
                        {
                            s = s + param.Name + ">=" + iMin;
                        }
                        else if (iMax != param.Max)
                        {
                            s = s + param.Name + "<=" + iMax;
                        }
                    }
                }
                // Converts the AndOr field in place from "&&" and "||" to " and " and " or ", so a
                // later GenerateStateString call sees the converted value.
                if (AndOr != null && AndOr.Length > 0)
                {
                    string t = AndOr.Replace("&&", " and ");
                    AndOr = t;
                    AndOr = t.Replace("||", " or ");
                }

                if (AndOr == null || AndOr.Length == 0)
                {
                    if (Adv_State != null && Adv_State.Length > 0)
                    {
                        AndOr = " and ";
                    }
                }
                string state = Adv_State;
                string joiner = AndOr;
                if( state != null )
                { 
                    if (state.Length > 6)
                    {
                        if (state.Substring(0, 4).Equals("/*LO"))
                        {
                            int minLoaded = state[4] - 48;
                            int maxLoaded = state[5] - 48;                            
                           
                            state = "( LoadedObjects >= " + minLoaded + " and LoadedObjects <= " + maxLoaded + ")";
                            // The local joiner is set for this case only, so the AndOr field is
                            // not changed by it.
                            joiner = " and ";
                        }
                    }
                }
                if (isAddAnd)
                {
                    if (state != null)
                    {
                        state = state.Replace(";", "");
                        if (state.Length > 1)
                            s = s + joiner + "(" + state + ")";
                    }
                }
                else
                {
                    // With no sensor clauses and no advanced text, the result is " 1:".
                    if (state == null)
                    {
                        s = s + "1";

                    }

                    else
                    {
                        state = state.Replace(";", "");
                        if (state.Length > 1)
                            s = s + state;
                        else
                            s = s + "1";
                    }
                }
                s = s + ":";
            }
            catch (Exception e)
            {
                Archive.Log(e.Message);
                return "";
            }
            return s;
        }

        public override string ToString()
        {
            if (Name == null)
            {
                return base.ToString();
            }
            return Name;
        }

        /// <summary>
        /// Copies the name, advanced text and joiner, and clones each sensor entry, so the copy's
        /// ranges can be edited independently.
        /// </summary>
        public SM_State Clone()
        {
            SM_State newState = new SM_State();
            newState.Name = Name;
            newState.Adv_State = Adv_State;
            newState.AndOr = AndOr;
            for (int j = 0; j < sensors.Count; j++)
            {
                newState.sensors.Add(sensors[j].Clone());
            }
            return newState;
        }
    }
}
