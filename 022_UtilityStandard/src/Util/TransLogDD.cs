/*
 * Single-letter transaction log area codes: "R" for IRP, "P" for permit, "O" for OO.
 */
namespace Utility.Standard.Util
{
    public static class TransLogDD
    {
        public const string IRP = "R";
        public const string Permit = "P";
        public const string OO = "O";
    }
}
