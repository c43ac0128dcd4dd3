/*
 * Declares the data-access contract for CdPayTypeDto records: single-row insert, get, update and
 * delete keyed by effective date and pay type, plus several list queries.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{

    public interface CdPayTypeDao
    {

        void insertCdPayTypeDto(CdPayTypeDto cdPayTypeDto);

        CdPayTypeDto getCdPayTypeDto(DateTime cdEffDt, string payType);

        void updateCdPayTypeDto(CdPayTypeDto cdPayTypeDto);

        void deleteCdPayTypeDto(DateTime cdEffDt, string payType);

        List<CdPayTypeDto> getpayTypeDtos();

        /// <summary>
        /// This overload of getCdPayTypeDto takes only the pay type and drops the effective date
        /// that the two-key version above needs.
        /// </summary>
        CdPayTypeDto getCdPayTypeDto(string payType);
        List<CdPayTypeDto> getCdPayTypes(DateTime effDate, DateTime expDate);
        List<CdPayTypeDto> getPayTypeDescForPrepaid();
        List<CdPayTypeDto> getpayTypeWithoutOrderByDtos();
    }
}
