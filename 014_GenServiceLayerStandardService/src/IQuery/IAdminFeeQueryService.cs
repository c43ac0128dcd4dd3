/*
 * Declares read access to fee data: fee type code lists, one or many fee records by fee type
 * string, an int-returning availability check, exchange rates, and a client record found by TIN.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;


namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IAdminFeeQueryService
    {
        List<CdSrvcFeeTypeDto> getCdSrvcFeeTypeDtoList();
        int CheckAvailibility(AdminFeeDto adminFeeDto);
        ExchRateDto[] fetchExchRate();
        ServiceFeeDto[] fetchAdminFees(System.Collections.Generic.List<string> feeType);
        AdminFeeDto FeatchRecordByFeeType(string feetype);
        AdminFeeDto[] FeatchRecordByFeeTypeForInquiry(string feetype);
        AdminFeeDto FetchRecordByAdminFeeType(string feetype);
        AdminFeeDto[] FeatchRecordByFeeTypeForIRPInquiry(string feetype);
        ServiceFeeDto FeatchRecordByFeeTypeSrviceDto(string feeType);
        EntClientDto fetchCanwithTin(int tin);
    }
}
