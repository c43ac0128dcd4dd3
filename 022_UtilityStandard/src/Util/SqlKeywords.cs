/*
 * The SQL AND keyword in lowercase with no surrounding spaces, so joining clauses with it needs
 * spaces added around it.
 */
namespace Utility.Standard.Util
{
    public static class SqlKeywords
    {
        public const string SqlAnd = "and";
    }
}
