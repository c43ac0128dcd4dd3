/*
 * Holds one shared equipment-type string constant, for mobile cranes.
 */
namespace Utility.Standard.Util
{
    public class EquipmentType
    {
        public const string Mobile_Crane = "MOBILE CRANE";
    }
}
