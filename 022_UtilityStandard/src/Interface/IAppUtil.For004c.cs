namespace Utility.Standard.Interface
{
    public partial interface IAppUtil
    {
        /// <summary>
        /// -1: the "none" value of a numeric key (no customer id, no fleet or location number yet).
        /// </summary>
        int NEG_ONE => -1;
    }
}
