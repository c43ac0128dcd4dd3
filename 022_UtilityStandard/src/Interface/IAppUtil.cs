using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Web;
using System.Xml;
using System.Linq;
using System.Net.Mail;

using iTextSharp.text.exceptions;
using System.Drawing.Printing;
using Utility.Standard.Vo;
using Utility.Standard.Dto.Enterprise;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Newtonsoft.Json.Linq;
using NPOI.Util;
using Utility.Standard.Vo.Enterprise;
using NPOI.SS.Formula.Functions;
using Microsoft.Extensions.Configuration;
using NPOI.OpenXmlFormats.Dml.Diagram;
using NPOI.HSSF.Util;
using Unity;
using NPOI.XSSF.UserModel;
using NPOI.OpenXml4Net.OPC;
using NPOI.Util;
using System.Security.Policy;
using Microsoft.AspNetCore.Http;

namespace Utility.Standard.Interface
{
    /// <summary>
    /// Contract for the shared helpers. The IsEqual overloads at the end have default bodies, which
    /// .NET Standard 2.1 allows, so an implementing class inherits them without redeclaring them. A
    /// call through a class-typed reference reaches them only when the class declares its own
    /// method.
    /// </summary>
    public partial interface IAppUtil
    {
        /// <summary>
        /// Country list with code
        /// Look up from CD_CODE_TABLE table
        /// </summary>
        Dictionary<string, string> Country { get;  }
        void ApplyTLSConfiguration(bool turnOnTLS);
        /// <summary>
        /// this function will apply TLS protcol for this app
        /// </summary>
        void ApplyTLS1Configuration();
        /// <summary>
        /// this function will bypass certificate error for this app
        /// </summary>
        void BypassCertificateError();

        /// <summary>
        /// converts base object to derived object
        /// </summary>
        /// <typeparam name="TBase">TBase Object</typeparam>
        /// <typeparam name="TDerived">TDerived Object</typeparam>
        /// <param name="tBase">Pass Base Object</param>
        /// <returns>Derived Object</returns>
        
        TDerived BaseToDerived<TBase, TDerived>(TBase tBase) where TDerived : TBase, new();
        String ChangeToProperCasing(String strParam);
        bool checkForFinancialLocationEnable(String userRole);
        /// <summary>
        /// this function remove all that unnessesory space,tabs and CDATA from response
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        string cleanReqResponse(string xml);

        /// <summary>
        /// compare two ActivityLogDto to sort in desc by updatedTimestamp
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int CompareNumber(ActivityLogDto x, ActivityLogDto y);

        /// <summary>
        /// compare two Dbquery to sort in asc by DBQueryOrderId
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int CompareNumber(DbQuery x, DbQuery y);
        string convertMonthtoStkrCode(int month);
        String convertPhoneNo(String phoneNo);
        String convertPhoneNo2(String phoneNo);
        String convertPhoneNoForDatabase(String phoneNo);
        /// <summary>
        /// Converts total length to large unit
        /// </summary>
        /// <param name="totalInchOrCM">Pass total in inch or cm</param>
        /// <param name="feetOrMtr">Get out feet or mtr</param>
        /// <param name="inchOrCM">Get out inch or cm</param>
        /// <returns>true/false</returns>
        void ConvertSmallLengthUnitToBigLengthUnit(decimal totalInchOrCM, out string feetOrMtr, out string inchOrCM);
        /// <summary>
        /// to COnvert string to DateTime Object to save in DB
        /// </summary>
        /// <param name="newDate"></param>
        /// <returns></returns>
        DateTime ConvertToDateTimeForDMSUrl(string newDate);

        string convertZipCode(String zipCode, String Jur);
        String convertZipCodeForDatabase(String zipCode);
        public string DecodeEncodedNonAsciiCharacters(string value);
        /// <summary>
        /// this function will decode unsafe html using Microsoft.Security.Application.Encoder.HtmlDecode
        /// </summary>
        /// <param name="encodedUnsafeHtml"></param>
        /// <returns></returns>
        public string decodeUnsafeHtml(string encodedUnsafeHtml);

        /// <summary>
        /// it will convert xml string to object
        /// </summary>
        /// <param name="value">xml string</param>
        /// <returns>SessionContext Object</returns>
        SessionContext DeserializeCmvsSessionContext(string value);
        T DeSerializeObject<T>(String xmlstring, T obj);

        /// <summary>
        /// Deserialize the file CorrSQL.xml to CorrSQLs object
        /// </summary>
        /// <returns>CorrSQLs</returns>
        CorrSQLs DeserializeXML();
        String DigitToWord(String digit);
        /// <summary>
        /// to convert RegType as per display for Grid
        /// </summary>
        /// <param name="RegType"></param>
        /// <returns></returns>
        string DisplayCustomerTypeForGrid(string RegType);
        /// <summary>
        /// this fun will encode non ascii to ascii
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string EncodeNonAsciiCharacters(string value);

        /// <summary>
        /// Extract errors from MCSErrors and add it in new MCSErrors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>MCSErrors</returns>
        AppErrors extractErrors(AppErrors mcsErrors);

        /// <summary>
        /// Extract messages from MCSErrors and add it in new MCSErrors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>MCSErrors</returns>
        AppErrors extractMessages(AppErrors mcsErrors);

        /// <summary>
        /// Extract messages from MCSErrors and add it in new MCSErrors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>MCSErrors</returns>
        AppErrors extractMessagesExceptOverridable(AppErrors mcsErrors);

        /// <summary>
        /// Extract messages from MCSErrors and add it in new MCSErrors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>MCSErrors</returns>
        AppErrors extractMessagesNonOverridable(AppErrors mcsErrors);

        /// <summary>
        /// Extract overridable errors from MCSErrors and add it in new MCSErrors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>MCSErrors</returns>
        AppErrors extractOverridableErrors(AppErrors mcsErrors);
        void ExtractPages(string inputFile, string outputFile, int start, int end);
        /// <summary>
        /// Extract error string from MCSErrors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>String</returns>
        string extractString(AppErrors mcsErrors);

        /// <summary>
        /// Extract Non overridable error strings from MCSErrors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>String</returns>
        string extractStringNonOverridable(AppErrors mcsErrors);

        /// <summary>
        /// Create well formated message for errors
        /// </summary>
        /// <param name="mcsErrors">MCSErrors</param>
        /// <returns>String</returns>
        string extractStringWithComma(AppErrors mcsErrors);

        /// <summary>
        /// To Validate Fax Number
        /// </summary>
        /// <param name="fax">String</param>
        /// <returns>MCSErrors</returns>
        AppErrors faxValidate(string fax);

        XmlNode findXmlNode(XmlNode fromXmlNode, string node);
        XmlNode findXmlNode(XmlNode fromXmlNode, string node, string childNode);
        XmlNode findXmlNode(XmlNode fromXmlNode, string node, string attribute, string value);

        DateTime FirstDayOfMonthFromDateTime(DateTime dateTime);
        /// <summary>
        /// The month and year overload suits callers that have no DateTime in hand; the DateTime
        /// overload takes both from its argument.
        /// </summary>
        DateTime FirstDayOfMonthFromDateTime(int month, int year);
        /// <summary>
        /// generates address barcode string
        /// </summary>
        /// <param name="jurisdiction"></param>
        /// <param name="zipCode"></param>
        /// <param name="barcodePath"></param>
        /// <param name="barcodeName"></param>
        /// <returns></returns>
        string generateAddressBarcode(string jurisdiction, string zipCode, string barcodePath, string barcodeName);
        /// <summary>
        /// This function will generate dynamic text on image and Save to web inside dynamic image folder
        /// </summary>
        /// <param name="imageText">String that will be display as a watermark and that will be used to save Image</param>
        /// <param name="forceImageCreation">Flag to tell that force generate dynamic image</param>
        /// <returns>Image path</returns>
        public string generateDynamicImageForWatermark(string imageText, bool forceImageCreation);

        /// <summary>
        /// creates a string containg html list with ul and li tag.
        /// Actually it creates a string of sidemanu which is called from workspace.jsp
        /// </summary>
        /// <param name="celticMap"></param>
        /// <param name="userLanguagePref"></param>
        /// <returns></returns>
        string generateMenuByRole(CelticMap celticMap, string userLanguagePref);
        /// <summary>
        /// returns all the directory which has subdirectory name as subDirName
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="subDirName"></param>
        /// <returns></returns>
        List<DirectoryInfo> getAllDirectoriesContainingParticularSubDirectory(DirectoryInfo dirInfo, string subDirName);
        /// <summary>
        /// Has the same signature as getAllDirectoriesContainingParticularSubDirectory above. Both
        /// members must be implemented.
        /// </summary>
        List<DirectoryInfo> getAllDirectoriesContainingPerticularSubDirectory(DirectoryInfo dirInfo, string subDirName);
        /// <summary>
        /// Create a Json String of _appPref variable for each jsp according to requirement
        /// </summary>
        /// <param name="context">SessionContext</param>
        /// <returns>Json String</returns>
        string getApplicationPreferencesJsonString(SessionContext context);
        /// <summary>
        /// return apptype value as per enum
        /// </summary>
        /// <param name="appType"></param>
        /// <returns></returns>
        int getAppTypeValue(string appType);

        /// <summary>
        /// Get authentication method according to user type
        /// </summary>
        /// <param name="UserType">User Type</param>
        /// <returns>
        /// either IDP or NONIDP
        /// </returns>
        string getAuthenticationbyUserType(string UserType);
        DateTime getCanadianTime();
        /// <summary>
        /// it will return color based on color code or vehicleColorNo
        /// </summary>
        /// <param name="color"></param>
        /// <param name="vehicleColorNo"></param>
        /// <returns></returns>
        string getColor(string color, string vehicleColorNo);
        /// <summary>
        /// to get country code from jurisdiction
        /// having problem with Bermue,'BMU' and GRD - Grand Caymen,'CAY'
        /// code not specified in paper
        /// </summary>
        /// <param name="juris">Jur</param>
        /// <returns>Country Code</returns>
        string getCountryCode(string juris);
        /// <summary>
        /// to return Credit card type 
        /// one character code
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string getCreditCardType(string value);
        string getCustomerNameForFileName(string customerName);
        /// <summary>
        /// get Sidebar Menu
        /// </summary>
        /// <param name="activeSideMenu"></param>
        /// <param name="defaultTabId"></param>
        /// <param name="functionText"></param>
        /// <param name="menu"></param>
        /// <param name="context"></param>
        void getDataForMenuSearch(ref string activeSideMenu, ref string defaultTabId, ref string functionText, CdTabDto menu, SessionContext context);

        /// <summary>
        /// get deliver type decription all caps
        /// E => EMail
        /// S => SMS
        /// P => paper
        /// this function will not handel any case sensetivity
        /// </summary>
        /// <param name="deliveryType"></param>
        /// <returns></returns>
        string getDeliveryTypeDesc(string deliveryType);
        /// <summary>
        /// get directory inside a directory by name
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="subDirName"></param>
        /// <returns></returns>
        DirectoryInfo getDirectoryByName(DirectoryInfo dirInfo, string subDirName);
        long GetEpochUTCDate(DateTime date);
        DateTime GetFirstDayOfWeek(DateTime dayInWeek, CultureInfo cultureInfo);
        DateTime getFirstWeekDateofMonth(DateTime date, DayOfWeek dayOfWeek);
        char getFleetAppType(bool flag);
        /// <summary>
        /// it will return a folder path
        /// /c/Users/{userName}/
        /// </summary>
        /// <returns></returns>
        string getFolderPath();

        /// <summary>
        /// it will return a formatted string
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        string getFormattedString(string inputString);
        GenMenus getGenMenuFromXmlMenu(string XmlMenu, bool isSidebarMenu, string tabId);
        /// <summary>
        /// Without a userLangPref argument, the language is taken as "EN".
        /// </summary>
        GenMenus getGenMenuFromMenuListVo(List<MenuListVo> menuListVoList, bool isSidebarMenu, string tabId, string userLangPref = "EN");
        DateTime getTalnofenTime();
        /// <summary>
        /// generate annon IFTA Account Number
        /// if length == 13 replace 9-13 with "XXXXX"
        /// else a replace number other then last 7 with X
        /// </summary>
        /// <param name="IFTAAccountNumber"></param>
        /// <returns></returns>
        string getIFTAAccountNumberForView(string IFTAAccountNumber);
        /// <summary>
        /// get inch from metre
        /// JS Mirror
        /// </summary>
        /// <param name="metre"></param>
        /// <returns></returns>
        int getInchFromMetre(decimal metre);

        /// <summary>
        /// get individual name from First,Last,Middle,NameSuffix
        /// Last name first.
        /// JS Mirror : ssiCommon.js => getCustomerName()
        /// </summary>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="MiddleName"></param>
        /// <param name="NameSuffix"></param>
        /// <returns>{LastName}{NameSuffix}, {First} {MiddleName} </returns>
        string getIndividualCustomerName(string FirstName, string LastName, string MiddleName, string NameSuffix);
        string getIndividualCustomerNameStartedLastNM(string FirstName, string LastName, string MiddleName, string NameSuffix);
        int getKgFromPound(int lbs);
        /// <summary>
        /// get the latest created directory of the input directory
        /// </summary>
        /// <param name="dirList"></param>
        /// <returns></returns>
        DirectoryInfo getLatestDirectory(DirectoryInfo[] dirList);
        /// <summary>
        /// Get length max in feet = 99 if more than 100 mtr length provided
        /// get CM or Inch
        /// return void
        /// </summary>
        /// <param name="totalFeetOrMtr">decimal feetOrMtr</param>
        /// <param name="feetOrMtr">out</param>
        /// <param name="inchOrCM">out</param>
        void getLengthStringFromTotalLength(decimal totalFeetOrMtr, out string feetOrMtr, out string inchOrCM);
        string GetMaskEmailAddress(string UserEmail);
        decimal getMetreFromInch(decimal inch);
        string getMonthDesc(int month);
        int getNoOfDaysForMonth(int month, int year);
        /// <summary>
        /// Overload for short arguments; the int overload covers the same month and year values.
        /// </summary>
        int getNoOfDaysForMonth(short month, short year);
        DateTime GetNthWeekofMonth(DateTime date, int nthWeek, DayOfWeek dayofWeek);
        string getOrdinalNumberSuffix(int num);
        /// <summary>
        /// environmentVariable defaults to an empty string when omitted. encryptionDt is a required
        /// input here, as it is for the encrypt counterpart.
        /// </summary>
        string getPasswordDecrypted(string value, DateTime encryptionDt, string environmentVariable = "");
        /// <summary>
        /// Takes the same inputs as the decrypt counterpart above, including the same optional
        /// environmentVariable.
        /// </summary>
        string getPasswordEncrypted(string value, DateTime encryptionDt, string environmentVariable = "");
        string getPermitCategory(string permitCd, SessionContext context);
        string getPermitCategory(string permitCd, string userLanguagePreference);
        string getPhysicalPath(string virtualPath);
        /// <summary>
        /// get pound from kg
        /// JS Mirror
        /// </summary>
        /// <param name="kg"></param>
        /// <returns></returns>
        int getPoundFromKg(int kg);
        /// <summary>
        /// to generate transaction id
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="module"></param>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="flExpCCYY"></param>
        /// <param name="suppNbr"></param>
        /// <param name="vehicleId"></param>
        /// <param name="regId"></param>
        /// <param name="VIN"></param>
        /// <returns></returns>
        string GetProgramTxnArea(string appType, string module, int accountNbr, short fleetNbr, DateTime flExpCCYY,
                                short suppNbr, int vehicleId, int regId, string VIN);
        string GetProxyUrl(string url);
        List<int> getRandomNumberList(int MinValue, int MaxValue, int TotalValue);

        /// <summary>
        /// putting and extry in cdtable and returning its description
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        string getRegType(string code);
        /// <summary>
        /// get report name from report file name and add User ID ant sufix and extention
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="suffix"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        string getReportFileName(string filename, string suffix, string userId);
        /// <summary>
        /// get physical path from /srv/www/htdocs/Reports/userId if this folder exit
        /// or
        /// create this folder on /srv/www/htdocs/Reports/userId
        /// and return physical path
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        string getServerMapPathForAsync(string fileName);

        /// <summary>
        /// Convert length to big length unit
        /// </summary>
        /// <param name="totalInchOrCM">Pass total in inch or cm</param>
        /// <param name="totalInchOrCMString">Get out total in inch or cm</param>
        /// <returns>true/false</returns>
        void getSmallLengthUnitToBigLengthUnit(decimal totalInchOrCM, out string totalInchOrCMString);
        /// <summary>
        /// this fun return a suffix used in inventory selections
        /// </summary>
        /// <param name="inventory"></param>
        /// <param name="suffix"></param>
        /// <param name="suffixPosition"></param>
        /// <param name="number"></param>
        /// <param name="numberPosition"></param>

        void getSuffix(string inventory, ref string suffix, ref int suffixPosition, ref string number, ref int numberPosition);
        /// <summary>
        /// Get theme according to SessionContext
        /// </summary>
        /// <param name="context">SessionContext</param>
        /// <returns>Theme String</returns>
        string getThemeFolderFromSessionContext(SessionContext context);
        DateTime getTimeAccordingToTimeZone();
        /// <summary>
        /// total feet from feet and inch = 5'4 = 64
        /// and vice versa
        /// values should be string
        /// </summary>
        /// <param name="feetorMtr"></param>
        /// <param name="inchOrCm"></param>
        /// <returns></returns>
        decimal getTotalFeetOrMtrFromFeetInchOrMtrCm(string feetorMtr, string inchOrCm);
        decimal getTotalInchOrMtrFromFeetInchOrMtrCm(string feetorMtr, string inchOrCm);
        /// <summary>
        /// return current url without port
        /// if port is 443 https else http
        /// Construct Url Scheme
        /// </summary>
        /// <returns></returns>
        string getUrlScheme();

        /// <summary>
        /// Get vehicle class by cab
        /// Used to generate report for IFTA query screen.
        /// </summary>
        /// <param name="bodyStyle">String</param>
        /// <returns>Vehicle class</returns>
        string getVehicleClass(string bodyStyle);
        string GiveStringOfParas(Dictionary<string, Object> result);
        string InvokeMethods(object obj);

        /// <summary>
        /// returns whether the reg type is business or not
        /// </summary>
        /// <param name="RegType"></param>
        /// <returns></returns>
        bool isBussinesRegType(string RegType);
        bool isDateFuture(string date);
        bool isDateInRange(DateTime date);
        /// <summary>
        /// This method is used to compare given date and system current date to verify that the given date does not lies between System Current Date Plus/Minus 50 years.
        /// </summary>
        /// <param name="date">Date</param>
        /// <returns>true/false</returns>
        bool isDateInRange(string date);
        AppErrors IsPasswordProtected(string pdfFullname);
        /// <summary>
        /// Validate based on eclipse date, hive date is higher than eclipse current date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        bool isPastDate(string date);
        bool isValidCviewDate(string date);
        bool isValidPhoneNoOrFaxNo(string tempValue);
        /// <summary>
        /// Check whether the property is visibile or not by passing VisiblePropDictionary and given key
        /// </summary>
        /// <param name="VisiblePropDictionary">Dictionary<string,Boolean></param>
        /// <param name="key">string</param>
        /// <returns>true/false</returns>
        bool IsVisibleProperty(Dictionary<string, bool> VisiblePropDictionary, string key);
        T JsonDeSerializeObject<T>(String jsonString);
        string JsonSerializeObject<T>(T t);
        DateTime LastDayOfMonthFromDateTime(DateTime dateTime);
        /// <summary>
        /// Month and year counterpart of the DateTime overload above.
        /// </summary>
        DateTime LastDayOfMonthFromDateTime(int month, int year);

        /// <summary>
        /// Create one clone from main object.
        /// Make child objects as immutable type.
        /// </summary>
        /// <param name="mainObject">Object</param>
        /// <returns>Clone object of passed main object</returns>
        object MakeClone(Object mainObject);
        object MakeClone(object mainObject, Type destType);

        /// <summary>
        /// List<string> fileList where each string is filepath of file.
        /// Create mergeFilePath
        /// mergeFileName will be generated based on the file date which will be copy into mergeFilePath
        /// maxFileSize = 20000K
        /// merge files
        /// if totalFileSize > 2*maxFileSize then
        /// make list of List String and for each list > 20000 call mergeMultiplePdfFiles(files, pdfPath, _appUtil.getReportFileName(fileList.get(0), strDateString, _context.getUserID())); 
        /// and add files
        /// else add only one to Fileslist
        /// else add files
        /// </summary>
        /// <param name="files"></param>
        /// <param name="mergeFilePath"></param>
        /// <param name="mergeFileName"></param>
        /// <returns></returns>
        List<string> mergeMultiplePdfFiles(List<KeyValuePair<int,string>> files, string mergeFilePath, string mergeFileName, int fileSize);
        /// <summary>
        /// Takes files already grouped into lists, with no size limit argument.
        /// </summary>
        List<string> mergeMultiplePdfFiles(List<List<string>> files, string mergeFilePath, string mergeFileName);
        /// <summary>
        /// 1. First calculate cumulative file size & split into no. of files messages. (Max file size 30 MB)
        /// </summary>
        /// <param name="files"></param>
        /// <param name="mergeFilePath"></param>
        /// <param name="mergeFileName"></param>
        /// <param name="maxFileSize">Max file size in bytes.</param>
        /// <returns></returns>
        List<string> mergeMultiplePdfFiles(List<List<string>> files, string mergeFilePath, string mergeFileName, int maxFileSize);
        List<string> mergeMultiplePdfFiles(List<string> files, string mergeFilePath, string mergeFileName);
        /// <summary>
        /// This overload takes a flat file list plus maxFileSize. The overload without maxFileSize
        /// above has the same first three parameters.
        /// </summary>
        List<string> mergeMultiplePdfFiles(List<string> files, string mergeFilePath, string mergeFileName, int maxFileSize);
        /// <summary>
        /// Page numbering is off unless isDisplayPageNbr is passed as true.
        /// </summary>
        string mergePdfFiles(List<string> files, string mergeFilePath, string mergeFileName, bool isDisplayPageNbr = false);
        DataTable MergeTablesWithEqualRowsCount(List<DataTable> dataTablesForMerge);
        /// <summary>
        /// Protect pdf file with owner password combination of user name and birthday. 'UserName_BirthDay_yyyymmdd'
        /// </summary>
        /// <param name="pdfFullPath"></param>
        public string protectPdfFile(string pdfFullPath);
        List<string> CompareModelsForHighlightFields<T>(T oldMdlAccountDetail, T newMdlAccountDetail);
        string SerializeObject<T>(T obj);
        int SortByJuris(MileageDto mileageDto1, MileageDto mileageDto2);
        int SortByJuris(VehicleFeeDto vehicleFeeDto1, VehicleFeeDto vehicleFeeDto2);
        int SortByJuris(WeightDto weightDto1, WeightDto weightDto2);
        string TruncatedUserId(string userId);
        /// <summary>
        /// isAODATheme is false unless passed.
        /// </summary>
        List<string> UniqColorList(int noOfColorToGenerate, Boolean isAODATheme = false);

        /// <summary>
        /// Validates whether value entered is a valid 9 digit positive number
        /// in to it or not
        /// </summary>
        /// <param name="text">String</param>
        /// <param name="field">String</param>
        /// <returns>Error/Errors</returns>
        AppErrors Validate9DigitNumber(String text, String field);
        AppErrors ValidateAlphaNumericSpace(string value, string valueField);
        /// <summary>
        /// to validate a date according DATE_FORMATE_DROPDOWN
        /// </summary>
        /// <param name="date"></param>
        /// <returns>MCSErrors</returns>
        bool ValidateDate(String date);

        /// <summary>
        /// Validate whether date is in future or back date.
        /// Generate error based on min and max dates.
        /// </summary>
        /// <param name="Date">DateTime</param>
        /// <returns>Error/Errors/False</returns>
        AppErrors ValidateDate(String dateField, DateTime date);
        AppErrors ValidateDate(String dateField, String date);
        /// <summary>
        /// Validate whether date is in future or back date.
        /// Generate error based on min and max dates.
        /// </summary>
        /// <param name="Date">String</param>
        /// <returns>Error/Errors/False</returns>
        AppErrors ValidateDateTime(String dateField, String date);
        /// <summary>
        /// Validates whether value entered is a valid decimal
        /// in to it or not
        /// </summary>
        /// <param name="text">String</param>
        /// <param name="field">String</param>
        /// <param name="integralRange">int</param>
        /// <param name="fractionalRange">String</param>
        /// <param name="minValue">int</param>
        /// <returns>Error/Errors/False</returns>
        AppErrors ValidateDecimal(String text, String field, int integralRange, int fractionalRange, string UserLanguagePref, Decimal minValue = 0);

        /// <summary>
        /// Here minValue is an int and comes before the language argument. In the overload above it
        /// is an optional decimal after the language, so the argument order decides which overload
        /// binds.
        /// </summary>
        AppErrors ValidateDecimal(String text, String field, int integralRange, int fractionalRange, int minValue, string UserLanguagePref);
        /// <summary>
        /// validate ElectronicDelivery
        /// </summary>
        /// <param name="delType"></param>
        /// <param name="delVal"></param>
        /// <returns></returns>
        AppErrors validateElectronicDelivery(string delType, string delVal);
        /// <summary>
        /// Validates email if passes by w3c regex.
        /// Genererate error on test fail.
        /// </summary>
        /// <param name="emailid">String</param>
        /// <returns>Error / Errors</returns>
        AppErrors ValidateEmailId(string fieldName, String emailid);
        /// <summary>
        /// Validates whether the value entered is a valid Fax Number
        /// in to it or not
        /// </summary>
        /// <param name="faxNbr"></param>
        /// <returns></returns>
        AppErrors ValidateFaxNbr(string faxNbrField, String faxNbr);

        /// <summary>
        /// Takes the fax number as three separate parts; the overload above takes it as one string.
        /// </summary>
        AppErrors ValidateFaxNbr(String faxNbrField, String faxNbr1, String faxNbr2, String faxNbr3);
        /// <summary>
        /// To Validate fields of type feet and inch
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="inch"></param>
        /// <returns></returns>
        AppErrors ValidateFeetInch(string fieldName, string inch);
        AppErrors ValidateForNonZeroFields(IDictionary<string, string> fields, string ApplicationType);
        /// <summary>
        /// Method to check whether the user has provided any data
        /// for the given user interface fields.
        /// </summary>
        /// <param name="fields"></param>
        /// <returns>Errors</returns>
        AppErrors ValidateForRequiredAtleastOneField(string[] fields, string ApplicationType);

        /// <summary>
        /// Takes a second array of field names alongside the values, in addition to the one-array
        /// overload above.
        /// </summary>
        AppErrors ValidateForRequiredAtleastOneField(String[] fields, String[] fieldsName, string ApplicationType);
        /// <summary>
        /// To validate a given field for Required Check
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        AppErrors ValidateForRequiredField(string fieldName, string fieldValue);
        /// <summary>
        /// Method to validate the fields existing in the Dictionary object
        /// for required field check.
        /// </summary>
        /// <param name="fields">Dictionary<String, String></param>
        /// <returns>Errors</returns>
        AppErrors ValidateForRequiredFields(IDictionary<string, string> fields, string ApplicationType);
        /// <summary>
        /// Validates whether the value entered is a are valid month [Jan|January| 1| 01| etc]
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        AppErrors ValidateMonth(String month);
        AppErrors ValidateMonth(String month, String monthField);
        /// <summary>
        /// Validates whether value entered is a valid N digit positive number
        /// in to it or not
        /// </summary>
        /// <param name="text">String</param>
        /// <param name="field">String</param>
        /// <returns>Error/Errors</returns>
        AppErrors ValidateNDigitNumber(String text, String field, int n);
        /// <summary>
        /// Validates whether value entered is a valid positive number
        /// in to it or not
        /// </summary>
        /// <param name="text">String</param>
        /// <param name="field">String</param>
        /// <returns>Error/Errors</returns>
        AppErrors ValidateNumeric(String text, String field);
        /// <summary>
        /// Validates whether the value entered is a valid Phone Number
        /// in to it or not
        /// </summary>
        /// <param name="phNbrField"></param>
        /// <param name="phNbr1"></param>
        /// <param name="phNbr2"></param>
        /// <param name="phNbr3"></param>
        /// <returns>MCSErrors</returns>
        AppErrors ValidatePhoneNbr(String phNbrField, String phNbr1, String phNbr2, String phNbr3);
        /// <summary>
        /// Validates whether the value entered is alphabhets and space only 
        /// or not
        /// </summary>
        /// <param name="text"></param>
        /// <param name="field"></param>
        /// <returns>Error/Errors</returns>
        AppErrors ValidateString(String text, String field);
        string validateStringValue(string value);
        AppErrors ValidateYear(String year);
        AppErrors ValidateYear(String year, string yearField);

        AppErrors validateZipCode(string jurCode, string zipCode, string address);
        /// <summary>
        /// Receives the client as ICommunicationObject, so any WCF client or channel can be passed.
        /// </summary>
        void closeWebServiceClient(ICommunicationObject client);
        /// <summary>
        /// Gets value for key from query string
        /// </summary>
        /// <param name="key">String</param>
        /// <returns>String</returns>
        string getQueryStringValue(string key);

        public string getFormPostValue(string key);
        /// <summary>
        /// it will get the substring for showing in grid column
        /// </summary>
        /// <param name="phoneNo"></param>
        /// <returns></returns>
        string phoneToString(string phoneNo);
        /// <summary>
        /// Only the first seven arguments are required. Printing is off by default, the export
        /// format defaults to ExportFormatType.NoFormat, and subDataSet and printerName default to
        /// null.
        /// </summary>
        bool reportLoadAndExportToDisk(bool isIRP, bool isCMV, string comonLoadFile, DataSet ds, string loadReport_IRP, string loadReport_CMV,
                                        string fileName, bool isPrintRequired = false, ExportFormatType exportForamteType = ExportFormatType.NoFormat, DataSet subDataSet = null, string printerName= null);
        /// <summary>
        /// selectedValue defaults to an empty string when omitted.
        /// </summary>
        List<SelectListItemVo> getSelectListItemsWithCode(Dictionary<string, string> cdTableData, Boolean addEmptyEntry, string selectedValue = "");
        void AddFileToZip(OPCPackage pZip, string pFileToAdd);
        void AddFileToZip(string zipFilePath, string addfilePath);
        void AddFileToZip(string zipFilePath, List<string> addfilesPath);
        /// <summary>
        /// Generates select list item which have the value for both value of option and text of option
        /// </summary>
        /// <param name="listOfString"></param>
        /// <param name="addEmptyEntry"></param>
        /// <param name="selectedValue"></param>
        /// <returns></returns>
        public List<SelectListItemVo> getSelectListItemsWithOutCode(List<string> listOfString, Boolean addEmptyEntry, string selectedValue = "");
        /// <summary>
        /// Return a list of select list item which has display description value but the option value will be description only.
        /// </summary>
        /// <param name="cdTableData"></param>
        /// <param name="addEmptyEntry"></param>
        /// <param name="selectedValue"></param>
        /// <returns></returns>
        public List<SelectListItemVo> getSelectListItemsWithOutCode(Dictionary<string, string> cdTableData, Boolean addEmptyEntry, string selectedValue = "");
        /// <summary>
        /// To get the List of SelectListItemVo of Jurisdiction with Code as value
        /// </summary>
        /// <param name="jurisdictionDtos">Array of CdJurDto to be used for generating drop down</param>
        /// <param name="addEmptyEntry">Boolean </param>
        /// <param name="EmptyEntryText">By default "Select" will be the text for first entry</param>
        /// <returns>Returns List of SelectListItemVo with value as Code</returns>
        public List<SelectListItemVo> getJurisdictionSelectListItemsWithOutCode(Utility.Standard.Dto.Enterprise.CdJurDto[] jurisdictionDtos, Boolean addEmptyEntry, string EmptyEntryText = "");
        /// <summary>
        /// To get the List of SelectListItemVo of Jurisdiction with Code as value
        /// </summary>
        /// <param name="jurisdictionDtos">Array of CdJurDto to be used for generating drop down</param>
        /// <param name="addEmptyEntry">Boolean </param>
        /// <param name="EmptyEntryText">By default "Select" will be the text for first entry</param>
        /// <returns>Returns List of SelectListItemVo with value as Code</returns>
        public List<SelectListItemVo> getJurisdictionSelectListItemsWithCode(Utility.Standard.Dto.Enterprise.CdJurDto[] jurisdictionDtos, Boolean addEmptyEntry = false, string EmptyEntryText = "");
        /// <summary>
        /// Return a list of permit type select list item.
        /// </summary>
        /// <param name="cdPermitTypesDtos"></param>
        /// <param name="addEmptyEntry"></param>
        /// <param name="EmptyEntryText"></param>
        /// <returns></returns>
        public List<SelectListItemVo> getPermitTypeSelectListItemsWithCode(Utility.Standard.Dto.OO.CdPmtTypeDto[] cdPermitTypesDtos, Boolean addEmptyEntry, string EmptyEntryText = "");
        /// <summary>
        /// Return a list of select list item which has display description value but the option value will be code.
        /// </summary>
        /// <param name="cdTableData"></param>
        /// <param name="addEmptyEntry"></param>
        /// <param name="selectedValue"></param>
        /// <returns></returns>
        public List<SelectListItemVo> getSelectListItemsWithDescriptionCode(Dictionary<string, string> cdTableData, Boolean addEmptyEntry, string selectedValue = "");
        /// <summary>
        /// To get the List of SelectListItemVo of Location with Code as value
        /// </summary>
        /// <param name="cdLocationDtos">Array of CdLocationDto to be used for generating drop down</param>
        /// <param name="addEmptyEntry">Boolean </param>
        /// <param name="isAddAllOffice">Boolean </param>
        /// <returns>Returns List of SelectListItemVo with value as Code</returns>
        public List<SelectListItemVo> getLocationSelectListItemsWithCode(List<CdLocationDto> cdLocationDtos, Boolean addEmptyEntry, Boolean isAddAllOffice = false, string EmptyEntryText = "");
        /// <summary>
        /// Generates select list item which have the value for both value of option and text of option
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="addEmptyEntry"></param>
        /// <param name="selectedValue"></param>
        /// <returns></returns>
        public List<SelectListItemVo> getSelectListItemsWithOutCode(List<ListItemVo> listItem, Boolean addEmptyEntry, string selectedValue = "");
        /// <summary>
        /// To get the List of SelectListItemVo of Address Township with Township Code as value
        /// </summary>
        /// <param name="townshipDtoDtos">Array of CdJurDto to be used for generating drop down</param>
        /// <param name="addEmptyEntry">Boolean </param>
        /// <param name="EmptyEntryText">Returns List of SelectListItemVo with value as Code</returns>
        public List<SelectListItemVo> getAddrTownSelectListItems(Utility.Standard.Dto.Enterprise.TownshipDto[] townshipDtoDtos, Boolean addEmptyEntry, string EmptyEntryText = "");

        /// <summary>
        /// To get the List of SelectListItemVo of Available Township with Township Code as value
        /// </summary>
        /// <param name="townshipDtoDtos">Array of CdJurDto to be used for generating drop down</param>
        /// <param name="addEmptyEntry">Boolean </param>
        /// <param name="EmptyEntryText">Returns List of SelectListItemVo with value as Code</returns>
        public List<SelectListItemVo> getTownshipSelectListItems(Utility.Standard.Dto.Enterprise.TownshipDto[] townshipDtoDtos, Boolean addEmptyEntry, string EmptyEntryText = "");

        /// <summary>
        /// EmptyEntryText defaults to an empty string when omitted.
        /// </summary>
        public List<SelectListItemVo> getCountySelectListItemsWithCode(List<CdCountyDto> cdCountyDtos, bool addEmptyEntry, string EmptyEntryText = "");

        public string getErrorMessageType(AppError appError, ref string message);

        /// <summary>
        /// To generate Barcode
        /// </summary>
        /// <param name="barcodeDataString"> Data as string for generating Barcode</param>
        /// <param name="barcodeImagePath">Barcode Image path to test file is generated, if image is not required provide image path as empty string.</param>
        /// <param name="imageResoulution">Image resolution in main function it can be passed as 300 for png and 1200 for tiff</param>
        /// <param name="ninetyDegrees">If degree rotation is 90 degrees required provide it as 90 else provide as 0</param>
        /// <param name="pdfColumns">Number of columns to be displayed in pdf file</param>
        /// <param name="pdfRows">Number of rows to be displayed in pdf file</param>
        /// <returns>Returns a string representation of image</returns>
        String generateBarcode(String barcodeDataString, String barcodeImagePath, int imageResolution, int ninetyDegrees, int pdfColumns, int pdfRows);

        long convertMegabytetoBytes(int size);

        T ReadJsonFile<T>(String mockFileFullName);
        /// <summary>
        /// Both the endpoint address and the binding are returned through out parameters, so
        /// callers receive them from one call.
        /// </summary>
        void GetWSHttpBinding(string endpoint, out System.ServiceModel.EndpointAddress endpointAddress, out WSHttpBinding binding);

        /// <summary>
        /// Convert list to datatable
        /// </summary>
        /// <typeparam name="T">List</typeparam>
        /// <param name="data">List<typeparamref name="T"/> </param>
        /// <returns>DataTable Object<typeparamref name="T"/></returns>
        System.Data.DataTable ToDataTable<T>(IList<T> data);

        /// <summary>
        /// Get SAFER fuel type code for IDR from IRP fuel type
        /// </summary>
        /// <param name="IRPFuelType"></param>
        /// <returns></returns>
        public string getSaferCodesForFuelTypeForIDR(string IRPFuelType);

        // Generate random characters
        public string saltingRegCode();

        /// <summary>
        /// To generate 8-13 random number
        /// </summary>
        /// <returns></returns>
        public string getRandomPassword();

        /// <summary>
        /// To Salt password
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public string SaltedPassword(string password);

        public string GenerateSalt();
        /// <summary>
        /// Loose text match. A null value, or one that reads "null" in any case once trimmed,
        /// counts as empty. Both sides are then trimmed and compared ordinally, ignoring case. So
        /// null equals " NULL " and "", and "abc " equals "ABC".
        /// </summary>
        public bool IsEqual(string te1, string te2)
        {
            bool returnFlag = false;
            // Null is mapped before the "null" literal check, so the Trim calls below never meet a
            // null.
            if (te1 == null) te1 = "";
            if (te1 != null && te1.Trim().Equals("null", StringComparison.OrdinalIgnoreCase)) te1 = "";
            if (te2 == null) te2 = "";
            if (te2 != null && te2.Trim().Equals("null", StringComparison.OrdinalIgnoreCase)) te2 = "";
            // Ordinal comparison keeps the result independent of the current culture.
            returnFlag = te1.Trim().Equals(te2.Trim(), StringComparison.OrdinalIgnoreCase);
            return returnFlag;
        }
        /// <summary>
        /// DateTime.Equals compares ticks only and ignores Kind. A UTC value and a local value with
        /// the same clock reading are therefore equal, even though they name different instants.
        /// </summary>
        public bool IsEqual(DateTime te1, DateTime te2)
        {
            bool returnFlag = false;
            bool isValid = true;
            return te1.Equals(te2);
        }
        /// <summary>
        /// Plain value equality. The int, short and long overloads return the same result as ==.
        /// </summary>
        public bool IsEqual(int te1, int te2)
        {
            bool returnFlag = false;
            if (te1 == te2)
            {
                return true;
            }
            return returnFlag;
        }
        /// <summary>
        /// A short argument binds to this overload rather than widening to the int one, so both
        /// give the same result.
        /// </summary>
        public bool IsEqual(short te1, short te2)
        {
            bool returnFlag = false;
            if (te1 == te2)
            {
                return true;
            }
            return returnFlag;
        }
        /// <summary>
        /// Exact comparison with no tolerance. Values that differ in the last bit are unequal, and
        /// NaN never equals anything, including NaN. 0.0f and -0.0f compare equal.
        /// </summary>
        public bool IsEqual(float te1, float te2)
        {
            bool returnFlag = false;
            if (te1 == te2)
            {
                return true;
            }
            return returnFlag;
        }
        /// <summary>
        /// Same exact-match rule as the float overload. 0.1 + 0.2 does not equal 0.3 here.
        /// </summary>
        public bool IsEqual(double te1, double te2)
        {
            bool returnFlag = false;
            if (te1 == te2)
            {
                return true;
            }
            return returnFlag;
        }
        public bool IsEqual(long te1, long te2)
        {
            bool returnFlag = false;
            if (te1 == te2)
            {
                return true;
            }
            return returnFlag;
        }
    }
}
