/*
 * Declares client balance access for a can number, narrowed in some members by application type
 * and deposit type, returning single DTOs, arrays, a List or a DataSet.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Enterprise;

namespace PermitDataLayer.Dao
{
    public interface EntClientBalDao
    {
        void insert(EntClientBalDto entClientBalDto);
        EntClientBalDto getEntClientBalByCan(int can);
        EntClientBalDto getEntClientBal(int uid);
        EntClientBalDto getEntClientBalForAppType(int can, String appType);

        EntClientBalDto getEntBalForAppType(int can, String appType);
        EntClientBalDto getEntClientBalDto(int can, String appType, String depositType);
        int getNewClientBalanceUId();
        EntClientBalDto[] getEntClientBalForCurrBalRept();
        int[] getAllClients();
        EntClientBalDto[] getClientBalDtosForCanAndDate(int can, DateTime date);
        /// <summary>
        /// Takes the same can, appType and depositType triple as getEntClientBalDto but returns a
        /// List instead of one DTO.
        /// </summary>
        List<EntClientBalDto> GetLatestClientBalance(int can, string appType, string depositType);
        /// <summary>
        /// Sorting and paging are passed in as a sort expression, a
        /// System.Web.UI.WebControls.SortDirection, a page size and a page index, so this contract
        /// depends on System.Web.
        /// </summary>
        System.Data.DataSet getDataSetForEscrowInquiry(int can, string appType, string depositType, string sortexpression, System.Web.UI.WebControls.SortDirection direction, int pagesize, int pageindex);

    }
}
