/*
 * Result of classifying a postal code: 0 none, 1 Canadian, 2 US zip, and -1 invalid.
 */
namespace Utility.Standard.Util
{
    public enum PostCodeStatus
    {
        NoPostalCode = 0,
        CanadianPostalCode = 1,
        USZipCode = 2,
        InvalidCode = -1
    }
}
