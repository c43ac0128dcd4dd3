/*
 * Declares an internal delegate type that takes one string identifier and returns nothing.
 */
namespace Utility.Core.Util
{
    internal delegate void ValidateForFourSeconds(string Id);
}
