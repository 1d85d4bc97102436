// Wired referee gate, Q1 board (template WIRE_RFB_Q1_V1.cz of RefereeBox_WireUpload_Form).
// The uploader puts two lines in front of this file:
//   char AI_MyID[6] = {'1','2','3','4','5','6'};   the gate's ID (CID of its USB port)
//   char st_end = 'S';                              'S' start gate, 'E' end gate
// The gate reports "ID:<id>;G:<S|E>;D:<cm>;" ten times a second on its serial port and lights
// its LED while something stands closer than 20 cm; "CMD:RESET;" clears the LED.
#include <Arduino.h>
// Built with the library folder Q1_RBLib (the uploader sets it for this board).

#define TRIG_PIN 3
#define ECHO_PIN 2

static char cmd_line[32];
static unsigned char cmd_pos = 0;

static int ReadDistance()
{
    digitalWrite(TRIG_PIN, LOW);
    delayMicroseconds(2);
    digitalWrite(TRIG_PIN, HIGH);
    delayMicroseconds(10);
    digitalWrite(TRIG_PIN, LOW);
    unsigned long us = pulseIn(ECHO_PIN, HIGH, 30000);
    if (us == 0) return 400;
    return (int)(us / 58);
}

static void Report(int cm)
{
    Serial.print("ID:");
    for (int i = 0; i < 6; i++) Serial.print(AI_MyID[i]);
    Serial.print(";G:");
    Serial.print(st_end);
    Serial.print(";D:");
    Serial.print(cm);
    Serial.print(";\r\n");
}

static void ReadCommand()
{
    while (Serial.available() > 0)
    {
        char c = Serial.read();
        if (c == '\n' || c == '\r')
        {
            cmd_line[cmd_pos] = 0;
            if (strstr(cmd_line, "CMD:RESET;") != 0) digitalWrite(LED_BUILTIN, LOW);
            cmd_pos = 0;
        }
        else if (cmd_pos < sizeof(cmd_line) - 1)
        {
            cmd_line[cmd_pos++] = c;
        }
    }
}

void setup()
{
    Serial.begin(115200);
    pinMode(TRIG_PIN, OUTPUT);
    pinMode(ECHO_PIN, INPUT);
    pinMode(LED_BUILTIN, OUTPUT);
}

void loop()
{
    ReadCommand();
    int cm = ReadDistance();
    if (cm < 20) digitalWrite(LED_BUILTIN, HIGH);
    Report(cm);
    delay(100);
}
