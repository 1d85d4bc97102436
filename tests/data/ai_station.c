/* A small robot AI with the exports the AI console calls: it drives straight ahead until it is at a
   station (StnDist, AI_IN[13], in cm; not in its first 15 frames, which may still show where the last
   game left the robot), stops there with LED 1 for about 2.6 s (the game loads or
   delivers when the robot moves on after a stop of more than 72 frames), backs off and stays. */
#include <stdio.h>
int CurGame = 0, StnID, StnDist, Ticks, Phase, WheelLeft, WheelRight, LED_1, MyState;
char* GetTeamName() { return "Station Team"; }
char info[100];
char* GetDebugInfo() { sprintf(info, "Phase=%d;StnID=%d;StnDist=%d;", Phase, StnID, StnDist); return info; }
void SetGameID(int GameID) { CurGame = GameID; }
void SetDataAI(volatile int* packet, volatile int* AI_IN) { StnID = AI_IN[12]; StnDist = AI_IN[13]; }
void GetCommand(int* AI_OUT) { AI_OUT[0] = WheelLeft; AI_OUT[1] = WheelRight; AI_OUT[2] = LED_1; AI_OUT[3] = MyState; }
void AILoop()
{
    if (Phase == 0 && ++Ticks > 15 && StnDist < 8) { Phase = 1; Ticks = 0; }
    if (Phase == 1 && ++Ticks > 100) { Phase = 2; Ticks = 0; }
    if (Phase == 2 && ++Ticks > 10) Phase = 3;
    if (Phase == 0) { WheelLeft = 100; WheelRight = 100; LED_1 = 0; }
    else if (Phase == 1) { WheelLeft = 0; WheelRight = 0; LED_1 = 1; }
    else if (Phase == 2) { WheelLeft = -20; WheelRight = -20; LED_1 = 0; }
    else { WheelLeft = 0; WheelRight = 0; LED_1 = 0; }
}
