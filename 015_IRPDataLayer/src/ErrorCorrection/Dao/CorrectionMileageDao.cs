/*
 * Declares access to correction mileage rows, whose single-row get and delete extend the account,
 * fleet, expiry and correction id key with a jurisdiction string; the array lookups filter by
 * country code or by supplement number instead, and deleteInitialValues takes the correction id
 * alone.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
public interface CorrectionMileageDao
{ 
    void insert(CorrectionMileageDto correctionMileageDto);

    void update(CorrectionMileageDto correctionMileageDto);

    void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string jur);

    void deleteInitialValues(int corUid);

    CorrectionMileageDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string jur);

    CorrectionMileageDto[] getMileageDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string countryCode); 

    CorrectionMileageDto[] searchMileage(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm, short supNo, int corUid);
}
}
