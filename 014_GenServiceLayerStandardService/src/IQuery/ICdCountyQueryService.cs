/*
 * Declares county code lookups: full or jurisdiction-filtered lists, a record by name, and
 * conversions between county codes, names, abbreviations and descriptions, including a HUT-code
 * variant and a second code-to-name variant.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdCountyQueryService
    {
        List<CdCountyDto> getAllCountyDetails();
        List<CdCountyDto> getAllCountyByJurCD(int jurCd);
        CdCountyDto getCdCountyDtoByName(string countyname);
        string getCountyCodeWithDesc(int countyCode);
        string getCountyDescription(int countyCode);
        string getCntyAbbrByCntyName(string countyName);
        string getCntyNameByCntyCd(int countyCode);
        string getCntyNameByCntyCd1(int countyCode);
        string getCntyNameByHutCntyCd(int countyCode);
        string getCntyCdByCntyName(string countyName);
    }
}
