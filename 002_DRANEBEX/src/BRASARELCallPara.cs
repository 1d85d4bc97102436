/// <summary>
/// Bundles a RegInfo with three strings, stored unchanged by the constructor in FN1, FT1 and FT2.
/// </summary>
public class BRASARELCallPara
{
    public RegInfo regInfo;
    public string FN1;
    public string FT1;
    public string FT2;

    public BRASARELCallPara(RegInfo info, string File1, string File2, string File3)
    {
        regInfo = info;
        FN1 = File1;
        FT1 = File2;
        FT2 = File3;
    }
}
