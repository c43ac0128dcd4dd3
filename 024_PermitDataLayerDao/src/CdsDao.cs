/*
 * Declares lookups over assorted code tables: an address validity check by zip, city and county,
 * quarters for a year, years, a jurisdiction by code, city and county codes from descriptions, and
 * a county validity check. It also covers comments filtered by application and comment type, with
 * insert and update, and holiday records with insert, update, delete, a list by jurisdiction and
 * two get overloads.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using PermitGenUtil;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using System.Data.Common;

namespace PermitDataLayer.Dao
{
    public interface CdsDao
    {
        bool CheckAddValidity(string zip, string city, string county);
        List<CdQuaterDto> GetQuaters(int year);
        PermitCdHolidayDto GetCdHolidayDto(String jur, DateTime holiday, DateTime currentdate);
        PermitCdHolidayDto GetCdHolidayDto(String jur, DateTime holiday);
        IfCdIfJurDto GetJuris(String jurCode);
        List<Int16> GetYear();
        CdCityDetDto GetCityCntyCd(String cityDesc);
        CdCountyDetDto GetCntyCd(String countyDesc);
        Boolean IsValidCounty(String county);
        List<GenUtil.Dto.CdCommentDto> getCdCommentDto(string applicationType, string commentType);
        void insertCdCommentDto(GenUtil.Dto.CdCommentDto cdCommentDto);
        void updateCdCommentDto(GenUtil.Dto.CdCommentDto cdCommentDto);
        void InsertCdHolidayDto(PermitCdHolidayDto CdHolidayDto);
        List<PermitCdHolidayDto> getCdHolidayDtos(String jur);
        void UpdateCdHolidayDto(PermitCdHolidayDto cdHolidayDto);
        void DeleteCdHolidayDto(PermitCdHolidayDto cdHolidayDto);
    }
}
