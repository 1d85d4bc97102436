using System;

namespace DRANEBEX.AI.Robot_Manager
{
    /// <summary>
    /// The pins of the auto-delivery robot. The input pins follow the editor's condition rows
    /// (and the 16 sensor values the virtual robot sends, MyState last); the output pins follow
    /// its action controls (left wheel, right wheel, LED, state) and the robot's command order.
    /// MyState is read and written, so it is an input pin and an in/out output pin.
    /// </summary>
    public static class RobotInterfaceHelp
    {
        public static MotherBoard_Interface GetMBInterface_AutoDeliveryBot()
        {
            MotherBoard_Interface mbi = new MotherBoard_Interface();
            mbi.InputPins.Add(new ParameterDesp("US_Front", "Front ultrasonic distance (cm)", InOut.In, VariableType.Int16, 0, 255, 0));
            mbi.InputPins.Add(new ParameterDesp("US_Left", "Left ultrasonic distance (cm)", InOut.In, VariableType.Int16, 0, 255, 1));
            mbi.InputPins.Add(new ParameterDesp("US_Right", "Right ultrasonic distance (cm)", InOut.In, VariableType.Int16, 0, 255, 2));
            mbi.InputPins.Add(new ParameterDesp("PositionX", "Position X", InOut.In, VariableType.Int16, 0, 1999, 3));
            mbi.InputPins.Add(new ParameterDesp("PositionY", "Position Y", InOut.In, VariableType.Int16, 0, 1999, 4));
            mbi.InputPins.Add(new ParameterDesp("Compass", "Rotation (degree)", InOut.In, VariableType.Int16, 0, 360, 5));
            mbi.InputPins.Add(new ParameterDesp("DeltaAngle", "Angle to the target (degree)", InOut.In, VariableType.Int16, -180, 180, 6));
            mbi.InputPins.Add(new ParameterDesp("DeltaDist", "Distance to the target", InOut.In, VariableType.Int16, 0, 3000, 7));
            mbi.InputPins.Add(new ParameterDesp("NavPtID", "Nearest navigation point", InOut.In, VariableType.Int16, 0, 100, 8));
            mbi.InputPins.Add(new ParameterDesp("NavPtDist", "Distance to the navigation point", InOut.In, VariableType.Int16, 0, 3000, 9));
            mbi.InputPins.Add(new ParameterDesp("CtrID", "Nearest center", InOut.In, VariableType.Int16, 0, 100, 10));
            mbi.InputPins.Add(new ParameterDesp("CtrDist", "Distance to the center", InOut.In, VariableType.Int16, 0, 3000, 11));
            mbi.InputPins.Add(new ParameterDesp("StnID", "Nearest station", InOut.In, VariableType.Int16, 0, 100, 12));
            mbi.InputPins.Add(new ParameterDesp("StnDist", "Distance to the station", InOut.In, VariableType.Int16, 0, 3000, 13));
            mbi.InputPins.Add(new ParameterDesp("Time", "Game time (s)", InOut.In, VariableType.Int16, 0, 100000, 14));
            mbi.InputPins.Add(new ParameterDesp("MyState", "Robot state", InOut.InOut, VariableType.Int16, 0, 100, 15));

            mbi.OutputPins.Add(new ParameterDesp("WheelLeft", "Left wheel speed", InOut.Out, VariableType.Int16, -100, 100, 16));
            mbi.OutputPins.Add(new ParameterDesp("WheelRight", "Right wheel speed", InOut.Out, VariableType.Int16, -100, 100, 17));
            mbi.OutputPins.Add(new ParameterDesp("LED_1", "LED: 0 off, 1 load/unload, 2 on", InOut.Out, VariableType.Int16, 0, 2, 18));
            mbi.OutputPins.Add(new ParameterDesp("MyState", "Robot state", InOut.InOut, VariableType.Int16, 0, 100, 15));
            return mbi;
        }
    }
}
