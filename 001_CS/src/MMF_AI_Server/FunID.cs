/*
 * Assigns a fixed int code to each function identifier, grouped into general, image, data,
 * logistics and log sections; the explicit values run without gaps from 0 to 22.
 */
namespace MMF_AI_Server
{
    public enum FunID : int
    {
        None = 0,
        #region general functions
        LoadAI = 1,
        UnLoadAI = 2,
        SetGameID = 3,
        SetTeamID = 4,
        GetGameID = 5,
        GetDebugInfo = 6,
        GetCurAction = 7,
        IsGameEnd = 8,
        SetSensorDataAndAILoop = 9,
        GetActuatorCommand = 10,
        GetSuperObj = 11,
        SetSuperObj = 12,
        GetTeleport = 13,
        #endregion

        #region Image Functions

        ImageProcess = 14,
        #endregion

        #region SDT functions

        DataProcess_ZALDEREN = 15,

        #endregion

        #region Logistics functions

        GetMySMS = 16,

        #endregion

        #region mes log functions

        UpdateRobInfo = 17,
        UpdateObjectInfo = 18,
        AddDeliveryItem = 19,
        RequestItems = 20,

        SetTaskString = 21,
        AddTaskItem = 22,

        #endregion

        /// <summary>
        /// Gets 23 implicitly, one past the last explicit code, so it marks the end of the range.
        /// </summary>
        CMD_END

    }
}
