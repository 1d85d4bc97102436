/*
 * Holds the ValMin to ValMax range of one sensor and its position in AI_Manager.Sensors, as filled
 * by SM_Node.Init; Clone returns a field-by-field copy.
 */
using System;

namespace DRANEBEX.AI
{
    [Serializable]
    public class SM_Sensor
    {
        public int ValMin;
        public int ValMax;
        public int index;

        public SM_Sensor Clone()
        {
           SM_Sensor sensor= new SM_Sensor();
           sensor.ValMin = ValMin;
           sensor.ValMax = ValMax;
           sensor.index = index;
            return sensor;
        }
        public SM_Sensor()
        {
            ValMin = 0;
            ValMax = 0;
            index = 0;
        }
    }
}
