/* DRANEBEX AI template for the C robot program.
   AI_Manager.LoadAISource splits this file at the separator lines into seven sections:
   0 head (before the generated globals), 1 not used, 2 functions for every app,
   3 functions of app 3 (auto-delivery), 4 functions of app 2, 5 super-team part of app 2,
   6 not used for C. The generator puts the robot's pins and the user's variables between
   the head and the functions, then GameStart, AILoopStart, the exported functions and the
   games. Globals are declared without initial values: the generated code sets them. */
#include <stdio.h>
#include <string.h>
#include <stdlib.h>
#include <stdbool.h>
#ifdef _WIN32
#define DLL_EXPORT __declspec(dllexport)
#else
#define DLL_EXPORT
#endif

typedef struct
{
    int TaskID;
    int StationID;
    int ActionID;
} TaskItem;

TaskItem TaskList[30];
char TaskString[256];

int Duration;
int SuperDuration;
int CurAction;
int CurGame;
int bGameEnd;
int Teleport;
int LoadedObjects;
//AI - Seperator//
/* section 1: not used */
//AI - Seperator//
/* Turns the robot on the spot towards the compass heading target (degrees). */
void TurnTo(int curRot, int targetRot)
{
    int d = (targetRot - curRot + 540) % 360 - 180;
    if (d > 10) { WheelLeft = -30; WheelRight = 30; }
    else if (d < -10) { WheelLeft = 30; WheelRight = -30; }
    else if (d > 0) { WheelLeft = -10; WheelRight = 10; }
    else if (d < 0) { WheelLeft = 10; WheelRight = -10; }
    else { WheelLeft = 0; WheelRight = 0; }
}

/* One step of an individual-challenge task, sent by the program. */
DLL_EXPORT void AddTaskItem(int TaskID, int StationID, int ActionID)
{
    if (TaskID < 0 || TaskID >= 30) return;
    TaskList[TaskID].TaskID = TaskID;
    TaskList[TaskID].StationID = StationID;
    TaskList[TaskID].ActionID = ActionID;
}

DLL_EXPORT void SetTaskString(char* task)
{
    if (task == NULL) return;
    strncpy(TaskString, task, sizeof(TaskString) - 1);
    TaskString[sizeof(TaskString) - 1] = 0;
}
//AI - Seperator//
/* App 3, auto-delivery: the parcel list that the program sends with AddDeliveryItem. */
typedef struct
{
    int ItemID;
    int CenterID;
    int CollectionPtID;
    int Deadline;
    int ItemScore;
    int CurStatus;   /* 0 not yet offered, 1 at the centre, 2 on the car, 3 delivered */
} DeliveryItem;

DeliveryItem DeliveryItemList[100];

/* The program sends the centre id plus one. */
DLL_EXPORT void AddDeliveryItem(int ItemID, int CenterID, int CollectionPtID, int ItemScore, int Deadline, int CurStatus)
{
    if (ItemID < 0 || ItemID >= 100) return;
    DeliveryItemList[ItemID].ItemID = ItemID;
    DeliveryItemList[ItemID].CenterID = CenterID - 1;
    DeliveryItemList[ItemID].CollectionPtID = CollectionPtID;
    DeliveryItemList[ItemID].ItemScore = ItemScore;
    DeliveryItemList[ItemID].Deadline = Deadline;
    DeliveryItemList[ItemID].CurStatus = CurStatus;
}
//AI - Seperator//
/* App 2: objects taken by the super team. */
int SuperObj_Num;
//AI - Seperator//
/* App 2, super team: nothing more. */
//AI - Seperator//
/* section 6: not used for C */
