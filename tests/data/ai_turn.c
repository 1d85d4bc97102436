/* A small robot AI with the exports the AI console calls: it turns away from an obstacle ahead. */
#include <stdio.h>
int CurGame = 0, US_Front, WheelLeft, WheelRight, LED_1, MyState;
char* GetTeamName() { return "Test C Team"; }
char info[100];
char* GetDebugInfo() { sprintf(info, "US_Front=%d;", US_Front); return info; }
void SetGameID(int GameID) { CurGame = GameID; }
void SetDataAI(volatile int* packet, volatile int* AI_IN) { US_Front = AI_IN[0]; packet[0] = US_Front; }
void GetCommand(int* AI_OUT) { AI_OUT[0] = WheelLeft; AI_OUT[1] = WheelRight; AI_OUT[2] = LED_1; AI_OUT[3] = MyState; }
void AILoop() { if (US_Front < 20) { WheelLeft = -3; WheelRight = 3; } else { WheelLeft = 5; WheelRight = 5; } }
