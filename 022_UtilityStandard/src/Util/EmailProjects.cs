/*
 * Project codes for email: Permit maps to "O/O" and Ent to "ENT".
 */
namespace Utility.Standard.Util
{
    public static class EmailProjects
    {
        public const string Permit = "O/O";
        public const string Ent = "ENT";
    }
}
