/// <summary>
/// Holds two public string fields, server_time and deadline, which stay null until assigned.
/// </summary>
public class CLResponse
{
    public string server_time;
    public string deadline;

    public CLResponse()
    {
    }
}
