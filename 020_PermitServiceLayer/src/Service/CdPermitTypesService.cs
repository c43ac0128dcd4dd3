/*
 * Declares the contract for reading and maintaining permit types. A permit type is keyed by base
 * jurisdiction, permit code and sequence number, and most lookups take some subset of these. Some
 * lookups also take a date, a category property or a role. Besides single records and lists, it
 * offers a paged DataSet search and helpers that return a maximum code or maximum sequence number.
 */
using GenUtil.Util;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface CdPermitTypesService
    {
        CdPermitTypesDto getCdPermitTypesDtoCompleteStatus(String baseJuris, String permitCd);

        /// <summary>
        /// Only insert takes a SessionContext; the update method takes the DTO alone.
        /// </summary>
        void insertCdPermitTypesDto(SessionContext context, CdPermitTypesDto cdPermitTypesDto);

        void updateCdPermitTypesDto(CdPermitTypesDto cdPermitTypesDto);

        /// <summary>
        /// Returns a String. getMaxPermitSeqNbr and getMaxPermitSeqNumber take the same two
        /// arguments and both return int.
        /// </summary>
        String getMaxPermitCode(String baseJuris, String permitCode);

        /// <summary>
        /// The overload with curntDate adds a date argument to the base jurisdiction filter; the
        /// one below takes the base jurisdiction alone.
        /// </summary>
        List<CdPermitTypesDto> getPermitTypesDtoList(String baseJuris, DateTime curntDate);
        List<CdPermitTypesDto> getPermitTypesDtoList(String baseJuris);

        List<CdPermitTypesDto> getPermitTypesDtoListCategory(String baseJuris, string propVal, int propId);
        List<CdPermitTypesDto> getPermitTypesMenuList(string juris);

        int getMaxPermitSeqNbr(String baseJuris, String permitCode);
        CdPermitTypesDto getCdPermitTypesDto(String baseJuris, String permitCd, int permitsequenceno);

        CdPermitTypesDto getCdPermitTypesDtoLeatest(String baseJuris, String permitCd);

        String getcdPermitType(String PermitCd);

        CdPermitTypesDto getCdPermitTypesDtoCompleteStatusInCurrentDate(String baseJuris, String permitCd);

        List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime currentDate, String role);
        /// <summary>
        /// totalCount is passed by ref, so the implementation can read the caller's value and
        /// replace it while returning the page.
        /// </summary>
        System.Data.DataSet getCdPermitTypesDtoList(String baseJuris, String permitCd, String permitcategory, int CurrentIndex, String SortExpression, System.Web.UI.WebControls.SortDirection sortDirection, int count, ref int totalCount);
        int getMaxPermitSeqNumber(String baseJuris, String permitCode);

        List<CdPermitTypesDto> getCdPermitTypesDtoListforTree(string baseJuris, string permitCd);
    }
}
