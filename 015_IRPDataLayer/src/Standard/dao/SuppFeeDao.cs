using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
namespace IRPDataLayer.Standard.Dao
{
	/// 
	///<summary>
	/// The Dao is used to fetch Supplement Fee data from the database
	///</summary>
	/// 

	public interface SuppFeeDao
	{

		///<summary>
		/// Returns a List of Dto without Image
		///</summary>
		List<SuppFeeDto> getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

		///<summary>
		/// Returns a count of rows for the Update Statement.
		///</summary>
		int updateSupplementFee(SuppFeeDto suppFeeDto);

		///<summary>
		/// Inserts the different fee types related to that particular renewal and the vehicle
		///</summary>
		int insertSupplementFee(SuppFeeDto suppFeeDto);

		///<summary>
		/// This method is used Delete the Supplement Fee for a speciifc FeeType
		///</summary>
		int deleteSupplementFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string feeType);

		///<summary>
		/// This method is used Delete all the Supplement Fees of a supplement
		///</summary>
		int deleteAllSupplementFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

		///<summary>
		/// Returns a A Single Instance of Supplemant Fee
		///</summary>
		SuppFeeDto getSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string feeType);

		///<summary>
		/// This method returns all the fees for a given session
		///</summary>
		SuppFeeDto[] getSuppFeeAdmingForDailySummary(int financialTrans);

		///<summary>
		/// This method returns SuppFeedto based on financialTransId
		///</summary>
		SuppFeeDto getAllFeeForFinancialTrans(int financialTransId);


		///<summary>
		/// This method Totals the Supplement Administrative fee for an account.
		///</summary>
		decimal getSuppAdmFeeTotal(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

		///<summary>
		/// This method Totals the Supplement Administrative fee for an account and vehicle for jurisdiction inquiry.
		///</summary>
		decimal getSuppAdmFeeTotalForJurInq(int accountNumber, short fleetNumber, short fleetExpYear, short suppNo, string vin);

		///<summary>
		/// This method Totals the Supplement Administrative fee Waived for an account.
		///</summary>
		decimal getSuppAdmFeeWaivedTotal(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
		/// <summary>
		/// Returns the total of fees of the given fee type dated between fromDate and toDate.
		/// </summary>
		decimal getSuppFeeByFeeType(string admFeeType, DateTime fromDate, DateTime toDate);
		/// <summary>
		/// The quarter string selects which quarter's outstanding partial payments are returned;
		/// results come back as an untyped DataSet.
		/// </summary>
		DataSet fetchOutstandingPartialPay(DateTime fromDate, DateTime toDate, string quarter);
		/// <summary>
		/// Takes a cash drawer id rather than the account and fleet keys used by most members of
		/// this contract.
		/// </summary>
		DataSet getAllsupplementforTransactionInquiry(int cashDrId);
		/// <summary>
		/// Looks up the general ledger codes for vehicle supplement fees recorded against one cash
		/// drawer.
		/// </summary>
		DataSet getVehicelSuppFeeGLCodeForCashDrawerId(int cashDrId);
	}
}
