/*
 * Serves web methods that feed autocomplete boxes and linked address fields from the permit main
 * database, plus a few helpers bound to the session. Each database lookup builds its own
 * DataManager from ODOWSettings.PermitMainDatabase and runs a parameterized SELECT TOP n. It trims
 * the values from the first column, or from the first row's two columns, and returns them as a
 * string array, keeping nothing between calls. The prefix-list methods share one guard: a count of
 * 0 becomes 10, and a prefix of exactly "xyz" returns an empty array before any query runs.
 * SetFavFlag, GetNewDate and SaveVehicleImage read or write session state, so they only work
 * within the caller's session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Data;
using PermitServiceLayer.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using GenServiceLayer;

namespace WebApp.WebServices
{
    /// <summary>
    /// ScriptService exposes these web methods to client script as JSON endpoints as well as
    /// through SOAP, and ToolboxItem(false) keeps the class out of the designer toolbox.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class AutoCompleteService : System.Web.Services.WebService
    {
        public AutoCompleteService() { }

        [WebMethod(EnableSession = true)]
        public void SetFavFlag(string strvalue)
        {
            // Any value other than "false" in any casing turns the flag on, including null or
            // empty input. For example, "FALSE" gives false and "no" gives true.
            bool FavFlag = !string.Equals(strvalue, "false", StringComparison.OrdinalIgnoreCase);
            ODOWSettings.SessionContext.IsFavOpen = FavFlag;
        }

        [WebMethod(EnableSession = true)]
        public string GetNewDate(string inputDate, string ToAdd, int No)
        {
            string OutputDate = string.Empty;
            DateTime dtDate;
            // The input is parsed with the shared string converter, No days are added (a negative
            // No moves back), and the result is formatted with the server culture's short date
            // pattern.
            dtDate = GenUtil.Util.StringUtil.ConvertToDateTime(inputDate);
            OutputDate = dtDate.AddDays(No).ToShortDateString();
            // The formatted date is also kept in the session's CurrentData, so it is available to
            // later requests in the same session as well as being returned.
            ODOWSettings.SessionContext.CurrentData = OutputDate;
            return OutputDate;
        }

        [WebMethod]
        public string[] GetZipRelated(string zip)
        {
            List<string> items = new List<string>();
            int count = 1;
            // Returns at most two strings, city then county, from the first row of the zip, city
            // and county join. With count fixed at 1 this is TOP 1, and since there is no ORDER
            // BY, the database decides which row comes first when a zip maps to several cities.
            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            string strSQL = "select top " + count.ToString() + " c.CITY_DESC,cn.CNTY_DESC " +
                       " from CD_CITY_DET c,CD_CNTY_DET  cn,CD_CNTY_CITY_ZIP z " +
                       " where z.ZIP=@zip" +
                       " and cn.CNTY_CD=z.CNTY_CD and c.CITY_CD=z.CITY_CD";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The zip is trimmed and upper-cased before matching. A null zip throws
            // NullReferenceException here.
            parameters.Add("@zip", zip.Trim().ToUpper());
            DataSet ds = _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters);
            // An unmatched zip leaves the list empty, so the caller gets a zero-length array
            // rather than null.
            if (ds.Tables[0].Rows.Count != 0)
            {
                // Column indexes follow the select list: 0 is CITY_DESC and 1 is CNTY_DESC.
                items.Add(ds.Tables[0].Rows[0][0].ToString().Trim());
                items.Add(ds.Tables[0].Rows[0][1].ToString().Trim());
            }
            return items.ToArray();
        }

        [WebMethod]
        public string[] GetCityRelated(string city)
        {
            List<string> items = new List<string>();
            int count = 1;
            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            // This is the mirror of GetZipRelated, matching the city description exactly (after
            // trim and upper-case) and returning county then zip from the first joined row.
            string strSQL = "select top " + count.ToString() + " cn.CNTY_DESC,z.ZIP " +
                       " from CD_CITY_DET c,CD_CNTY_DET cn,CD_CNTY_CITY_ZIP z " +
                       " where c.CITY_DESC=@city" +
                       " and z.CITY_CD=c.CITY_CD and cn.CNTY_CD=z.CNTY_CD";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@city", city.Trim().ToUpper());
            DataSet ds = _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters);
            if (ds.Tables[0].Rows.Count != 0)
            {
                // Column 0 is CNTY_DESC and column 1 is ZIP, in the order of the select list.
                items.Add(ds.Tables[0].Rows[0][0].ToString().Trim());
                items.Add(ds.Tables[0].Rows[0][1].ToString().Trim());
            }
            return items.ToArray();
        }

        [WebMethod]
        public string[] GetZipList(string prefixText, int count)
        {
            List<string> items = new List<string>();
            if (count == 0)
            {
                count = 10;
            }

            // Equals is case-sensitive and throws on a null prefix. Only the exact text "xyz"
            // skips the query.
            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }

            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            // DISTINCT with TOP and ORDER BY ZIP yields the first count unique zips in sort order.
            // The count is concatenated as an integer, not passed as a parameter.
            string strSQL = "select distinct top " + count.ToString() + " ZIP " +
                       " from CD_CNTY_CITY_ZIP where ZIP like @prefix order by ZIP";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The prefix is used as typed, with no trim or upper-casing. "%" is appended, so "12"
            // matches every zip starting with 12.
            parameters.Add("@prefix", prefixText + "%");
            foreach (DataRow row in _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters).Tables[0].Rows)
            {
                items.Add(row[0].ToString().Trim());
            }
            return items.ToArray();
        }

        [WebMethod]
        public string[] GetContextZipList(string prefixText, int count, string contextKey)
        {
            List<string> items = new List<string>();
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }

            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The zip column is trimmed in SQL before LIKE, and the prefix is upper-cased and
            // trimmed, so padded stored zips still match.
            string strSQL = "select distinct top " + count.ToString() +
                       " z.ZIP from CD_CNTY_CITY_ZIP z,CD_CITY_DET c where z.city_cd=c.city_cd and ltrim(rtrim(z.ZIP)) like @prefix";
            parameters.Add("@prefix", prefixText.ToUpper().Trim() + "%");
            // A non-empty contextKey narrows the zips to the city whose trimmed, upper-cased
            // description equals the key. A null or empty key searches all cities.
            if (contextKey != null && contextKey.Length != 0)
            {
                strSQL = strSQL + " and ltrim(rtrim(upper(c.city_desc)))=@contextKey";
                parameters.Add("@contextKey", contextKey.ToUpper().Trim());
            }

            // ORDER BY is appended only after the optional filter, because SQL needs it to stay
            // the last clause.
            strSQL += " order by z.ZIP";
            foreach (DataRow row in _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters).Tables[0].Rows)
            {
                items.Add(row[0].ToString().Trim());
            }
            return items.ToArray();
        }

        [WebMethod]
        public string[] GetContextCityList(string prefixText, int count, string contextKey)
        {
            if (count == 0)
            {
                count = 10;
            }
            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }

            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // Cities are limited to those whose JUR equals ODOWSettings.BaseJuris, and the join to
            // the zip table means cities with no zip row are not listed.
            string strSQL = "select distinct top " + count.ToString() +
                       " c.CITY_DESC from CD_CITY_DET c,CD_CNTY_CITY_ZIP z where z.city_cd=c.city_cd and ltrim(rtrim(upper(c.CITY_DESC))) like @prefix and c.JUR = '" + ODOWSettings.BaseJuris + "'";
            parameters.Add("@prefix", prefixText.ToUpper().Trim() + "%");
            // Here contextKey is a zip. It is matched after trimming both sides but without
            // upper-casing, which differs from GetContextZipList.
            if (contextKey != null && contextKey.Length != 0)
            {
                strSQL = strSQL + " and ltrim(rtrim(z.zip)) =@contextKey";
                parameters.Add("@contextKey", contextKey.Trim());
            }
            strSQL = strSQL + " order by c.CITY_DESC";

            DataSet ds = _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters);
            List<string> items = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                items.Add(row[0].ToString().Trim());
            }
            return items.ToArray();
        }

        [WebMethod]
        public string[] GetCountyList(string prefixText, int count)
        {
            List<string> items = new List<string>();
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }

            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            // Counties come from their own table with no jurisdiction filter, unlike the city
            // lists.
            string strSQL = "select distinct top " + count.ToString() +
                       " CNTY_DESC from CD_CNTY_DET where CNTY_DESC like @prefix order by CNTY_DESC";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.Trim().ToUpper() + "%");
            foreach (DataRow row in _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters).Tables[0].Rows)
            {
                items.Add(row[0].ToString().Trim());
            }
            return items.ToArray();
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

            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            string strSQL = "select distinct top " + count.ToString() +
                       " CITY_DESC from CD_CITY_DET where CITY_DESC like @prefix and JUR = '" + ODOWSettings.BaseJuris + "' order by CITY_DESC";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.Trim().ToUpper() + "%");

            DataSet ds = _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters);
            List<string> items = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                items.Add(row[0].ToString().Trim());
            }
            return items.ToArray();
        }

        [WebMethod]
        public string[] GetYearList(string prefixText, int count)
        {
            if (count == 0)
            {
                count = 10;
            }

            if (prefixText.Equals("xyz"))
            {
                return new string[0];
            }

            DataManager _dataManager = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            string strSQL = "select distinct top " + count.ToString() +
                       " RETURN_YEAR from CD_QTR where RETURN_YEAR like @prefix order by RETURN_YEAR";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The year prefix is only trimmed; "%" is appended, so "20" matches every stored
            // RETURN_YEAR beginning with 20.
            parameters.Add("@prefix", prefixText.Trim() + "%");
            DataSet ds = _dataManager.ReturnDataSet(strSQL, CommandType.Text, parameters);
            List<string> items = new List<string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                items.Add(row[0].ToString().Trim());
            }
            return items.ToArray();
        }

        [WebMethod]
        public List<GenUtil.Dto.OO.CdQuaterDto> GetYearRelated(string year)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text and turns a null year
            // into 0 before the quarters are fetched.
            return odowServiceLocator.getCdsService().GetQuaters(Convert.ToInt32(year));
        }

        [WebMethod]
        public string setMessage(string message)
        {
            // Echoes the input with a fixed prefix, so "hi" returns "Your message : hi".
            return "Your message : " + message;
        }
        [WebMethod]
        public string[] GetUsersForNotes(string prefixText, int count)
        {
            List<string> items = new List<string>();
            string[] Roles = System.Web.Security.Roles.GetAllRoles();
            string[] userNames = null;
            foreach (string rol in Roles)
            {
                // Each role is searched with the prefix followed by "%" as the user-name pattern,
                // and the role provider does the matching.
                userNames = System.Web.Security.Roles.FindUsersInRole(rol, prefixText + "%");
                if (userNames.Length != 0)
                {
                    foreach (string user in userNames)
                    {
                        // This removes duplicates across roles and stops adding at count. For
                        // example, with count 2, role A returning u1,u2 and role B returning
                        // u2,u3, the result is u1,u2.
                        if (!items.Contains(user) && (count <= 0 || items.Count < count))
                        {
                            items.Add(user);
                        }
                    }
                }
            }
            return items.ToArray();
        }

        [WebMethod(EnableSession = true)]
        public bool SaveVehicleImage(string ImageData, int ImageNbr)
        {
            GenUtil.Util.SessionContext sessionContext = GenUtil.Util.UtilSettings.SessionContext;
            byte[] imagebytes = Encoding.UTF8.GetBytes(ImageData);
            // The permit record is loaded from the session's permit keys for its RequesterNbr,
            // which is part of the file name. A failure here happens before the try block.
            GenUtil.Dto.OO.ODPermitDto dto = odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo, sessionContext.getPermitCd(), (int)sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
            bool savedImage = false;
            try
            {
                // The folder is created on first use, so the FileStream below does not fail on a
                // missing directory.
                if (!System.IO.Directory.Exists(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.TruckImages))
                {
                    System.IO.Directory.CreateDirectory(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.TruckImages);
                }
                // Convert.FromBase64String throws FormatException on malformed input, and no file
                // is created in that case.
                byte[] data = Convert.FromBase64String(ImageData);
                // The name is PermitCd_account_CcYy_RequesterNbr_ApplNbr_ImageNbr.JPG, joined to
                // the folder by plain concatenation, so the folder path must end with a separator.
                // FileMode.Create overwrites an earlier image with the same number.
                using (System.IO.FileStream fs = new System.IO.FileStream(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.TruckImages + sessionContext.PermitCd + "_" + sessionContext.getAccountNumber().ToString() + "_" + sessionContext.PermitCcYy.ToString() + "_" + dto.RequesterNbr.ToString() + "_" + sessionContext.ApplNbr.ToString() + "_" + ImageNbr.ToString() + ".JPG", System.IO.FileMode.Create))
                {
                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                    {
                        bw.Write(data);
                        bw.Close();
                    }
                    fs.Close();
                    // The flag becomes true only after the bytes are written and the stream is
                    // closed without an exception.
                    savedImage = true;
                }
            }
            catch (Exception ex)
            {
                // Every exception propagates to the caller, so the method returns false only if
                // nothing throws and the flag was never set.
                throw ex;
            }

            return savedImage;
        }

    }
}
