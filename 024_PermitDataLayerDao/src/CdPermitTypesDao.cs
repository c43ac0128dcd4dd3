/*
 * Declares the CdPermitTypesDto contract. It covers insert and update, lookups of the highest
 * sequence number and highest code for a permit code, and several single-record getters keyed by
 * jurisdiction, permit code and optionally a sequence number. Its list queries filter by
 * jurisdiction, current date, a category property value, role or permit code, and include menu
 * lists and a list used for a tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

using PermitGenUtil;

namespace PermitDataLayer.Dao 
{
    public interface CdPermitTypesDao
    {
        void insertCdPermitTypesDto(CdPermitTypesDto cdPermitTypesDto);
        CdPermitTypesDto getCdPermitTypesDtoCompleteStatus(string baseJuris, string permitCd);
        void updateCdPermitTypesDto(CdPermitTypesDto cdPermitTypesDto);
        int getMaxPermitSeqNbr(string baseJuris, string permitCode);
        string getMaxPermitCode(string baseJuris, string permitCode);
        List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime curntDate);
        List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris);
        List<CdPermitTypesDto> getPermitTypesDtoListCategory(string baseJuris, string propVal, int propId);
        List<CdPermitTypesDto> getPermitTypesMenuList(string juris);
        /// <summary>
        /// This and the getter below take the same jurisdiction, permit code and sequence number
        /// and differ only in name, so check the implementation before choosing one.
        /// </summary>
        CdPermitTypesDto getOldPermitTypeDtoFromCodeAndSeqNbr(string baseJuris, string permitCode, int seqNbr);
        CdPermitTypesDto getNewPermitTypeDtoFromCodeAndSeqNbr(string baseJuris, string permitCode, int seqNbr);
        CdPermitTypesDto getCdPermitTypesDto(string baseJuris, string permitCd, int pemitSequenceNbr);
        CdPermitTypesDto getCdPermitTypesDtoLeatest(string baseJuris, string permitCd);
        string getcdPermitType(string PermitCd);
        CdPermitTypesDto getCdPermitTypesDtoCompleteStatusInCurrentDate(string baseJuris, string permitCd);
        List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime currentDate, string role);
        /// <summary>
        /// A paged DataSet query taking an index, sort expression, direction and row count. Unlike
        /// the other paged DAOs here, it hands back the total row count through the ref argument
        /// instead of through a separate count method.
        /// </summary>
        DataSet getCdPermitTypesDtoList(String baseJuris, String permitCd, String permitcategory, Int32 CurrentIndex, String SortExpression,
            SortDirection sortDirection, Int32 count, ref Int32 totalCount);
        List<CdPermitTypesDto> getCdPermitTypesDtoListforTree(string baseJuris, string permitCd);
    }
}
