namespace CS.NorleFen
{
    /// <summary>
    /// State of the game clock, kept in GameInfo.game_state.
    /// </summary>
    public enum GameState
    {
        Ready,
        Play,
        Pause,
        GameEnd
    }

    /// <summary>
    /// Where a delivery item is. The value is sent to the AI as an int (GameControl), so the order
    /// follows the item's life: not yet offered, waiting at the center, on the car, delivered.
    /// </summary>
    public enum DeliveryItemStatus
    {
        None = 0,
        AtCenter = 1,
        OnTheCar = 2,
        AtStation = 3
    }

    /// <summary>
    /// How the car is loaded in a delivery task (DeliveryTask.loadingType): everything at the
    /// start, in the order of the list, or on the robot's request.
    /// </summary>
    public enum LoadingType
    {
        LoadAllOneTime = 0,
        LoadOnOrder = 1,
        LoadOnRequest = 2
    }
}
