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
        // The names the credential assignment's sales tax step writes: the same types, and the
        // registration types the LCS registration info also carries.
        , INDIVIDUAL = Individual, CORPORATION = Company, JOINT = Joint, OTHER = OtherFleet
        , PARTNERSHIP = 9
        , HST = 10
        , FEDERAL = 11
    }
}
