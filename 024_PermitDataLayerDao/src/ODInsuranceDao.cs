/*
 * Declares insurance storage for ODInsuranceDto and ODInsuranceHistDto, mostly addressed by
 * account number, policy number and insurance type. Lookups by account and policy come in two
 * overloads: adding an insurance type returns one DTO, leaving it off returns an array. Permit
 * insurance uses a wider key of account, permit code, year, sequence and type.
 */
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ODInsuranceDao
    {
        void insertInsurance(ODInsuranceDto oDInsuranceDto);
        ODInsuranceDto getPolicyNo(string policyno);
        /// <summary>
        /// With an insurance type the result is one DTO; the overload below without insType returns
        /// an array.
        /// </summary>
        ODInsuranceDto getInsuranceInfo(int accountno, string policyno, string insType);
        int getInsuranceUId();
        /// <summary>
        /// Deletes by account number and insurance type, with no policy number in the key.
        /// </summary>
        void deleteRecord(int accountno, string instype);
        void insertInsuranceHist(ODInsuranceHistDto oDInsuranceHistDto);
        /// <summary>
        /// Returns an int, unlike insertInsurance, which is void.
        /// </summary>
        int UpdateInsRecord(ODInsuranceDto oDInsuranceDto);
        ODInsuranceDto[] getInsuranceInfo(int accountno, string policyno);
        /// <summary>
        /// Paged form of the inquiry; getDsDtosForInsuranceCountInquiry takes the same four filters
        /// without sort and page arguments.
        /// </summary>
        DataSet getDsDtosForInsuranceInquiry(int accountno, string policyno,string instype, string inscompany,string sortexpression, SortDirection direction, int pagesize, int pageindex);
        int getDsDtosForInsuranceCountInquiry(int accountno, string policyno,string instype, string inscompany);
        void insertPermitInsurance(ODInsuranceDto oDInsuranceDto);
        ODInsuranceDto getInsuranceDetail(int accountno, string insType);
        /// <summary>
        /// Get and delete share the five-part key of account number, permit code, year, sequence
        /// number and insurance type.
        /// </summary>
        ODInsuranceDto getInsuranceDetailDto(int accountNbr, string permitCode, int permitYear, int seqNbr, string insType);
        void deleteInsuranceDetailDto(int accountNbr, string permitCode, int permitYear, int seqNbr, string insType);
    }
}
