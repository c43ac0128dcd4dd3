/*
 * Declares weight group, weight and mileage queries keyed by carrier account, fleet number and
 * expiry year and month. Each also takes a supplement number, a correction uid, or both. Methods
 * without a correction uid return WeightGroupDto or WeightDto, while those taking one return the
 * Correction variants.
 */
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IWeightGroupCorrectionQueryService
    {
        WeightGroupDto[] getWeightGroup
        (int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Overload of the array form above that adds an int weight number and returns one group;
        /// the weight number sits between fleet number and expiry year.
        /// </summary>
        WeightGroupDto getWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr,
                                             short flExpCcYy, short flExpMm, short supNbr);
        WeightDto fetchWeightOfJuris
        (int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr);


        CorrectionWeightDto fetchWeightOfJurisDetails

        (int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr,int corUid);


        /// <summary>
        /// Takes the same key as the array form of getWeightGroup but returns one WeightDto.
        /// </summary>
        WeightDto getWeightGroupForEod
        (int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        CorrectionWeightDto[] fetchWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, int corUid);

        CorrectionWeightGroupDto[] fetchWeightGroup(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, int corUid);


        CorrectionWeightGroupDto[] getWeightGroupForDetails
        (int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr,int corUid);

        CorrectionMileageDto[] searchMileage(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm, short supNo, int corUid);

        /// <summary>
        /// fetchWeight and fetchCorrectionWeight share the same parameters and return type.
        /// </summary>
        CorrectionWeightDto[] fetchCorrectionWeight(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, int corUid);
        /// <summary>
        /// Takes the same key as fetchWeightGroup and returns CorrectionWeightGroupDto arrays.
        /// </summary>
        CorrectionWeightGroupDto[] fetchVehCorrWeightGroupForMaxGrossWgt0(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm,int corUid);

    }
}
