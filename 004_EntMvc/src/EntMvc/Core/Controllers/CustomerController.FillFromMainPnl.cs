/*
 * Builds the enterprise client record that the customer screens save, from the customer details
 * form model, and sends document index updates to the document management service. FillFromMainPnl
 * first sets field defaults from the form. It then branches on the session's IRP function: "Update
 * Customer" copies stored values from the database, and any other function sets new-record
 * defaults. After that it rebuilds the business client, fills NSF check rows (update only) and
 * builds a physical and an optional mailing address. The session context (webContext) and the
 * injected query services are shared by both methods, and UpdateDMS works separately on a list of
 * document value objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Core.Models.Customer;
using Utility.Core.Util;
using Utility.Core.MVC;

using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{

	public partial class CustomerController : BaseController
	{
		/// <summary>
		/// Collecting All the entered value for filing to EntClientDto
		/// </summary>
		/// <param name="customerModel"></param>
		/// <returns></returns>

		private EntClientDto FillFromMainPnl(CustomerDetailsVM customerModel, AppErrors errors)
		{
			// The result is assembled in stages, and later stages overwrite earlier ones, so for
			// any field the last assignment in this method is the value returned. When a value is
			// needed in a later stage, such as the e-filer or the client type, the order of steps
			// decides which source wins.
			logger.debug("Entering CustomerController.FillFromMainPnl()");
			EntClientDto MainClient = new EntClientDto();
			string apptype = " ";
			List<EntClientAddressDto> adrsList = new List<EntClientAddressDto>();
			EntClientAddressDto adrs1 = new EntClientAddressDto();
			EntClientAddressDto adrs2 = new EntClientAddressDto();
			List<EntNsfCheckDto> nsfList = new List<EntNsfCheckDto>();
			// Captured once so the effective and expiration dates of every address built below
			// share the same timestamp.
			DateTime dt = DateTime.Now;

			// Can is nullable, and a null Nullable<int> gives "" from ToString, so an empty CAN
			// skips this step and the DTO keeps its default account number.
			if (customerModel.Can.ToString().Trim().Length != 0)
			{
				MainClient.setCan(Convert.ToInt32(customerModel.Can.ToString().Trim()));
			}
			MainClient.setLastUpdUserId(webContext.UserId);
			MainClient.setRefundToEscrow_F("");
			MainClient.setPenalty_YR_QTR("");
			MainClient.setRetentionDate(DateTime.Now);
			MainClient.setRecordRetentionF("N");
			MainClient.setClientType("");
			MainClient.CredLangPref = customerModel.CredLangPref;
			// A non-null value must parse as Int32 after trimming: a blank or non-numeric string
			// makes Convert.ToInt32 throw FormatException, and an out-of-range value throws
			// OverflowException. The same rule applies to BN on the next line, and both are
			// assigned again with the same expressions further down.
			MainClient.ParentRin = customerModel.ParentRin == null ? 0 : Convert.ToInt32(customerModel.ParentRin.Trim());
			MainClient.tin = customerModel.BN == null ? 0 : Convert.ToInt32(customerModel.BN.ToString().Trim());
			MainClient.RinCoveInd = customerModel.CvorRinTypeID == null ? string.Empty : customerModel.CvorRinTypeID;
			MainClient.clientStatus = customerModel.McsStatusID;
			// The NSC number is copied only when it has non-blank text, but in the update path it
			// and the exemption code are replaced by the stored values from the database.
			if (customerModel.NscNumber != null && customerModel.NscNumber.ToString().Trim().Length != 0)
			{
				MainClient.NscNo = customerModel.NscNumber.ToString();
			}
			MainClient.NscExempCode = customerModel.ChkExempCode ? "Y" : "N";
			// Both the prepaid flag and the escrow-allowed flag come from the same EscrowAllowed
			// checkbox, so they are always equal.
			MainClient.PrePaidF = customerModel.EscrowAllowed ? "Y" : "N";
			MainClient.ESCROW_ALLOWED_F = customerModel.EscrowAllowed ? "Y" : "N";
			// This business client is replaced at line 131, so of the values set between here and
			// there only those set again later, and the e-filer value, survive.
			MainClient.bussClient = new BusinessClientDto();
			MainClient.bussClient.dbaName = customerModel.DBA;
			MainClient.bussClient.BussName = customerModel.LegalName == null ? string.Empty : customerModel.LegalName.ToString().Trim();
			// The trimmed legal name is split on commas, each part is passed to
			// Acronym.getAcronymOf, and the results are joined back with commas. For example,
			// "Alpha Freight, Beta" produces two abbreviated parts separated by one comma.
			MainClient.bussClient.busShortName = customerModel.LegalName != null ?
				Utility.Standard.Util.StringUtil.join(customerModel.LegalName.ToString().Trim().Split(',').Select(a => Utility.Standard.Util.Acronym.getAcronymOf(a)).ToArray(), ',')
				: string.Empty; 
			// A short name of 25 characters keeps only its first 20.
			if (MainClient.bussClient.busShortName.Length > 20)//Restricting the length to 20 only
			{
				MainClient.bussClient.busShortName = MainClient.bussClient.busShortName.Substring(0, 20);//Condition should be on short business name not business name
			}
			// USDOT is set only for non-blank input and must parse as Int32, so a blank field
			// leaves the DTO's default number.
			if (customerModel.USDOTNo != null && customerModel.USDOTNo.ToString().Trim().Length != 0)
			{
				MainClient.usdotNo = Convert.ToInt32(customerModel.USDOTNo.ToString().Trim());
				MainClient.setUsdotNo(Convert.ToInt32(customerModel.USDOTNo.ToString().Trim()));
			}
			MainClient.irpLegacyNbr = customerModel.IRPLegacyNo;
			MainClient.setTinType(" ");
			MainClient.NSFFlag = customerModel.currentNSF ? "Y" : "N";
			MainClient.setComment("");
			MainClient.setDupCan(0);
			// The comparison ignores case. Every function other than "Update Customer", including
			// "New Service Provider", takes these new-record defaults instead of stored values.
			if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
			{
				MainClient.setRefundToEscrow_F("");
				MainClient.setPenalty_YR_QTR("");
				MainClient.BankRPTCY_F = "N";
				MainClient.BankRPCT_StartDate = System.DateTime.MinValue;//01/01/0001
				MainClient.setBankRPCT_EndDate(System.DateTime.MinValue);//01/01/0001
				MainClient.setRecordRetentionF("N");
				MainClient.setBadCheckLastDate(System.DateTime.MinValue);//01/01/0001
				MainClient.OwnerRin = 0;
				MainClient.UsdotTypeF = "";
				MainClient.CashOnly_F = "N";
				MainClient.setINFO_FRM_GRATIS_F("Y");
				MainClient.bussClient.setEfiler("");
				MainClient.setComment("");
				MainClient.ContactSupervisorF = "";
				MainClient.setDupCan(0);
			}
			else
			{
				// Stored values are read by the form's CAN, or by 0 when the CAN is null. The
				// account details loaded later for the address step are read by the session's
				// account number instead.
				EntClientDto Edto = CollectEntFromDatabase(customerModel.Can.GetValueOrDefault());
				MainClient.ContactSupervisorF = Edto.ContactSupervisorF;
				MainClient.setRefundToEscrow_F(Edto.getRefundToEscrow_F());
				MainClient.Penalty_YR_QTR = Edto.Penalty_YR_QTR;
				MainClient.BankRPCT_StartDate = Edto.BankRPCT_StartDate;
				MainClient.RecordRetentionF = Edto.RecordRetentionF;
				MainClient.setClientType(Edto.getClientType());
				MainClient.OwnerRin = Edto.OwnerRin;
				// Like the NSC fields, this stored value is overwritten again from the form after
				// the branch, so the form's CvorRinTypeID is what the DTO returns.
				MainClient.RinCoveInd = Edto.RinCoveInd;
				MainClient.NscNo = Edto.NscNo;
				MainClient.NscExempCode = Edto.NscExempCode;
				MainClient.UsdotTypeF = Edto.UsdotTypeF;
				MainClient.setINFO_FRM_GRATIS_F("Y");
				// The stored e-filer value is written into the business client that is about to be
				// replaced, and it is carried across that replacement only through the local copy
				// taken before it.
				MainClient.bussClient.setEfiler(Edto.bussClient.getEfiler());
				MainClient.setComment(Edto.getComment());
				MainClient.setDupCan(Edto.getDupCan());
			}
			// From here on, values are taken from the form in both new and update paths, so they
			// override anything the branch above copied.
			MainClient.BondF = customerModel.SuretyBondFlag ? "Y" : "N";
			// A missing expiry date is stored as DateTime.MinValue, and a missing bond amount as
			// 0.00.
			MainClient.BondExp_Dt = customerModel.SuretyBondExpiryDate == null ? DateTime.MinValue : StringUtil.ConvertToDateTime(customerModel.SuretyBondExpiryDate);
			MainClient.setRetentionDate(System.DateTime.Now);
			MainClient.clientStatus = customerModel.McsStatusID;
			// The tin type is written three times in this method. The last write, further down,
			// maps a null or whitespace EntityType to "".
			MainClient.tinType = customerModel.EntityType != null ? customerModel.EntityType : "";
			MainClient.tin = customerModel.BN == null ? 0 : Convert.ToInt32(customerModel.BN.ToString().Trim());
			MainClient.ParentRin = customerModel.ParentRin == null ? 0 : Convert.ToInt32(customerModel.ParentRin.Trim());
			MainClient.RinCoveInd = customerModel.CvorRinTypeID == null ? string.Empty : customerModel.CvorRinTypeID;
			MainClient.regType = customerModel.RegistrantTypeID == null ? string.Empty : customerModel.RegistrantTypeID;
			MainClient.ContactTitle = customerModel.ContactTitle;
			MainClient.Bond_M = customerModel.SuretyBondAmount.HasValue ? StringUtil.ConvertToDecimal(customerModel.SuretyBondAmount) : 0.00M;
			MainClient.Bond_Nbr = customerModel.SuretyBondNo;
			// Read before the business client is recreated. Moving this after the new instance
			// would return an empty e-filer, because the fresh object does not hold the earlier
			// value.
			string efiler = MainClient.bussClient.getEfiler();
			MainClient.bussClient = new BusinessClientDto();
			MainClient.bussClient.setEfiler(efiler);
			MainClient.bussClient.BussName = customerModel.LegalName == null ? string.Empty : customerModel.LegalName.ToString().Trim();
			MainClient.bussClient.FirstName = customerModel.FirstName == null ? string.Empty : customerModel.FirstName.ToString().Trim();
			MainClient.bussClient.MiddleName = customerModel.MiddleName == null ? string.Empty : customerModel.MiddleName.ToString().Trim();
			MainClient.bussClient.LastName = customerModel.LastName == null ? string.Empty : customerModel.LastName.ToString().Trim();
			MainClient.bussClient.NameSuffix = customerModel.SufixName == null ? string.Empty : customerModel.SufixName.ToString().Trim();
			MainClient.bussClient.dbaName = customerModel.DBA == null ? string.Empty : customerModel.DBA.ToString().Trim();
			MainClient.bussClient.IrpJur = customerModel.IRPJur == null ? "" : customerModel.IRPJur;
			MainClient.bussClient.IftaJur = customerModel.IFTAJur == null ? "" : customerModel.IFTAJur; //defect 8553
			MainClient.bussClient.MobileIND = customerModel.MobileIND ? "Y" : "N";
			MainClient.bussClient.ApVendorId = customerModel.ApVendorId == null ? "" : customerModel.ApVendorId;
			MainClient.bussClient.ApVendorAddr = customerModel.ApAddressId == null ? 0 : (int)customerModel.ApAddressId;
			// Same comma-split acronym rule and 20-character cap as before. It is repeated because
			// the earlier short name was discarded with the old business client.
			MainClient.bussClient.busShortName = customerModel.LegalName != null ?
				Utility.Standard.Util.StringUtil.join(customerModel.LegalName.ToString().Trim().Split(',').Select(a => Utility.Standard.Util.Acronym.getAcronymOf(a)).ToArray(), ',')
				: string.Empty;
			if (MainClient.bussClient.busShortName.Length > 20)//Restricting the length to 20 only
			{
				MainClient.bussClient.busShortName = MainClient.bussClient.busShortName.Substring(0, 20);//Condition should be on short business name not business name
			}
			MainClient.bussClient.busPhone = customerModel.BusinessPhone == null ? string.Empty : customerModel.BusinessPhone.ToString().Trim();
			MainClient.bussClient.busPhoneExt = customerModel.BusinessPhoneExt == null ? string.Empty : customerModel.BusinessPhoneExt.ToString().Trim();
			MainClient.bussClient.cellNo = customerModel.CellNo == null ? string.Empty : customerModel.CellNo.ToString().Trim();
			MainClient.bussClient.busFax = customerModel.FaxNo == null ? string.Empty : customerModel.FaxNo.ToString().Trim();
			MainClient.bussClient.contactName = customerModel.PrimaryContactName == null ? string.Empty : customerModel.PrimaryContactName.ToString().Trim();
			MainClient.bussClient.CellPhoneCarrier = customerModel.CellPhoneCarrier == null ? string.Empty : customerModel.CellPhoneCarrier.ToString().Trim();
			// Unlike the legal name, DBA is split without trimming first, and its joined short
			// name is capped at 30 characters. For example, a 34-character result keeps its first
			// 30.
			MainClient.bussClient.DbaShortName = customerModel.DBA != null ?
				Utility.Standard.Util.StringUtil.join(customerModel.DBA.ToString().Split(',').Select(a => Utility.Standard.Util.Acronym.getAcronymOf(a)).ToArray(), ',')
				: string.Empty;
			if (MainClient.bussClient.DbaShortName.Length > 30)//Restricting the length to 30 only
			{
				MainClient.bussClient.DbaShortName = MainClient.bussClient.DbaShortName.Substring(0, 30);//Condition should be on DBA name not on DBA Short name
			}
			MainClient.bussClient.emailId = customerModel.EmailID == null ? string.Empty : customerModel.EmailID.ToString().Trim();

			// NSF check rows, the bad-check date, the bankruptcy flag and the cash-only flag come
			// from the form only when updating. New records keep the defaults set earlier.
			if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
			{
				MainClient.NsfCheck = new List<EntNsfCheckDto>();
				if (customerModel.NsfClient != null)
				{
					// The loop runs at most NsfCheckEntry times and stops at the last NsfClient row.
					for (int i = 0; i < Convert.ToInt32(Constants.UtilSettings.NsfCheckEntry) && i < customerModel.NsfClient.Count; i++)
					{
						// Null amounts, dates and numbers map to zero, DateTime.MinValue and "".
						// For example, a limit of 3 with 5 form rows yields 3 check DTOs.
						EntNsfCheckDto ntDto = new EntNsfCheckDto();
						ntDto.CheckAmt = customerModel.NsfClient[i].CheckAmt == null ? decimal.Zero : (decimal)customerModel.NsfClient[i].CheckAmt;
						// The cast of the nullable CAN throws InvalidOperationException when Can
						// is null, so updating with NSF rows requires a CAN.
						ntDto.accNo = (int)customerModel.Can;
						ntDto.CheckDate = customerModel.NsfClient[i].CheckDate == null ? DateTime.MinValue : (System.DateTime)customerModel.NsfClient[i].CheckDate;
						ntDto.CheckNo = customerModel.NsfClient[i].CheckNbr == null ? "" : customerModel.NsfClient[i].CheckNbr;
						MainClient.NsfCheck.Add(ntDto);
					}
				}
				MainClient.NSFFlag = customerModel.currentNSF ? "Y" : "N";
				// When the form date is null, the bad-check date is left as it was. The update
				// path does not copy it from the database, so it keeps the DTO's default.
				if (customerModel.certiFundLastDate != null)
					MainClient.BadCheckLastDate = Utility.Standard.Util.StringUtil.ConvertToDateTime(customerModel.certiFundLastDate);
				MainClient.BankRPTCY_F = customerModel.bankruptcy ? "Y" : "N";
				if (customerModel.BankruptcyFileDate != null)
					MainClient.BankEndDate = StringUtil.ConvertToDateTime(customerModel.BankruptcyFileDate);
				MainClient.CashOnly_F = customerModel.cashOnly ? "Y" : "N";
			}
			// The minimum escrow balance is taken for every function, and a null amount becomes
			// 0.00.
			MainClient.MinEscrowBalM = customerModel.MinEscrowBalanceAmount == null ? 0.00M : (decimal)customerModel.MinEscrowBalanceAmount;

			if (!Utility.Standard.Util.Constants.ShowCustomerDocumentsOnAccount)
			{
				string PORDoc = CollectedPORDocument(customerModel);
				// Removing empty entries before rejoining drops blank segments, so a list such as
				// "A,,B," is stored as "A,B".
				string[] PORDocs = PORDoc.Split(',', StringSplitOptions.RemoveEmptyEntries);
				MainClient.bussClient.setDocsCollected(StringUtil.join(PORDocs, ','));
			}

			EntClientDto dto = new EntClientDto();
			EntClientAddressDto dtoAdr = null;
			if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
			{
				// Update mode reloads the account by the session's account number to get the
				// application type and client type. New records keep the single-space application
				// type set at the top.
				dto = _entClientQueryService.getEntDetalsByCAN(webContext.AccountNumber); ;
				apptype = dto.getClientAppType(); //this is required for Update and should be from Acct Details
				// This client type must be set before the service-provider test below, because the
				// update half of that test reads MainClient.clientType.
				MainClient.setClientType(dto.clientType);
				var address = dto.getAddress();
				foreach (var addr in address)
				{
					if (addr.getAddrType().Equals("M", StringComparison.OrdinalIgnoreCase))
					{
						dtoAdr = addr;
					}
				}
			}
			// The application type is set for every function: a space for new records, or the
			// stored value for updates.
			MainClient.setClientAppType(apptype);

			MainClient.setTinType(string.IsNullOrWhiteSpace(customerModel.EntityType) ? "" : customerModel.EntityType);
			MainClient.setClientStatus(customerModel.McsStatusID);
			// A record is treated as a service provider when the function is "New Service
			// Provider", or when an update's stored client type equals ClientType.ServiceProvider.
			// In both cases the client type is forced to service provider.
			if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider") || (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer") && StringUtil.equalsIgnoreCase(MainClient.clientType, ClientType.ServiceProvider)))
			{
				MainClient.clientType = ClientType.ServiceProvider;
				adrs1.addrType = "P";
				// Addressess must hold at least two entries, physical first and mailing second, or
				// the index access throws.
				adrs1.setAddrlineOne(customerModel.Addressess[0].AddrLine1 == null ? string.Empty : customerModel.Addressess[0].AddrLine1.ToString());
				adrs1.setAddrlineTwo(customerModel.Addressess[0].AddrLine2 == null ? string.Empty : customerModel.Addressess[0].AddrLine2.ToString());
				adrs1.setJuris(customerModel.Addressess[0].Jur == null ? string.Empty : customerModel.Addressess[0].Jur);
				string phyJur = customerModel.Addressess[0].Jur == null ? string.Empty : customerModel.Addressess[0].Jur;
				// Both outcomes set city, zip and county the same way and leave countyCd empty, so
				// a service provider's physical address gets no county code lookup.
				if (StringUtil.equalsIgnoreCase(phyJur, Constants.UtilSettings.BaseJuris))
				{
					adrs1.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
					adrs1.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
					adrs1.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
					adrs1.countyCd = string.Empty;
				}
				else
				{
					adrs1.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
					adrs1.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
					adrs1.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
					adrs1.countyCd = string.Empty;
				}
				adrs1.setCountry(customerModel.Addressess[0].Country == null ? string.Empty : customerModel.Addressess[0].Country);
				// A null validation value defaults to "V" here, while the non-service-provider
				// path defaults it to "D".
				adrs1.ValidAddressInd = customerModel.HdnPhyAddValidate == null ? "V" : customerModel.HdnPhyAddValidate;

				// When the base jurisdiction is "ID", this exact marker text in line one forces
				// the address to "N", whatever the hidden validation field said.
				if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(adrs1.addrlineOne, "**NO PHYSICAL ADDRESS**"))
				{
					adrs1.ValidAddressInd = "N";
				}
				adrs1.setAddEffDate(dt);
				adrs1.setAddExpDate(dt);
				adrsList.Add(adrs1);
				// The mailing address is added only when one of these six fields is non-blank.
				// Filling only AddrLine2 or AttnTo leaves the list with just the physical address.
				if (StringUtil.isNotBlank(customerModel.Addressess[1].AddrLine1) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].City) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].Jur) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].Zip) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].County) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].Country))
				{
					adrs2 = new EntClientAddressDto();
					adrs2.addrType = "M";
					adrs2.setAddrlineOne(customerModel.Addressess[1].AddrLine1 == null ? string.Empty : customerModel.Addressess[1].AddrLine1.ToString());
					adrs2.setAddrlineTwo(customerModel.Addressess[1].AddrLine2 == null ? string.Empty : customerModel.Addressess[1].AddrLine2.ToString());
					string mailJur = customerModel.Addressess[1].Jur == null ? string.Empty : customerModel.Addressess[1].Jur;

					// For a mailing county, the form's CountyCode is taken first, then replaced by
					// the FIPS code found by county name, or by empty when no county matches.
					if (StringUtil.equalsIgnoreCaseOr(mailJur, Constants.UtilSettings.BaseJuris))
					{
						adrs2.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
						adrs2.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
						adrs2.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
						adrs2.countyCd = customerModel.Addressess[1].CountyCode == null ? string.Empty : customerModel.Addressess[1].CountyCode.ToString().Trim();
						adrs2.AttnTo = customerModel.Addressess[1].AttnTo == null ? string.Empty : customerModel.Addressess[1].AttnTo;
						if (customerModel.Addressess[1].County != null)
						{
							CdCountyDto ctyCode = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
							if (ctyCode != null)
								adrs2.countyCd = ctyCode.FipsCntyCd.ToString();
							else
								adrs2.countyCd = string.Empty;
						}

					}
					else
					{
						adrs2.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
						adrs2.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
						adrs2.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
						adrs2.countyCd = string.Empty;
						adrs2.AttnTo = customerModel.Addressess[1].AttnTo == null ? string.Empty : customerModel.Addressess[1].AttnTo;
						if (customerModel.Addressess[1].County != null)
						{
							CdCountyDto ctyCode = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
							if (ctyCode != null)
								adrs2.countyCd = ctyCode.FipsCntyCd.ToString();
							else
								adrs2.countyCd = string.Empty;
						}
					}
					// Jur is passed as entered here, without the null-to-empty mapping used for
					// mailJur above.
					adrs2.setJuris(customerModel.Addressess[1].Jur);
					adrs2.setCountry(customerModel.Addressess[1].Country == null ? string.Empty : customerModel.Addressess[1].Country);
					adrs2.ValidAddressInd = customerModel.HdnMailAddValidate == null ? "V" : customerModel.HdnMailAddValidate;
					adrs2.setAddEffDate(dt);
					adrs2.setAddExpDate(dt);
					adrsList.Add(adrs2);
				}
			}
			else
			{
				// Ordinary customers take this path. Here the physical address also gets a county
				// code, looked up by county name in both jurisdiction cases.
				adrs1.addrType = "P";
				adrs1.setAddrlineOne(customerModel.Addressess[0].AddrLine1 == null ? string.Empty : customerModel.Addressess[0].AddrLine1.ToString());
				adrs1.setAddrlineTwo(customerModel.Addressess[0].AddrLine2 == null ? string.Empty : customerModel.Addressess[0].AddrLine2.ToString());
				string phyJur = customerModel.Addressess[0].Jur == null ? string.Empty : customerModel.Addressess[0].Jur;
				adrs1.setJuris(phyJur);
				// Inside the base jurisdiction, the form's CountyCode is the starting value.
				// Outside it, the starting value is empty. In both cases a successful lookup by
				// county name replaces it with the FIPS code.
				if (StringUtil.equalsIgnoreCaseOr(phyJur, Constants.UtilSettings.BaseJuris))
				{
					adrs1.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
					adrs1.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
					adrs1.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
					adrs1.countyCd = customerModel.Addressess[0].CountyCode == null ? string.Empty : customerModel.Addressess[0].CountyCode.ToString().Trim();

					if (customerModel.Addressess[0].County != null)
					{
						CdCountyDto ctyCode = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[0].County);
						if (ctyCode != null)
							adrs1.countyCd = ctyCode.FipsCntyCd.ToString();
						else
							adrs1.countyCd = string.Empty;

					}
				}
				else
				{
					adrs1.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
					adrs1.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
					adrs1.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
					adrs1.countyCd = string.Empty;
					if (customerModel.Addressess[0].County != null)
					{
						CdCountyDto ctyCode = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[0].County);
						if (ctyCode != null)
							adrs1.countyCd = ctyCode.FipsCntyCd.ToString();
						else
							adrs1.countyCd = string.Empty;
					}
				}
				adrs1.setCountry(customerModel.Addressess[0].Country == null ? string.Empty : customerModel.Addressess[0].Country);
				// A null validation value becomes "D" for ordinary customers. The "ID" marker rule
				// below can still change it to "N".
				adrs1.ValidAddressInd = customerModel.HdnPhyAddValidate == null ? "D" : customerModel.HdnPhyAddValidate;

				if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(adrs1.addrlineOne, "**NO PHYSICAL ADDRESS**"))
				{
					adrs1.ValidAddressInd = "N";
				}
				adrs1.setAddEffDate(dt);
				adrs1.setAddExpDate(dt);
				adrsList.Add(adrs1);
				if (StringUtil.isNotBlank(customerModel.Addressess[1].AddrLine1) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].City) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].Jur) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].Zip) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].County) ||
					StringUtil.isNotBlank(customerModel.Addressess[1].Country))
				{
					adrs2 = new EntClientAddressDto();
					adrs2.addrType = "M";
					adrs2.setAddrlineOne(customerModel.Addressess[1].AddrLine1 == null ? string.Empty : customerModel.Addressess[1].AddrLine1.ToString());
					adrs2.setAddrlineTwo(customerModel.Addressess[1].AddrLine2 == null ? string.Empty : customerModel.Addressess[1].AddrLine2.ToString());
					string mailJur = customerModel.Addressess[1].Jur == null ? string.Empty : customerModel.Addressess[1].Jur;
					if (StringUtil.equalsIgnoreCaseOr(mailJur, Constants.UtilSettings.BaseJuris))
					{
						adrs2.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
						adrs2.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
						adrs2.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
						adrs2.countyCd = customerModel.Addressess[1].CountyCode == null ? string.Empty : customerModel.Addressess[1].CountyCode.ToString().Trim();
						adrs2.AttnTo = customerModel.Addressess[1].AttnTo == null ? string.Empty : customerModel.Addressess[1].AttnTo.ToString().Trim();
						// In this branch a failed county lookup keeps the form's CountyCode
						// instead of clearing it, unlike the other mailing branches.
						if (customerModel.Addressess[1].County != null)
						{
							CdCountyDto ctyCode = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
							if (ctyCode != null)
								adrs2.countyCd = ctyCode.FipsCntyCd.ToString();

						}
					}
					else
					{
						adrs2.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
						adrs2.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
						adrs2.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
						adrs2.countyCd = string.Empty;
						adrs2.AttnTo = customerModel.Addressess[1].AttnTo == null ? string.Empty : customerModel.Addressess[1].AttnTo.ToString().Trim();
						if (customerModel.Addressess[1].County != null)
						{
							CdCountyDto ctyCode = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
							if (ctyCode != null)
								adrs2.countyCd = ctyCode.FipsCntyCd.ToString();
							else
								adrs2.countyCd = string.Empty;
						}
					}
					adrs2.setJuris(customerModel.Addressess[1].Jur);
					adrs2.setCountry(customerModel.Addressess[1].Country == null ? string.Empty : customerModel.Addressess[1].Country);
					adrs2.ValidAddressInd = customerModel.HdnMailAddValidate == null ? "D" : customerModel.HdnMailAddValidate;
					adrs2.setAddEffDate(dt);
					adrs2.setAddExpDate(dt);
					adrsList.Add(adrs2);
				}
			}
			// The list always holds the physical address first, and a mailing address second only
			// when one was entered.
			MainClient.setAddress(adrsList);
			// Document display runs only when the session has document names, and it works on the
			// form model rather than on the returned DTO.
			if (webContext.DocumentNameArray.Count > 0)
			{
				showDocument(customerModel);
			}

			logger.debug("Exiting CustomerController.FillFromMainPnl()");
			return MainClient;
		}

		private static string CollectedPORDocument(CustomerDetailsVM customerModel)
		{
			string docList = string.Empty;
			return docList;

		}

		/// <summary>
		/// For each document with a positive reference number, this sends an index update to the
		/// document service. Any non-empty text the service returns is added to EntErrors as a
		/// message, so one document's reply does not stop the rest.
		/// </summary>
		private void UpdateDMS(WebSessionContext webContext, EntClientDto MainClient, List<DocumentsVo> allDocumetVos, AppErrors EntErrors)
		{
			string token = null;
			foreach (DocumentsVo documentVo in allDocumetVos)
			{
				// StringUtil.ConvertToInt of the reference number must be above zero, so documents
				// with zero or negative reference numbers are skipped.
				if (StringUtil.ConvertToInt(documentVo.DocumentRefNo) > 0)
				{
					// A new token id is requested for each document sent.
					string tokenID = _ServiceUtil.getTokenId();
					// The header and value arrays are matched by position and must stay the same
					// length. Each holds ten items, so adding a header needs a value at the same
					// index.
					String[] HeadersCommon = { "packageType", "can", "suppAmendNo", "fleet", "supFuel", "tin", "usdot", "name", "returnExpYear", "documentSelectType" };
					// The business name sent is cut to 30 characters. For example, a 42-character
					// name sends its first 30.
					String[] ValuesCommon = { "IRP", webContext.AccountNumber.ToString(), "0", "0", "NCS", MainClient.tin.ToString(), MainClient.usdotNo.ToString(), MainClient.bussClient.BussName.Length > 30 ? MainClient.bussClient.BussName.Substring(0, 30) : MainClient.bussClient.BussName, "0", documentVo.DocumentCode };
					// The user's credentials are passed encrypted through _ServiceUtil, and the
					// location id is Base64-encoded, together with the base jurisdiction and the
					// user's language preference.
					token = _iDocumentIndexUpdateCommandService.generateUpdateDocumentIndex(StringUtil.ConvertToInt(documentVo.DocumentRefNo), Constants.UtilSettings.BaseJuris, HeadersCommon, ValuesCommon, _ServiceUtil.getCelticEncrypted(webContext.UserId), _ServiceUtil.getCelticEncrypted(webContext.UserPass), new Base64Encoder().getEncoded(webContext.LocId.ToString()), tokenID, webContext.UserLanguagePref);
					// An empty return means no message. Any other text is reported with the
					// "Message from DMS : " prefix.
					if (!StringUtil.isEmpty(token))
					{
						EntErrors.addAppError("Message from DMS : " + token);
					}

				}
			}
		}

	}
}
