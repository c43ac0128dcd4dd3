/*
 * Script-callable ASMX web service that backs browser autocomplete boxes and a few small session
 * updates. Most lookups build a DataManager on the main permit database and run a parameterized
 * text query with a prefix LIKE pattern. They return the trimmed first column of each row as a
 * string array, and the row cap is written into the SQL text after a zero count is defaulted to
 * 10. The favourite flag and the computed date are written to the shared
 * ODOWSettings.SessionContext, which is why those methods enable session. Users come from the
 * ASP.NET Roles API and quarters from the cds service.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.Services;

/// <summary>
/// Summary description for AutoCompleteService
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class AutoCompleteService : System.Web.Services.WebService
{
    public AutoCompleteService()
    {
    }

    #region Fav

    [WebMethod(EnableSession = true)]
    public void SetFavFlag(string strvalue)
    {
        // Only the word "false", in any case, turns the flag off; "FALSE" gives false, while "no",
        // an empty string or null all give true, because string.Equals with a null argument
        // returns false.
        bool result = !string.Equals(strvalue, "false", StringComparison.OrdinalIgnoreCase);

        ODOWSettings.SessionContext.IsFavOpen = result;
    }

    #endregion


    #region Add Date

    [WebMethod(EnableSession = true)]
    public string GetNewDate(string inputDate, string ToAdd, int No)
    {
        string currentData = string.Empty;
        // The ToAdd argument plays no part; only No decides the shift, so No = -1 gives the day
        // before and a negative or large value crosses month and year ends through AddDays.
        DateTime ionpDate = StringUtil.ConvertToDateTime(inputDate);
        currentData = ionpDate.AddDays(No).ToShortDateString();
        // The formatted string, not the DateTime, is kept in session, so later readers get the
        // same culture-dependent short date text that the caller receives.
        ODOWSettings.SessionContext.CurrentData = currentData;

        return currentData;
    }

    #endregion

    #region Set ParrentLocation

    [WebMethod(EnableSession = true)]
    public string[] GetServProv(string ProvId)
    {
        List<string> providerList = new List<string>();

        return (providerList.ToArray());

    }

    #endregion

    #region Address Lookups

    //Address
    [WebMethod]
    public string[] GetZipRelated(string zip)
    {
        List<string> CityCountyDesc = new List<string>();

        DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
        DataSet ds;
        // The joins on CNTY_CD and CITY_CD resolve the zip row into its city and county
        // descriptions, and top 1 keeps a single pair even when a zip spans several.
        string strSQL = "select top 1 c.CITY_DESC,cn.CNTY_DESC  from CD_CITY_DET c,CD_CNTY_DET  cn,CD_CNTY_CITY_ZIP z where z.ZIP=@zip and cn.CNTY_CD=z.CNTY_CD and c.CITY_CD=z.CITY_CD";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("@zip", zip.Trim().ToUpper());

        ds = dm.ReturnDataSet(strSQL, CommandType.Text, parameters);
        // On a match the array is always [city, county]; when nothing matches the caller gets an
        // empty array rather than null.
        if (ds.Tables[0].Rows.Count != 0)
        {
            CityCountyDesc.Add(ds.Tables[0].Rows[0][0].ToString().Trim());
            CityCountyDesc.Add(ds.Tables[0].Rows[0][1].ToString().Trim());
        }
        return (CityCountyDesc.ToArray());

    }

    //Address
    [WebMethod]
    public string[] GetCityRelated(string city)
    {
        List<string> CityCountyDesc = new List<string>();

        DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
        DataSet ds;
        // The reverse lookup starts from an exact, upper-cased city description and yields
        // [county, zip] in that order, the opposite of the column order in GetZipRelated.
        string strSql = "select top 1 cn.CNTY_DESC,z.ZIP  from CD_CITY_DET c,CD_CNTY_DET cn,CD_CNTY_CITY_ZIP z where c.CITY_DESC=@city and z.CITY_CD=c.CITY_CD and cn.CNTY_CD=z.CNTY_CD";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("@city", city.Trim().ToUpper());
        ds = dm.ReturnDataSet(strSql, CommandType.Text, parameters);
        if (ds.Tables[0].Rows.Count != 0)
        {
            CityCountyDesc.Add(ds.Tables[0].Rows[0][0].ToString().Trim());
            CityCountyDesc.Add(ds.Tables[0].Rows[0][1].ToString().Trim());
        }
        return (CityCountyDesc.ToArray());
    }

    //Zip
    [WebMethod]
    public string[] GetZipList(string prefixText, int count)
    {
        List<string> ZipList = new List<string>();

        // A count of 0 means the caller gave no limit; it becomes 10, and the int is written
        // straight into the TOP clause because it cannot be passed as a parameter there.
        if (count == 0)
        {
            count = 10;
        }

        // The exact prefix "xyz" is treated as a request for no suggestions and returns an empty
        // array without a database call; the comparison is case-sensitive, so "XYZ" still queries.
        if (prefixText.Equals("xyz"))
        {
            return new string[0];
        }
        else
        {
            DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            string strSQL = "select distinct top " + count.ToString() + " ZIP from CD_CNTY_CITY_ZIP where ZIP like @prefix order by ZIP";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The trailing % turns the prefix into a starts-with match; for example "432" matches
            // every zip beginning with 432, at most count of them, in ascending order.
            parameters.Add("@prefix", prefixText + "%");
            DataSet ds = dm.ReturnDataSet(strSQL, CommandType.Text, parameters);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ZipList.Add(dr[0].ToString().Trim());
            }
            return (ZipList.ToArray());
        }
    }

    //context Zip
    [WebMethod]
    public string[] GetContextZipList(string prefixText, int count, string contextKey)
    {
        List<string> ZipList = new List<string>();

        if (count == 0)
        {
            count = 10;
        }

        if (prefixText.Equals("xyz"))
        {
            return new string[0];
        }
        else
        {
            DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            // Both sides are trimmed and the prefix upper-cased, and results are limited to cities
            // in the configured base jurisdiction.
            string strSQL = "select distinct top " + count.ToString() + " z.ZIP from CD_CNTY_CITY_ZIP z,CD_CITY_DET c where z.city_cd=c.city_cd and ltrim(rtrim(z.ZIP)) like @prefix and c.JUR = @jur";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.ToUpper().Trim() + "%");
            parameters.Add("@jur", ODOWSettings.BaseJuris);
            // A non-empty context key is a city description that narrows the zip list to that
            // city; null or empty leaves the list unfiltered.
            if ((contextKey != null) && (contextKey.Length > 0))
            {
                strSQL = strSQL + " and ltrim(rtrim(upper(c.city_desc)))=@context";
                parameters.Add("@context", contextKey.ToUpper().Trim());
            }
            // ORDER BY is appended only after the optional filter because it must come last in the
            // statement.
            strSQL = strSQL + " order by z.ZIP";
            DataSet ds = dm.ReturnDataSet(strSQL, CommandType.Text, parameters);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ZipList.Add(dr[0].ToString().Trim());
            }
            return (ZipList.ToArray());
        }
    }

    //context City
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
        else
        {
            DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            // Joining to the zip table means a city appears only if it has at least one zip row,
            // and DISTINCT removes the duplicates that join would otherwise produce.
            string strSQL = "select distinct top " + count.ToString() + " c.CITY_DESC from CD_CITY_DET c,CD_CNTY_CITY_ZIP z where z.city_cd=c.city_cd and ltrim(rtrim(upper(c.CITY_DESC))) like @prefix and c.JUR = @jur";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.ToUpper().Trim() + "%");
            parameters.Add("@jur", ODOWSettings.BaseJuris);
            // Here the context key is a zip, the mirror of GetContextZipList, so choosing a zip
            // narrows the city suggestions.
            if ((contextKey != null) && (contextKey.Length > 0))
            {
                strSQL = strSQL + " and ltrim(rtrim(z.zip)) =@context";
                parameters.Add("@context", contextKey.Trim());
            }
            strSQL = strSQL + " order by c.CITY_DESC";
            DataSet ds = dm.ReturnDataSet(strSQL, CommandType.Text, parameters);
            List<string> CityList = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                CityList.Add(dr[0].ToString().Trim());
            }
            return (CityList.ToArray());
        }
    }

    //County
    [WebMethod]
    public string[] GetCountyList(string prefixText, int count)
    {
        List<string> CountyList = new List<string>();

        if (count == 0)
        {
            count = 10;
        }

        if (prefixText.Equals("xyz"))
        {
            return new string[0];
        }
        else
        {
            DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            // Counties are filtered by jurisdiction but, unlike the city and zip lists, need no
            // join.
            string strSQL = "select distinct top " + count.ToString() + " CNTY_DESC from CD_CNTY_DET where CNTY_DESC like @prefix and JUR = @jur order by CNTY_DESC";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.Trim().ToUpper() + "%");
            parameters.Add("@jur", ODOWSettings.BaseJuris);
            DataSet ds = dm.ReturnDataSet(strSQL, CommandType.Text, parameters);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                CountyList.Add(dr[0].ToString().Trim());
            }
            return (CountyList.ToArray());
        }
    }

    //City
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
        else
        {
            DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            // The plain city list skips the zip join used by GetContextCityList, so it can include
            // cities that have no zip rows.
            string strSQL = "select distinct top " + count.ToString() + " CITY_DESC from CD_CITY_DET where CITY_DESC like @prefix and JUR = @jur order by CITY_DESC";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@prefix", prefixText.Trim().ToUpper() + "%");
            parameters.Add("@jur", ODOWSettings.BaseJuris);
            DataSet ds = dm.ReturnDataSet(strSQL, CommandType.Text, parameters);
            List<string> CityList = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                CityList.Add(dr[0].ToString().Trim());
            }
            return (CityList.ToArray());
        }
    }

    //Year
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
        else
        {
            DataManager dm = new DataManager(ODOWSettings.PermitMainDatabase.ConnectionString, ODOWSettings.PermitMainDatabase.ProviderName);
            string strSQL = "select distinct top " + count.ToString() + " RETURN_YEAR from CD_QTR where RETURN_YEAR like @prefix order by RETURN_YEAR";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The prefix is only trimmed, not upper-cased, since years have no letter case.
            parameters.Add("@prefix", prefixText.Trim() + "%");
            DataSet ds = dm.ReturnDataSet(strSQL, CommandType.Text, parameters);
            List<string> CityList = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                CityList.Add(dr[0].ToString().Trim());
            }
            return (CityList.ToArray());
        }
    }

    //Acquiring Qtr
    [WebMethod]
    public List<CdQuaterDto> GetYearRelated(string year)
    {
        // Convert.ToInt32 returns 0 for a null year and throws FormatException for text that is
        // not a whole number, so callers should pass the year string picked from GetYearList.
        return odowServiceLocator.getCdsService().GetQuaters(Convert.ToInt32(year));


    }

    #endregion


    #region Context

    [WebMethod]
    public string setMessage(string message)
    {

        // The message is echoed back after a fixed label, with no database or session access.
        return "Your message : " + message;

    }
    #endregion

    #region Users for notes

    [WebMethod]
    public string[] GetUsersForNotes(string prefixText, int count)
    {
        List<String> UserList = new List<String>();
        // Every role is searched, so a user who holds several roles is found once per role and the
        // Contains check keeps them only once.
        foreach (string role in Roles.GetAllRoles())
        {
            // The trailing % is passed to the role provider as the name pattern, so how it matches
            // depends on the configured provider.
            string[] users = Roles.FindUsersInRole(role, prefixText + "%");

            if (users.Length > 0)
            {
                foreach (var user in users)
                {
                    // A count of zero or less means no limit; otherwise adding stops at count
                    // while the loops keep scanning. For example, with count 2, role A holding ann
                    // and al and role B holding ann and bo, the result is [ann, al].
                    if (!UserList.Contains(user) && (count <= 0 || UserList.Count < count))
                    {
                        UserList.Add(user);
                    }
                }
            }
        }
        return (UserList.ToArray());
    }
    #endregion


    #region SaveVehicleImage
    [WebMethod]
    private bool SaveVehicleImage(FlexImageVo flexImageVoObj)
    {
        SessionContext sessionContext = ODOWSettings.SessionContext;

        // The folder is created outside the try block, so a failure here throws to the caller
        // instead of returning false.
        if (!Directory.Exists(ODOWConstants.ReportFolderPath.Permit.TruckImages))
        {
            Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.TruckImages);
        }

        // The name joins four permit values from the session with underscores and a .JPG suffix,
        // so a new image for the same permit replaces the previous file; the folder path is
        // concatenated directly and must already end with a separator.
        string strFileName = sessionContext.getPermitCd().ToString() + "_" + sessionContext.getPermitAccountNo().ToString() + "_" + sessionContext.getPermitCcYy().ToString() + "_" + sessionContext.getPermitSupSeqNo().ToString() + ".JPG";
        bool success = true;
        try
        {
            byte[] newImgData = flexImageVoObj.ImageData;
            // An empty or null image leaves any existing file untouched and still returns true.
            if (newImgData != null && newImgData.Length > 0)
            {
                Image vechicleImg = Image.FromStream(new MemoryStream(newImgData));
                vechicleImg.Save(ODOWConstants.ReportFolderPath.Permit.TruckImages + strFileName);
            }
        }
        
        catch (Exception)
        {
            // Any decode or write error is turned into a false result instead of propagating.
            success = false;
        }

        return success;
    }
    #endregion

}
