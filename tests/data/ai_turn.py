# A small robot AI with the functions the AI console calls: it turns away from an obstacle ahead.
US_Front = 0
WheelLeft = WheelRight = 0
def GetTeamName():
    return "Test Py Team"
def SetGameID(GameID):
    pass
def SetDataAI(AI_IN):
    global US_Front
    US_Front = AI_IN[0]
def GetCommand():
    return [WheelLeft, WheelRight, 0, 0]
def AILoop():
    global WheelLeft, WheelRight
    if US_Front < 20:
        WheelLeft, WheelRight = -3, 3
    else:
        WheelLeft, WheelRight = 5, 5
