/*
 * Declares an empty class with no fields or members.
 */
namespace Utility.Standard.Dto.OO
{
    public class IftaBaseDto
    {
    }
}
