/*
 * Holds no state; its only member is a public parameterless constructor.
 */
namespace PermitGenUtil.Util
{
    public class AHParameter
    {
        public AHParameter()
        {
        }
    }
}
