using System;

/// <summary>
/// Client Information Form
/// </summary>
[Serializable]
public class ClientInfoForm
{
    /// <summary>
    /// Defaults to an empty string rather than null, so a new instance can be shown or compared
    /// before a name is set.
    /// </summary>
    private String _ClientName = "";
    /// <summary>
    /// Can, Tin and FleetNbr are plain ints and read as 0 until assigned, so 0 cannot be told apart
    /// from "not set".
    /// </summary>
    private int _Can;

    /// <summary>
    /// Sets or returns Can for client
    /// </summary>
    public int Can
    {
        get { return _Can; }
        set { _Can = value; }
    }

    /// <summary>
    /// Sets or returns Name for client
    /// </summary>
    public String ClientName
    {
        get { return _ClientName; }
        set { _ClientName = value; }
    }

    private int _Tin;
    /// <summary>
    /// Sets or returns Tin for client
    /// </summary>
    public int Tin
    {
        get { return _Tin; }
        set { _Tin = value; }
    }

    private int _FleetNbr;
    /// <summary>
    /// Sets or returns fleet number for client
    /// </summary>
    public int FleetNbr
    {
        get { return _FleetNbr; }
        set { _FleetNbr = value; }
    }
}
