/*
 * Four single-letter insurance form kinds, E to J, numbered 0 to 3.
 */
namespace Utility.Standard.Vo.License
{
    public enum InsuranceFormType
    {
        E
       , G
       , H
       , J
    };
}
