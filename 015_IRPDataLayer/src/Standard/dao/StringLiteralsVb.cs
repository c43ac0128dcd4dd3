namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Literal values the DAO filters compare against; INT_NEG_ONE (-1) marks a numeric filter
    /// that was not given.
    /// </summary>
    public static class StringLiteralsVb
    {
        public const int INT_NEG_ONE = -1;
    }
}
