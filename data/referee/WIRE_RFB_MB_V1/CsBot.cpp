// Wired referee gate, MBot boards (template WIRE_RFB_MB_V1.cz of RefereeBox_WireUpload_Form).
// The uploader puts in front of this file:
//   #define ID "123456"      the gate's ID (CID of its USB port)
//   #define GID "sSt"        "sSt" start gate, "sEd" end gate
//   the shield's includes, HardwareFactory.h and RefereeBoxGate.h (library folder DRANEBEXLib),
//   static LedMatrix mLedMatrix and static UltraSonicModule mUltraSonicModule on the board's ports.
// The gate reports "ID:<id>;G:<gid>;D:<cm>;" ten times a second on its serial port and shows its
// gate on the LED matrix; "CMD:RESET;" shows it again.

static char cmd_line[32];
static unsigned char cmd_pos = 0;

static void ReadCommand()
{
    while (Serial.available() > 0)
    {
        char c = Serial.read();
        if (c == '\n' || c == '\r')
        {
            cmd_line[cmd_pos] = 0;
            if (strstr(cmd_line, "CMD:RESET;") != 0) mLedMatrix.showString(GID);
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
    mLedMatrix.showString(GID);
}

void loop()
{
    ReadCommand();
    int cm = (int)mUltraSonicModule.distanceCm();
    Serial.print("ID:" ID ";G:" GID ";D:");
    Serial.print(cm);
    Serial.print(";\r\n");
    delay(100);
}
