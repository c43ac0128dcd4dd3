/*
 * Groups short string codes as constants on two classes, read through the class name without
 * creating an instance.
 */
namespace GenUtil.Util.OO
{
    public class EscortType
    {
        public const string Elreria_Provincial_Public_Escort = "OP";
        public const string Private_Escort = "PR";
        public const string Pole_Cars = "PC";

    }


    public class EquipmentType
    {
        public const string Mobile_Crane = "MOBILE CRANE";

    }

}
