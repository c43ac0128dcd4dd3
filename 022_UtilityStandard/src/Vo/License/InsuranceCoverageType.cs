/*
 * Insurance coverage kinds numbered from 0, so Any is the default value; BP is 6 and CA is 7.
 */
namespace Utility.Standard.Vo.License
{
    public enum InsuranceCoverageType
    {
        Any
        , InjuryOrDeath
        , Accident
        , PropertyDamage
        , LossOrDamageToPropertyOnMotorVehicle
        , LossOrDamageToOrAggregateOfLossesOrDamagesOfOrToProperty
        , BP
        , CA
    }
}
