using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Storage contract for admin and service fees and for exchange rates.
	/// </summary>
	public interface AdminFeeDao
	{
		/// <summary>
		/// Inserts an AdminFee record
		/// </summary>
		/// <param name="adminFeeDto"></param>
		/// <returns></returns>
		bool InsertAdminFee(AdminFeeDto adminFeeDto);

		/// <summary>
		/// Updates an AdminFee record
		/// </summary>
		/// <param name="adminFeeDto"></param>
		/// <returns></returns>
		bool UpdateAdminFee(AdminFeeDto adminFeeDto);

		/// <summary>
		/// Checks for Duplicate AdminFee record
		/// </summary>
		/// <param name="adminfeeDto"></param>
		/// <returns></returns>
		int CheckAvailibility(AdminFeeDto adminfeeDto);

		/// <summary>
		/// Fetches the AdminFee record by AdminFeeType
		/// </summary>
		/// <param name="feetype"></param>
		/// <returns></returns>
		AdminFeeDto FeatchRecordByFeeType(string feetype);

		/// <summary>
		/// Fetches the AdminFee record by AdminFeeType for inquiry
		/// </summary>
		/// <param name="feetype"></param>
		/// <returns></returns>
		AdminFeeDto[] FeatchRecordByFeeTypeForInquiry(string feetype);

		/// <summary>
		/// Fetches the AdminFee record by AdminFeeType
		/// </summary>
		/// <param name="feetype"></param>
		/// <returns></returns>
		AdminFeeDto FetchRecordByAdminFeeType(string feetype);

		/// <summary>
		/// Fetches the AdminFee record By fee type from IRP Module
		/// </summary>
		/// <param name="feetype"></param>
		/// <returns></returns>
		AdminFeeDto[] FeatchRecordByFeeTypeForIRPInquiry(string feetype);


		/// <summary>
		/// Service fees for every fee type in the list.
		/// </summary>
		ServiceFeeDto[] fetchAdminFees(List<string> feeType);

		/// <summary>
		/// Returns all exchange rate records.
		/// </summary>
		ExchRateDto[] fetchExchRate();

		void insertExchRate(ExchRateDto exchRateDto);

		void insertAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto);

		/// <summary>
		/// functionType selects which kind of update is applied.
		/// </summary>
		void updateAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto, string functionType);

		void updateExchRate(ExchRateDto exchRateDto);

		void deleteExchRate(ExchRateDto exchRateDto);

		void deleteServiceFee(ServiceFeeDto serviceFeeDto);

		ServiceFeeDto FeatchRecordByFeeTypeSrviceDto(string feetype);

		/// <summary>
		/// Updates a service fee keyed by the given service expiration date.
		/// </summary>
		void updateAdminFeesForServiceFeebySrviceExpDate(ServiceFeeDto serviceFeeDto, DateTime SrvcExpDt);

		/// <summary>
		/// Looks up a client account by its tin.
		/// </summary>
		EntClientDto fetchCanwithTin(int tin);


	}
}
