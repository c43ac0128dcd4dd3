/*
 * Contract for inserting, updating and deleting service fee type records and TVR code records. It
 * also declares two admin fee updates driven by a CdSrvcFeeTypeDto, one of them keyed by a
 * separate service expiry date. No operation takes a SessionContext, and all return nothing.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICodeTableCommandService
    {
        void insertCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto);
        void updateCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto);
        void deleteCdSrvcFeeTypeDto(CdSrvcFeeTypeDto cdSrvcFeeTypeDto);
        void insertCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto);
        void updateCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto);
        void deleteCdTVRCodeDto(CdTVRCodeDto cdTVRCodeDto);
        void updateAdminFeesForServiceFeebySrviceExpDate(CdSrvcFeeTypeDto cdSrvcFeeTypeDto, DateTime SrvcExpDt);
        void updateAdminFeesForServiceFee(CdSrvcFeeTypeDto cdSrvcFeeTypeDto);
    }
}
