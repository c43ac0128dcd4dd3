/*
 * Checks a fleet's "operating as" name against fixed formatting rules and reports any breach as a
 * single IRPFLT89 error in an AppErrors collection. The class receives its data-access objects and
 * collaborating query services through its constructor, which only stores them in fields;
 * validateOperatingAs reads none of them. Validation works on the trimmed text in stages:
 * surrounding whitespace, a trailing hyphen, forbidden character pairs, an uppercase first letter,
 * then an exact comma count. Each stage runs only when no earlier one has failed.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Unity;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenOutbound.Standard.UICService.Service.IQuery;
using System;
using System.Linq;
using NPOI.SS.Formula.Functions;
using System.Buffers;
using System.Net;
using static System.Net.WebRequestMethods;
using System.Net.Sockets;
using IRPServiceLayer.Standard.Service.Impl.QueryService;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class FleetQueryService : IFleetQueryService
    {
        private const int E_MAX = 18;
        private const int E_MIN = 2;
        private AppLogger Applogger = new AppLogger(typeof(FleetQueryService));
        private readonly FleetDao _fleetDao = null;
        private readonly FleetHistDao _fleetHistDao = null;
        private readonly FleetVehicleDao _fleetVehicleDao = null;
        private IUnityContainer _iUnityContainer;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly VehicleDao _vehicleDao;
        private readonly AccountDao _accountDao;
        private readonly IFTAMileageDao _iFTAMileageDao;
        private readonly MileageDao _mileageDao;
        private readonly RegistrantDao _registrantDao;
        private readonly UsdotAddrChangeDao _usdotAddrChangeDao;
        private readonly PwrOfAttorneyDao _pwrOfAttorneyDao;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly CdCountyDao _cdCountyDao;
        private readonly AddressDao _addressDao;
        private readonly ISessionQueryService _iSessionQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly ICorrespondenceQueryService _iCorrespondenceQueryService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;

        /// <summary>
        /// Copies each injected dependency into its field without null checks, so a null argument
        /// leaves that field null. The null initializers on the first three DAO fields are always
        /// overwritten here.
        /// </summary>
        public FleetQueryService(AccountDao accountDao, FleetDao fleetDao
           , FleetHistDao fleetHistDao, FleetVehicleDao fleetVehicleDao
           , IFTAMileageDao iFTAMileageDao, MileageDao mileageDao
           , RegistrantDao registrantDao, SupplementDao supplementDao
           , VehicleDao vehicleDao, UsdotAddrChangeDao usdotAddrChangeDao
           , VehicleSupplementDao vehicleSupplementDao
           , CdCountyDao cdCountyDao, AddressDao addressDao
           , PwrOfAttorneyDao pwrOfAttorneyDao, IAccountQueryService iAccountQueryService
           , IWeightGroupQueryService iWeightGroupQueryService, IEntCustomerQueryService iEntCustomerQueryService
           , IUnityContainer iUnityContainer, IUICConnectorQueryService iUICConnectorQueryService
           , ICorrespondenceQueryService iCorrespondenceQueryService, ISessionQueryService iSessionQueryService
           , ICodeTableQueryService iCodeTableQueryService, IDocumentQueryService iDocumentQueryService
           , IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice)
        {
            _iCorrespondenceQueryService = iCorrespondenceQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;

            _iSessionQueryService = iSessionQueryService;
            _addressDao = addressDao;
            _iUnityContainer = iUnityContainer;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _cdCountyDao = cdCountyDao;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iAccountQueryService = iAccountQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;

            _registrantDao = registrantDao;
            _accountDao = accountDao;
            _usdotAddrChangeDao = usdotAddrChangeDao;
            _fleetDao = fleetDao;
            _fleetHistDao = fleetHistDao;
            _supplementDao = supplementDao;
            _fleetVehicleDao = fleetVehicleDao;
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _iFTAMileageDao = iFTAMileageDao;
            _mileageDao = mileageDao;
            _pwrOfAttorneyDao = pwrOfAttorneyDao;
        }

        /// <summary>
        /// Precondition: operatingAs must not be null, because reading Length on null throws
        /// NullReferenceException. An empty string passes every stage and yields an empty
        /// collection.
        /// </summary>
        private AppErrors validateOperatingAs(string operatingAs)
        {
            // Once set, isError stops the later stages from running, so the first failing stage is
            // the only one that adds an entry.
            bool isError = false;
            int origLen = operatingAs.Length;
            operatingAs = operatingAs.Trim();
            int modLen = operatingAs.Length;
            AppErrors operatingAsErrors = new AppErrors();

            // Trim removes whitespace at both ends, so any change in length means leading or
            // trailing whitespace. For example, " ACME,INC" has length 9 and trims to 8. A
            // whitespace-only value such as "   " also fails here, because it trims to empty.
            if (origLen != modLen)
            {
                operatingAsErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT89), false));
            }
            else
            {
                // The two lengths are equal on this branch, so a zero length here means the input
                // itself was empty, and it skips all remaining checks.
                if (operatingAs.Length > 0)
                {
                    int index1 = 0;
                    int commaCount = 0;
                    Char[] tempChar = operatingAs.ToCharArray();
                    // Length is at least 1 here, so taking the last character as a one-character
                    // string cannot go out of range.
                    string lastCharCheck = operatingAs.Substring(operatingAs.Length - 1);
                    if (lastCharCheck == "-")
                    {
                        operatingAsErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT89), false));
                        isError = true;
                    }
                    else if (!(!operatingAs.Contains("  ") && !operatingAs.Contains(" ,") && !operatingAs.Contains(", ") && !operatingAs.Contains(",,")
                         && !operatingAs.Contains(",-") && !operatingAs.Contains(",'") && !operatingAs.Contains("-,") && !operatingAs.Contains("--")
                         && !operatingAs.Contains("-'") && !operatingAs.Contains("- ") && !operatingAs.Contains("',")) || operatingAs.Contains("'-"))
                    {
                        // The condition above is true when the text contains any listed pair. The
                        // pairs are two spaces, a space on either side of a comma, and two commas
                        // or two hyphens in a row. They also include a comma touching a hyphen or
                        // apostrophe on either side, a hyphen and apostrophe touching in either
                        // order, and a hyphen followed by a space; a space before a hyphen is not
                        // listed. Because this test is the else of the trailing-hyphen test, it
                        // runs only when the text does not end in '-'.
                        operatingAsErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT89), false));
                        isError = true;
                    }

                    if (!isError)
                    {
                        // The loop visits every index from 0 to the last, so commaCount covers the
                        // whole string even when the first-letter check fails. In that case the
                        // count goes unused because isError is already set.
                        index1 = 0;
                        while (!(index1 > (tempChar.Length - 1)))
                        {
                            // Codes 65 to 90 are the ASCII letters 'A' to 'Z', so the name must
                            // start with an uppercase Latin letter. A lowercase or accented first
                            // letter, or a first digit, fails this check. The check sits inside
                            // the loop but runs only on the first pass, so it is reported once.
                            if (index1 == 0 && (tempChar[0] < 65 || tempChar[0] > 90))
                            {
                                operatingAsErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT89), false));
                                isError = true;
                            }
                            if (tempChar[index1].Equals(','))
                                commaCount++;
                            index1++;
                        }
                    }
                    if (!isError)
                    {
                        // Exactly one comma is required. "SMITH,JOHN" passes every stage and
                        // returns an empty collection. "ACME TRUCKING" (no comma) and "A,B,C" (two
                        // commas) each get the error.
                        if (commaCount != 1)
                            operatingAsErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT89), false));
                    }
                }
            }
            // The collection holds at most one IRPFLT89 entry. Callers should test whether it
            // is empty rather than count its entries.
            return operatingAsErrors;
        }
    }
}
