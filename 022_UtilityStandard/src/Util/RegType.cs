namespace Utility.Standard.Util
{
    /// <summary>
    /// Explicit numbers let stored values survive reordering; InvalidRegType = 5 marks an unknown
    /// type.
    /// </summary>
    public enum RegType
    {
        Individual = 0
        , Company = 1
        , Joint = 2
        , ProrateFleet = 3
        , OtherFleet = 4
        , InvalidRegType = 5
        , R30Day = 6
        , Exempt = 7
        , OOP = 8
    }
}
