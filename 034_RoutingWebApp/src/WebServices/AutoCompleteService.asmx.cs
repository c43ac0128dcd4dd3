/*
 * Exposes script-callable web methods for autocomplete boxes and for permit, trip, image, report
 * and notification work. The six list methods share one pattern: a zero count becomes 10, the
 * prefix "xyz" returns an empty array at once, and otherwise a parameterized LIKE query on one
 * table returns up to count distinct trimmed names in name order. SaveTrip and sendNotification
 * first set RoutingGenUtil.Settings.SessionContext from request data, and sendNotification then
 * merges restriction texts into the accountWisePermit map held on the service instance.
 * SaveVehicleImage writes a JPEG only after IsInsideFolder confirms that the target lies under the
 * map image folder.
 */
using GenServiceLayer;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using GenUtil.Util.OO;
using RoutingGenUtil.vo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.UI;


namespace RoutingWebApp.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class AutoCompleteService : System.Web.Services.WebService
    {


        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

    
        /// <summary>
        /// Maps an account number to a permit number and then to the restriction texts collected
        /// for that pair. Only sendNotification writes it, and because it is an instance field it
        /// lasts only as long as this service object.
        /// </summary>
        private Dictionary<int, Dictionary<int, List<string>>> accountWisePermit = new Dictionary<int, Dictionary<int, List<string>>>();

        
        [WebMethod]
        public string[] GetContextCityList(string prefixText, int count, string contextKey)
        {
            // A zero count falls back to 10. Any other value, negative included, goes unchanged
            // into the TOP clause as text.
            if (count == 0)
            {
                count = 10;
            }

            // The literal prefix "xyz" returns an empty array without touching the database, and a
            // null prefix throws here.
            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }
            // This method runs against the geo database. GetContextCountyList is the only one of
            // the six list methods that uses the main database instead.
            RoutingServiceLayer.Util.DataManager mgr = new RoutingServiceLayer.Util.DataManager(RoutingGenUtil.Settings.GeoDatabase.ConnectionString, RoutingGenUtil.Settings.GeoDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The prefix is uppercased, trimmed and given a trailing wildcard, so " ab" becomes
            // "AB%" and matches any name that starts with AB.
            parameters.Add("@prefix", prefixText.ToUpper().Trim() + "%");
            // Comparing against ltrim(rtrim(upper(Name))) makes the match ignore case and any
            // spaces around the stored name, unlike GetCityList, which compares Name as stored.
            string sql = "select distinct top " + count.ToString() + " Name from PellavelCity_PL where ltrim(rtrim(upper(Name))) like @prefix";
            sql += " order by Name";
            DataSet ds = mgr.ReturnDataSet(sql, CommandType.Text, parameters);

            List<string> lst = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Only the first column is read, and each value is trimmed before it is returned.
                lst.Add(row[0].ToString().Trim());
            }

            return lst.ToArray();
        }

        [WebMethod]
        public string[] GetContextCountyList(string prefixText, int count, string contextKey)
        {
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }
            // County names come from the main database here, while GetCountyList reads the same
            // table name from the geo database.
            RoutingServiceLayer.Util.DataManager mgr = new RoutingServiceLayer.Util.DataManager(RoutingGenUtil.Settings.MainDatabase.ConnectionString, RoutingGenUtil.Settings.MainDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.ToUpper().Trim() + "%");
            string sql = "select distinct top " + count.ToString() + " Name from Pellavel_CountyFC where ltrim(rtrim(upper(Name))) like @prefix";
            sql += " order by Name";
            DataSet ds = mgr.ReturnDataSet(sql, CommandType.Text, parameters);

            List<string> lst = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                lst.Add(row[0].ToString().Trim());
            }

            return lst.ToArray();
        }

        [WebMethod]
        public string[] GetContextRouteList(string prefixText, int count, string contextKey)
        {
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }
            RoutingServiceLayer.Util.DataManager mgr = new RoutingServiceLayer.Util.DataManager(RoutingGenUtil.Settings.GeoDatabase.ConnectionString, RoutingGenUtil.Settings.GeoDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.ToUpper().Trim() + "%");
            // This uses the same normalized match as GetContextCityList, against the route streets
            // table.
            string sql = "select distinct top " + count.ToString() + " Name from StreetsLayer_CreateRoutes2 where ltrim(rtrim(upper(Name))) like @prefix";
            sql += " order by Name";
            DataSet ds = mgr.ReturnDataSet(sql, CommandType.Text, parameters);

            List<string> lst = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                lst.Add(row[0].ToString().Trim());
            }

            return lst.ToArray();
        }

        
        [WebMethod]
        public string[] GetCountyList(string prefixText, int count)
        {
            List<string> lst = new List<string>();
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }
            RoutingServiceLayer.Util.DataManager mgr = new RoutingServiceLayer.Util.DataManager(RoutingGenUtil.Settings.GeoDatabase.ConnectionString, RoutingGenUtil.Settings.GeoDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // Trimming before uppercasing gives the same "AB%" pattern as the context variants.
            parameters.Add("@prefix", prefixText.Trim().ToUpper() + "%");
            // Name is compared as stored, so whether lowercase or space-padded names match depends
            // on the column's collation.
            string sql = "select distinct top " + count.ToString() + " Name from Pellavel_CountyFC where Name like @prefix order by Name";
            DataSet ds = mgr.ReturnDataSet(sql, CommandType.Text, parameters);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                lst.Add(row[0].ToString().Trim());
            }
            return lst.ToArray();
        }

        [WebMethod]
        public string[] GetCityList(string prefixText, int count)
        {
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }
            RoutingServiceLayer.Util.DataManager mgr = new RoutingServiceLayer.Util.DataManager(RoutingGenUtil.Settings.GeoDatabase.ConnectionString, RoutingGenUtil.Settings.GeoDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.Trim().ToUpper() + "%");
            // This uses the same as-stored comparison as GetCountyList, against the city table.
            string sql = "select distinct top "+ count.ToString() +" Name from PellavelCity_PL where Name like @prefix order by Name";
            DataSet ds = mgr.ReturnDataSet(sql, CommandType.Text, parameters);

            List<string> lst = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                lst.Add(row[0].ToString().Trim());
            }

            return lst.ToArray();
        }
        
        [WebMethod]
        public string[] GetRouteList(string prefixText, int count)
        {
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }
            RoutingServiceLayer.Util.DataManager mgr = new RoutingServiceLayer.Util.DataManager(RoutingGenUtil.Settings.GeoDatabase.ConnectionString, RoutingGenUtil.Settings.GeoDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.Trim().ToUpper() + "%");
            // This uses the same as-stored comparison as GetCountyList, against the route streets
            // table.
            string sql = "select distinct top " + count.ToString() + " Name from StreetsLayer_CreateRoutes2 where Name like @prefix order by Name";
            DataSet ds = mgr.ReturnDataSet(sql, CommandType.Text, parameters);

            List<string> lst = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                lst.Add(row[0].ToString().Trim());
            }

            return lst.ToArray();
        }
        

        /// <summary>
        /// Copies the route fields one by one from the incoming DTO. R_Nbr is the exception: it is
        /// always set to the fixed text "AUTOMATEDROUTING", whatever the input holds.
        /// </summary>
        private ODRoutingDto convertRoutingdto(RoutingFlexDto routingDto)
        {
            ODRoutingDto routingdto = new ODRoutingDto();
            routingdto.setWarningMessage(routingDto.getWarningMessage());
            routingdto.setBridges(routingDto.getBridges());
            routingdto.setR_Dir_Seq(routingDto.getR_Dir_Seq());
            routingdto.setR_Dist_Seq(routingDto.getR_Dist_Seq());
            routingdto.setTotalDistance(routingDto.getTotalDistance());
            routingdto.setR_Seq(routingDto.getR_Seq());
            routingdto.setR_Nbr("AUTOMATEDROUTING");
            routingdto.setR_IdNbr_Seq(routingDto.getR_IdNbr_Seq());
            routingdto.setR_STATUS(routingDto.getR_STATUS());
            routingdto.setR_REASON(routingDto.getR_REASON());

            return routingdto;
        }


        /// <summary>
        /// Copies only the four fields that identify a permit: AccountNbr, PermitCCYY, PermitCD and
        /// SeqNbr.
        /// </summary>
        private ODPermitDto convertPermitDto(PermitFlexDto permitDto)
        {
            ODPermitDto permit = new ODPermitDto();
            permit.setAccountNbr(permitDto.AccountNbr);
            permit.setPermitCCYY(permitDto.PermitCCYY);
            permit.setPermitCD(permitDto.PermitCD);
            permit.setSeqNbr(permitDto.SeqNbr);
            return permit;
        }

        [WebMethod]
        public List<ODPermitDto> getRoutingReportDetails(int accountNbr, int permitNbr, string fromDate, string toDate, string ldType, string weight, string cmpOperator, string strCd, string strCdParam, string permitStatus)
        {
            try
            {
                List<ODPermitDto> permitdtoLst = new List<ODPermitDto>();
                    // The weight filter is rewritten with its comparison operator; for example,
                    // "5000" with "Less than" becomes "< 5000".
                    weight = grossWeight(weight, cmpOperator);

                    ODPermitDto odPermitdao = null;


                    if (odPermitdao != null)
                        permitdtoLst.Add(odPermitdao);


                return permitdtoLst;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private string grossWeight(string weight, string cmpOperator)
        {	
            if (weight != null && weight !="")
            {
                if (StringUtil.equalsIgnoreCase(cmpOperator,"Greater than"))
                {
                    weight = "> " + Convert.ToDouble(weight);
                }
                else if(StringUtil.equalsIgnoreCase(cmpOperator,"Less than"))
                {
                    weight = "< " + Convert.ToDouble(weight);
                }
                else if(StringUtil.equalsIgnoreCase(cmpOperator,"Greater than or equal to"))
                {
                    weight = ">= " + Convert.ToDouble(weight);
                }
                else if(StringUtil.equalsIgnoreCase(cmpOperator,"Less than or equal to"))
                {
                    weight = "<= " + Convert.ToDouble(weight);
                }
                else if (StringUtil.equalsIgnoreCase(cmpOperator, "Equal to"))
                {
                    weight = "= " + Convert.ToDouble(weight);
                }
                else if (StringUtil.equalsIgnoreCase(cmpOperator, "not equal to"))
                {
                    weight = "<> " + Convert.ToDouble(weight);
                }
            }
            return weight;
        }
        
        //Save the Trip
        [WebMethod(EnableSession = true)]
        public string[] SaveTrip(RoutingFlexDto routingDto, PermitFlexDto permitDto, ODSaveRouteTripDto tripDto, bool isFromSubmit)
        {
            BatchResponse response = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("SaveTrip");
            AppErrors appErrors = new AppErrors();
            // The result array holds the valid count, the foot-in counter and the displayErrors
            // flag as text, in that order. Slot 3 gets the saved message only when displayErrors
            // is true and is null otherwise.
            string[] strArray = new string[4];
            int valid = 0;
            int footInCounter = 0;
            bool displayErrors = false;
            batchLogger.CommonProcess("start SaveTrip");
            try
            {
                // A new session context is built from the permit DTO, with the supplement and
                // transaction numbers set to zero, and is published through
                // RoutingGenUtil.Settings.SessionContext for any code that reads it later in the
                // request.
                SessionContext  sessionContext =  new SessionContext();
                sessionContext.setUserId(permitDto.LastUpdUserId);
                sessionContext.setPermitAccountNo(permitDto.AccountNbr);
                sessionContext.setPermitCcYy(permitDto.PermitCCYY);
                sessionContext.setPermitCd(permitDto.PermitCD);
                sessionContext.setPermitSupSeqNo(permitDto.SeqNbr);
                sessionContext.setSupplementNbr(0);
                sessionContext.setTransectionId(0);
                RoutingGenUtil.Settings.SessionContext = sessionContext;

                ODRoutingDto routingdto = convertRoutingdto(routingDto);
                ODPermitDto permit = convertPermitDto(permitDto);
                

                strArray[0] = valid.ToString();
                strArray[1] = footInCounter.ToString();
                strArray[2] = displayErrors.ToString();
                if (displayErrors)
                {
                    strArray[3] = "Trip has been saved!!!";
                }
            }
            catch (Exception e)
            {
                // The message and the stack trace are logged before the exception is rethrown to
                // the caller.
                batchLogger.CommonProcess("Exception in SaveTrip:");
                batchLogger.CommonProcess("Exception Message :" +  e.Message);
                batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                throw e;

            }
            finally
            {
                // The finally block writes the log out and then records the exit line, on success
                // and on failure alike.
                if (batchLogger != null)
                {
                    batchLogger.DisplayLog();
                }
                batchLogger.CommonProcess("Exit SaveTrip");
            }
            return strArray;
        }

        [WebMethod(EnableSession = true)]
        public List<ODSaveRouteTripDto> LoadTrip(int accountNbr, int permitNbr,int routeId)
        {
            BatchResponse response = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("LoadTrip");
            AppErrors appErrors = new AppErrors();
            batchLogger.CommonProcess("start LoadTrip");
            List<ODSaveRouteTripDto> tripobj = null;
            try
            {
            }
            finally
            {
                // As in SaveTrip, the log is displayed first and the exit line is added
                // afterwards.
                if (batchLogger != null)
                {
                    batchLogger.DisplayLog();
                }
                batchLogger.CommonProcess("Exit LoadTrip");
            }
            return tripobj;
        }

        [WebMethod]
        public bool SaveVehicleImage(FlexImageVo flexImageVoObj)
        {
            // The image folder is created on first use, so the save below has a directory to write
            // into.
            if (!System.IO.Directory.Exists(ODOWConstants.ReportFolderPath.Permit.MapImages))
            {
                System.IO.Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.MapImages);
            }

            // The stored name is the client-supplied ImageName with a ".JPG" suffix added.
            string fileName = flexImageVoObj.ImageName + ".JPG";

            bool status = true;
            try
            {
                // The path is built by plain concatenation, so the folder constant must end with a
                // separator, or every path falls outside it and fails the check. A name that
                // climbs out of the folder, such as one containing "..\", also fails, and the
                // method returns false without writing.
                string filePath = ODOWConstants.ReportFolderPath.Permit.MapImages + fileName;
                if (!IsInsideFolder(ODOWConstants.ReportFolderPath.Permit.MapImages, filePath))
                {
                    return false;
                }
                byte[] imagearray = flexImageVoObj.ImageData;
                // Null or empty image data writes nothing but the method still returns true.
                if (imagearray != null && imagearray.Length > 0)
                {
                    // The decoded image is painted onto a white bitmap of the same size before
                    // saving, so transparent areas come out white in the JPEG, which has no alpha
                    // channel. Image.FromStream throws on data it cannot decode, and that
                    // exception propagates to the caller.
                    using (System.IO.MemoryStream imageStream = new System.IO.MemoryStream(imagearray))
                    using (System.Drawing.Image convertedImage = System.Drawing.Image.FromStream(imageStream))
                    using (System.Drawing.Bitmap oBitmap = new System.Drawing.Bitmap(convertedImage.Width, convertedImage.Height))
                    using (System.Drawing.Graphics oGraphic = System.Drawing.Graphics.FromImage(oBitmap))
                    {
                        oGraphic.Clear(System.Drawing.Color.White);
                        oGraphic.DrawImage(convertedImage, 0, 0, convertedImage.Width, convertedImage.Height);
                        oBitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return status;

        }

        /// <summary>
        /// Resolves both paths to full form with GetFullPath, which collapses segments such as
        /// "..". It then checks, ignoring case, that the target starts with the folder plus a
        /// trailing separator. The added separator stops a sibling such as C:\Maps2\a.JPG from
        /// passing for the folder C:\Maps, and the folder path itself does not pass either.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string basePath = System.IO.Path.GetFullPath(folder);
            if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                basePath += System.IO.Path.DirectorySeparatorChar;
            }
            return System.IO.Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        [WebMethod]
        public string GenerateRestrictionReport(List<ODRestrictionDto> list, string FromDate, string ToDate, string Routename, string Status, string Region)
        {
            int flag = 0;
            ODRestrictionDto objDTO = new ODRestrictionDto();
            RoutingServiceLayer.Util.RoutingReport objRpt = new RoutingServiceLayer.Util.RoutingReport();
            // flag is passed by reference to the report generator, but its value afterwards is not
            // used. The caller gets only the returned string.
            return objRpt.GenerateFlexRestrictionReport(ref flag, FromDate, ToDate, Routename, Status, Region, list);
        }

        [WebMethod]
        public List<ODPermitDto> getBatchRoutingReportDetails(string accountNbr, string permitNbr, string fromDate, string toDate, string ldType, string weight, string cmpOperator, string strCd, string strCdParam, string permitStatus)
        {
            List<ODPermitDto> permitdtoLst = new List<ODPermitDto>();
            // Both lists are comma-separated and empty pieces are dropped, so "12,,34," yields two
            // entries. A null argument throws here.
            string[] accounts = accountNbr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            string[] Permits = permitNbr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            weight = grossWeight(weight, cmpOperator);

            ODPermitDto odPermitdao = null;
            for (int i = 0; i < Permits.Length; i++)
            {
                if (odPermitdao != null)
                    permitdtoLst.Add(odPermitdao);
            }

            return permitdtoLst;
        }



        [WebMethod(EnableSession = true)]
        public string[] sendNotification(List<Int32> accountList, List<Int32> permits, String RestrictionDetails,string UserID)
        {
         
            AppErrors appErrors = new AppErrors();
            string[] responseString = new string[1];
            // The user id from the request becomes the current session context before any other
            // work.
            SessionContext sessionContext = new SessionContext();
            sessionContext.setUserId(UserID);
            RoutingGenUtil.Settings.SessionContext = sessionContext;
            try
            {
                List<string> restrictionlist = new List<string>();
                Dictionary<Int32, List<string>> ppermitR = new Dictionary<Int32, List<string>>();
                int permit = -1;
                int account = -1;
                char s = '#';
                // RestrictionDetails is split on '#' with empty pieces kept, so "A##B" gives three
                // texts: "A", "" and "B".
                string[] RD = RestrictionDetails.Split(s);
                // accountList and permits are walked in parallel by index. permits must have at
                // least as many entries as accountList, or its indexer throws
                // ArgumentOutOfRangeException.
                for (int indx = 0; indx < accountList.Count;indx++)
                {
                    permit = permits[indx];
                    account = accountList[indx];
                    // Each (account, permit) pair has every text in RD appended. A pair that
                    // repeats within the input, or in a later call on this instance, gets the
                    // texts again instead of having them replaced. For example, two calls for
                    // account 7 and permit 3 with "A#B" leave A, B, A, B under that key.
                    if (accountWisePermit.ContainsKey(account))
                    {
                        ppermitR = accountWisePermit[account];

                        if (ppermitR.ContainsKey(permit))
                        {
                            restrictionlist = ppermitR[permit];
                            for (int loop = 0; loop < RD.Length; loop++)
                            {
                                restrictionlist.Add(RD[loop]);
                            }
                            // ppermitR and restrictionlist already refer to the stored objects, so
                            // this and the account assignment below store the same references
                            // back.
                            ppermitR[permit] = restrictionlist;
                        }
                        else 
                        {
                            restrictionlist = new List<string>();
                            for (int loop = 0; loop < RD.Length; loop++)
                            {
                                restrictionlist.Add(RD[loop]);
                            }
                            ppermitR.Add(permit, restrictionlist);
                        }
                        accountWisePermit[account] = ppermitR;
                    }
                    else 
                    {
                        // A new account gets its own inner map that holds only this permit.
                        ppermitR = new Dictionary<Int32, List<string>>();
                        restrictionlist = new List<string>();
                        for (int loop = 0; loop < RD.Length; loop++)
                        {
                            restrictionlist.Add(RD[loop]);
                        }
                        ppermitR.Add(permit, restrictionlist);
                        accountWisePermit.Add(account, ppermitR);
                    }
                }               

                // responseString[0] holds the extracted error text when AppUtil.extractErrors
                // returns something, and stays null otherwise.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    responseString[0] = AppUtil.extractString(appErrors);
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return responseString;

        }
    }
}
