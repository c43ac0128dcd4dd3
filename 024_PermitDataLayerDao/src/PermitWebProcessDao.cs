/*
 * Declares storage and search operations for permit web process records. The two
 * getMcsPermitWebProcessDto overloads take the shared key fields in different orders, with year
 * before permit code in one and after it in the other, and only the first adds web user id and
 * UID, which delete also needs. searchWebInformation returns one page as a DataSet and reports the
 * total count through its ref parameter.
 */
using GenUtil.Dto.OO;
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao
{
    public interface PermitWebProcessDao
    {
        void insertMcsPermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcessDto);

        PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, string webUserid, short permitMm, int UID);

        PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        void updateMcsPermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcessDto);

        void deleteMcsPermitWebProcessDto(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, string webUserid, short permitMm, int UID);

        DataSet searchWebInformation(int pageindex, int pagesize, string sortexpression, SortDirection direction, int accountNo, short permitYear, string permitType, short suppNo, string status, DateTime fromDt, DateTime toDt, int applicationNo, ref int totalCount, string ServiceLocation, string Priority);

        bool checkWebInformation(string status, string ServiceLocation);

        int searchWebInformationCountint(int accountNo, short permitYear, string permitType, short suppNo, string status, DateTime fromDt, DateTime toDt, int permitNo);

        PermitWebProcessDto fetchRecordForUpdate(int accountNo, string status, short permitYear, short suppNo, string permitType, int seqNo);
    }
}
