/*
 * Declares the data-access contract for correction mileage records, each passed as a
 * CorrectionMileageDto. Single records are addressed by account, fleet, fleet expiration year and
 * month, corUid and a jurisdiction string. The array lookups replace the jurisdiction with a
 * country code or a supplement number.
 */
using System;
using System.Collections.Generic;

using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalMileageDao
    {
        /// <summary>
        /// insert and update take the whole DTO, so the key fields travel inside it rather than as
        /// separate arguments.
        /// </summary>
        void insert(CorrectionMileageDto originalMileageDto);
        void update(CorrectionMileageDto originalMileageDto);
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string jur);
        CorrectionMileageDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string jur);
        CorrectionMileageDto[] getMileageDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, String coutryCode);
        CorrectionMileageDto[] getMileageFor(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNbr);
        CorrectionMileageDto[] getMileageDetailsForEod(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,int corUid, short suppNo);
        /// <summary>
        /// The key here leaves out the jurisdiction that delete and get require.
        /// </summary>
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        /// <summary>
        /// The result is a Dictionary keyed by String, so no two returned entries can share a key.
        /// </summary>
        Dictionary<String, CorrectionMileageDto> getCorrectionMileageDtosForTransmittal(int accountNbr, short fleetNbr
            , short fleetExpCCYY, short fleetExpMn, int corUID);
    }
}
