/*
 * Holds one static class of named string constants, so code can write a column, field, label or
 * key text as a member such as CRFields.VIN instead of repeating the literal. There are no methods
 * and no required call order; each member simply yields its string. What counts at run time is the
 * text, not the member name: many members differ from their text in case, spelling, prefix or
 * suffix, and several distinct members carry identical text and are therefore interchangeable. The
 * comment lines between blocks only group members and place no limit on where a text may be used.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// A static class cannot be instantiated or derived from, so members are always reached through
    /// the type name. Every const member is implicitly static and fixed at compile time; C# copies
    /// const values into each assembly that references them, so editing a literal here reaches
    /// other assemblies only after they are rebuilt, while renaming a member breaks their source
    /// instead.
    /// </summary>
    public static class CRFields
    {

        /// <summary>
        /// For Key1, Key2 and most members in this class the text equals the member name, so
        /// renaming only the member leaves run-time behaviour unchanged, whereas editing the
        /// literal changes every comparison or lookup that uses it.
        /// </summary>
        public const string Key1 = "Key1";
        public const string Key2 = "Key2";
        public const string TotalAccounts = "TotalAccounts";
        public const string RegistrationYear = "RegistrationYear";
        public const string i = "i";
        /// <summary>
        /// UserId, UserID, USER_ID, UserIdL, UserIdD, UserIdSearch, CashUserId and PayerUserID are
        /// all different texts. Under the ordinal, case-sensitive comparison used by C# string
        /// equality and the default Dictionary comparer, UserId and UserID are separate keys; under
        /// StringComparer.OrdinalIgnoreCase they collide. WidgetUserId holds exactly the same text
        /// as UserId, so those two are interchangeable.
        /// </summary>
        public const string UserId = "UserId";
        public const string BaseFees = "BaseFees";
        public const string ForeignJurFees = "ForeignJurFees";
        public const string ManualAdjustment = "ManualAdjustment";
        public const string PrePaymentUsed = "PrePaymentUsed";
        public const string PhonixPaidAmt = "PhonixPaidAmt";
        public const string ExchangeRate = "ExchangeRate";
        public const string ReportPeriod = "ReportPeriod";

        // Field Names
        //Account Licence Info
        public const string ACCOUNT_NBR_IFTA = "ACCOUNT_NBR";

        /// <summary>
        /// FL_NBR_IFTA, FL_NBR and FL_NBR_E all hold the text FL_NBR; the _IFTA and _E suffixes
        /// exist only in the member names. For example CRFields.FL_NBR_IFTA == CRFields.FL_NBR_E is
        /// true, and adding both as keys to one Dictionary throws on the second Add because the
        /// keys are equal.
        /// </summary>
        public const string FL_NBR_IFTA = "FL_NBR";

        /// <summary>
        /// FL_EXP_CCYY_IFTA shares its text with FL_EXP_CCYY, and FL_EXP_MM_IFTA just below shares
        /// its text with FL_EXP_MM, so each pair names one key, not two.
        /// </summary>
        public const string FL_EXP_CCYY_IFTA = "FL_EXP_CCYY";

        public const string FL_EXP_MM_IFTA = "FL_EXP_MM";

        public const string FL_EXP_DAY_IFTA = "FL_EXP_DAY";

        /// <summary>
        /// The same sharing holds here: FL_EFF_DT_IFTA and FL_EFF_DT yield one identical text.
        /// </summary>
        public const string FL_EFF_DT_IFTA = "FL_EFF_DT";

        /// <summary>
        /// Each Mailing_..._IFTA member holds the same text as its counterpart without the suffix
        /// in the address-change and location blocks: Mailing_ADDR_LINE1, Mailing_ADDR_LINE2,
        /// Mailing_CNTY, Mailing_CITY, Mailing_JUR and Mailing_ZIP. Mailing_COUNTRY_IFTA has no
        /// suffix-free twin, so its text appears only here.
        /// </summary>
        public const string Mailing_ADDR_LINE1_IFTA = "Mailing_ADDR_LINE1";

        public const string Mailing_ADDR_LINE2_IFTA = "Mailing_ADDR_LINE2";

        public const string Mailing_CITY_IFTA = "Mailing_CITY";

        public const string Mailing_JUR_IFTA = "Mailing_JUR";

        public const string Mailing_ZIP_IFTA = "Mailing_ZIP";

        public const string Mailing_CNTY_IFTA = "Mailing_CNTY";

        public const string Mailing_COUNTRY_IFTA = "Mailing_COUNTRY";

        /// <summary>
        /// The physical set mirrors the mailing set field for field, with the same seven endings
        /// ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, CNTY and COUNTRY; in both the prefix is mixed
        /// case and the ending upper case, and that casing is part of the text.
        /// Physical_ADDR_LINE1, Physical_ADDR_LINE2, Physical_CITY, Physical_JUR and Physical_ZIP
        /// also exist without _IFTA holding the same text; Physical_CNTY and Physical_COUNTRY do
        /// not.
        /// </summary>
        public const string Physical_ADDR_LINE1_IFTA = "Physical_ADDR_LINE1";

        public const string Physical_ADDR_LINE2_IFTA = "Physical_ADDR_LINE2";

        public const string Physical_CITY_IFTA = "Physical_CITY";

        public const string Physical_JUR_IFTA = "Physical_JUR";

        public const string Physical_ZIP_IFTA = "Physical_ZIP";

        public const string Physical_CNTY_IFTA = "Physical_CNTY";

        public const string Physical_COUNTRY_IFTA = "Physical_COUNTRY";
        /// <summary>
        /// The text drops the _IFTA suffix and matches no other member; FleetExpDt, FleetExpMonth
        /// and FleetExpYear are separate texts.
        /// </summary>
        public const string FleetExpDate_IFTA = "FleetExpDate";



        public const string IFTA2 = "IFTA2";


        public const string GracePeriod = "GracePeriod";

        /// <summary>
        /// The member name says Licence but the text is EnforcementDate, the same text the
        /// EnforcementDate member holds, while EnforcementDt is different. Because both constants
        /// have one value, a switch that lists CRFields.LicenceEnforcementDate and
        /// CRFields.EnforcementDate as two case labels is rejected by the language as a duplicate
        /// label.
        /// </summary>
        public const string LicenceEnforcementDate = "EnforcementDate";
        public const string FromDecalNbr = "FromDecalNbr";
        public const string ToDecalNbr = "ToDecalNbr";

        /// <summary>
        /// Can and BondCan both hold Can and are interchangeable; CAN differs only in case, and
        /// AccountInfoCan, IftCan and OrgMemberCan are separate texts. An ordinal comparison of Can
        /// with CAN returns false, while string.Equals with StringComparison.OrdinalIgnoreCase
        /// returns true.
        /// </summary>
        public const string Can = "Can";
        public const string AccountInfoCan = "AccountInfoCan";
        /// <summary>
        /// MailingAddr1 to MailingAddr3 and PhAddr1 to PhAddr3 form two parallel sets of three;
        /// PHAdd1, PhyAddrline1, MailAddr1 and MAAdd1 further down are different texts, so one set
        /// cannot stand in for another.
        /// </summary>
        public const string MailingAddr1 = "MailingAddr1";
        public const string MailingAddr2 = "MailingAddr2";
        public const string MailingAddr3 = "MailingAddr3";
        public const string PhAddr1 = "PhAddr1";
        public const string PhAddr2 = "PhAddr2";
        public const string PhAddr3 = "PhAddr3";
        /// <summary>
        /// C# identifiers are case-sensitive, so OwnerName and ownerName are two members, and their
        /// texts also differ only in the first letter. OwnerName1 to OwnerName4, Owner1Name and
        /// OwnerNameDV are further distinct texts.
        /// </summary>
        public const string OwnerName = "OwnerName";
        /// <summary>
        /// TIN and VehSafTIN hold the same text; TaxId, CHTIN and PMTOwnTin do not.
        /// </summary>
        public const string TIN = "TIN";
        /// <summary>
        /// UsDot, VehSafUsdot (Usdot) and USDOT differ only in letter case, so an ordinal lookup
        /// treats them as three keys while OrdinalIgnoreCase treats them as one. USDOT and
        /// usdot_audit hold identical text. UsdotNo, UsdotNoInt, MCarrierUsDot, CHUSDOT and
        /// PMTOwnUsDot are separate.
        /// </summary>
        public const string UsDot = "UsDot";
        /// <summary>
        /// CountyCd, CountyCode, CountyNo, CountyName and CRF_CountyNo, which holds COUNTY #, are
        /// five different texts; none can be swapped for another.
        /// </summary>
        public const string CountyCd = "CountyCd";
        /// <summary>
        /// DBAName, DBA, DBA_NAME, CHDBAName, PMTDBAName and PMTOwnDBAName are all distinct texts.
        /// DBA_Name is not a case variant of DBA_NAME: it holds the words Operating As, which in
        /// turn differs from OperatingAs because of the space.
        /// </summary>
        public const string DBAName = "DBAName";
        public const string PrisamAddr1 = "PrisamAddr1";
        public const string PrisamAddr2 = "PrisamAddr2";
        public const string Email = "Email";
        public const string CVOR = "CVOR";
        /// <summary>
        /// ZipCode1 and ZipCode2 are numbered forms; ZipCode, zipCode, Zipcode, Zip, PhyZipCode and
        /// MailingZipCode are each a separate text.
        /// </summary>
        public const string ZipCode1 = "ZipCode1";
        public const string ZipCode2 = "ZipCode2";
        public const string SSCNo = "SSCNo";
        /// <summary>
        /// The member named AccountStatus holds Account_Status, AccStatus holds AccountStatus, and
        /// Acc_Status holds Acc_Status, so the three are different keys and a member name does not
        /// tell which text it yields. To produce the text AccountStatus, use AccStatus.
        /// </summary>
        public const string AccountStatus = "Account_Status";
        public const string AccStatus = "AccountStatus";
        public const string DOB = "DOB";
        public const string GENDER = "GENDER";
        public const string BussPhone = "BussPhone";
        public const string AccCreatedDate = "AccCreatedDate";
        /// <summary>
        /// MonthYear is one combined key; Month and Year in the cash summary block are two separate
        /// keys, and FlExpMonthYear, FleetExpMnYr and FleetExpiryMonthYear are further distinct
        /// texts.
        /// </summary>
        public const string MonthYear = "MonthYear";
        public const string GratisCustId = "GratisCustId";
        public const string CustName = "CustName";
        /// <summary>
        /// EnterpriseEscrow and IrpEscrow differ from Escrow, EntEscrowAdj, IrpEscrowAdj,
        /// ENTESCROWDEPOSIT and IRPESCROWDEPOSIT; similar wording does not make texts equal.
        /// </summary>
        public const string EnterpriseEscrow = "EnterpriseEscrow";
        public const string IrpEscrow = "IrpEscrow";
        public const string SPAccNo = "SPAccNo";
        public const string SPLegalNAme = "SPLegalNAme";



        //Fleet Licence Info
        public const string FlNbr = "FlNbr";

        /// <summary>
        /// FlExpCCYY and FL_EXP_CCYY differ in both case and underscores, so even an
        /// OrdinalIgnoreCase comparison keeps them apart: it fails at the third character, where
        /// one has E and the other an underscore.
        /// </summary>
        public const string FlExpCCYY = "FlExpCCYY";

        // Vehicle Information
        public const string VIN = "VIN";

        /// <summary>
        /// UnitNo and UNITNO differ only in case; unit_audit holds Unit No with a space,
        /// Unit_Number holds Unit Number, and UnitNbr and PMTUnitNo are further distinct texts.
        /// </summary>
        public const string UnitNo = "UnitNo";

        public const string ModelYear = "ModelYear";

        public const string VehMake = "VehMake";

        public const string VehType = "VehType";

        public const string AxlesNo = "AxlesNo";

        public const string SeatsNo = "SeatsNo";

        /// <summary>
        /// FuelType, FUEL_TYPE and Fuel_audit, which holds Fuel, are three texts; BlankFuelType is
        /// a fourth.
        /// </summary>
        public const string FuelType = "FuelType";

        public const string UnldnWeight = "UnldnWeight";

        /// <summary>
        /// GrossVehWeight, GrossWgt, GrossWgtKg, NewVehGrossWgt, DeclaredGrossWeight and
        /// AAVT_GrossWeight are all distinct texts; the weight keys share no single spelling.
        /// </summary>
        public const string GrossVehWeight = "GrossVehWeight";

        public const string RegDate = "RegDate";

        /// <summary>
        /// PlateNo, PlateNumber, Plate, Plate_NBR, DocPlateNo, PlateDV and PlateRV are separate
        /// texts, so the member must be chosen by its exact text.
        /// </summary>
        public const string PlateNo = "PlateNo";

        public const string TearNo = "TearNo";

        public const string PlateClass = "PlateClass";

        public const string BodyStyle = "BodyStyle";

        public const string RegWet = "RegWet";

        public const string CoFl = "CoFl";

        public const string PurchasePrice = "PurchasePrice";

        public const string PurchaseDate = "PurchaseDate";

        /// <summary>
        /// The text starts with a lower-case letter, as do flag, flag1, count, watermark and
        /// contactName; under ordinal comparison OldWeight would not match it.
        /// </summary>
        public const string oldWeight = "oldWeight";

        public const string FactoryPrice = "FactoryPrice";

        public const string NumVeh = "NumVeh";

        /// <summary>
        /// ApportionVehFee and TotApportionVehFee differ by the Tot prefix; TotalApportionFees and
        /// TotApportionVehFeeSupp are further separate texts.
        /// </summary>
        public const string ApportionVehFee = "ApportionVehFee";

        public const string TotApportionVehFee = "TotApportionVehFee";

        /// <summary>
        /// TotalCreadit and TotalCredit are two different texts one letter apart; an ordinal lookup
        /// with one will not find an entry stored under the other. TotalCreaditSupp and
        /// GrandTotalCredit follow their own spellings.
        /// </summary>
        public const string TotalCreadit = "TotalCreadit";

        public const string LessorName = "LessorName";

        public const string TitleJur = "TitleJur";

        // Licence Information
        public const string UsdotNo = "UsdotNo";
        public const string TracktorCount = "TracktorCount";
        public const string TruckCount = "TruckCount";
        public const string TruckTracktorCount = "TruckTracktorCount";
        public const string BusCount = "BusCount";
        public const string VehicleModel = "VehicleModel";
        public const string Colour = "Colour";
        public const string BodyType = "BodyType";
        public const string PlateOwnerRIN = "PlateOwnerRIN";
        public const string VehicleOwnerRIN = "VehicleOwnerRIN";
        public const string VehicleAdd1 = "VehicleAdd1";
        public const string VehicleAdd2 = "VehicleAdd2";
        /// <summary>
        /// VehicleAdd1 and VehicleAdd2 each come with a Line2 and a Zip form, six texts built as
        /// VehicleAdd, an index and an optional ending; for example VehicleAdd2 followed by Zip
        /// gives VehicleAdd2Zip, the text VehicleAdd2Zip holds.
        /// </summary>
        public const string VehicleAdd1Line2 = "VehicleAdd1Line2";
        public const string VehicleAdd2Line2 = "VehicleAdd2Line2";
        public const string VehicleAdd1Zip = "VehicleAdd1Zip";
        public const string VehicleAdd2Zip = "VehicleAdd2Zip";
        public const string VehicleStatus = "VehicleStatus";
        public const string Plated = "Plated";
        public const string NoOfCyl = "NoOfCyl";
        public const string ComProrate = "ComProrate";
        public const string Attached = "Attached";
        public const string ValTagNo = "ValTagNo";
        public const string VehicleBrand = "VehicleBrand";
        public const string StickerIssueDate = "StickerIssueDate";
        public const string CmbAx = "CmbAx";
        /// <summary>
        /// flag and flag1 are lower case and differ from FlagWv1 and from the members ending in F
        /// such as HazardF or DecalF.
        /// </summary>
        public const string flag = "flag";
        public const string flag1 = "flag1";
        public const string TearExpDate = "TearExpDate";
        public const string TearIssueDate = "TearIssueDate";
        public const string TearSupDate = "TearSupDate";
        public const string Country = "Country";

        //DecalorPermitApplication
        public const string DecalF = "DecalF";
        public const string OrderNumber = "OrderNumber";
        /// <summary>
        /// CaseNumber and CaseNo are two separate texts, not aliases.
        /// </summary>
        public const string CaseNumber = "CaseNumber";
        public const string CaseNo = "CaseNo";
        public const string PlSurrenderDt = "PlSurrenderDt";
        public const string BatchNo = "BatchNo";
        public const string FS6TNo = "FS6TNo";
        public const string RepIntial = "RepIntial";
        public const string WheelBase = "WheelBase";
        public const string InsCode = "InsCode";
        public const string ownerName = "ownerName";
        public const string QuaterlyPmt = "QuaterlyPmt";
        public const string NoPower = "NoPower";
        public const string NoTrailer = "NoTrailer";
        public const string AAVTFees = "AAVTFees";
        public const string RegFees = "RegFees";
        public const string NewDecal = "NewDecal";

        // Get VehInfo
        public const string CabIssueDate = "CabIssueDate";

        // AccMaintenance
        public const string EnforcementDt = "EnforcementDt";

        //CRF AccountStatement
        public const string SP = "SP";
        public const string IFTANo = "IFTANo";
        /// <summary>
        /// Type and Type_audit hold the same text Type, so they are interchangeable; FleetType,
        /// CarrierType, VehType and the other Type-ending members are different.
        /// </summary>
        public const string Type = "Type";
        public const string DeclaredGrossWeight = "DeclaredGrossWeight";
        public const string CombinedWeight = "CombinedWeight";
        public const string AssessmentFee = "AssessmentFee";
        public const string AuditedFees = "AuditedFees";
        public const string OriFees = "OriFees";
        /// <summary>
        /// FleetNo and VehSafFleetNo hold the same text. FleetNoL, FleetNoD, FleetNoT, FleetNbr,
        /// FlNo, FlNbr, FleetNo_audit (Fleet No, with a space) and Fleet_No (with an underscore)
        /// are all different.
        /// </summary>
        public const string FleetNo = "FleetNo";
        public const string FleetEffDt = "FleetEffDt";
        public const string FleetExpDt = "FleetExpDt";
        public const string MCarrierName = "MCarrierName";
        public const string MCarrierUsDot = "MCarrierUsDot";
        public const string RegName = "RegName";
        /// <summary>
        /// VehicleCount, NumVeh, NoOfVeh, NoOfVehicles and AVDNoOfVehicle, which holds NoOfVehicle,
        /// are five different texts for similar counts.
        /// </summary>
        public const string VehicleCount = "VehicleCount";
        public const string SuppEffDate = "SuppEffDate";
        /// <summary>
        /// RegYear and AVDRegYear hold the same text; RegistrationYear and DistanceYear are
        /// separate.
        /// </summary>
        public const string RegYear = "RegYear";
        public const string NumberRegMonths = "NumberRegMonths";
        public const string NoPowerVehicle = "NoPowerVehicle";
        public const string NoBuses = "NoBuses";
        public const string RegMTH = "RegMTH";
        public const string TotalDistance = "TotalDistance";
        /// <summary>
        /// CarrierType and VehSafCarrierType hold the same text; LicenseCarrierType and
        /// AAVT_CarrierType are separate.
        /// </summary>
        public const string CarrierType = "CarrierType";
        public const string WgtGrpInd = "WgtGrpInd";
        public const string WgtGrp = "WgtGrp";
        public const string OperationalDt = "OperationalDt";
        public const string OfficeId = "OfficeId";
        public const string FleetType = "FleetType";
        /// <summary>
        /// The member FleetRin holds FlRin, while the text FleetRin is held by FleetRn in the IFTA
        /// mileage block, so reading this member name as its value gives the wrong key. FL_NBR,
        /// FlNbr and AC_PARENT_RIN are further distinct texts.
        /// </summary>
        public const string FleetRin = "FlRin";
        public const string FaxNo = "FaxNo";
        public const string Fax = "Fax";
        /// <summary>
        /// The member name has a lower-case n but the text is IftaNumber with a capital N; IFTANo
        /// and IFTALicenseNo are separate texts.
        /// </summary>
        public const string Iftanumber = "IftaNumber";
        /// <summary>
        /// The text is PhoneNumber; PhoneNo, TRPhoneNo, Phone, BussPhone, OfficePhone and
        /// PMTOwnPhoneNumber are all different texts.
        /// </summary>
        public const string PhonenNumber = "PhoneNumber";
        public const string PhoneExt = "PhoneExt";
        public const string OperatingAs = "OperatingAs";
        public const string BN = "BN";
        public const string contactName = "contactName";
        public const string AuditFrom = "AuditFrom";
        public const string AuditTo = "AuditTo";
        public const string AuditIrpFrom = "AuditIrpFrom";
        public const string AuditIroTo = "AuditIroTo";
        public const string InsuranceProvider = "InsuranceProvider";
        public const string PolicyNo = "PolicyNo";
        public const string PolicyExpiry = "PolicyExpiry";
        public const string CountGroup = "CountGroup";
        /// <summary>
        /// FleetStat holds FleetStatus, which differs from FleetStatusInd and from SuppStatus,
        /// SupStatus, SupStatusL and SupplementStatus.
        /// </summary>
        public const string FleetStat = "FleetStatus";
        public const string SuppStatus = "SuppStatus";
        public const string Acc_Status = "Acc_Status";
        public const string Name1 = "Name1";
        public const string Name2 = "Name2";
        public const string VehicleAdded = "VehicleAdded";
        public const string VehicleDeleted = "VehicleDeleted";
        public const string VehicleUpdated = "VehicleUpdated";
        public const string VehicleRenewed = "VehicleRenewed";
        public const string CabCardIssue = "CabCardIssue";
        public const string NYPlates = "NYPlates";
        public const string TEAR = "TEAR";
        /// <summary>
        /// CellNo, CellPhone, PMTOwnCellNo, OrgMemberCell and LOC_CELL_NBR are separate texts.
        /// </summary>
        public const string CellNo = "CellNo";
        public const string PellavelInd = "PellavelInd";
        public const string CommodityClass = "CommodityClass";
        /// <summary>
        /// FleetExpMonth and VehSafFleetExpMonth share one text, as do FleetExpYr and
        /// VehSafFleetExpYr; FleetExpYear, FleetExpMn, FleetExpMM, FlMonth and FlYear are separate,
        /// so month and year keys must be picked by exact text.
        /// </summary>
        public const string FleetExpMonth = "FleetExpMonth";
        public const string FleetExpYear = "FleetExpYear";
        public const string CustomerType = "CustomerType";
        public const string FlMonth = "FlMonth";
        public const string FlYear = "FlYear";
        public const string Auditfeechg = "Auditfeechg";
        public const string AuditfeeNochg = "AuditfeeNochg";
        public const string EnforcementDate = "EnforcementDate";
        public const string NoTrailerVehicle = "NoTrailerVehicle";
        public const string SalesTaxExpF = "SalesTaxExpF";

        //Supplement creation
        public const string SuppCreateDate = "SuppCreateDate";

        public const string SuppPaymentDate = "SuppPaymentDate";


        //Payment Details
        public const string totalamtdue = "TotalamtDue";

        /// <summary>
        /// The member penaltyamt is lower case but its text is Penaltyamt, a case variant of
        /// PenaltyAmt; likewise totalamtdue just above holds TotalamtDue, a case variant of the
        /// TotalAmtDue text. Only a case-insensitive comparison treats each pair as one key.
        /// </summary>
        public const string penaltyamt = "Penaltyamt";

        /// <summary>
        /// The member is lower case while the text InstallmentAmtDue is capitalised; InstallmentAmt
        /// and InstallmentFee are different texts.
        /// </summary>
        public const string installmentamtdue = "InstallmentAmtDue";

        //Common
        public const string Header1 = "Header1";
        public const string Header2 = "Header2";
        public const string Header3 = "Header3";
        /// <summary>
        /// RunDate differs from RunDateL, RunDateD and BondRunDate.
        /// </summary>
        public const string RunDate = "RunDate";
        public const string FromDate = "FromDate";
        public const string ToDate = "ToDate";
        public const string CancelDate = "CancelDate";
        /// <summary>
        /// BarCodeImage spells Code with a capital C, while AddressBarcodeImage uses lower-case
        /// code, so Address followed by BarCodeImage does not give the AddressBarcodeImage text.
        /// </summary>
        public const string BarCodeImage = "BarCodeImage";
        public const string TotalDue = "TotalDue";
        public const string TotalCredit = "TotalCredit";
        /// <summary>
        /// HST holds Hst in mixed case, so HST followed by 1 gives Hst1, which no member holds,
        /// while HST1 holds HST1. HST_13, HstP, HstFee and THstP are further distinct texts.
        /// </summary>
        public const string HST = "Hst";
        public const string IssueDate = "IssueDate";

        //CabCardIDList
        public const string CabCardID = "CabCardID";
        public const string TermsAndConditons = "TermsAndConditons";
        public const string DataColumn1 = "DataColumn1";

        //PlateAndCabCardBB and DBL
        public const string count = "count";
        public const string watermark = "watermark";
        public const string AddressBarcodeImage = "AddressBarcodeImage";
        public const string Rinstatementfees = "Rinstatementfees";

        //licenceManagement
        public const string SmallAmount = "SmallAmount";
        public const string RefundAmtLowerLimit = "RefundAmtLowerLimit";

        public const string RefundAmtUpperLimit = "RefundAmtUpperLimit";
        public const string ServiceLocation = "ServiceLocation";
        /// <summary>
        /// Kept apart from UserId by the case of the last letter alone, so an ordinal lookup with
        /// one never finds an entry stored under the other.
        /// </summary>
        public const string UserID = "UserID";

        //AluditMgmnt
        public const string OverageOfIFTADecals = "OverageOfIFTADecals";
        public const string LeasedVehicleWithApportionedPlatesPercentage = "LeasedVehicleWithApportionedPlatesPercentage";

        public const string NonIRPPlatedVehiclesPercentage = "NonIRPPlatedVehiclesPercentage";
        public const string LeasedVehiclelWithoutApportionedPlatesPercentage = "LeasedVehiclelWithoutApportionedPlatesPercentage";

        //Distns_For_CRS & IFTA_Distns
        public const string JurName = "JurName";
        /// <summary>
        /// WeightGrp has no digit, and the numbered forms run from WeightGrp2 to WeightGrp5;
        /// building WeightGrp followed by 1 asks for WeightGrp1, which no member holds.
        /// </summary>
        public const string WeightGrp = "WeightGrp";
        public const string Distance = "Distance";

        //Amendment_Distribution LandScape
        public const string DistanceType = "DistanceType";
        public const string MlgPer = "MlgPer";
        public const string FeeM = "FeeM";
        public const string CreditM = "CreditM";
        public const string IrpAmount = "IrpAmount";
        public const string AuditAmount = "AuditAmount";
        public const string ErrCorrAmount = "ErrCorrAmount";
        public const string NetAmount = "NetAmount";
        public const string ApportionFactor = "ApportionFactor";

        //Amendment_fee Portrait

        public const string Fee = "Fee";
        public const string Credit = "Credit";
        public const string FeesDue = "FeesDue";
        public const string IsBaseJur = "IsBaseJur";
        public const string GrossWgt = "GrossWgt";
        public const string GrossWgtKg = "GrossWgtKg";
        public const string Prorated = "Prorated";


        //EstimationCalculation
        public const string ActEstm = "ActEstm";
        /// <summary>
        /// Factor stands alone and differs from ApportionFactor, FleetDistanceFactor and MPGFactor.
        /// </summary>
        public const string Factor = "Factor";
        public const string TotalFeesDue = "TotalFeesDue";
        public const string TotalFees = "TotalFees";
        //ConfirmEstimationCalculation
        public const string EcPendingAmount = "EcPendingAmount";
        public const string EcAdmAmount = "EcAdmAmount";
        public const string EcFeesChange = "EcFeesChange";

        //IftaAmendmentAmount

        public const string RevDistPer = "RevDistPer";
        /// <summary>
        /// RevDist pairs with RevDistPer, AdjuDist with AdjuPer and AuditDist with AuditDistPer,
        /// while DistPer stands alone; because AdjuPer drops Dist, the Per partner cannot always be
        /// derived by appending Per to the distance text.
        /// </summary>
        public const string RevDist = "RevDist";
        public const string DistPer = "DistPer";
        public const string AdjuDist = "AdjuDist";
        public const string AdjuPer = "AdjuPer";
        public const string AuditDist = "AuditDist";
        public const string AuditDistPer = "AuditDistPer";
        /// <summary>
        /// AuditFees, AuditedFees, AuditFeeChange, AuditFeeNoChange, Auditfeechg, AuditfeeNochg and
        /// AuditAmount are separate texts.
        /// </summary>
        public const string AuditFees = "AuditFees";
        public const string Difference = "Difference";
        public const string Tax = "Tax";
        /// <summary>
        /// HstP, RstP, HstFee and Tax have total counterparts prefixed with T in the consolidated
        /// block: THstP, TRstP, THstFee and TTax. RstFee has no T-prefixed counterpart in this
        /// class.
        /// </summary>
        public const string HstP = "HstP";
        public const string RstP = "RstP";
        public const string HstFee = "HstFee";
        public const string RstFee = "RstFee";
        /// <summary>
        /// FeeDueCad and FeeDueUsd use singular Fee, while TFeesDueCad and TFeesDueUsd use plural
        /// Fees, so prefixing T to the singular text gives TFeeDueCad, which no member holds.
        /// </summary>
        public const string FeeDueCad = "FeeDueCad";
        public const string FeeDueUsd = "FeeDueUsd";


        //CMVA Title
        public const string Title = "Title";
        /// <summary>
        /// These keys end in mixed-case Cad or Usd, whereas other blocks end in CAD, USD, US, Us or
        /// _usd; the suffix casing is part of each text.
        /// </summary>
        public const string CreditCad = "CreditCad";
        public const string CreditUsd = "CreditUsd";
        public const string FeesCad = "FeesCad";
        public const string FeesUsd = "FeesUsd";
        public const string AdminFees = "AdminFees";
        public const string TotalFeesCad = "TotalFeesCad";
        public const string TotalFeesUsd = "TotalFeesUsd";

        //CMVA Create Order
        public const string VehicleIdentification = "VehicleIdentification";

        //Common
        public const string JUR00 = "JUR00";
        /// <summary>
        /// Parentheses are part of the text AdminFees(USD), and an identifier cannot contain them,
        /// so name and text differ; AdminFees without a suffix is a separate text.
        /// </summary>
        public const string AdminFeesUSD = "AdminFees(USD)";
        /// <summary>
        /// JurCan, JUR00, JUR0 and JUR1 are distinct texts; JUR00 and JUR0 differ by one trailing
        /// zero.
        /// </summary>
        public const string JurCan = "JurCan";

        //KSMileage
        public const string MileageYear = "MileageYear";
        /// <summary>
        /// TotalActualMiles, Total1stYrMiles, Total2ndYrMiles, TotalMileage and TotalMileageForKS
        /// are distinct texts; TotalMiles and TotalOfTotalMiles in the fuel blocks are further
        /// separate keys.
        /// </summary>
        public const string TotalActualMiles = "TotalActualMiles";
        public const string Total1stYrMiles = "Total1stYrMiles";
        public const string Total2ndYrMiles = "Total2ndYrMiles";
        public const string TotalMileage = "TotalMileage";
        public const string TotalMileageForKS = "TotalMileageForKS";
        public const string TotalPowerUnits = "TotalPowerUnits";
        public const string PowerUnits = "PowerUnits";
        public const string TrailerUnits = "TrailerUnits";
        public const string MileageStartYr = "TotalMileage";
        public const string MileageStartDate = "MileageStartDate";
        public const string MileageEndDate = "MileageEndDate";
        /// <summary>
        /// JurName2 is a numbered companion of JurName; JurDist, JurCity and JurZip are separate.
        /// </summary>
        public const string JurName2 = "JurName2";

        //PayCenter
        public const string CMVAFees = "CMVAFees";
        public const string ELNENORFees = "ELNENORFees";
        public const string TRNPLFees = "TRNPLFees";


        //GVWDistn
        public const string WeightGrp2 = "WeightGrp2";
        public const string WeightGrp3 = "WeightGrp3";
        public const string WeightGrp4 = "WeightGrp4";
        public const string WeightGrp5 = "WeightGrp5";
        //IFTAMileageReport
        public const string Miles = "Miles";
        public const string MTMiles = "MTMiles";
        public const string FleetRn = "FleetRin";
        public const string UserName = "UserName";

        //IRPFees, AccountLetter Dalvaro
        public const string PhoneNo = "PhoneNo.";

        //ClosingAcConfirm
        public const string Street = "Street";
        /// <summary>
        /// Zipcode here, ZipCode in the refund block and zipCode in the common block differ only in
        /// letter case, so they are three keys under ordinal comparison and one under
        /// OrdinalIgnoreCase.
        /// </summary>
        public const string Zipcode = "Zipcode";
        public const string County = "County";
        public const string SuppType = "SuppType";
        public const string SuppNo = "SuppNo";
        public const string Act = "Act";
        //Common
        public const string BillingDate = "BillingDate";
        public const string OrgFillDate = "OrgFillDate";
        public const string Plate = "Plate";
        /// <summary>
        /// From here to Fleet_Expiration the texts are phrases with spaces: Legal_Name holds Legal
        /// Name, unlike LegalName, and DBA_Name holds Operating As. DBA_Name and DBA_NAME can
        /// coexist as members because identifiers are case-sensitive, and they yield different
        /// texts.
        /// </summary>
        public const string Legal_Name = "Legal Name";
        public const string DBA_Name = "Operating As";
        /// <summary>
        /// Account_Number and Account_Number_c both hold Account Number, and Fleet_Number and
        /// Fleet_Number_c both hold Fleet Number, so each pair is one key.
        /// </summary>
        public const string Account_Number = "Account Number";
        public const string Unit_Number = "Unit Number";
        public const string Fleet_Number = "Fleet Number";
        public const string Supplement_Number = "Supplement Number";
        /// <summary>
        /// The slash belongs to the text Fleet Expiration Year/MM, which no identifier could spell.
        /// </summary>
        public const string Fleet_Expiration = "Fleet Expiration Year/MM";

        //PhoenixCBLV169_AuditAllocation Report
        public const string FTotalIrpAmount = "FTotalIrpAmount";
        /// <summary>
        /// The four F-prefixed totals pair with the unprefixed totals below them, from
        /// FTotalIrpAmount with TotalIrpAmount through FTotalNetAmount with TotalNetAmount; all
        /// eight are separate texts.
        /// </summary>
        public const string FTotalAuditAmount = "FTotalAuditAmount";
        public const string FTotalErrCorrAmount = "FTotalErrCorrAmount";
        public const string FTotalNetAmount = "FTotalNetAmount";
        public const string TotalIrpAmount = "TotalIrpAmount";
        public const string TotalAuditAmount = "TotalAuditAmount";
        public const string TotalErrCorrAmount = "TotalErrCorrAmount";
        public const string TotalNetAmount = "TotalNetAmount";

        //ClosingConfirmLetter
        public const string TotalFleetDistance = "TotalFleetDistance";
        public const string FleetDistanceFactor = "FleetDistanceFactor";

        //ConfirmationOfStatement
        public const string TotalAmtDue = "TotalAmtDue";
        /// <summary>
        /// OtherJurFees differs from GrandTotalOtherJurFees, ForeignJurFees, ForeignJurFeeDue and
        /// ForeignFee.
        /// </summary>
        public const string OtherJurFees = "OtherJurFees";
        public const string CreditUsed = "CreditUsed";
        public const string TotalApportionFees = "TotalApportionFees";
        public const string TotalSuppCount = "TotalSuppCount";

        //ConfirmationOfSuppFee
        public const string TotApportionVehFeeSupp = "TotApportionVehFeeSupp";
        /// <summary>
        /// TotalCreaditSupp and TotApportionVehFeeSupp append Supp to TotalCreadit and
        /// TotApportionVehFee, and GrandTotApportionVehFeeSupp prefixes Grand to the latter; all
        /// five texts are distinct.
        /// </summary>
        public const string TotalCreaditSupp = "TotalCreaditSupp";
        public const string Total = "Total";



        //ConfirmLetter DetailedAmendmentPages

        public const string TUsedDistance = "TUsedDistance";
        public const string TUsedAuditDist = "TUsedAuditDist";
        public const string NonAppDist = "NonAppDist";
        public const string NonAppAuditDist = "NonAppAuditDist";
        public const string TOverDist = "TOverDist";
        public const string TOverDistPer = "TOverDistPer";
        public const string TOverAuditDistPer = "TOverAuditDistPer";
        public const string TOverAuditDist = "TOverAuditDist";
        public const string TOverPerChange = "TOverPerChange";
        public const string TOverFeesPaid = "TOverFeesPaid";
        public const string TOverFeesAudit = "TOverFeesAudit";
        public const string TOverFeesDue = "TOverFeesDue";
        public const string TFeesDueCad = "TFeesDueCad";

        //ConfirmLetter DetailedSupplement
        public const string TFeesDueUsd = "TFeesDueUsd";


        //Consolidated IssuePaymentGroup,InvoiceSummaryNoAuditFee
        public const string TRstP = "TRstP";
        public const string THstFee = "THstFee";
        public const string THstP = "THstP";
        public const string TTax = "TTax";

        //Consolidated_Summary, InvoiceSummaryNoAuditFee, IssuePaymentGroup
        public const string TotalAdminFees = "TotalAdminFees";
        /// <summary>
        /// Texts here carry the currency in parentheses, such as TotalDenials(CAD). TotalsUSD has a
        /// plural name but holds Total(USD), and TotalAdminFeesUSD holds TotalAdminFees(USD);
        /// TotalUSD and TotalCAD elsewhere hold plain texts without parentheses.
        /// </summary>
        public const string TotalDenialsCAD = "TotalDenials(CAD)";
        public const string TotalManualAdjCAD = "TotalManualAdj(CAD)";
        public const string TotalDenialsUSD = "TotalDenials(USD)";
        public const string TotalManualAdjUSD = "TotalManualAdj(USD)";
        public const string TotalsUSD = "Total(USD)";
        public const string TotalAdminFeesUSD = "TotalAdminFees(USD)";

        //ConsolidatedSummaryAndConfirm
        public const string TotalYear = "TotalYear";
        public const string TotalTaxMiles = "TotalTaxMiles";
        public const string OffsetMiles = "OffsetMiles";
        public const string InvoiceNo = "InvoiceNo";
        public const string InvoiceDt = "InvoiceDt";
        public const string Processor = "Processor";
        public const string Payer = "Payer";
        public const string PaidDate = "PaidDate";
        public const string Commend = "Commend";

        //Estimation_SuppSerRegNo & DistributionCalculator
        public const string JurDist = "JurDist";

        //Estimation_SuppSerRegNo
        public const string NoVehAdd = "NoVehAdd";
        /// <summary>
        /// NoVehAdd, NoVehUpd, NoVehRen and NoVehDel are separate texts from VehicleAdded,
        /// VehicleUpdated, VehicleRenewed and VehicleDeleted, so the two sets are not
        /// interchangeable.
        /// </summary>
        public const string NoVehUpd = "NoVehUpd";
        public const string NoVehRen = "NoVehRen";
        public const string NoVehDel = "NoVehDel";
        public const string NoOfCab = "NoOfCab";
        public const string IsQuaterlyPay = "IsQuaterlyPay";
        /// <summary>
        /// PlateFees and PlateFeesL both hold PlateFees and name one key; CabCardFees and
        /// CabCardFee, like PlateFees and PlateFee, differ by the plural s and are separate.
        /// </summary>
        public const string CabCardFees = "CabCardFees";
        public const string PlateFees = "PlateFees";
        public const string TearFee = "TearFee";
        public const string CountyFee = "CountyFee";
        /// <summary>
        /// ReplacePlateFeesForNewPlate, ReplacePlateFee, ReplacePlateFees and ReplacementPlateFee
        /// are four different texts.
        /// </summary>
        public const string ReplacePlateFeesForNewPlate = "ReplacePlateFeesForNewPlate";
        public const string VehReinFee = "VehReinFee";
        public const string TransferFees = "TransferFees";
        public const string LateVehRegFees = "LateVehRegFees";
        public const string LateRenewFees = "LateRenewFees";
        public const string LatePayPenalty = "LatePayPenalty";
        public const string ManAdjAmt = "ManAdjAmt";
        public const string OtherAdminFees = "OtherAdminFees";
        /// <summary>
        /// The Base and Frgn keys form matching sets: RegDueBaseJur, BaseJurCrAmt and
        /// TotNetDueBaseJur against AmtDueFrgnJur, FrgnJurCrAmt and TotNetDueFrgnJur. No arithmetic
        /// links them here; each constant is only a fixed key.
        /// </summary>
        public const string RegDueBaseJur = "RegDueBaseJur";
        public const string BaseJurCrAmt = "BaseJurCrAmt";
        public const string AmtDueFrgnJur = "AmtDueFrgnJur";
        public const string FrgnJurCrAmt = "FrgnJurCrAmt";
        public const string TotAdminFee = "TotAdminFee";
        public const string TotNetDueBaseJur = "TotNetDueBaseJur";
        public const string TotNetDueFrgnJur = "TotNetDueFrgnJur";
        public const string TotSuppAmt = "TotSuppAmt";
        public const string TotCrAmt = "TotCrAmt";
        public const string TotDue = "TotDue";
        /// <summary>
        /// AmtPaid, AmountPaid, ActualAmtPaid, AmtPaidUs and AmountPaidL are five separate texts.
        /// </summary>
        public const string AmtPaid = "AmtPaid";
        public const string NetAmtDue = "NetAmtDue";
        public const string AdminFee = "AdminFee";
        public const string ReplacePlateFee = "ReplacePlateFee";
        public const string TransferPlateFee = "TransferPlateFee";
        public const string ReplacePermitFee = "ReplacePermitFee";
        public const string ReplaceCabCardFee = "ReplaceCabCardFee";
        public const string ReplaceValtagFee = "ReplaceValtagFee";
        /// <summary>
        /// HST1 and HST8 keep their digits in the L and D forms (HST1L, HST8D), but RST13 becomes
        /// RSTL and RSTD without digits, so those keys cannot be made by appending a letter to
        /// RST13.
        /// </summary>
        public const string HST1 = "HST1";
        public const string HST8 = "HST8";
        public const string RST13 = "RST13";
        public const string CheckAmount = "CheckAmount";

        //IFTA - Disposition_Audit PrePayDeposit
        public const string Amount = "Amount";
        /// <summary>
        /// Penalty10 and Penalty10USD are two keys; Penalty, PenaltyAmt, PenaltyFee and penaltyamt
        /// are further separate texts.
        /// </summary>
        public const string Penalty10 = "Penalty10";
        public const string AdministrationFee = "AdministrationFee";

        //IrpFeeLetter
        public const string DFCC = "DFCC";
        public const string ETRtolls407 = "ETRtolls407";
        public const string LegalStatementCarriers = "LegalStatementCarriers";
        public const string CertifiedChequeAcceptancePolicy = "CertifiedChequeAcceptancePolicy";
        /// <summary>
        /// The Us-suffixed keys mirror TotNetDueFrgnJur, AmtDueFrgnJur, FrgnJurCrAmt, AmtPaid and
        /// NetAmtDue; appending Us to any of those five texts gives exactly the matching member's
        /// text here.
        /// </summary>
        public const string TotNetDueFrgnJurUs = "TotNetDueFrgnJurUs";
        public const string AmtDueFrgnJurUs = "AmtDueFrgnJurUs";
        public const string FrgnJurCrAmtUs = "FrgnJurCrAmtUs";
        public const string AmtPaidUs = "AmtPaidUs";
        public const string NetAmtDueUs = "NetAmtDueUs";
        /// <summary>
        /// NetAmtDueUsRound adds Round after Us, so it is not formed by appending Us to an existing
        /// key.
        /// </summary>
        public const string NetAmtDueUsRound = "NetAmtDueUsRound";
        public const string RST13Paid = "RST13Paid";
        /// <summary>
        /// NSFUSDFEES is all upper case and differs from NSFUSD, NSFUSL, NSFAdmin and NSF_Penalty.
        /// </summary>
        public const string NSFUSDFEES = "NSFUSDFEES";
        public const string Penalty10USD = "Penalty10USD";
        /// <summary>
        /// TotalCrAmtCAD and TotalCrAmtUSD differ from TotCrAmt and TotalCredit; the currency
        /// suffix here is upper case.
        /// </summary>
        public const string TotalCrAmtCAD = "TotalCrAmtCAD";
        public const string TotalCrAmtUSD = "TotalCrAmtUSD";
        public const string CountyName = "CountyName";
        public const string NoOfVehicles = "NoOfVehicles";
        public const string QuarterlyAmt = "QuarterlyAmt";
        public const string PowerPlateFees = "PowerPlateFees";
        public const string TrailerPlateFees = "TrailerPlateFees";
        public const string ComVehFees = "ComVehFees";
        public const string SpecialPermitFee = "SpecialPermitFee";
        public const string StickerPlateFee = "StickerPlateFee";
        public const string MailingFee = "MailingFee";
        public const string AdjMailingFee = "AdjMailingFee";
        public const string CntyStateCredit = "CntyStateCredit";
        public const string ConsumedGVW = "ConsumedGVW";

        //JurisdictDistributionExport FinalIrpFeeLetter
        public const string RegistrationFeeDue = "RegistrationFeeDue";
        public const string AAVTFeeDueGA = "AAVTFeeDueGA";
        public const string GACreditAmt = "GACreditAmt";
        public const string LateFillingPenaltyAmt = "LateFillingPenaltyAmt";
        public const string LatePaymentPenaltyAmt = "LatePaymentPenaltyAmt";
        public const string AAVtLatePaymentAmt = "AAVtLatePaymentAmt";
        public const string CountyCredit = "CountyCredit";
        public const string AAVTCreditAmt = "AAVTCreditAmt";
        public const string TotalDueGA = "TotalDueGA";
        public const string ForeignJurFeeDue = "ForeignJurFeeDue";
        public const string ForeignJurCreditAmt = "ForeignJurCreditAmt";
        public const string TotalForeignFees = "TotalForeignFees";
        public const string TotalSuppFeeDue = "TotalSuppFeeDue";

        //SuppStatementLetter PermitFeeLetter
        public const string FleetStatusInd = "FleetStatusInd";
        /// <summary>
        /// ElectricFee, HybridFee and CountyFullFee each have a Credit-suffixed partner; appending
        /// Credit to each of the three gives the partner text exactly.
        /// </summary>
        public const string CountyRegFees = "CountyRegFees";
        public const string HighwayFees = "HighwayFees";
        public const string CountyFullFee = "CountyFullFee";
        public const string CountyFullFeeCredit = "CountyFullFeeCredit";
        public const string ACHDFee = "ACHDFee";
        public const string ElectricFee = "ElectricFee";
        public const string ElectricFeeCredit = "ElectricFeeCredit";
        public const string HybridFee = "HybridFee";
        public const string HybridFeeCredit = "HybridFeeCredit";
        public const string PermitCreditAmt = "PermitCreditAmt";
        public const string AdminFeeForDeleteVeh = "AdminFeeForDeleteVeh";
        public const string MotorVehAccidentClaimFee = "MotorVehAccidentClaimFee";

        //Supplement-Amounts Letter FeeChangeProrationLetter
        public const string GrandTotalApportionedFees = "GrandTotalApportionedFees";
        /// <summary>
        /// These GrandTotal keys end in words; the numbered GrandTotal1 to GrandTotal9 in the cash
        /// register block are a separate set, and GrandTotalFee is another.
        /// </summary>
        public const string GrandTotalOtherJurFees = "GrandTotalOtherJurFees";
        public const string GrandTotalDebit = "GrandTotalDebit";
        public const string GrandTotalCredit = "GrandTotalCredit";
        public const string GrandTotalNet = "GrandTotalNet";
        public const string GrandTotApportionVehFeeSupp = "GrandTotApportionVehFeeSupp";
        public const string GrandTotalErrCor = "GrandTotalErrCor";

        //AccountManagement
        public const string PackageName = "PackageName";
        public const string DocumentType = "DocumentType";
        public const string DateOfRecord = "DateOfRecord";
        public const string DrLinseDealerNo = "DrLinseDealerNo";
        public const string LastNameDealerName = "LastNameDealerName";
        public const string TagNo = "TagNo";
        public const string TitleNo = "TitleNo";
        public const string TypeCodeDealerType = "TypeCodeDealerType";
        /// <summary>
        /// Vin differs from VIN only in case; DocVin, VINNO, VINT, PMTVIN, PlateVIN, VINDV and
        /// VINRV are separate texts.
        /// </summary>
        public const string Vin = "Vin";
        public const string NumericDocType = "NumericDocType";
        public const string Status2290 = "Status2290";
        public const string StatusMcs150 = "StatusMcs150";

        public const string StatusNoPlate = "StatusNoPlate";
        public const string DocumentName = "DocumentName";

        //IrpDocument
        public const string LAPV = "LAPV";
        /// <summary>
        /// From LAPV to OWGTS, and again for the short codes from HVUT to LSA, each text equals its
        /// member name in capitals; nothing in this class expands them, so they must be matched
        /// exactly as written.
        /// </summary>
        public const string BOSL = "BOSL";
        public const string LSAGR = "LSAGR";
        public const string LRELS = "LRELS";
        public const string OPOAT = "OPOAT";

        public const string OVPOS = "OVPOS";
        public const string OPPOS = "OPPOS";
        public const string OOSP = "OOSP";
        public const string OSSCF = "OSSCF";

        public const string EMTST = "EMTST";
        public const string ONVIS = "ONVIS";
        public const string OOPRV = "OOPRV";
        public const string OTLE = "OTLE";

        public const string OCFO = "OCFO";
        public const string OPCNL = "OPCNL";
        public const string OSTIN = "OSTIN";
        public const string SRLV6 = "SRLV6";
        public const string OCSTF = "OCSTF";

        public const string IRPPL = "IRPPL";
        public const string PLCRP = "PLCRP";
        public const string PRSZP = "PRSZP";
        public const string STFMG = "STFMG";

        public const string STRNU = "STRNU";
        public const string ADENS = "ADENS";
        public const string B3CSF = "B3CSF";
        public const string OWGTS = "OWGTS";


        /// <summary>
        /// DocPlateNo and DocVin add a Doc prefix to PlateNo and to mixed-case Vin, and UNITNO and
        /// VINNO are upper-case texts distinct from UnitNo and VIN.
        /// </summary>
        public const string DocPlateNo = "DocPlateNo";
        public const string DocVin = "DocVin";
        public const string HVUT = "HVUT";
        public const string POA = "POA";
        public const string HUT = "HUT";
        public const string INCO = "INCO";
        public const string MV215 = "MV215";
        public const string MV78B = "MV78B";
        public const string SCHA = "SCHA";
        public const string OWP = "OWP";
        public const string UNITNO = "UNITNO";
        public const string VINNO = "VINNO";
        public const string PLRTN = "PLRTN";
        public const string PRPT = "PRPT";
        public const string LINS = "LINS";
        public const string LSC = "LSC";
        public const string TTL = "TTL";
        public const string INS = "INS";
        public const string SLT = "SLT";
        public const string INQ = "INQ";
        public const string FADI = "FADI";
        public const string PLDT = "PLDT";
        public const string SLI = "SLI";
        public const string POW = "POW";
        public const string VI = "VI";
        public const string LSA = "LSA";
        //Audit Detail Report

        public const string LegalName = "LegalName";
        /// <summary>
        /// LegalName, Legal_Name (Legal Name), LegalNameL, LegalNameRefund, IftLegalName,
        /// CHLegalName and BondLegalNM (LegalNM) are different texts, as are DoingBusinessAs,
        /// DBAName and OperatingAs.
        /// </summary>
        public const string DoingBusinessAs = "DoingBusinessAs";
        public const string PhyStreet = "PhyStreet";
        public const string PhyCity = "PhyCity";
        public const string MailingStreet = "MailingStreet";

        public const string MailingCity = "MailingCity";
        public const string MailingJur = "MailingJur";
        public const string MailingCounty = "MailingCounty";
        public const string PhyStateCode = "PhyStateCode";
        /// <summary>
        /// PhyZipCode and MailingZipCode, like PhyStateCode and MailingStateCode, are separate from
        /// Physical_ZIP, Mailing_ZIP and the other upper-case address keys.
        /// </summary>
        public const string PhyZipCode = "PhyZipCode";

        public const string MailingStateCode = "MailingStateCode";
        public const string MailingZipCode = "MailingZipCode";
        public const string OfficePhone = "OfficePhone";
        public const string CellPhone = "CellPhone";
        public const string OfficeFax = "OfficeFax";

        /// <summary>
        /// UsdotNoInt is a separate text from UsdotNo.
        /// </summary>
        public const string UsdotNoInt = "UsdotNoInt";
        public const string DbNo = "DbNo";
        public const string TaxId = "TaxId";
        public const string EmailAddr = "EmailAddr";
        public const string MlgMCS150Yr = "MlgMCS150Yr";
        /// <summary>
        /// This block gives fifteen vehicle kinds three holding forms each, owned, termLeased and
        /// tripLeased, forty-five texts with a lower-case first letter; the prefix plus the kind,
        /// such as termLeased followed by MotorCoach, gives termLeasedMotorCoach. The kinds ending
        /// in 16 exist for Bus and Limo but not for Van, so a loop over kinds cannot assume every
        /// suffix exists for every kind.
        /// </summary>
        public const string termLeasedStraightTruck = "termLeasedStraightTruck";
        public const string tripLeasedStraightTruck = "tripLeasedStraightTruck";
        public const string ownedTractor = "ownedTractor";
        public const string termLeasedTractor = "termLeasedTractor";
        public const string tripLeasedTractor = "tripLeasedTractor";
        public const string ownedStraightTruck = "ownedStraightTruck";
        public const string ownedTrailor = "ownedTrailor";
        public const string termLeasedTrailor = "termLeasedTrailor";
        public const string tripLeasedTrailor = "tripLeasedTrailor";
        public const string ownedHazCargoTankTruck = "ownedHazCargoTankTruck";
        public const string termLeasedHazCargoTankTruck = "termLeasedHazCargoTankTruck";
        public const string tripLeasedHazCargoTankTruck = "tripLeasedHazCargoTankTruck";
        public const string ownedHazCargoTankTrailor = "ownedHazCargoTankTrailor";
        public const string termLeasedHazCargoTankTrailor = "termLeasedHazCargoTankTrailor";
        public const string tripLeasedHazCargoTankTrailor = "tripLeasedHazCargoTankTrailor";
        public const string ownedMotorCoach = "ownedMotorCoach";
        public const string termLeasedMotorCoach = "termLeasedMotorCoach";
        public const string tripLeasedMotorCoach = "tripLeasedMotorCoach";
        public const string ownedBus18 = "ownedBus18";
        public const string termLeasedBus18 = "termLeasedBus18";
        public const string tripLeasedBus18 = "tripLeasedBus18";
        public const string ownedBus915 = "ownedBus915";
        public const string termLeasedBus915 = "termLeasedBus915";
        public const string tripLeasedBus915 = "tripLeasedBus915";
        public const string ownedBus16 = "ownedBus16";
        public const string termLeasedBus16 = "termLeasedBus16";
        public const string tripLeasedBus16 = "tripLeasedBus16";
        public const string ownedMiniBus = "ownedMiniBus";
        public const string termLeasedMiniBus = "termLeasedMiniBus";
        public const string tripLeasedMiniBus = "tripLeasedMiniBus";
        public const string ownedVan18 = "ownedVan18";
        public const string termLeasedVan18 = "termLeasedVan18";
        public const string tripLeasedVan18 = "tripLeasedVan18";
        public const string ownedVan915 = "ownedVan915";
        public const string termLeasedVan915 = "termLeasedVan915";
        public const string tripLeasedVan915 = "tripLeasedVan915";
        public const string ownedLimo18 = "ownedLimo18";
        public const string termLeasedLimo18 = "termLeasedLimo18";
        public const string tripLeasedLimo18 = "tripLeasedLimo18";
        public const string ownedLimo915 = "ownedLimo915";
        public const string termLeasedLimo915 = "termLeasedLimo915";
        public const string tripLeasedLimo915 = "tripLeasedLimo915";
        public const string ownedLimo16 = "ownedLimo16";
        public const string termLeasedLimo16 = "termLeasedLimo16";
        public const string tripLeasedLimo16 = "tripLeasedLimo16";
        /// <summary>
        /// interState and intraState each come with a Beyond100 and a 100 form, four texts in all;
        /// totalDriver and totalCdlDriver also start in lower case.
        /// </summary>
        public const string interStateBeyond100 = "interStateBeyond100";
        public const string intraStateBeyond100 = "intraStateBeyond100";
        public const string totalDriver = "totalDriver";
        public const string totalCdlDriver = "totalCdlDriver";
        public const string interState100 = "interState100";
        public const string intraState100 = "intraState100";
        /// <summary>
        /// LastUpdTimstmp, LastUpdTimeStamp and LastUpdTs are three separate texts; LastUpdTs is
        /// also held by WidgetLastUpdTs.
        /// </summary>
        public const string LastUpdTimstmp = "LastUpdTimstmp";



        // Jurisdiction Invoice Adjustment
        public const string LocationPaid = "LocationPaid";


        //Jurisdiction Invoice ReconcilePayment
        public const string Quantity = "Quantity";
        /// <summary>
        /// GLCode and GlCode in the adjustment block are two members whose texts differ only in the
        /// case of L.
        /// </summary>
        public const string GLCode = "GLCode";
        public const string FeeType = "FeeType";
        public const string Comment = "Comment";

        //Lease Cancel notify
        public const string StartDate = "StartDate";

        //Cancel Billing
        public const string EndDate = "EndDate";

        //Billing Card Replacement
        public const string NoOfVeh = "NoOfVeh";
        public const string TotalAmt = "TotalAmt";

        // Cash Count & CashDepositSummaryReport
        public const string AdminAdjustment = "AdminAdjustment";

        //Consolidated Remittance
        public const string AdminRpcCabCard = "AdminRpcCabCard";
        /// <summary>
        /// AdminRpcPlate and AdminRpcPlateN differ by a trailing N and are separate keys; CabCard,
        /// Sticker and Plate each have both an AdminRpc and an Adjus key.
        /// </summary>
        public const string AdjusCabCard = "AdjusCabCard";
        public const string AdminRpcSticker = "AdminRpcSticker";
        public const string AdjusSticker = "AdjusSticker";
        public const string AdminRpcPlate = "AdminRpcPlate";
        public const string AdminRpcPlateN = "AdminRpcPlateN";
        public const string AdjusPlate = "AdjusPlate";

        //Office Remittance
        public const string ReplaceCabCardFees = "ReplaceCabCardFees";
        /// <summary>
        /// ReplaceValidationStickerFee and ReplaceValtagFee are different texts, and
        /// ReplaceCabCardFees just above differs from ReplaceCabCardFee by its plural s.
        /// </summary>
        public const string ReplaceValidationStickerFee = "ReplaceValidationStickerFee";

        //Cash Count, Cash Deposit Report
        public const string LocationId = "LocationId";
        /// <summary>
        /// BillCoin, Counts and Totals have CAD-suffixed twins in the deposit slip block; appending
        /// CAD to each gives BillCoinCAD, CountsCAD and TotalsCAD exactly.
        /// </summary>
        public const string BillCoin = "BillCoin";
        public const string Counts = "Counts";
        public const string Totals = "Totals";
        /// <summary>
        /// CurrencyType, CurrType, Curr_Type and CURR_TYPE are four texts; the last two differ only
        /// in case.
        /// </summary>
        public const string CurrencyType = "CurrencyType";
        /// <summary>
        /// BussDate and LocNM have twins ending in 1, BussDate1 and LocNM1; BusinessDate and
        /// Bussines_Date, which holds Bussines Date, are separate texts.
        /// </summary>
        public const string BussDate = "BussDate";
        public const string LocNM = "LocNM";
        public const string ReplacePlateFees = "ReplacePlateFees";
        
        //Cash Deposit Slip
        public const string DepId = "DepId";
        public const string DepositType = "DepositType";
        public const string DepositAmount = "DepositAmount";
        public const string DepositCount = "DepositCount";
        public const string ELNENORInitial = "ELNENORInitial";
        public const string BankInitial = "BankInitial";
        public const string CurrType = "CurrType";
        public const string BussDate1 = "BussDate1";
        public const string LocNM1 = "LocNM1";

        //Cash Deposit Slip, Cash Deposit Summary Report
        public const string BillCoinCAD = "BillCoinCAD";
        public const string CountsCAD = "CountsCAD";
        public const string TotalsCAD = "TotalsCAD";
        public const string BankName = "BankName";
        public const string BankAddress1 = "BankAddress1";
        public const string BankAddress2 = "BankAddress2";
        public const string BankAddress3 = "BankAddress3";

        public const string TransName = "TransName";

        public const string IRPOffice = "IRPOffice";
        public const string USDBankAccNo = "USDBankAccNo";
        public const string CADBankAccNo = "CADBankAccNo";

        public const string LocId = "LocId";
        /// <summary>
        /// Pin1 to Pin4 are four numbered keys; no Pin0 or Pin5 member exists.
        /// </summary>
        public const string Pin1 = "Pin1";
        public const string Pin2 = "Pin2";
        public const string Pin3 = "Pin3";
        public const string Pin4 = "Pin4";

        //IFTA_FeeReconcileReport
        public const string Deposit_Dt = "Deposit_Dt";
        /// <summary>
        /// ACCOUNT_NBR, ACCOUNT_NBR_IFTA and ACCOUNT_NBR_E all hold ACCOUNT_NBR. AccountNbr,
        /// AccountNo, AcctNo and Account_No are other texts, and AccountNbr stays apart from
        /// ACCOUNT_NBR even when case is ignored because of the underscore.
        /// </summary>
        public const string ACCOUNT_NBR = "ACCOUNT_NBR";
        public const string AC_PARENT_RIN = "AC_PARENT_RIN";
        public const string AC_STAT_IND = "AC_STAT_IND";
        public const string AC_STAT_EFF_DT = "AC_STAT_EFF_DT";
        public const string FL_NBR = "FL_NBR";
        public const string FL_EFF_DT = "FL_EFF_DT";
        public const string BUS_NAME = "BUS_NAME";
        public const string BAD_CHECK_LAST_DT = "BAD_CHECK_LAST_DT";
        public const string TABLE_E = "TABLE_E";
        public const string SELECTED_DATE = "SELECTED_DATE";
        public const string FrmDate = "FrmDate";
        public const string ToDt = "ToDt";

        public const string FIN_PAY_AMT_CAD = "FIN_PAY_AMT_CAD";
        
        //IrpApplicationSummaryReport
      
        public const string Users = "Users";
        public const string UserType = "UserType";
        public const string Activities = "Activities";
        public const string TotUser = "TotUser";
        public const string Customers = "Customers";
        public const string Fleets = "Fleets";
        public const string Supplements = "Supplements";
        public const string TaxReturn = "TaxReturn";
        public const string Amendments = "Amendments";
        public const string Signons = "Signons";
        public const string Invoices = "Invoices";
        public const string Payments = "Payments";
        
        //NonPaymentReport
        public const string Header = "Header";
        public const string Labelnm = "Labelnm";
        public const string OFFICE_ID = "OFFICE_ID";
        public const string USER_ID = "USER_ID";
        public const string USER_TS = "USER_TS";
        public const string ACTIVITY_CODE = "ACTIVITY_CODE";
        public const string ACCOUNT_NBR_E = "ACCOUNT_NBR";
        public const string FL_NBR_E = "FL_NBR";
        public const string FL_EXP_MM = "FL_EXP_MM";
        public const string FL_EXP_CCYY = "FL_EXP_CCYY";
        public const string SUP_NBR = "SUP_NBR";
        public const string FUEL_TYPE = "FUEL_TYPE";
        public const string IP_ADDR = "IP_ADDR";
        public const string WORKSTATION_ID = "WORKSTATION_ID";
        public const string Application_Type = "AppType";

        //NonIftaPayment
        public const string PaymentAmtUSD = "PaymentAmtUSD";
        public const string PaymentAmtCAD = "PaymentAmtCAD";
        
        //PaymentStatisticsReport
        public const string WEB_USER = "WEB_USER";
        public const string TimeStamp = "TimeStamp";
        public const string APPLICATION_TYPE = "APPLICATION_TYPE";
        public const string FINANCIAL_TRANS = "FINANCIAL_TRANS";
        public const string PAY_REF_ID = "PAY_REF_ID";
        
        //PhoenixCBL159_VehicleRegSummaryReport
        public const string WebPayId = "WebPayId";
        public const string CrdAuthNo = "CrdAuthNo";
        public const string CrdAmount = "CrdAmount";
        public const string ACTIVITY_DETAILS = "ACTIVITY_DETAILS";
        public const string PAY_AMT = "PAY_AMT";
        public const string AUTH_CD = "AUTH_CD";

        //PhonixCBLV166_PhrxAllocatDispo
        public const string WEB_PAY_UID = "WEB_PAY_UID";
        public const string IsIrpFound = "IsIrpFound";
        public const string IsIntrastateFound = "IsIntrastateFound";
        public const string IsIftaFound = "IsIftaFound";
        public const string isPermitFound = "isPermitFound";
        public const string isFtaxFound = "isFtaxFound";
        public const string isEntFound = "isEntFound";
        public const string Session_No = "Session_No";

        //PhoenixCBL308_EntPermitPrinting1
        public const string IsEntPermitFound = "IsEntPermitFound";
        public const string PERMIT_CCYY = "PERMIT_CCYY";
        public const string PERMIT_TYPE = "PERMIT_TYPE";
        public const string PERMIT_NBR = "PERMIT_NBR";
        public const string PAY_AMT_USD = "PAY_AMT_USD";
        public const string AUTH_CD_USD = "AUTH_CD_USD";


        //IRPRefundLetter
        public const string OfficeNo = "OfficeNo";
        public const string Address1 = "Address1";
        public const string Address2 = "Address2";
        public const string Jurisdiction = "Jurisdiction";
        public const string Zip = "Zip";
        public const string AccountNo = "AccountNo";
        public const string Fleet = "Fleet";
        public const string SupplementNo = "SupplementNo";

        //RefundIrpFeeLetter
        public const string PAY_TYPE_DESC = "PAY_TYPE_DESC";
        public const string PAY_REF_NBR = "PAY_REF_NBR";
        public const string PAY_TYPE_DESC_F = "PAY_TYPE_DESC_F";

        public const string USD = "USD";

        public const string CAD = "CAD";
        public const string Plate_NBR = "Plate_NBR";
        public const string Tolls = "Tolls";
        public const string NSF_Cheque = "NSF_Cheque";
        public const string NSF_Penalty = "NSF_Penalty";
        public const string Curr_Type = "Curr_Type";

        //Renewal - Plate Sticker Remit Form - 81B
        public const string AdmFee = "AdmFee";

        //IrpFeeLetter
        public const string CartID = "CartID";
        public const string PaymentDateTime = "PaymentDateTime";
        
        //PaymentConfimationDetail Letter CreditCardTransactionDetail
        public const string PaymentTime = "PaymentTime";

        //PaymentConfirmation Letter
        public const string CustomerName = "CustomerName";
        public const string InvTotal = "InvTotal";

        //RefundAddedVehicleRIN
        public const string DBA = "DBA";
        public const string Location = "Location";
        public const string CustId = "CustId";

        public const string PhyAddrline1 = "PhyAddrline1";

        public const string PhyAddrline2 = "PhyAddrline2";
        public const string MailAddr = "MailAddr";
        public const string LesseeRV = "LesseeRV";

        public const string LesseeDV = "LesseeDV";
        public const string YearDV = "YearDV";
        public const string MakeDV = "MakeDV";
        public const string PlateDV = "PlateDV";
        public const string VINDV = "VINDV";

        public const string YearRV = "YearRV";
        public const string MakeRV = "MakeRV";
        public const string PlateRV = "PlateRV";
        public const string VINRV = "VINRV";

        //CRF
        public const string OwnerNameDV = "OwnerNameDV";

        public const string OwnerNameRV = "OwnerNameRV";
        public const string PermitNo = "PermitNo";
        public const string PermitEffDate = "PermitEffDate";
        public const string PermitExpDate = "PermitExpDate";
        public const string PermitIssueDate = "PermitIssueDate";
        public const string PermitOfficeId = "PermitOfficeId";
        public const string PhyAddrlineDV1 = "PhyAddrlineDV1";
        public const string PhyAddrlineDV2 = "PhyAddrlineDV2";
        public const string RGW_Axels = "RGW_Axels";
        public const string PermittingPerson = "PermittingPerson";
        public const string HandIssuedNbr = "HandIssuedNbr";
        public const string BadgeNo = "Badge";
        public const string Licence = "Licence";
        public const string EPANumber = "EPANumber";
        public const string PMTUnitNo = "PMTUnitNo";
        public const string PMTVIN = "PMTVIN";

        //6091 Permit Permits
        public const string PermitAccountNo = "AccountNo";
        public const string IssuedBy = "IssuedBy";
        public const string PMTOwnAccountNo = "PMTOwnAccountNo";
        public const string PMTOwnAddrline1 = "PMTOwnAddrline1";
        public const string PMTOwnAddrline2 = "PMTOwnAddrline2";
        public const string PMTOwnRegName = "PMTOwnRegName";
        public const string PMTOwnDBAName = "PMTOwnDBAName";
        public const string PMTOwnBusinessPhone = "PMTOwnBusinessPhone";
        public const string PMTOwnMailingAddr1 = "PMTOwnMailingAddr1";
        public const string PMTOwnMailingAddr2 = "PMTOwnMailingAddr2";
        public const string PMTOwnContactName = "PMTOwnContactName";
        public const string PMTOwnPhoneNumber = "PMTOwnPhoneNumber";
        public const string PMTOwnFaxNo = "PMTOwnFaxNo";
        public const string PMTOwnCellNo = "PMTOwnCellNo";
        public const string PMTOwnName2 = "PMTOwnName2";
        public const string PMTOwnEmail = "PMTOwnEmail";
        public const string PMTOwnTin = "PMTOwnTin";
        public const string PMTOwnUsDot = "PMTOwnUsDot";
        public const string PMTOwnEPANo = "PMTOwnEPANo";
        public const string PMTOwnLicenseYear = "PMTOwnLicenseYear";
        public const string PMTAccountNo = "PMTAccountNo";
        public const string PMTOwnerName = "PMTOwnerName";
        public const string PMTDBAName = "PMTDBAName";
        public const string PMTName1 = "PMTName1";
        public const string PMTName2 = "PMTName2";
        public const string PMTMailingAddress1 = "PMTMailingAddress1";
        public const string PMTMailingAddress2 = "PMTMailingAddress2";
        public const string PMTCVOR = "PMTCVOR";

        //CashDeposit
        public const string Deposite_Date = "Deposite Date";
        public const string Bussines_Date = "Bussines Date";
        public const string Deposite_Amount_CAD = "Deposite Amount CAD";
        public const string Deposite_Amount_USD = "Deposite Amount USD";
        public const string Deposit_Adjustment_Amt_USD = "Deposit Adjustment Amt USD";
        public const string Deposit_AdjustmentAmt_CAD = "Deposit AdjustmentAmt CAD";
        public const string Office_Id = "Office Id";
        public const string Office_Name = "Office Name";
        public const string Office_PhoneNo = "Office PhoneNo.";
        public const string Office_Address = "Office Address";
        public const string Total_Deposit_Amt_Due_CAD = "Total Deposit Amt Due CAD";
        public const string Total_Deposit_Amt_Due_USD = "Total Deposit Amt Due USD";
        public const string Total_Amt_CAD = "Total Amt CAD";
        public const string Total_Amt_USD = "Total Amt USD";
        public const string Total_Deposit_Amt_USD = "Total Deposit Amt USD";
        public const string Total_Deposit_Amt_CAD = "Total Deposit Amt CAD";
        public const string Total_Adjustment_CAD = "Total Adjustment CAD";
        public const string Total_Adjusment_USD = "Total Adjusment USd";
        public const string Reason = "Reason";
        public const string Adjustment_Date = "Adjustment Date";
        public const string AppType = "AppType";

        //FullRefund2DollarLetter
        public const string CAN = "CAN";
        public const string TRANS_DT = "TRANS_DT";
        public const string CR_AMT_CUR = "CR_AMT_CUR";
        public const string CR_AMT_PREV = "CR_AMT_PREV";

        //IFTA_CashDepositReconcileReport
        public const string AmountConsumedSum = "AmountConsumedSum";
        public const string AmountDepositedSum = "AmountDepositedSum";
        public const string AmountRefundedSum = "AmountRefundedSum";
        public const string ESCROW_STAT_IND = "ESCROW_STAT_IND";
        public const string LAST_UPD_USERID = "LAST_UPD_USERID";

        //IFTASummaryReport
        public const string BusName = "BusName";

        //LPGCNGCashDepositReconcileReport
        public const string CURR_TYPE = "CURR_TYPE";
        public const string TotalUSD = "TotalUSD";
        public const string TotalCAD = "TotalCAD";

        //IRP_FeeReconcileReport
        
        public const string DBA_NAME = "DBA_NAME";

        //IRPFeeReconcileReport
        public const string Description = "Description";

        //PaymentStatistics
        public const string ESCROW_PAY_TYPE = "ESCROW_PAY_TYPE";
        public const string APP_TYPE = "APP_TYPE";

        //AllUsersActivityReport
        public const string UserIdL = "UserIdL";
        public const string BaseIRPFeeL = "BaseIRPFeeL";
        public const string ForeignCAFeeL = "ForeignCAFeeL";
        public const string BaseAdminFeeL = "BaseAdminFeeL";
        public const string HST1D = "HST1D";
        public const string HST8D = "HST8D";
        public const string RSTD = "RSTD";
        public const string DenialFeeD = "DenialFeeD";
        public const string DFCCD = "DFCCD";
        public const string ETR407D = "ETR407D";
        public const string CabFees = "CabFees";
        public const string PlateFeesL = "PlateFees";
        public const string TearFees = "TearFees";
        public const string IntCreditFees = "IntCreditFees";
        public const string ExtCreditFees = "ExtCreditFees";
        public const string CountyUseTax = "CountyUseTax";
        public const string ManualAdjFees = "ManualAdjFees";
        public const string Escrow = "Escrow";
        public const string CartCount = "CartCount";
        public const string RefundAmountCAL = "RefundAmountCAL";
        public const string ForeignUSFeeL = "ForeignUSFeeL";
        public const string USRoundingAdjL = "USRoundingAdjL";
        public const string RefundAmtUSL = "RefundAmtUSL";
        public const string OFFICEIDL = "OFFICEIDL";
        public const string RunDateL = "RunDateL";
        public const string PaymentDateL = "PaymentDateL";
        public const string NSFUSL = "NSFUSL";
        public const string AccountNoL = "AccountNoL";
        public const string FleetNoL = "FleetNoL";
        public const string SuppNoL = "SuppNoL";
        public const string SuppTypeL = "SuppTypeL";
        public const string FExpMYL = "FExpMYL";
        public const string TripPermit = "TripPermit";
        public const string PemitFee = "PemitFee";
        public const string InvoiceNO = "InvoiceNO";
        public const string CredtiCardAmt = "CredtiCardAmt";
        public const string CertiAmt = "CertiAmt";
        public const string PersCheckAmt = "PersCheckAmt";
        public const string MoneyOrdrAmt = "MoneyOrdrAmt";
        public const string Cash = "Cash";
        public const string TotalErrorCorAmt = "TotalErrorCorAmt";
        public const string TotalAuditorAmt = "TotalAuditorAmt";
        public const string TotalOtherSupAmt = "TotalOtherSupAmt";
        public const string PermittypeL = "PermittypeL";
        public const string PermitnoL = "PermitnoL";

        //UserActivityReport
        public const string OffTotForeignUSFeeL = "OffTotForeignUSFeeL";
        public const string OffTotNSFUSL = "OffTotNSFUSL";
        public const string OffTotUSRoundingAdjUSL = "OffTotUSRoundingAdjUSL";
        public const string OffTotUSRefundAmtL = "OffTotUSRefundAmtL";
        public const string Bank_Id = "Bank_Id";

        //UserActivityReport, Fetch_IRPOfficeTotals
        public const string InspectionFee = "InspectionFee";
        public const string ReInspectionFee = "ReInspectionFee";
        public const string LateInspectionFee = "LateInspectionFee";
        public const string HST1L = "HST1L";
        public const string HST8L = "HST8L";
        public const string RSTL = "RSTL";
        public const string DenialFeeL = "DenialFeeL";
        public const string DFCCL = "DFCCL";
        public const string ETR407L = "ETR407L";
        public const string AmountPaidL = "AmountPaidL";
        public const string AuthCodeL = "AuthCodeL";
        public const string SupStatusL = "SupStatusL";
        public const string PaymentStatusL = "PaymentStatusL";
        public const string ReportNameL = "ReportNameL";

        //UserActivityReport, UserActivityReportPDVM, Fetch_IRPOfficeTotals
        public const string PaymentTypeL = "PaymentTypeL";
        //UserActivityReport
        public const string LegalNameL = "LegalNameL";
        public const string Name1L = "Name1L";
        public const string Name2L = "Name2L";
        public const string KSInterReg = "KSInterReg";
        public const string KSCMVFee = "KSCMVFee";
        public const string KSInterCMV = "KSInterCMV";

        //RefundAmtReport
        public const string InstallmentFee = "InstallmentFee";
        public const string PenaltyFee = "PenaltyFee";
        public const string ReInstatementFee = "ReInstatementFee";
        public const string CountyFeeForFullFee = "CountyFeeForFullFee";
        public const string EMSFee = "EMSFee";
        public const string BackingPlateFee = "BackingPlateFee";
        public const string SafetyInsuranceFee = "SafetyInsuranceFee";

        //RemainingBalanceReport
        public const string UserIdD = "UserIdD";
        public const string BaseIRPFeeD = "BaseIRPFeeD";
        public const string ForeignCAFeeD = "ForeignCAFeeD";
        public const string BaseAdminFeeD = "BaseAdminFeeD";
        public const string RefundAmountCAD = "RefundAmountCAD";
        public const string ForeignUSFeeD = "ForeignUSFeeD";
        public const string USRoundingAdjD = "USRoundingAdjD";
        public const string RefundAmtUSD = "RefundAmtUSD";
        public const string OFFICEIDD = "OFFICEIDD";
        public const string RunDateD = "RunDateD";
        public const string PaymentDateD = "PaymentDateD";

        //RemainingBalanceReport, UserCashSummaryReport, FullRefund2DollarLetter
        //RemainingBalanceReport
        public const string FromDateL = "FromDateL";
        public const string ToDateL = "ToDateL";

        //UserActivityReport, Fetch_IRPOfficeTotals
        public const string GrndRefBaseIRPFeeCA = "GrndRefBaseIRPFeeCA";
        public const string GrndRefforeginCAFeesCA = "GrndRefforeginCAFeesCA";
        public const string GrndRefBaseAdminFeeCA = "GrndRefBaseAdminFeeCA";
        public const string GrndRefHST1CA = "GrndRefHST1CA";
        public const string GrndRefHST8CA = "GrndRefHST8CA";
        public const string GrndRefRSTCA = "GrndRefRSTCA";
        public const string GrndRefAmountCA = "GrndRefAmountCA";
        public const string GrndOffToForeignFeeUS = "GrndOffToForeignFeeUS";
        public const string GrndOffTotNSFUS = "GrndOffTotNSFUS";
        public const string GrndOffTotUSRoundAdjUS = "GrndOffTotUSRoundAdjUS";
        public const string GrndOffTotRefAmtUS = "GrndOffTotRefAmtUS";
        public const string GrndRefToForeignFeeUS = "GrndRefToForeignFeeUS";
        public const string GrndRefTotNSFUS = "GrndRefTotNSFUS";
        public const string GrndRefTotUSRoundAdjUS = "GrndRefTotUSRoundAdjUS";
        public const string GrndRefTotRefAmtUS = "GrndRefTotRefAmtUS";
        public const string JUR0 = "JUR0";
        public const string JUR1 = "JUR1";
        public const string NSFAdmin = "NSFAdmin";
        public const string NSFUSD = "NSFUSD";
        public const string AccountNoD = "AccountNoD";
        public const string FleetNoD = "FleetNoD";
        public const string SuppNoD = "SuppNoD";
        public const string SuppTypeD = "SuppTypeD";
        public const string FExpMYD = "FExpMYD";
        public const string Recordtransferfee = "Recordtransferfee";
        public const string Subragefee = "Subragefee";
        public const string Cleanairfee = "Cleanairfee";
        public const string Salesfee = "Salesfee";
        public const string Lienfee = "Lienfee";
        public const string TmpAuthFees = "TmpAuthFees";
        public const string MTAFees = "MTAFees";
        public const string CleanAirCredit = "CleanAirCredit";
        public const string FIntCredit = "FIntCredit";
        public const string ExtAuditCredit = "ExtAuditCredit";
        public const string ExtConvCredit = "ExtConvCredit";
        public const string InvApplyCredit = "InvApplyCredit";
        public const string UserIdSearch = "UserIdSearch";
        public const string HunterPermitFee = "HunterPermitFee";

        public const string OffTotForeignUSFeeD = "OffTotForeignUSFeeD";
        public const string OffTotNSFUSD = "OffTotNSFUSD";
        public const string OffTotUSRoundingAdjUSD = "OffTotUSRoundingAdjUSD";
        public const string OffTotUSRefundAmtD = "OffTotUSRefundAmtD";
        public const string OffTotBaseIrpFeeD = "OffTotBaseIrpFeeD";
        public const string OffTotForeignCAFeeD = "OffTotForeignCAFeeD";

        public const string OffTotBaseAdminFeeD = "OffTotBaseAdminFeeD";
        public const string OffTotHST1D = "OffTotHST1D";
        public const string OffTotHST8D = "OffTotHST8D";
        public const string OffTotRSTD = "OffTotRSTD";
        public const string OffTotRefundAmtD = "OffTotRefundAmtD";

        public const string MD_CAD_CASH = "MD_CAD_CASH";
        public const string MD_CAD_CHEQUE = "MD_CAD_CHEQUE";
        public const string MD_USD_CASH = "MD_USD_CASH";
        public const string MD_USD_CHEQUE = "MD_USD_CHEQUE";

        public const string D_CAD_CASH = "D_CAD_CASH";
        public const string D_CAD_CHEQUE = "D_CAD_CHEQUE";
        public const string D_USD_CASH = "D_USD_CASH";
        public const string D_USD_CHEQUE = "D_USD_CHEQUE";

        public const string C_CAD_CASH = "C_CAD_CASH";
        public const string C_CAD_CHEQUE = "C_CAD_CHEQUE";
        public const string C_USD_CASH = "C_USD_CASH";
        public const string C_USD_CHEQUE = "C_USD_CHEQUE";

        //UserCashSummaryReport
        public const string ReportId = "ReportId";

        public const string CAD_CASH_TOTAL = "CAD_CASH_TOTAL";
        public const string CAD_CHEQUE_TOTAL = "CAD_CHEQUE_TOTAL";
        public const string CAD_NET = "CAD_NET";
        public const string USD_CASH_TOTAL = "USD_CASH_TOTAL";
        public const string USD_CHEQUE_TOTAL = "USD_CHEQUE_TOTAL";
        public const string USD_NET = "USD_NET";
        public const string Month = "Month";
        public const string Year = "Year";

        //RemainingBalanceReport
        public const string USD_PREPAY = "USD_PREPAY";

        //ActivityLog
        public const string Descripition = "Descripition";
        public const string ActivityTs = "ActivityTs";
        public const string ActivityDlts = "ActivityDlts";

        //RefundAmtReport, FullRefund2DollarLetter
        public const string AccountNbr = "AccountNbr";
        public const string SuppNbr = "SuppNbr";
        public const string LegalNameRefund = "LegalNameRefund";
        public const string PhysicalAddr = "PhysicalAddr";
        public const string City = "City";
        public const string ZipCode = "ZipCode";
        public const string EffectiveDate = "EffectiveDate";
        public const string AccNbrCredit = "AccNbrCredit";
        public const string SuppNbrCredit = "SuppNbrCredit";
        public const string DeletedVehicleNo = "DeletedVehicleNo";
        public const string AddedVehicle = "AddedVehicle";
        public const string RefundAmt = "RefundAmt";
        public const string AdminFeesRefund = "AdminFeesRefund";
        public const string TotalRefundDue = "TotalRefundDue";
        public const string IRPCreditAmt = "IRPCreditAmt";
        public const string VRSCreditAmt = "VRSCreditAmt";
        public const string RefundType = "RefundType";
        public const string ReasonCd = "ReasonCd";

        //RefundIrpFeeLetter
        public const string OtherRefund = "OtherRefund";
        public const string CADRefund = "CADRefund";
        public const string USDRefund = "USDRefund";
        public const string TransactionDesc = "TransactionDesc";

        //RefundReport
        public const string RefundAmtCAD = "RefundAmtCAD";
        public const string CAD_Amt = "CAD_Amt";
        public const string USD_Amt = "USD_Amt";
        public const string RefundStatus = "RefundStatus";
        public const string PaymentType_USD = "PaymentType_USD";
        public const string PayerCustName_USD = "PayerCustName_USD";
        public const string ChequeNbr_USD = "ChequeNbr_USD";
        public const string ChequeAmt_USD = "ChequeAmt_USD";
        public const string PaymentDt_USD = "PaymentDt_USD";
        public const string PaymentType_CAD = "PaymentType_CAD";
        public const string PayerCustName_CAD = "PayerCustName_CAD";
        public const string ChequeNbr_CAD = "ChequeNbr_CAD";
        public const string ChequeAmt_CAD = "ChequeAmt_CAD";
        public const string PaymentDt_CAD = "PaymentDt_CAD";
        public const string PaymentDate = "PaymentDate";
        public const string PaymentNo = "PaymentNo";
        public const string CreditCardMaskedNo = "CreditCardMaskedNo";

        //UserCashSummaryReport
        public const string ProgramArea = "ProgramArea";
        //Common
        public const string CartId = "CartId";
          public const string PaymentAccNo = "PaymentAccNo";
        public const string PayerName = "PayerName";
        public const string TransDescription = "TransDescription";
        public const string PaymentDateUs = "PaymentDateUs";
        public const string CartIdUs = "CartIdUs";
        public const string PaymentAccNoUs = "PaymentAccNoUs";
        public const string PayerNameUS = "PayerNameUS";
        public const string TransDescriptionUs = "TransDescriptionUs";
        public const string CashDrId = "CashDrId";
        public const string CashLocId = "CashLocId";
        public const string BusinessDate = "BusinessDate";
        public const string CashUserId = "CashUserId";
        public const string TrnasKeyUs = "TrnasKeyUs";
        public const string TrnasKey = "TrnasKey";

        //DailyCashRegister
        public const string PayType1 = "PayType1";
        public const string PayType2 = "PayType2";
        public const string PayType3 = "PayType3";
        public const string PayType4 = "PayType4";
        public const string PayType5 = "PayType5";
        public const string PayType6 = "PayType6";
        public const string PayType7 = "PayType7";
        public const string PayType8 = "PayType8";
        public const string PayType9 = "PayType9";
        public const string PayTypeUs1 = "PayTypeUs1";
        public const string PayTypeUs2 = "PayTypeUs2";
        public const string PayTypeUs3 = "PayTypeUs3";
        public const string PayTypeUs4 = "PayTypeUs4";
        public const string PayTypeUs5 = "PayTypeUs5";
        public const string PayTypeUs6 = "PayTypeUs6";
        public const string PayTypeUs7 = "PayTypeUs7";
        public const string PayTypeUs8 = "PayTypeUs8";
        public const string PayTypeUs9 = "PayTypeUs9";

        public const string PaymentType1 = "PaymentType1";
        public const string PaymentType2 = "PaymentType2";
        public const string PaymentType3 = "PaymentType3";
        public const string PaymentType4 = "PaymentType4";
        public const string PaymentType5 = "PaymentType5";
        public const string PaymentType6 = "PaymentType6";
        public const string PaymentType7 = "PaymentType7";
        public const string PaymentType8 = "PaymentType8";
        public const string PaymentType9 = "PaymentType9";
        public const string PaymentTypeUs1 = "PaymentTypeUs1";
        public const string PaymentTypeUs2 = "PaymentTypeUs2";
        public const string PaymentTypeUs3 = "PaymentTypeUs3";
        public const string PaymentTypeUs4 = "PaymentTypeUs4";
        public const string PaymentTypeUs5 = "PaymentTypeUs5";
        public const string PaymentTypeUs6 = "PaymentTypeUs6";
        public const string PaymentTypeUs7 = "PaymentTypeUs7";
        public const string PaymentTypeUs8 = "PaymentTypeUs8";
        public const string PaymentTypeUs9 = "PaymentTypeUs9";

        public const string SubTotal1 = "SubTotal1";
        public const string SubTotal2 = "SubTotal2";
        public const string SubTotal3 = "SubTotal3";
        public const string SubTotal4 = "SubTotal4";
        public const string SubTotal5 = "SubTotal5";
        public const string SubTotal6 = "SubTotal6";
        public const string SubTotal7 = "SubTotal7";
        public const string SubTotal8 = "SubTotal8";
        public const string SubTotal9 = "SubTotal9";
        public const string SubTotalUS1 = "SubTotalUS1";
        public const string SubTotalUS2 = "SubTotalUS2";
        public const string SubTotalUS3 = "SubTotalUS3";
        public const string SubTotalUS4 = "SubTotalUS4";
        public const string SubTotalUS5 = "SubTotalUS5";
        public const string SubTotalUS6 = "SubTotalUS6";
        public const string SubTotalUS7 = "SubTotalUS7";
        public const string SubTotalUS8 = "SubTotalUS8";
        public const string SubTotalUS9 = "SubTotalUS9";

        public const string GrandTotal1 = "GrandTotal1";
        public const string GrandTotal2 = "GrandTotal2";
        public const string GrandTotal3 = "GrandTotal3";
        public const string GrandTotal4 = "GrandTotal4";
        public const string GrandTotal5 = "GrandTotal5";
        public const string GrandTotal6 = "GrandTotal6";
        public const string GrandTotal7 = "GrandTotal7";
        public const string GrandTotal8 = "GrandTotal8";
        public const string GrandTotal9 = "GrandTotal9";

        public const string PermitType = "PermitType";
        public const string PermitCount = "PermitCount";

        public const string GrandTotalUS1 = "GrandTotalUS1";
        public const string GrandTotalUS2 = "GrandTotalUS2";
        public const string GrandTotalUS3 = "GrandTotalUS3";
        public const string GrandTotalUS4 = "GrandTotalUS4";
        public const string GrandTotalUS5 = "GrandTotalUS5";
        public const string GrandTotalUS6 = "GrandTotalUS6";
        public const string GrandTotalUS7 = "GrandTotalUS7";
        public const string GrandTotalUS8 = "GrandTotalUS8";
        public const string GrandTotalUS9 = "GrandTotalUS9";

        //DataSet
        //ConsolidatedSummary
        public const string FleetExpiryMonthYear = "FleetExpiryMonthYear";

        //DenialInvoice, MultiVeh, replacementPlate, replacementSticker, Title, transderPlate Invoice
        public const string Name = "Name";
        public const string TotalAdjAmnt = "TotalAdjAmnt";

        //DenialInvoice, Online101, Online102, OtherStateOnline101002
        //Common
        public const string InvType = "InvType";
        public const string InvStatus = "InvStatus";
        public const string LastUpdTimeStamp = "LastUpdTimeStamp";

        //ESCRank_Prearid_Invoice
        public const string User = "User";

        //ESCRank_Prearid_Invoice, Denial_Invoice, Invoice_plateTierCombined, Invoice_plateTierRenewal2021, online101
        public const string InvIssueDate = "InvIssueDate";
        public const string InvNumber = "InvNumber";

        //ESCRank_Prearid_Invoice, Denial_Invoice, renewal101B, Online101
        public const string FleetExpYr = "FleetExpYr";
        public const string FleetExpMn = "FleetExpMn";
        public const string VehicleId = "VehicleId";
        public const string StatusDate = "StatusDate";

        //Invoice_PlateTierCombined
        public const string FleetExpMnYr = "FleetExpMnYr";
        public const string CabCardFee = "CabCardFee";
        public const string PlateFee = "PlateFee";
        public const string Mailed = "Mailed";
        public const string Walkin = "Walkin";
        public const string InvTypeChar = "InvTypeChar";
        public const string PlWaive = "PlWaive";
        public const string CabWaive = "CabWaive";
        public const string DateInv = "DateInv";

        //Invoice_PlateTierCombined
        public const string NoOfInventories = "NoOfInventories";

        //Invoice_plateTierRenewal2021
        public const string CMVFleetType = "CMVFleetType";

        //online101
        public const string DHBTF_USER_ID = "DHBTF_USER_ID";
        public const string DHBTF_REG_FEE = "DHBTF_REG_FEE";
        public const string DHBTF_CLEAN_AIR_FEE = "DHBTF_CLEAN_AIR_FEE";
        public const string DHBTF_CAB_CARD_FEE = "DHBTF_CAB_CARD_FEE";
        public const string DHBTF_REG_CRDT = "DHBTF_REG_CRDT";
        public const string DHBTF_CLEAN_AIR_CRDT = "DHBTF_CLEAN_AIR_CRDT";
        public const string DHBTF_AMT = "DHBTF_AMT";

        //IRPApportionedPlate
        public const string FleetNbr = "FleetNbr";
        public const string UnitNbr = "UnitNbr";
        public const string DistanceinPercent = "DistanceinPercent";
        public const string Weight = "Weight";
        public const string DistanceYear = "DistanceYear";
        public const string Jur = "Jur";
        public const string AmountPaid = "AmountPaid";
        public const string EffDt = "EffDt";

        //IRPApportionedPlate, Invoice_PlateTierCombined, Invoice_plateTierRenewal2021, online101, online102, otherStaeOnline101002
        //Common
        public const string RegName1 = "RegName1";
        public const string RegName2 = "RegName2";
        public const string MailAddr1 = "MailAddr1";
        public const string MailAddr2 = "MailAddr2";
        public const string city = "city";
        public const string zipCode = "zipCode";

        public const string DeletionDate = "DeletionDate";
        public const string Line1 = "Line1";
        public const string Line2 = "Line2";
        public const string TransmittalDate = "TransmittalDate";
        public const string IsAccountClosed = "IsAccountClosed";
        public const string DenialReason = "DenialReason";
        public const string AuthCode = "AuthCode";
        public const string PaymentType = "PaymentType";
        public const string SupStatus = "SupStatus";
        public const string PaymentStatus = "PaymentStatus";
        public const string ReportName = "ReportName";
        public const string AccountNoT = "AccountNoT";
        public const string FleetNoT = "FleetNoT";
        public const string FleetExpYearT = "FleetExpYearT";
        public const string FleetExpMonT = "FleetExpMonT";
        public const string SupNoT = "SupNoT";
        public const string SupStatIndT = "SupStatIndT";
        public const string VINT = "VINT";
        public const string FromDateT = "FromDateT";
        public const string ToDateT = "ToDateT";
        public const string Name1T = "Name1T";
        public const string Name2T = "Name2T";
        public const string Address1T = "Address1T";
        public const string Address2T = "Address2T";

        public const string Criteria_desc_c = "Criteria desc";
        public const string Unweight_c = "Unweight";
        public const string weight_c = "weight";
        public const string Fromdt_c = "From dt";
        public const string Todt_c = "To dt";
        public const string Audityr_c = "Audit yr";
        public const string Stratification_c = "Stratification";
        public const string county_c = "county";
        public const string SampleName_c = "Sample Name";
        public const string AuditorName_c = "Auditor Name";
        public const string Account_Number_c = "Account Number";
        public const string Fleet_Number_c = "Fleet Number";

        public const string AccNo_audit = "Acc No";
        public const string FleetNo_audit = "Fleet No";
        public const string Weight_audit = "Weight";
        public const string size_audit = "size";
        public const string flExpyr_audit = "FL exp yr";
        public const string flexpmn_audit = "FL exp mn";
        public const string unit_audit = "Unit No";
        public const string vin_audit = "VIN";
        public const string addedDt_audit = "Added date";
        public const string deleteDt_audit = "Delete date";
        public const string usdot_audit = "USDOT";
        public const string modelYr_audit = "Model yr";
        public const string Type_audit = "Type";
        public const string Make_audit = "Make";
        public const string Fuel_audit = "Fuel";

        public const string HighLow = "HighLow";
        public const string WeightPercentage = "Weight Percentage";
        public const string Account_No = "Account_No";
        public const string Account_Name = "Account_Name";
        public const string Fleet_No = "Fleet_No";
        public const string Fleet_Exp_Year = "Fleet_Exp_Year";
        public const string Audit_Amount = "Audit_Amount";

        public const string Invoice_dt = "Invoice_dt";
        public const string Payment_dt = "Payment_dt";
        public const string Audit_Status = "Audit_Status";

        public const string RegStartDt = "RegStartDt";
        public const string RegEndDt = "RegEndDt";
        public const string MilStartDt = "MilStartDt";
        public const string MilEndDt = "MilEndDt";
        public const string Audit_No = "Audit_No";

        public const string InvStartDt = "InvStartDt";
        public const string InvEndDt = "InvEndDt";
        public const string Account_Name2 = "Account_Name2";

        public const string Total_Fee = "Total_Fee";
        public const string Opened = "Opened";
        public const string Invoiced = "Invoiced";
        public const string Paid = "Paid";
        public const string Completed = "Completed";
        public const string Remitted = "Remitted";

        public const string CalendarYear = "CalendarYear";
        public const string TotalFleets = "TotalFleets";
        public const string TotFleetRenewed = "TotFleetRenewed";
        public const string NewFleets = "NewFleets";
        public const string AuditFeeChange = "AuditFeeChange";
        public const string AuditFeeNoChange = "AuditFeeNoChange";
        public const string TotalAudit = "TotalAudit";

        public const string TotalRegistratnt = "TotalRegistratnt";
        public const string TotalPowerUnit = "TotalPowerUnit";

        public const string TotalIssueLoc = "TotalIssueLoc";
        public const string TPlateClass = "TPlateClass";
        public const string TAppType = "TAppType";
        public const string Plates = "Plates";
        public const string PlatesType = "PlatesType";

        public const string InvoiceAmtDue = "InvoiceAmtDue";
        public const string InvoiceAmt = "InvoiceAmt";
        public const string InvoiceAmtDue1 = "InvoiceAmtDue1";
        public const string InvoiceAmtDue2 = "InvoiceAmtDue2";
        public const string InvoiceAmtDue3 = "InvoiceAmtDue3";
        public const string InvoiceAmtDue4 = "InvoiceAmtDue4";
        public const string VendorID = "VendorID";

        public const string TAXUnit = "TAXUnit";
        public const string CMVFee = "CMVFee";
        public const string AddressLine1 = "AddressLine1";
        public const string AddressLine1Sent = "AddressLine1Sent";
        public const string CountyCode = "CountyCode";
        public const string AddressSeq = "AddressSeq";
        public const string LocationNbr = "LocationNbr";
        public const string State = "State";
        public const string TotalCountyFees = "TotalCountyFees";

        public const string PaymentMessage = "PaymentMessage";
        public const string VoID = "VoID";
        public const string AcctNo = "AcctNo";
        public const string FlNo = "FlNo";
        public const string CMVFlType = "CMVFlType";
        public const string SupNo = "SupNo";
        public const string PaytDt = "PaytDt";
        public const string InstallmentAmt = "InstallmentAmt";
        public const string MinQtrUnpaid = "MinQtrUnpaid";

        public const string ActualAmtPaid = "ActualAmtPaid";
        public const string RegistrationFees = "RegistrationFees";
        public const string CMVFees = "CMVFees";
        public const string FlExpMonthYear = "FlExpMonthYear";
        public const string CountyTreasureName = "CountyTreasureName";

        public const string MCSIP = "MCSIP";
        public const string Carrriername = "Carrriername";
        public const string VehId = "VehId";
        public const string RegId = "RegId";
        public const string CountyNo = "CountyNo";
        public const string CountySitus = "CountySitus";
        public const string AppDate = "AppDate";
        public const string TransType = "TransType";
        public const string RegType = "RegType";
        public const string Salvage = "Salvage";
        public const string HighNonhigh = "HighNonhigh";
        public const string PlateNumber = "PlateNumber";
        public const string LegalType = "LegalType";
        public const string RegExp = "RegExp";
        public const string TaxUnit = "TaxUnit";
        public const string ClassCode = "ClassCode";
        public const string AcquCode = "AcquCode";
        public const string OwnerName1 = "OwnerName1";
        public const string OwnerName2 = "OwnerName2";
        public const string OwnerName3 = "OwnerName3";
        public const string OwnerName4 = "OwnerName4";
        public const string OwnerRel1 = "OwnerRel1";
        public const string OwnerRel2 = "OwnerRel2";
        public const string OwnerRel3 = "OwnerRel3";
        public const string OwnerRel4 = "OwnerRel4";
        public const string OwnerAddress = "OwnerAddress";
        public const string OwnerCity = "OwnerCity";
        public const string OwnerState = "OwnerState";
        public const string OwnerZip = "OwnerZip";

        public const string VehYear = "VehYear";
        public const string VehModel = "VehModel";
        public const string VehStyle = "VehStyle";
        public const string Mileage = "Mileage";
        public const string MileageType = "MileageType";
        public const string EmptyWgt = "EmptyWgt";
        public const string TruckClass = "TruckClass";
        public const string LocalBasePoint = "LocalBasePoint";
        public const string NewVehGrossWgt = "NewVehGrossWgt";
        public const string RegMileage = "RegMileage";

        public const string MailType = "MailType";
        public const string MailName = "MailName";
        public const string MailAdd = "MailAdd";
        public const string MailCity = "MailCity";
        public const string MailState = "MailState";
        public const string MailZip = "MailZip";

        public const string Lien1Name = "Lien1Name";
        public const string Lien1Add = "Lien1Add";
        public const string Lien1City = "Lien1City";
        public const string Lien1State = "Lien1State";
        public const string Lien1Zip = "Lien1Zip";

        public const string Lien2Name = "Lien2Name";
        public const string Lien2Add = "Lien2Add";
        public const string Lien2City = "Lien2City";
        public const string Lien2State = "Lien2State";
        public const string Lien2Zip = "Lien2Zip";

        public const string TOD1Name = "TOD1Name";
        public const string TOD1Add = "TOD1Add";
        public const string TOD1City = "TOD1City";
        public const string TOD1State = "TOD1State";
        public const string TOD1Zip = "TOD1Zip";

        public const string TOD2Name = "TOD2Name";
        public const string TOD2Add = "TOD2Add";
        public const string TOD2City = "TOD2City";
        public const string TOD2State = "TOD2State";
        public const string TOD2Zip = "TOD2Zip";

        public const string PlateVIN = "PlateVIN";
        public const string PlateVehYear = "PlateVehYear";
        public const string PlateVehMake = "PlateVehMake";
        public const string PlateVehStyle = "PlateVehStyle";
        public const string PlateVehRep = "PlateVehRep";
        public const string PlateVehRelation = "PlateVehRelation";
        public const string PlateVehPolicyNo = "PlateVehPolicyNo";
        public const string PlateVehInsCompany = "PlateVehInsCompany";

        public const string TitleFee = "TitleFee";
        public const string TitleFeePenalty = "TitleFeePenalty";
        public const string RegFee = "RegFee";
        public const string RegFeePenalty = "RegFeePenalty";
        public const string SalesTaxFee = "SalesTaxFee";
        public const string GrandTotalFee = "GrandTotalFee";

        public const string StateAmount = "StateAmount";
        public const string CountyAmount = "CountyAmount";
        public const string CityAmount = "CityAmount";
        public const string SpecialAmount = "SpecialAmount";
        public const string OtherStateAmount = "OtherStateAmount";
        public const string TotalTaxCollected = "TotalTaxCollected";
        public const string TotalDealer = "TotalDealer";
        public const string TotalIndividual = "TotalIndividual";
        public const string TotalOutofState = "TotalOutofState";
        public const string TaxType = "TaxType";
        public const string isDisplayPageNbr = "isDisplayPageNbr";

        public const string PaymentAmount = "PaymentAmount";
        public const string IrpGA = "IrpGA";
        public const string IrpGACredit = "IrpGACredit";
        public const string IrpGADue = "IrpGADue";
        public const string GAAAVT = "GAAAVT";
        public const string GAAAVTCredit = "GAAAVTCredit";
        public const string GAAAVTDue = "GAAAVTDue";
        public const string CountyCreditConsumed = "CountyCreditConsumed";
        public const string TotalGAAdmin = "TotalGAAdmin";
        public const string ForeignIRP = "ForeignIRP";
        public const string ForeignIRPCredit = "ForeignIRPCredit";
        public const string ForeignIRPDue = "ForeignIRPDue";

        public const string Refund = "Refund";

        public const string CREATE_USERID = "CREATE_USERID";
        public const string EVENT_TS = "EVENT_TS";
        public const string EVENT_TYPE = "EVENT_TYPE";

        public const string FleetExpMM = "FleetExpMM";
        public const string DistanceFrmDt = "DistanceFrmDt";
        public const string DistanceToDt = "DistanceToDt";
        public const string AuthoreName = "AuthoreName";

        public static string prepaidIRP = "prepaidIRP";
        public static string storedCreditIRP = "storedCreditIRP";

        //AAVT Audit Report
        public const string AAVT_Jur = "Jur";
        public const string AAVT_NoOfVehicles = "NoOfVehicles";
        public const string AAVT_NoOfAmountErrors = "NoOfAmountErrors";
        public const string AAVT_NoOfOtherErrors = "NoOfOtherErrors";

        //AAVT Audit RPT_08 DataSet
        public const string AAVT_NoOFFLTUPDTErrors = "NoOFFLTUPDTErrors";
        public const string AAVT_NoOfNOAAVTErrors = "NoOfNOAAVTErrors";
        public const string AAVT_NoOfNOAAVTFLTUPDTErrors = "NoOfNOAAVTFLTUPDTErrors";
        public const string AAVT_NoOfMonthErrors = "NoOfMonthErrors";
        public const string AAVT_TotalCalcReg = "TotalCalcReg";
        public const string AAVT_TotalCalcAAVT = "TotalCalcAAVT";
        public const string AAVT_TotalCalcRegAndAAVT = "TotalCalcRegAndAAVT";
        public const string AAVT_TotalAllocatedReg = "TotalAllocatedReg";
        public const string AAVT_TotalAllocatedAAVT = "TotalAllocatedAAVT";
        public const string AAVT_TotalAllocatedRegAAVT = "TotalAllocatedRegAAVT";
        public const string AAVT_TotalReceivedReg = "TotalReceivedReg";
        public const string AAVT_TotalReceivedAAVT = "TotalReceivedAAVT";
        public const string AAVT_TotalReceivedRegAAVT = "TotalReceivedRegAAVT";
        public const string AAVT_Carrier = "AAVT_Carrier";
        public const string AAVT_Account = "AAVT_Account";
        public const string AAVT_Fleet = "AAVT_Fleet";
        public const string AAVT_Supplement = "AAVT_Supplement";
        public const string AAVT_RegYrMo = "AAVT_RegYrMo";
        public const string AAVT_EffectiveDt = "AAVT_EffectiveDt";
        public const string AAVT_CarrierType = "AAVT_CarrierType";
        public const string AAVT_NoOfMonths = "AAVT_NoOfMonths";
        public const string AAVT_GAApportioned = "AAVT_GAApportioned";
        public const string AAVT_VehType = "AAVT_VehType";
        public const string AAVT_GrossWeight = "AAVT_GrossWeight";
        public const string AAVT_UnladenWeight = "AAVT_UnladenWeight";
        public const string AAVT_VIN = "AAVT_VIN";
        public const string AAVT_GATotal = "AAVT_GATotal";
        public const string AAVT_CalculatedReg = "AAVT_CalculatedReg";
        public const string AAVT_CalculatedAAVT = "AAVT_CalculatedAAVT";
        public const string AAVT_AllocatedReg = "AAVT_AllocatedReg";
        public const string AAVT_AllocatedAAVT = "AAVT_AllocatedAAVT";
        public const string AAVT_FinalReg = "AAVT_FinalReg";
        public const string AAVT_FinalAAVT = "AAVT_FinalAAVT";
        public const string AAVT_Error = "AAVT_Error";
        public const string AAVT_Juris_Final_Reg_AMT = "AAVT_Juris_Final_Reg_AMT";
        public const string AAVT_Juris_Final_AAVT_AMT = "AAVT_Juris_Final_AAVT_AMT";
        public const string AAVT_Juris_Final_Total_AMT = "AAVT_Juris_Final_Total_AMT";
        public const string AAVT_Grand_Final_AAVT_AMT = "AAVT_Grand_Final_AAVT_AMT";
        public const string AAVT_Grand_Final_Reg_AMT = "AAVT_Grand_Final_Reg_AMT";
        public const string AAVT_Grand_Final_Total_AMT = "AAVT_Grand_Final_Total_AMT";

        //ActivityFuelCostReport
        public const string EffDate = "EffDate";
        public const string Rate = "Rate";
        public const string TotalMiles = "TotalMiles";
        public const string TaxableMiles = "TaxableMiles";
        public const string TaxableGallons = "TaxableGallons";
        public const string TaxPaidGallons = "TaxPaidGallons";
        public const string InterestDue = "InterestDue";
        public const string TaxDue = "TaxDue";
        public const string NetTaxableGallons = "NetTaxableGallons";
        public const string AmountDue = "AmountDue";
        public const string BlankJur = "BlankJur";
        public const string BlankFuelType = "BlankFuelType";
        public const string BlankTaxRate = "BlankTaxRate";
        public const string BlankTotalMiles = "BlankTotalMiles";
        public const string BlankTaxableMiles = "BlankTaxableMiles";
        public const string BlankTaxableGallon = "BlankTaxableGallon";
        public const string BlankTaxPaidGallon = "BlankTaxPaidGallon";
        public const string BlankNetTacableGallon = "BlankNetTacableGallon";
        public const string BlankTaxDue = "BlankTaxDue";
        public const string BlankIntrestDue = "BlankIntrestDue";
        public const string BlankTotalDue = "BlankTotalDue";

        //AddressChanage by Licensee
        public const string Mailing_ADDR_LINE1 = "Mailing_ADDR_LINE1";
        public const string Mailing_ADDR_LINE2 = "Mailing_ADDR_LINE2";
        public const string Mailing_CNTY = "Mailing_CNTY";

        public const string CurrentStatus = "CurrentStatus";

        public const string ReturnYear = "ReturnYear";
        public const string ReturnQuarter = "ReturnQuarter";
        public const string ReturnQtr = "ReturnQtr";
        public const string ReturnType = "ReturnType";
        public const string AmendNo = "AmendNo";

        //FinalBillLetter,PaymentConfirmOnline,RemittanceDetail
        public const string TRPhoneNo = "PhoneNo";
        public const string DueDate = "DueDate";
        public const string FileDate = "FileDate";
        public const string MonthsLate = "MonthsLate";

        public const string ProcessedDate = "ProcessedDate";
        public const string NoOperation = "NoOperation";

        public const string TotalGallons = "TotalGallons";
        public const string MPG = "MPG";
        public const string NonIFTAMiles = "NonIFTAMiles";
        public const string OtherFuel = "OtherFuel";
        public const string PenaltyAmt = "PenaltyAmt";

        public const string ReturnAmt = "ReturnAmt";
        public const string PrevReturnIntPntl = "PrevReturnIntPntl";
        public const string AdditionalInterest = "AdditionalInterest";
        public const string PaymentMade = "PaymentMade";
        public const string PrevPaymentMade = "PrevPaymentMade";
        public const string AdjustmentAmt = "AdjustmentAmt";
        public const string TotalAmountDue = "TotalAmountDue";
        public const string TotalOfTotalMiles = "TotalOfTotalMiles";
        public const string TotalTaxableMiles = "TotalTaxableMiles";
        public const string TotaltaxableGallons = "TotaltaxableGallons";
        public const string TotalTaxPaidGallons = "TotalTaxPaidGallons";
        public const string TotalNetTaxableGallons = "TotalNetTaxableGallons";
        public const string TotalTaxDue = "TotalTaxDue";
        public const string TotalIntDue = "TotalIntDue";
        public const string License = "License";
        public const string MPGFactor = "MPGFactor";

        public const string Address3 = "Address3";
        public const string InvoiceDate = "InvoiceDate";
        public const string TaxAndInterest = "TaxAndInterest";
        public const string Penalty = "Penalty";
        public const string TotalAmountDueCredit = "TotalAmountDueCredit";
        public const string AuditStartDate = "AuditStartDate";
        public const string AuditEndDate = "AuditEndDate";
        public const string ReceivedDueDate = "ReceivedDueDate";
        public const string TotalNetDue = "TotalNetDue";
        public const string BillDate = "BillDate";
        public const string AuditDate = "AuditDate";
        public const string InterJurisReportDate = "InterJurisReportDate";
        public const string AuditStatus = "AuditStatus";
        public const string Phone = "Phone";
        public const string PrvPayment = "PrvPayment";
        public const string PrvPenInt = "PrvPenInt";
        public const string TaxReported = "TaxReported";
        public const string TaxAudited = "TaxAudited";
        public const string Interest = "Interest";
        public const string AuditStartPeriod = "AuditStartPeriod";
        public const string AuditEndPeriod = "AuditEndPeriod";
        public const string AuditorName = "AuditorName";
        public const string ReportedMiles = "ReportedMiles";
        public const string IFTAMiles = "IFTAMiles";
        public const string MileageAdj = "MileageAdj";
        public const string AuditedGallonsRequired = "AuditedGallonsRequired";
        public const string ReportedTaxPaidGallons = "ReportedTaxPaidGallons";
        public const string AuditedTaxPaidGallons = "AuditedTaxPaidGallons";
        public const string FuelAdj = "FuelAdj";
        public const string OverUnderPurchase = "OverUnderPurchase";
        public const string FuelForAssessmentOrCredit = "FuelForAssessmentOrCredit";
        public const string NetFuelTaxAdj = "NetFuelTaxAdj";
        public const string ReturnPeriod = "ReturnPeriod";
        public const string TaxDueCredit = "TaxDueCredit";
        public const string AuditedPenaltiesDue = "AuditedPenaltiesDue";
        public const string BalancedDueCredit = "BalancedDueCredit";
        public const string AmountPreviouslyAssessed = "AmountPreviouslyAssessed";
        public const string UnusedRepCredits = "UnusedRepCredits";
        public const string AuditedAmountDue = "AuditedAmountDue";
        public const string InterestMonths = "InterestMonths";
        public const string AuditTaxCreditDue = "AuditTaxCreditDue";
        public const string ReportedTotalDue = "ReportedTotalDue";

        //Tax bill
        public const string Quarter = "Quarter";

        //Invoicesummaryreport
        public const string AmtDue = "AmtDue";
        public const string ForeignJurAmt = "ForeignJurAmt";
        public const string WriteOffAmt = "WriteOffAmt";

        //Collection Letter
        public const string SubReportName = "SubReportName";
        public const string LastPaidDate = "LastPaidDate";
        public const string RemittedDate = "RemittedDate";
        public const string LedgerDate = "LedgerDate";

        public const string ForeignFee = "ForeignFee";

        public const string JurContactName = "JurContactName";
        public const string JurDeptName = "JurDeptName";
        public const string JuraddrLineOne = "JuraddrLineOne";
        public const string JuraddrLineTwo = "JuraddrLineTwo";
        public const string JurCity = "JurCity";
        public const string JurZip = "JurZip";
        public const string Message = "Message";

        //FleetPaymentReport
        public const string janFee = "janFee";
        public const string febFee = "febFee";
        public const string marFee = "marFee";
        public const string aprFee = "aprFee";
        public const string mayFee = "mayFee";
        public const string junFee = "junFee";
        public const string julFee = "julFee";
        public const string augFee = "augFee";
        public const string sepFee = "sepFee";
        public const string octFee = "octFee";
        public const string novFee = "novFee";
        public const string decFee = "decFee";

        public const string FiledDate = "FiledDate";

        //AnnualSummary
        public const string NewLicensesIssued = "NewLicensesIssued";
        public const string IssuedIFTALicense = "IssuedIFTALicense";
        public const string TotalActiveFleets = "TotalActiveFleets";
        public const string TotalWithdrawnFleets = "TotalWithdrawnFleets";
        public const string TotalSuspendedFleets = "TotalSuspendedFleets";
        public const string TotalRevokedFleets = "TotalRevokedFleets";

        public const string NumberDecalIssue = "NumberDecalIssue";
        public const string BulkFuelStorage = "BulkFuelStorage";
        public const string QuaterlyFillAccount = "QuaterlyFillAccount";
        public const string CompletedAudit = "CompletedAudit";
        public const string AnnualyFillAccount = "AnnualyFillAccount";

        public const string IftCan = "IftCan";
        public const string IftLegalName = "IftLegalName";
        public const string IftCurBal = "IftCurBal";
        public const string IftPrevBal = "IftPrevBal";
        public const string IftIneligibleCrd = "IftIneligibleCrd";
        public const string IftAllCredit = "IftAllCredit";
        public const string IftAllDebits = "IftAllDebits";
        public const string Ift8QrtrCrd = "Ift8QrtrCrd";

        public const string TaxRate = "TaxRate";
        public const string JurisMiles = "JurisMiles";

        public const string LiabilityDate = "LiabilityDate";
        public const string Rank = "Rank";
        public const string Stratum = "Stratum";
        public const string PrePayAmt = "PrePayAmt";

        //AuditSampling
        public const string ReturnStatus = "ReturnStatus";
        public const string FromYear = "FromYear";
        public const string ToYear = "ToYear";
        public const string FromQtr = "FromQtr";
        public const string ToQtr = "ToQtr";
        public const string HighMpg = "HighMpg";
        public const string LowMpg = "LowMpg";
        public const string LargeThrsld = "LargeThrsld";
        public const string SmallThrsld = "SmallThrsld";

        //Inspection Notice
        public const string IFTALicenseNo = "IFTALicenseNo";
        public const string IRPLicenseNo = "IRPLicenseNo";
        public const string AuditFrmDate = "AuditFrmDate";
        public const string AuditToDate = "AuditToDate";

        //AVD
        public const string AVDNoOfVehicle = "NoOfVehicle";
        public const string AVDRegYear = "RegYear";
        public const string AVDEffectiveYear = "EffectiveYear";
        public const string AVDJurisdiction = "Jurisdiction";
        public const string AVDActualDistance = "ActualDistance";
        public const string AVDEstimatedDistance = "EstimatedDistance";
        public const string AVDEstimatedPercent = "EstimatedPercent";


        public const string CviewCarrierStat = "CviewCarrierStat";

        //Vehicle Safety clearinghouse
        public const string VehSafAccountNo = "AccountNo";
        public const string VehSafFleetNo = "FleetNo";
        public const string VehSafFleetExpMonth = "FleetExpMonth";
        public const string VehSafFleetExpYr = "FleetExpYr";
        public const string VehSafVIN = "VIN";
        public const string VehSafCarrierStatus = "CarrierStatus";
        public const string VehSafRegStatus = "RegStatus";
        public const string VehSafUsdot = "Usdot";
        public const string VehSafTIN = "TIN";
        public const string VehSafCarrierType = "CarrierType";
        public const string VehSafInterStateFlag = "InterStateFlag";
        public const string VehSafMCSIPLevel = "MCSIPLevel";
        public const string VehSafMCSIPLevelDate = "MCSIPLevelDate";
        public const string VehSafis52MCSIPLevel = "is52MCSIPLevel";

        // FS6Prints Document
        public const string Owner1License = "Owner1License";
        public const string Ownwe1State = "Ownwe1State";
        public const string Owner1Name = "Owner1Name";
        public const string Owner1Address = "Owner1Address";
        public const string Owner1Title = "Owner1Title";
        public const string Owner2License = "Owner2License";
        public const string Owner2State = "Owner2State";
        public const string Owner2Name = "Owner2Name";
        public const string Owner2Address = "Owner2Address";
        public const string Owner2Title = "Owner2Title";
        public const string Owner3License = "Owner3License";
        public const string Owner3State = "Owner3State";
        public const string Owner3Name = "Owner3Name";
        public const string Owner3Address = "Owner3Address";
        public const string Owner3Title = "Owner3Title";
        public const string BusinessType = "BusinessType";
        public const string Gasoline = "Gasoline";
        public const string Diesel = "Diesel";
        public const string Gasohol = "Gasohol";
        public const string Propane = "Propane";
        public const string Biodiesel = "Biodiesel";
        public const string LiquidNaturalGas = "LiquidNaturalGas";
        public const string CompressedNaturalGas = "CompressedNaturalGas";
        public const string Ethanol = "Ethanol";
        public const string Methanol = "Methanol";
        public const string A55 = "A55";
        public const string E85 = "E85";
        public const string M85 = "M85";
        public const string Electricity = "Electricity";
        public const string Hydrogen = "Hydrogen";

        public const string IRPFEES = "IRPFEES";
        public const string IFTAFEES = "IFTAFEES";
        public const string PERMITFEES = "PERMITFEES";
        public const string FUELTAXFEES = "FUELTAXFEES";
        public const string ESCROWDEPOSIT = "ESCROWDEPOSIT";
        public const string ENTESCROWDEPOSIT = "ENTESCROWDEPOSIT";
        public const string IRPESCROWDEPOSIT = "IRPESCROWDEPOSIT";
        public const string ECheck = "ECheck";
        public const string CashierCheck = "CashierCheck";
        public const string MoneyOrderAmt = "MoneyOrderAmt";
        public const string CreditCardInternal = "CreditCardInternal";
        public const string TaxCommission = "TaxCommission";
        public const string WireTransfer = "WireTransfer";
        public const string PrePaid = "PrePaid";

        // Jurisdiction Configuration Screen - View Locations
        public const string LOC_NBR = "LOC_NBR";
        public const string LOC_EFF_DT = "LOC_EFF_DT";
        public const string LocExpDate = "LocExpDate";

        public const string Physical_ADDR_LINE1 = "Physical_ADDR_LINE1";
        public const string Physical_ADDR_LINE2 = "Physical_ADDR_LINE2";

        public const string Mailing_CITY = "Mailing_CITY";
        public const string Mailing_JUR = "Mailing_JUR";
        public const string Mailing_ZIP = "Mailing_ZIP";

        public const string Physical_CITY = "Physical_CITY";
        public const string Physical_JUR = "Physical_JUR";
        public const string Physical_ZIP = "Physical_ZIP";
        public const string LOC_EXP_Dt = "LOC_EXP_Dt";
        public const string LOC_STATUS_IND = "LOC_STATUS_IND";
        public const string LOC_STATUS_EFF_DT = "LOC_STATUS_EFF_DT";
        public const string LOC_CONTACT_NAME = "LOC_CONTACT_NAME";

        public const string LOC_PHONE = "LOC_PHONE";
        public const string LOC_PHONE_EXT = "LOC_PHONE_EXT";
        public const string LOC_CELL_NBR = "LOC_CELL_NBR";
        public const string LOC_FAX = "LOC_FAX";
        public const string INTERNET_ADDR = "INTERNET_ADDR";
        public const string E_FILER_F = "E_FILER_F";
        public const string LOC_DBA_NAME = "LOC_DBA_NAME";
        public const string LOC_DBA_SHORT_NAME = "LOC_DBA_SHORT_NAME";
        public const string REG_NAME = "REG_NAME";
        public const string REG_SHORT_NAME = "REG_SHORT_NAME";
        public const string LIABILITY_DATE = "LIABILITY_DATE";

        public const string CreatedUserId = "CreatedUserId";

        //Jurisdiction Invoice Adjustment
        public const string FeeCode = "FeeCode";
        public const string GlCode = "GlCode";
        public const string TotalReconcileAdjustAmt = "TotalReconcileAdjustAmt";
        public const string LocationNo = "LocationNo";

        //Jurisdiction Invoice ReconcilePayment
        public const string PayerAccNo = "PayerAccNo";
        public const string PayRefId = "PayRefId";

        //Old Payment Due Report
        public const string Below30 = "Below30";
        public const string Over30 = "Over30";
        public const string Over60 = "Over60";
        public const string Over90 = "Over90";
        public const string Over180 = "Over180";
        public const string PaidOrRefund = "PaidOrRefund";

        // Bond Letter
        public const string BondCan = "Can";
        public const string BondLegalNM = "LegalNM";
        public const string BondDBA = "DBA";
        public const string BondLicenseType = "LicenseType";
        public const string BondLocNo = "LocNo";
        public const string BondType = "BondType";
        public const string BondNbr = "BondNbr";
        public const string BondStatus = "BondStatus";
        public const string BondUniqeId = "BondUniqeId";
        public const string BondAmt = "BondAmt";
        public const string BondEffDt = "BondEffDt";
        public const string BondExpDt = "BondExpDt";
        public const string BondReason = "BondReason";
        public const string BondPrdFrmDt = "BondPrdFrmDt";
        public const string BondPrdToDt = "BondPrdToDt";
        public const string BondRunDate = "BondRunDate";
        public const string BondDate = "Date";

        // Widget Adjusmtnet data
        public const string WidgetType = "WidgetType";
        public const string WidgetUserId = "UserId";
        public const string WidgetLastUpdTs = "LastUpdTs";
        public const string WidgetRecordType = "RecordType";

        // WIDGET ADJUSTMENTS
        public const string MilesAdjustment = "MilesAdjustment";
        public const string GallonsAdjustment = "GallonsAdjustment";
        public const string CashAdj = "CashAdj";
        public const string ACHAdj = "ACHAdj";
        public const string CertifiedCheckAdj = "CertifiedCheckAdj";
        public const string CheckAdj = "CheckAdj";
        public const string CCAdj = "CCAdj";
        public const string ECheckAdj = "ECheckAdj";
        public const string IftaEscrowAdj = "IftaEscrowAdj";
        public const string EntEscrowAdj = "EntEscrowAdj";
        public const string PrePaymentAdj = "PrePaymentAdj";
        public const string IrpEscrowAdj = "IrpEscrowAdj";
        public const string LPGEscrow = "LPGEscrow";
        public const string CNGEscrow = "CNGEscrow";
        public const string IFTABond = "IFTABond";
        public const string PermitBond = "PermitBond";
        public const string LPGBondAdj = "LPGBondAdj";
        public const string CNGBondAdj = "CNGBondAdj";

        public const string CreditCardIntAdj = "CreditCardIntAdj";
        public const string TaxCommAdj = "TaxCommAdj";
        public const string WireTransferAdj = "WireTransferAdj";
        public const string RemainingBalanceAdj = "RemainingBalanceAdj";

        public const string CreditCardVouchAdj = "CreditCardVouchAdj";
        public const string RemainingBalance = "RemainingBalance";
        public const string CreditCardVoucher = "CreditCardVoucher";

        // AdminFee table
        public const string AdminFeeType = "AdminFeeType";
        public const string AdminFeeTypeDesc = "AdminFeeTypeDesc";
        public const string OriAdmFeeM = "OriAdmFeeM";
        public const string Waiver = "Waiver";
        public const string CreateTs = "CreateTs";
        public const string CreateUserId = "CreateUserId";

        public const string LastUpdTs = "LastUpdTs";
        public const string LastUpdUserId = "LastUpdUserId";

        // SUPP Table
        public const string SupTypeInd = "SupTypeInd";
        public const string SupTypeDesc = "SupTypeDesc";
        public const string SupStatusInd = "SupStatusInd";
        public const string SupStatusDesc = "SupStatusDesc";
        public const string IftaDecalNbr = "IftaDecalNbr";

        // Invoice
        public const string OrigInvNbr = "OrigInvNbr";
        public const string InvoiceNbr = "InvoiceNbr";
        public const string OrigInvDt = "OrigInvDt";

        public const string CRF_VenderAcct = "VENDER ACCT#";
        public const string CRF_CountyNo = "COUNTY #";
        public const string CRF_CountyName = "COUNTY NAME";
        public const string CRF_StateFee2513 = "2513 STATE FEE ($)";
        public const string CRF_AdminFees2514 = "2514 ADMIN FEES ($)";
        public const string CRF_CountyFees2515 = "472 (2515) COUNTY FEES ($)";
        public const string CRF_2516 = "472 (2516) ($)";
        public const string CRF_MobileMachinery = "MOBILE MACHINERY ($)";
        public const string CRF_CkAmt = "CK AMT* F+G+H ($)";
        public const string CRF_2520 = "475 (2520) ($)";
        public const string CRF_Total = "TOTAL =D+E+F+J ($)";

        public const string CWR_Item = "ITEM";
        public const string CWR_NameAddress = "PEASE TYPE FULL NAME AND ADDRESS";
        public const string CWR_Vendor = "VENDOR";
        public const string CWR_Amount = "AMOUNT ($)";
        public const string CWR_Warrant = "WARRANT";

        public const string CDR_No = "NO";
        public const string CDR_County = "COUNTY";
        public const string CDR_StateHighwayMiles = "STATE HIWAY MILES";
        public const string CDR_DistPercent = "DISTRIBUTION %";
        public const string CDR_amtToDist = "AMT TO DISTRIBUTE ($)";
        public const string CDR_Dist = "DISTRIBUTION ($)";

        public const string ATR_COUNTYNO = "COUNTY #1";
        public const string ATR_VendorAcNo = "VENDOR ACCT #";
        public const string ATR_County = "COUNTY";
        public const string ATR_2515 = "WY BASED *472* 2515 ($)";
        public const string ATR_2516 = "NON-WY BASED *472* 2516 ($)";
        public const string ATR_MobileMachinery = "MOBILE MACHINERY *472* ($)";
        public const string ATR_Total = "TOTAL ($)";

        public const string EOYCF_NettingMonthYear = "NETTING MONTH/YEAR";
        public const string EOYCF_StateFees2513 = "STATE FEES 2513";
        public const string EOYCF_AdminFees2514 = "ADMIN FEES 2514";
        public const string EOYCF_CountyFees2515 = "COUNTY FEES 2515";
        public const string EOYCF_ForeignJuris2520 = "FOREIGN JURIS 2520";
        public const string EOYCF_TotalReceivedFrmCarriers = "TOTAL RECIEVED FROM PELLAVEL CARRIERS";
        public const string EOYCF_BlankColumn = "BLANK COLUMN";
        public const string EOYCF_MobileMachineryCollect = "MOBILE MACHINERY COLLECT BY PORTS";
        public const string EOYCF_CarriersPorts = "WYO CARRIERS + PORTS";
        public const string EOYCF_ForeignRCVD = "CH FOREIGN JURIS RCVD";
        public const string EOYCF_NonForeignRCVD = "NON-CH FOREIGN JURIS RCVD";
        public const string EOYCF_TotalFundsRcvd = "TOTAL FUNDS RECEIVED";
        public const string EOYCF_NettingMonthYear2 = "NETTING MONTH/YEAR2";

        public const string EOYDT_MonthYear = "MONTH/YEAR";
        public const string EOYDT_County2515 = "COUNTY 2515 FEES COLLECTED BY IRP";
        public const string EOYDT_County2516 = "COUNTY 2516 .0248 OF FOREIGN JURIDICTION";
        public const string EOYDT_MobileMachineryCollect = "MOBILE MACHINERY COLLECT BY PORTS";
        public const string EOYDT_DistFundsToCounties = "2515+2516+MOBILE MACHINERY DISTRIBUTED FUNDS TO COUNTIES";
        public const string EOYDT_DistFundsToForeignJuri = "DISTRIBUTED 2520 FUNDS TO FOREIGN JURIS CH AND NON-CH FEES DIST";
        public const string EOYDT_BillingRcvdFromForeignJuri = "BILLINGS RECEIVED FROM FOREIGN JURISDICTIONS NOT NETTED THROUGH CLEARINGHOUSE";
        public const string EOYDT_TotalFundsRcvd = "TOTAL FUNDS RECEIVED";
        public const string EOYDT_TotalFundsDist = "TOTAL FUNDS DISTRIBUTED";
        public const string EOYDT_TotalGarvoliaFunds = "TOTAL MCS FUNDS AFTER DISTRIBUTION";
        public const string EOYDT_BlankColumn = "BLANK COLUMN";
        public const string EOYDT_FundToGarvolia = "FUND TO MCS: STATE FEES+ADM FEES=TOTAL FROM FOREIGN - .0248";
        public const string EOYDT_MonthYear2 = "MONTH/YEAR2";
        public const string EOYDT_ColForErrors = "COLUMN TO CHECK FOR ERRORS";

        public const string ThisJurMileage = "ThisJurMileage";
        public const string PercentThisJur = "PercentThisJur";
        public const string Address = "Address";
        public const string totCashBD = "totCash";
        public const string totCheckBD = "totCheck";
        public const string totCertifundBD = "totCertifund";
        public const string totMoneyOrderBD = "totMoneyOrder";
        public const string depIdBD = "depIdBD";
        public const string depDateBD = "depDateBD";
        public const string payAmount = "payAmount";
        public const string LabelNm1 = "LabelNm1";
        public const string LabelNm2 = "LabelNm2";
        public const string FlagWv1 = "FlagWv1";
        public const string CRSAccountNo = "CRSAccountNo";
        public const string USDOT = "USDOT";
        public const string CHAccountNo = "CHAccountNo";
        public const string PHAdd1 = "PHAdd1";
        public const string PHAdd2 = "PHAdd2";
        public const string PHCity = "PHCity";
        public const string MAAdd1 = "MAAdd1";
        public const string MAAdd2 = "MAAdd2";
        public const string MACity = "MACity";
        public const string NoOfMonths = "NoOfMonths";
        public const string Percent = "Percent";
        public const string ExpiryDate = "ExpiryDate";
        public const string CHTIN = "CHTIN";
        public const string CHUSDOT = "CHUSDOT";
        public const string CHLegalName = "CHLegalName";
        public const string CHDBAName = "CHDBAName";
        public const string CHPHAdd1 = "CHPHAdd1";
        public const string CHPHAdd2 = "CHPHAdd2";
        public const string CHPHCity = "CHPHCity";
        public const string CHMAAdd1 = "CHMAAdd1";
        public const string CHMAAdd2 = "CHMAAdd2";
        public const string CHMACity = "CHMACity";
        public const string CHPhone = "CHPhone";
        public const string BAAC = "BAAC";
        public const string FLT = "FLT";
        public const string Supp = "Supp";
        public const string Months = "Months";
        public const string PCT = "PCT";
        public const string WGT = "WGT";
        public const string VEH = "VEH";
        public const string FEES = "FEES";
        public const string Code = "Code";
        public const string EXP = "EXP";
        public const string SRVC_FEE_TYPE = "SRVC_FEE_TYPE";
        public const string QUANTITY = "QUANTITY";
        public const string SRVC_FEE_AMT = "SRVC_FEE_AMT";
        public const string ADJUSTMENT = "ADJUSTMENT";
        public const string Fee_AMT = "Fee_AMT";
        public const string IRPPeriodFromDate = "IRPPeriodFromDate";
        public const string IRPPeriodToDate = "IRPPeriodToDate";
        public const string AuditId = "AuditId";
        public const string NOPAStartDate = "NOPAStartDate";
        public const string NOPAEndDate = "NOPAEndDate";
        public const string IFTAPeriodFromDate = "IFTAPeriodFromDate";
        public const string IFTAPeriodToDate = "IFTAPeriodToDate";
        public const string ApplicationType = "ApplicationType";
        public const string DollarSymbol = "DollarSymbol";
        public const string AuditNarrativeHdr = "NarrativeHdr";
        public const string AuditNarrativeDesc = "NarrativeDesc";
        public const string BusInspectionCode = "BusInspectionCode";
        public const string Affidavit10Code = "Affidavit10%Code";
        public const string AffidavirNonUseCode = "AffidavirNonUseCode";
        public const string AffidavitPlateCode = "AffidavitPlateCode";
        public const string POACode = "POACode";
        public const string MCRSCode = "MCRSCode";
        public const string HVUTCode = "HVUTCode";
        public const string TitleCode = "TitleCode";
        public const string IRPAssessmentFee = "IRPAssessmentFee";
        public const string IFTAAssessmentFee = "IFTAAssessmentFee";
        public const string NoOfDays = "NoOfDays";
        public const string NoOfDaysWords = "NoOfDaysWords";
        public const string NOAADt = "NOAADate";
        public const string NOARDt = "NOARDate";
        public const string HearingOfficer = "HearingOfficer";
        public const string HearingDate = "HearingDate";
        public const string HearingTime = "HearingTime";
        public const string RecomOrderDt = "RecomOrderDt";
        public const string CounselerName = "CounselerName";
        public const string CounselerEmailId = "CounselerEmailId";
        public const string AuditAdminName = "AuditAdminName";
        public const string AuditAdminEmailId = "AuditAdminEmailId";
        public const string LicenseNo = "LicenseNo";
        public const string LicenseType = "LicenseType";
        public const string LicExpYY = "LicExpYY";
        public const string OPAType = "OPAType";
        public const string LicenseEffDate = "LicenseEffDate";
        public const string LicenseExpDate = "LicenseExpDate";
        public const string LicenseIssueDate = "LicenseIssueDate";
        public const string LicenseCarrierType = "LicenseCarrierType";
        public const string LicenseTemporaryAuthority = "LicenseTemporaryAuthority";
        public const string LicensePhyAddress1 = "LicensePhyAddress1";
        public const string LicensePhyAddress2 = "LicensePhyAddress2";
        public const string LicensePhyAddressCity = "LicensePhyAddressCity";
        public const string LicensePhyAddressState = "LicensePhyAddressState";
        public const string LicensePhyAddressZip = "LicensePhyAddressZip";
        public const string LicenseMailAddress1 = "LicenseMailAddress1";
        public const string LicenseMailAddress2 = "LicenseMailAddress2";
        public const string LicenseMailAddressCity = "LicenseMailAddressCity";
        public const string LicenseMailAddressState = "LicenseMailAddressState";
        public const string LicenseMailAddressZip = "LicenseMailAddressZip";
        public const string LicenseTerminalAddress1 = "LicenseTerminalAddress1";
        public const string LicenseTerminalAddress2 = "LicenseTerminalAddress2";
        public const string LicenseTerminalAddressCity = "LicenseTerminalAddressCity";
        public const string LicenseTerminalAddressState = "LicenseTerminalAddressState";
        public const string LicenseTerminalAddressZip = "LicenseTerminalAddressZip";
        public const string LicensePrimaryContact = "LicensePrimaryContact";
        public const string StateOfOrganization = "StateOfOrganization";
        public const string OrganizationDate = "OrganizationDate";
        public const string CharterNumber = "CharterNumber";
        public const string NumOfDoorDecals = "NumOfDoorDecals";
        public const string NumOfWindowDecals = "NumOfWindowDecals";
        public const string OperationTypeInd = "OperationTypeInd";
        public const string WorkCompInd = "WorkCompInd";
        public const string ValidAgeF = "ValidAgeF";
        public const string CommercialDlF = "CommercialDlF";
        public const string ValidExpF = "ValidExpF";
        public const string OrgMemberName = "OrgMemberName";
        public const string OrgMemberTitle = "OrgMemberTitle";
        public const string OrgMemberDepartment = "OrgMemberDepartment";
        public const string OrgMemberPhone = "OrgMemberPhone";
        public const string OrgMemberCell = "OrgMemberCell";
        public const string OrgMemberEmail = "OrgMemberEmail";
        public const string OrgMemberFax = "OrgMemberFax";
        public const string OrgMemberCan = "OrgMemberCan";
        public const string OrgMemberValidCommercialDL = "OrgMemberValidCommercialDL";
        public const string OrgMemberAge = "OrgMemberAge";
        public const string OrgMemberValidExperianceMonth = "OrgMemberValidExperianceMonth";
        public const string HazardClassInd = "HazardClassInd";
        public const string HazardF = "HazardF";
        public const string AuthType = "AuthType";
        public const string isHazVehicle = "isHazVehicle";
        public const string isSupClose = "isSupClose";
        public const string DoorDecalsFees = "DoorDecalsFees";
        public const string WindowsDecalsFees = "WindowsDecalsFees";
        public const string HMLAnnualLicFees = "HMLAnnualLicFees";
        public const string ForeignJuridictionFee = "ForeignJuridictionFee";
        public const string BicentennialFee = "BicentennialFee";
        public const string GradeCrossingFee = "GradeCrossingFee";
        public const string ReplacementPlateFee = "ReplacementPlateFee";
        public const string SecondPlateFee = "SecondPlateFee";
        public const string LateFillingPenalty = "LateFillingPenalty";
        public const string TransferFee = "TransferFee";
        public const string TransferRevenueFee = "TransferRevenueFee";
        public const string WireTransferFee = "WireTransferFee";
        public const string IsCanadianJurisdiction = "IsCanadianJurisdiction";
        public const string BaseFee1 = "BaseFee1";
        public const string BaseFee2 = "BaseFee2";
        public const string Trans_Type = "Trans_Type";
        public const string Permit_Nbr = "Permit_Nbr";
        public const string Application_Nbr = "Application_Nbr";
        public const string Prod_Service = "Prod_Service";
        public const string HST_13 = "HST_13";
        public const string Trans_Ref_Nbr = "Trans_Ref_Nbr";
        public const string Card_Holder = "Card_Holder";
        public const string Card_Type = "Card_Type";
        public const string Card_Nbr = "Card_Nbr";
        public const string Bank_Ref_Nbr = "Bank_Ref_Nbr";
        public const string Auth_Nbr = "Auth_Nbr";
        public const string Trans_Status = "Trans_Status";
        public const string Trans_Type_usd = "Trans_Type_usd";
        public const string Trans_Ref_Nbr_usd = "Trans_Ref_Nbr_usd";
        public const string Card_Holder_usd = "Card_Holder_usd";
        public const string Card_Type_usd = "Card_Type_usd";
        public const string Card_Nbr_usd = "Card_Nbr_usd";
        public const string Bank_Ref_Nbr_usd = "Bank_Ref_Nbr_usd";
        public const string Auth_Nbr_usd = "Auth_Nbr_usd";
        public const string Trans_Status_usd = "Trans_Status_usd";
        public const string TransactionAmount = "TransactionAmount";
        public const string StringColumn1 = "StringColumn1";
        public const string StringColumn2 = "StringColumn2";
        public const string StringColumn3 = "StringColumn3";
        public const string StringColumn4 = "StringColumn4";
        public const string StringColumn5 = "StringColumn5";
        public const string StringColumn6 = "StringColumn6";
        public const string StringColumn7 = "StringColumn7";
        public const string StringColumn8 = "StringColumn8";
        public const string StringColumn9 = "StringColumn9";
        public const string StringColumn10 = "StringColumn10";
        public const string StringColumn11 = "StringColumn11";
        public const string PayerUserID = "PayerUserID";
        public const string AuthorizationNo = "AuthorizationNo";
        public const string CCMaskNo = "CCMaskNo";
        public const string CCAmount = "CCAmount";
        public const string PaymentMethod = "PaymentMethod";
        public const string TransactionKey = "TransactionKey";
        public const string SupplementStatus = "SupplementStatus";
        public const string InvoiceID = "InvoiceID";
    }
}
