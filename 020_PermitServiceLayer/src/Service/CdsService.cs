/*
 * Declares lookups of shared code values: address validity, quarters, years, holiday status,
 * jurisdictions, city and county codes, and comment codes. Each method is a standalone query; none
 * takes a session or an AppErrors instance.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
   public interface CdsService
    {
        bool CheckAddValidity(string zip, string city, string county);
        List<CdQuaterDto> GetQuaters(int year);
        /// <summary>
        /// Takes both the holiday date and the current date, and returns a PermitCdHolidayDto
        /// rather than a bool.
        /// </summary>
        PermitCdHolidayDto GetHolidayStatus(string jur, DateTime holiday, DateTime currentdate);
        IfCdIfJurDto GetJuris(String jurCode);
        CdQuaterDto GiveCurrentQtr(DateTime currentdate);
        List<short> GetYear();
        CdCityDetDto GetCityCntyCd(string cityDesc);
        CdCountyDetDto GetCntyCd(string countyDesc);
        bool GetValiCounty(string county);
        List<GenUtil.Dto.CdCommentDto> getCdCommentDto(string applicationType, string commentType);
    }
}
