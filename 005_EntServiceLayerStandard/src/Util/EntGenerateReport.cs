/*
 * Builds a printable deposit statement for one cash-drawer deposit and writes it to disk as a PDF.
 * The constructor only stores the injected data-access objects and query services. generateDeposit
 * then loads a typed DataSet schema and pulls the deposit's pay-type totals, denomination counts
 * and header record. It fills the Deposit_Info table in a fixed order: cash, a coin header,
 * denomination rows, the other CAD pay types, and a total row. It hands the DataSet to the report
 * exporter and returns the path of the new file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using System.Net.Mail;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using EntDataLayer.Standard.dao;
using GenOutbound.Standard.Service.IQuery;
using Utility.Standard.Interface;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        private SessionContext EntSessionContext = null;
        /// <summary>
        /// Backing fields for the ElectronicDeliveryDetails, OutPutMode, ElectronicDeliveryType and
        /// Message properties; they stay null or 0 until a caller sets them.
        /// </summary>
        private string elecDelDetails = null;
        private int outPutMode = 0;
        private string elecDelType = null;
        private string message = null;
        /// <summary>
        /// Static, so every instance shares one logger; generateDeposit writes a fatal entry on
        /// failure and a debug entry only when it finishes without an exception.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntGenerateReport));
        /// <summary>
        /// Injected collaborators, each assigned exactly once in the constructor; readonly means
        /// they cannot be swapped after construction.
        /// </summary>
        private readonly GenDataLayer.Standard.Dao.McsPmtVehSupDao _McsPmtVehSupDao;
        private readonly EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService _entClientQueryService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IWebPaymentQueryService _webPaymentQueryService;
        private readonly GenDataLayer.Standard.Dao.CdLocationDao _CdLocationDao;
        private readonly EntDataLayer.Standard.Dao.EntClientDao _entClientDao;
        private readonly EntDataLayer.Standard.Dao.AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao;
        private readonly EntDataLayer.Standard.Dao.AuditSelectionMiscellaneousDao _auditSelectionMiscellaneousDao;
        private readonly EntDataLayer.Standard.Dao.MvUserActivityLogDao _mvUserActivityLogDao;
        private readonly EntDataLayer.Standard.Dao.MvDepositDao _mvDepositDao;
        private readonly EntDataLayer.Standard.Dao.MvCashDrDao _mvCashDrDao;
        private readonly EntDataLayer.Standard.Dao.MvCdReconDao _mvCdReconDao;
        private readonly EntDataLayer.Standard.Dao.MvCdReconPayTypeDao _mvCdReconPayTypeDao;
        private readonly EntDataLayer.Standard.Dao.MvDenDao _mvDenDao;
        private readonly EntDataLayer.Standard.Dao.MvFinPayMethodDao _mvFinPayMethodDao;
        private readonly EntDataLayer.Standard.Dao.MvFinPayDao _mvFinPayDao;
        private readonly EntDataLayer.Standard.Dao.MvTransFeeDistDao _mvTransFeeDistDao;
        private readonly EntServiceLayer.Standard.Service.IQuery.ICashDrawerQueryService _cashDrawerQueryService;
        private readonly GenDataLayer.Standard.Dao.McsRefundTransDao _McsRefundTransDao;
        private readonly EntDataLayer.Standard.Dao.MvDepositPayTypeDao _mvDepositPayTypeDao;
        private readonly GenDataLayer.Standard.Dao.EntInvoiceDao _EntInvoiceDao;
        private readonly GenDataLayer.Standard.Dao.CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;
        private readonly GenDataLayer.Standard.Dao.MvWebPayDao _MvWebPayDao;
        private readonly GenDataLayer.Standard.Dao.MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly GenDataLayer.Standard.Dao.MvInvPayDao _MvInvPayDao;
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil;
        private readonly GenDataLayer.Standard.Dao.MvRoleDao _MvRoleDao;
        private readonly GenDataLayer.Standard.Dao.MvCartDao _MvCartDao;
        private readonly GenDataLayer.Standard.Dao.CdWidgetDao _CdWidgetDao;
        private readonly GenDataLayer.Standard.Dao.MvRoleWidgetDao _MvRoleWidgetDao;
        private readonly GenDataLayer.Standard.Dao.CdGlCodeDao _CdGlCodeDao;
        private readonly GenDataLayer.Standard.Dao.CdPayTypeDao _CdPayTypeDao;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitVehSupQueryService _permitVehSupQueryService;
        private readonly GenDataLayer.Standard.Dao.CdGlCodeSrvcTypeDao _CdGlCodeSrvcTypeDao;
        private readonly GenDataLayer.Standard.Dao.CdBanksDao _CdBanksDao;
        private readonly GenDataLayer.Standard.Dao.ActivityLogDao _activityLogDao;
        private readonly GenServiceLayer.Standard.Service.IQuery.IAddressQueryService _addressQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsBondQueryService _mcsBondQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdTabQueryService _CdTabQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICommentQueryService _CommentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IActivityLogQueryService _ActivityLogQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICartQueryService _CartQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService _cdJurQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _CodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService _MvUserQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdCountyQueryService _cdCountyQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _CdLocationQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService _PermitSuppQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitQueryService _PermitQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMiscellaneousFeeQueryService _MiscellaneousFeeQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICancelPaymentFeeCodeDistribution _CancelPaymentFeeCodeDistribution;
        private readonly GenDataLayer.Standard.Dao.McsDenialFeeDetailDao _mcsDenialFeeDetailDao;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrVehCreditQueryService _mcsIrVehCreditQueryService;
        private readonly GenDataLayer.Standard.Dao.McsIrAuditSummaryDetailDao _mcsIrAuditSummaryDetailDao;
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _paymentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsEventLogQueryService _McsEventLogQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvRoleQueryService _MvRoleQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsInventoryQueryService _McsInventoryQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IAdminFeeQueryService _AdminFeeQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrRegOwnerAddrQueryService _iMcsIrRegOwnerAddrQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.ISearchVehForPermitQuery _iSearchVehForPermitQuery;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _irpQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IOOQueryService _ooQueryService;
        private readonly GenOutbound.Standard.Service.IQuery.IIFTAQueryServices _iIFTAQueryServices;
        private readonly IAppUtil appUtil;
        private readonly IUtilSettings utilSettings;
        private readonly EntDataLayer.Standard.dao.McsOnMpgResponseDao _mcsOnMpgResponseDao;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService _IRPPostPaymentQueryService;
        /// <summary>
        /// Plain wrapper over the isprint field declared further down, which starts as false.
        /// </summary>
        public bool Isprint
        {
            get { return isprint; }
            set { isprint = value; }
        }
        public string ElectronicDeliveryDetails
        {
            get { return elecDelDetails; }
            set { elecDelDetails = value; }
        }
        public int OutPutMode
        {
            get { return outPutMode; }
            set { outPutMode = value; }
        }
        public string ElectronicDeliveryType
        {
            get { return elecDelType; }
            set { elecDelType = value; }
        }
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        /// <summary>
        /// isprint backs the Isprint property; both flags start false on every new instance.
        /// </summary>
        bool IsPrintRequired = false;
        bool isprint = false;

        /// <summary>
        /// Copies each injected dependency into its matching readonly field, with no checks or
        /// fallbacks, so a null argument is stored as given. The one exception is the final
        /// utilSettings_OO argument, which is not kept in a field of its own.
        /// </summary>
        public EntGenerateReport(MvUserActivityLogDao mvUserActivityLogDao, MvDepositDao mvDepositDao, MvCashDrDao mvCashDrDao, MvCdReconDao mvCdReconDao, MvCdReconPayTypeDao mvCdReconPayTypeDao, MvDenDao mvDenDao, MvFinPayMethodDao mvFinPayMethodDao, MvFinPayDao mvFinPayDao,
            MvTransFeeDistDao mvTransFeeDistDao, MvDepositPayTypeDao mvDepositPayTypeDao, EntClientDao entClientDao, AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao, AuditSelectionMiscellaneousDao auditSelectionMiscellaneousDao,
            CdLocationDao cdLocationDao, McsRefundTransDao mcsRefundTransDao, EntInvoiceDao entInvoiceDao, CdSrvcFeeTypeDao cdSrvcFeeTypeDao,
            MvWebPayDao mvWebPayDao, MvCustCrEscrowDao mvCustCrEscrowDao, MvInvPayDao mvInvPayDao, MvRoleDao mvRoleDao, MvCartDao mvCartDao, CdWidgetDao cdWidgetDao, MvRoleWidgetDao mvRoleWidgetDao,CdGlCodeDao cdGlCodeDao, CdPayTypeDao cdPayTypeDao, McsPmtVehSupDao mcsPmtVehSupDao,CdGlCodeSrvcTypeDao cdGlCodeSrvcTypeDao,CdBanksDao cdBanksDao,ActivityLogDao activityLogDao,
            EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService iEntClientQueryService, EntServiceLayer.Standard.Service.IQuery.IWebPaymentQueryService webPaymentQueryService, EntServiceLayer.Standard.Service.IQuery.ICashDrawerQueryService cashDrawerQueryService, EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService paymentQueryService, GenServiceLayer.Standard.Util.ServiceUtil serviceUtil, GenServiceLayer.Standard.Service.IQuery.IPermitVehSupQueryService permitVehSupQueryService,  IAddressQueryService addressQueryService, GenServiceLayer.Standard.Service.IQuery.IMcsBondQueryService mcsBondQueryService, GenServiceLayer.Standard.Service.IQuery.ICdTabQueryService cdTabQueryService, GenServiceLayer.Standard.Service.IQuery.ICommentQueryService commentQueryService, GenServiceLayer.Standard.Service.IQuery.IActivityLogQueryService activityLogQueryService, GenServiceLayer.Standard.Service.IQuery.ICartQueryService cartQueryService, GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService cdJurQueryService, GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService, GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService entInvoiceQueryService, GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService mvUserQueryService, GenServiceLayer.Standard.Service.IQuery.ICdCountyQueryService cdCountyQueryService, GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService cdLocationQueryService, GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService permitSuppQueryService, GenServiceLayer.Standard.Service.IQuery.IPermitQueryService permitQueryService, GenServiceLayer.Standard.Service.IQuery.IMiscellaneousFeeQueryService miscellaneousFeeQueryService, GenServiceLayer.Standard.Service.IQuery.ICancelPaymentFeeCodeDistribution CancelPaymentFeeCodeDistribution, GenServiceLayer.Standard.Service.IQuery.IMcsIrVehCreditQueryService mcsIrVehCreditQueryService, GenServiceLayer.Standard.Service.IQuery.IMcsEventLogQueryService mcsEventLogQueryService, GenServiceLayer.Standard.Service.IQuery.IMvRoleQueryService mvRoleQueryService, GenServiceLayer.Standard.Service.IQuery.IMcsInventoryQueryService mcsInventoryQueryService,
            EntUICOutbound.Standard.Service.IQuery.IIRPQueryService irpQueryService,EntUICOutbound.Standard.Service.IQuery.IIRPCancelPaymentQueryService irpCancelPaymentQueryService, EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService ooPostPaymentQueryService, EntUICOutbound.Standard.Service.IQuery.IOOQueryService ooQueryService, GenOutbound.Standard.Service.IQuery.IIFTAQueryServices iIFTAQueryServices, IAppUtil appUtil, IUtilSettings utilSettings,
            EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService iRPPostPaymentQueryService,GenDataLayer.Standard.Dao.McsDenialFeeDetailDao mcsDenialFeeDetailDao,
             GenDataLayer.Standard.Dao.McsIrAuditSummaryDetailDao mcsIrAuditSummaryDetailDao, GenServiceLayer.Standard.Service.IQuery.IAdminFeeQueryService adminFeeQueryService, GenServiceLayer.Standard.Service.IQuery.IMcsIrRegOwnerAddrQueryService iMcsIrRegOwnerAddrQueryService,EntUICOutbound.Standard.Service.IQuery.ISearchVehForPermitQuery iSearchVehForPermitQuery,
             EntDataLayer.Standard.dao.McsOnMpgResponseDao mcsOnMpgResponseDao, IUtilSettings_OO utilSettings_OO)
        {
            this.appUtil = appUtil;
            this.utilSettings = utilSettings;
            _iIFTAQueryServices = iIFTAQueryServices;
            _McsInventoryQueryService = mcsInventoryQueryService;
            _MvRoleQueryService = mvRoleQueryService;
            _McsEventLogQueryService = mcsEventLogQueryService;
            _MiscellaneousFeeQueryService = miscellaneousFeeQueryService;
            _CancelPaymentFeeCodeDistribution = CancelPaymentFeeCodeDistribution;
            _PermitQueryService = permitQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _CdLocationDao = cdLocationDao;
            _activityLogDao = activityLogDao;
            _mvUserActivityLogDao = mvUserActivityLogDao;
            _mvDepositDao = mvDepositDao;
            _mvCashDrDao = mvCashDrDao;
            _mvCdReconDao = mvCdReconDao;
            _mvCdReconPayTypeDao = mvCdReconPayTypeDao;
            _mvDenDao = mvDenDao;
            _mvFinPayMethodDao = mvFinPayMethodDao;
            _mvFinPayDao = mvFinPayDao;
            _mvTransFeeDistDao = mvTransFeeDistDao;
            _mvDepositPayTypeDao = mvDepositPayTypeDao;
            _entClientDao = entClientDao;
            _auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            _auditSelectionMiscellaneousDao = auditSelectionMiscellaneousDao;
            _entClientQueryService = iEntClientQueryService;
            _webPaymentQueryService = webPaymentQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _paymentQueryService = paymentQueryService;
            _McsRefundTransDao = mcsRefundTransDao;
            _EntInvoiceDao = entInvoiceDao;
            _CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _MvWebPayDao = mvWebPayDao;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _MvInvPayDao = mvInvPayDao;
            _ServiceUtil = serviceUtil;
            _MvRoleDao = mvRoleDao;
            _MvCartDao = mvCartDao;
            _CdWidgetDao = cdWidgetDao;
            _MvRoleWidgetDao = mvRoleWidgetDao;
            _CdGlCodeDao = cdGlCodeDao;
            _CdPayTypeDao = cdPayTypeDao;
            _McsPmtVehSupDao = mcsPmtVehSupDao;
            _CdGlCodeSrvcTypeDao = cdGlCodeSrvcTypeDao;
            _permitVehSupQueryService = permitVehSupQueryService;
            _CdBanksDao = cdBanksDao;
            _addressQueryService = addressQueryService;
            _mcsBondQueryService = mcsBondQueryService;
            _CdTabQueryService = cdTabQueryService;
            _CommentQueryService = commentQueryService;
            _ActivityLogQueryService = activityLogQueryService;
            _CartQueryService = cartQueryService;
            _cdJurQueryService = cdJurQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _MvUserQueryService = mvUserQueryService;
            _cdCountyQueryService = cdCountyQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _mcsIrVehCreditQueryService = mcsIrVehCreditQueryService;
            _irpQueryService= irpQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
            _ooQueryService = ooQueryService;
            _IRPPostPaymentQueryService = iRPPostPaymentQueryService;
            _mcsDenialFeeDetailDao= mcsDenialFeeDetailDao;
            _mcsIrAuditSummaryDetailDao = mcsIrAuditSummaryDetailDao;
            _AdminFeeQueryService = adminFeeQueryService;
            _iMcsIrRegOwnerAddrQueryService = iMcsIrRegOwnerAddrQueryService;
            _iSearchVehForPermitQuery = iSearchVehForPermitQuery;
            _mcsOnMpgResponseDao = mcsOnMpgResponseDao;
            // Writes the OO member on the supplied settings object itself, not on a private field.
            // Anything else holding that same settings object sees the new value. A null
            // utilSettings fails here with a NullReferenceException before construction completes.
            utilSettings.OO = utilSettings_OO;
        }

        /// <summary>
        /// Builds the deposit statement PDF for deposit depId and returns its full path. Cash comes
        /// first, then a Coin header with one row per CAD denomination, then the other CAD payment
        /// types, and a closing total row. The user id in context is upper-cased into the
        /// ELNENORInitial column of the detail rows.
        /// </summary>
        public string generateDeposit(SessionContext context, DateTime bussDate, string locNm, int depId)
        {
            // The DataSet gets its tables, including Deposit_Info, from the XSD read below. Rows
            // added later must fit that schema's columns.
            DataSet oDsPrint = new DataSet();
            AppErrors oAppErrrors = new AppErrors();
            string sPdfFile = "";
            string st_Filepath = "";

            // Runs before the try block, so a missing or invalid schema file reaches the caller as
            // the raw exception, without the fatal log entry or the wrapping done in the catch
            // below.
            oDsPrint.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            try
            {
                List<MvDepoDenominationDto> mvDepoDenominationDtos = null;
                List<MvDepositPayTypeDto> mvDepositPayTypeDtos = null;
                MvDepositDto mvDepositDto = null;
                // Three lookups by the same depId supply all the data. The pay-type list is
                // changed in place below, so it must be a list the caller may modify.
                mvDepositPayTypeDtos = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId);

                // The header record supplies LocId, DepId and DepStatSeqNbr for the cash and total
                // rows. If it is null, the first use throws and the catch block wraps the error.
                mvDepositDto = _mvDepositDao.getMvDepositDto(depId);

                mvDepoDenominationDtos = _cashDrawerQueryService.getMvDepoDenominationDtosByDepId(depId);

                // Picks the pay type coded CICSH as the cash entry. Equals is called on each
                // PayType, so a null PayType on any entry ahead of the match throws.
                MvDepositPayTypeDto mvDepositPayTypeCashDto = mvDepositPayTypeDtos.Where(a => a.PayType.Equals("CICSH")).FirstOrDefault();

                // Taking cash out of the list keeps the CAD pay-type loop below from writing a
                // second cash row and adding cash into dAmount twice. When no entry matched, null
                // is passed to Remove, which removes nothing unless the list holds a null element.
                mvDepositPayTypeDtos.Remove(mvDepositPayTypeCashDto);

                DataTable dtDepositInfo = oDsPrint.Tables["Deposit_Info"];
                // dAmount sums the TotalDepositAmtCad values printed on the total row. tolDepCoin
                // sums the CAD denomination counts printed as its DepositCount. For example, cash
                // 100.00 plus one cheque type at 50.25 gives 150.25.
                decimal dAmount = 0;
                int tolDepCoin = 0;
                int tolCAD = 0;

                for (int i = 0; i < mvDepoDenominationDtos.Count; i++)
                {
                    if (mvDepoDenominationDtos[i].CurrType == "CAD")
                    {
                        tolCAD += mvDepoDenominationDtos[i].BillCnt;
                    }
                }
                //CAD Deposite Total, Denomination and Bank Info
                if (mvDepositPayTypeCashDto != null)
                {
                    // The cash row is not filtered on CurrType: it is added whenever a cash entry
                    // exists, and its own CurrType value is copied through as is. Its amount is
                    // the first contribution to dAmount.
                    DataRow drCADCash = dtDepositInfo.NewRow();
                    drCADCash["DepositType"] = mvDepositPayTypeCashDto.PayTypeDesc;
                    drCADCash["ELNENORInitial"] = context.getUserId().ToUpper();
                    drCADCash["BankInitial"] = "";
                    drCADCash["CurrType"] = mvDepositPayTypeCashDto.CurrType;
                    dAmount = dAmount + mvDepositPayTypeCashDto.TotalDepositAmtCad;
                    drCADCash["DepositAmount"] = mvDepositPayTypeCashDto.TotalDepositAmtCad;
                    drCADCash["BussDate1"] = StringUtil.DateToString(bussDate);
                    drCADCash["LocNM1"] = mvDepositDto.LocId;
                    drCADCash["DepId"] = mvDepositDto.DepId;
                    dtDepositInfo.Rows.Add(drCADCash);
                }

                // Header row for the denomination block, added even when there are no
                // denominations. Only DepositType and ELNENORInitial are set; the other columns
                // keep the schema's default values.
                DataRow drCADCoin = dtDepositInfo.NewRow();
                drCADCoin["DepositType"] = "Coin";
                drCADCoin["ELNENORInitial"] = context.getUserId().ToUpper();
                dtDepositInfo.Rows.Add(drCADCoin);

                // One row per CAD denomination, labelled "X" followed by BillCoin, so a BillCoin
                // of 20 prints as "X20". Denominations in any other currency are skipped and do
                // not count toward tolDepCoin.
                for (int j = 0; j < mvDepoDenominationDtos.Count; j++)  //CAD 
                {
                    if (mvDepoDenominationDtos[j].CurrType == "CAD")  //CAD
                    {
                        DataRow drDepType = dtDepositInfo.NewRow();
                        drDepType["DepositType"] = "X" + mvDepoDenominationDtos[j].BillCoin;

                        // For example, CAD counts of 3 and 4 make the total row show 7. Pay types
                        // never add to this count.
                        tolDepCoin += mvDepoDenominationDtos[j].BillCnt;
                        drDepType["DepositCount"] = mvDepoDenominationDtos[j].BillCnt;

                        drDepType["ELNENORInitial"] = context.getUserId().ToUpper();
                        drDepType["BankInitial"] = "";
                        dtDepositInfo.Rows.Add(drDepType);
                    }
                }

                // The remaining pay types, now without cash. Only CAD entries become rows and add
                // to dAmount, so other currencies appear nowhere on this statement.
                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)  //CAD Conts
                {
                    if (mvDepositPayTypeDtos[i].CurrType == "CAD")
                    {
                        // These rows carry CADBankAccNo but not DepId, while the cash row carries
                        // DepId but not CADBankAccNo. Each row fills only the columns it sets.
                        DataRow drCADChq = dtDepositInfo.NewRow();
                        drCADChq["DepositType"] = mvDepositPayTypeDtos[i].PayTypeDesc;
                        drCADChq["ELNENORInitial"] = context.getUserId().ToUpper();
                        drCADChq["BankInitial"] = "";
                        drCADChq["CurrType"] = mvDepositPayTypeDtos[i].CurrType;
                        dAmount = dAmount + mvDepositPayTypeDtos[i].TotalDepositAmtCad;
                        drCADChq["DepositAmount"] = mvDepositPayTypeDtos[i].TotalDepositAmtCad;
                        drCADChq["BussDate1"] = StringUtil.DateToString(bussDate);
                        drCADChq["LocNM1"] = mvDepositDto.LocId;
                        drCADChq["CADBankAccNo"] = "123-456-7";
                        dtDepositInfo.Rows.Add(drCADChq);
                    }
                }

                // Closing row that holds the summed amount and denomination count. It is added
                // last, so it appears after every detail row in the table.
                DataRow drTol = dtDepositInfo.NewRow();
                drTol["DepositType"] = "Total Deposit";
                drTol["DepositAmount"] = dAmount;
                drTol["DepositCount"] = tolDepCoin;
                // The total row carries "Initial:" labels in both initial columns. The detail rows
                // carry the user id in ELNENORInitial and a blank BankInitial.
                drTol["BankInitial"] = "Initial:";
                drTol["ELNENORInitial"] = "Initial:";
                drTol["BussDate1"] = StringUtil.DateToString(bussDate);
                drTol["LocNM1"] = mvDepositDto.LocId;
                drTol["CADBankAccNo"] = "123-456-7";
                // Pin1 joins six literal zeros, the location id as text, and the sequence number
                // padded to at least three digits. For LocId 12 and DepStatSeqNbr 7 this gives
                // "00000012007"; a sequence number of 1234 keeps all four digits.
                drTol["Pin1"] = "000000" + mvDepositDto.LocId + mvDepositDto.DepStatSeqNbr.ToString("000");
                drTol["Pin4"] = "89";
                drTol["TransName"] = "REGIONAL ROADS AGENCY";
                drTol["DepId"] = mvDepositDto.DepId;
                oDsPrint.Tables["Deposit_Info"].Rows.Add(drTol);

                string fileLocation = "";
                // Output folder for deposit PDFs. The file name is appended by plain string
                // concatenation, so this path must already end with a directory separator for the
                // file to be written inside it.
                fileLocation = Constants.ReportFolderPath.Enterprise.DepositInfoPdfPath;
                // The name ends in the local time to the second, so each run writes a new file
                // unless two runs fall in the same second.
                string sPdfFile1 = "DepositStatementForCAD_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".pdf";

                // Creates the folder, with any missing parent folders, on first use, so the export
                // never targets a folder that does not exist.
                if (!Directory.Exists(fileLocation))
                {
                    Directory.CreateDirectory(fileLocation);
                }
                string sPrintDate = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

                   // Renders the filled DataSet through the configured report and writes it as a
                   // PDF to the full path built above. Any failure here goes to the catch block.
                   Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DepositInfoForUSD, oDsPrint, string.Empty, string.Empty, (fileLocation + sPdfFile1), false, ExportFormatType.PortableDocFormat, null, null);

                // Set only after the export call returns, so this method never returns the initial
                // empty string: it returns the full path or throws.
                st_Filepath = fileLocation + sPdfFile1;

            }
            catch (System.Exception ex)
            {
                // Logs the full exception text, including its stack trace, at fatal level.
                logger.fatal("Exception in EntGenerateReport.generateDeposit():" + ex.ToString());
                // Rethrows as a plain System.Exception whose message names this method. The
                // original error is kept as InnerException, so callers see that wrapper type, not
                // the original one.
                throw new System.Exception("Exception in EntGenerateReport.generateDeposit():" + ex.Message, ex);
            }

            // Reached only on success, because the catch block always rethrows.
            logger.debug("Exiting EntGenerateReport.generateDeposit()");

            // Full path of the PDF written above: the configured folder path followed by the
            // timestamped file name.
            return st_Filepath;
        }
    }
}
