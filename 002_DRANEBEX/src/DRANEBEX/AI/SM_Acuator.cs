/*
 * Holds one actuator setting, a value and the position of its action in AI_Manager.Actions; Clone
 * returns a field-by-field copy.
 */
using System;

namespace DRANEBEX.AI
{
    [Serializable]
   public class SM_Acuator
    {
        public int val;
        public int index;
        public SM_Acuator Clone()
        {
            SM_Acuator acuator = new SM_Acuator();
            acuator.val = val;
            acuator.index = index;
            return acuator;
        }
        public SM_Acuator()
        {
            val = 0;
            index = 0;
        }
    }
}
