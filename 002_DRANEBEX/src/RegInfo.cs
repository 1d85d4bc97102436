/*
 * Public-field record of registration values: long timestamps, product key, state, email, machine
 * description and platform strings.
 */
using System;

public class RegInfo
{
    public long RG_LastUse;
    public long RG_Deadline;
    public string RG_PCInfo;
    public string RG_ProductKey;
    public int RG_ProductState;
    public long RG_LastAuthentication;
    public long RG_FirstUse;
    public long CL_LastAuthentication;
    public string RG_Email;
    public long RG_FirstRemindedTime;
    public long RG_LastRemindedTime;
    public string RG_Platform;

    public RegInfo()
    {
        // RG_LastUse starts at the current local time in 100-nanosecond DateTime ticks, and every
        // other long field starts at 0.
        RG_LastUse = DateTime.Now.Ticks;
        RG_Deadline = 0L;
        RG_PCInfo = "PC";
        RG_ProductKey = "00";
        RG_ProductState = 0;
        RG_LastAuthentication = 0L;
        RG_FirstUse = 0L;
        CL_LastAuthentication = 0L;
        RG_Email = "";
        RG_FirstRemindedTime = 0L;
        RG_LastRemindedTime = 0L;
        RG_Platform = "NULL";
    }
}
