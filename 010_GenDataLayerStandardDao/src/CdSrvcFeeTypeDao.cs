/*
 * Declares insert, get, update and delete for CdSrvcFeeTypeDto, list queries, admin-fee updates,
 * and a rate query that returns a decimal for one fee type on a given date.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao {


    public interface CdSrvcFeeTypeDao {

        void insertCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto);

        CdSrvcFeeTypeDto getCdSrvcFeeTypeDto(string srvcFeeType);

        void updateCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto);

        /// <summary>
        /// Delete takes the effective date along with the fee type, while the single lookup above
        /// takes only the fee type.
        /// </summary>
        void deleteCdSrvcFeeTypeDto(string srvcFeeType, DateTime srvcFeeTypeEffDt);

        List<CdSrvcFeeTypeDto> getCdSrvcFeeTypeDtoList();
        CdSrvcFeeTypeDto getForCurrentDate(string srvcFeeType);

        CdSrvcFeeTypeDto FetchRecordByAdminFeeType(string feetype);

        /// <summary>
        /// The service expiry date is passed as its own argument beside the dto.
        /// </summary>
        void updateAdminFeesForServiceFeebySrviceExpDate(CdSrvcFeeTypeDto cdSrvcFeeTypeDto, DateTime SrvcExpDt);

        void updateAdminFeesForServiceFee(CdSrvcFeeTypeDto cdSrvcFeeTypeDto, string functionType);
        List<CdSrvcFeeTypeDto> getAllCdSrvcFeeTypeDtoList();
        decimal GetSrvcRate(string srvcFeeType, DateTime date);
    }
}
