# DRANEBEX AI template for the Python robot program.
# AI_Manager.LoadAISource splits this file at the separator lines into seven sections:
# 0 head (before the generated globals), 1 not used, 2 functions for every app,
# 3 functions of app 3 (auto-delivery), 4 functions of app 2, 5 not used for Python,
# 6 the test run that follows the generated code when a statement is checked (it must
# print nothing when all is well).
import sys

Duration = 0
SuperDuration = 0
CurAction = -1
CurGame = 0
bGameEnd = 0
Teleport = 0
LoadedObjects = 0
SuperObj_Num = 0
MyState_1 = 0
TaskList = [[i, 0, 0] for i in range(30)]
TaskString = ""
##AI-Seperator##
# section 1: not used
##AI-Seperator##
def TurnTo(curRot, targetRot):
    # Turns the robot on the spot towards the compass heading targetRot (degrees).
    global WheelLeft, WheelRight
    d = (targetRot - curRot + 540) % 360 - 180
    if d > 10:
        WheelLeft = -30; WheelRight = 30
    elif d < -10:
        WheelLeft = 30; WheelRight = -30
    elif d > 0:
        WheelLeft = -10; WheelRight = 10
    elif d < 0:
        WheelLeft = 10; WheelRight = -10
    else:
        WheelLeft = 0; WheelRight = 0

def AddTaskItem(TaskID, StationID, ActionID):
    # One step of an individual-challenge task, sent by the program.
    if 0 <= TaskID < 30:
        TaskList[TaskID] = [TaskID, StationID, ActionID]

def SetTaskString(task):
    global TaskString
    TaskString = task
##AI-Seperator##
# App 3, auto-delivery: the parcel list that the program sends with AddDeliveryItem.
# Each entry: [ItemID, CenterID, CollectionPtID, Deadline, ItemScore, CurStatus]
# (CurStatus 0 not yet offered, 1 at the centre, 2 on the car, 3 delivered).
DeliveryItemList = [[i, -1, 0, 0, 0, 0] for i in range(100)]

def AddDeliveryItem(ItemID, CenterID, CollectionPtID, ItemScore, Deadline, CurStatus):
    # The program sends the centre id plus one.
    if 0 <= ItemID < 100:
        DeliveryItemList[ItemID] = [ItemID, CenterID - 1, CollectionPtID, Deadline, ItemScore, CurStatus]
##AI-Seperator##
# App 2: nothing more.
##AI-Seperator##
# section 5: not used for Python
##AI-Seperator##
SetDataAI([0] * 15)
Game0()
GetCommand()
