/*
 * Position and size keywords; AHControlGroup.addControl compares against identical string
 * literals.
 */
namespace PermitGenUtil.Util
{
    public class AHParameterType
    {
        public const string Same = "same";
        public const string Next = "next";
        public const string Base = "base";
        public AHParameterType()
        {
        }
    }
}
