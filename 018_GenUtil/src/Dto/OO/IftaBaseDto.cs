/*
 * Declares an empty class with no fields, properties or methods.
 */
namespace GenUtil.Dto.OO
{
	public class IftaBaseDto
	{
	}
}
