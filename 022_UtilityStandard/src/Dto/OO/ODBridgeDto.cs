/*
 * Carries one bridge's attributes and turns thirteen of them into a single encoded string and
 * back. getString takes, in a fixed order from FHWA number to the three load limits, each value's
 * text through DtoEncryptDecrypt.stringEncryption and appends "##" after each one. setObject
 * passes such a string and the count 13 to stringDecryption and assigns the returned array to the
 * same fields by position, so the two methods must keep one field order. Structure, orientation,
 * milepost, the two IDs, feature crossed, county, serial, district, area and Pass are not in the
 * string, and setObject leaves them as they were. equals compares the encoded fields except the
 * FHWA number and facility carried.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Marks the type for .NET runtime serialization, which works on the private fields, including
    /// pass and the fields that getString leaves out.
    /// </summary>
    [Serializable]
    public class ODBridgeDto
    {
        /// <summary>
        /// Field names mix cases (FhwaNo, FacilityCarried, OpenClosed) and are exposed through
        /// upper-case properties and method pairs with different spellings, such as FHWANUM and
        /// FACCARRIED.
        /// </summary>
        private int FhwaNo;
        private string structure;
        private string orientatio;
        /// <summary>
        /// Declared as Double while its property and methods use double; both are System.Double.
        /// </summary>
        private Double milepost;
        private long bridgeID;
        private long streetID;
        private string FacilityCarried;
        private string featureCrossed;
        private string county;
        private string serial;
        private string district;
        private int area;
        private string OpenClosed;
        /// <summary>
        /// Road width and vertical clearance are double, but deck width and the lateral clearances
        /// are int. setObject therefore parses the int slots with Convert.ToInt32, which throws on
        /// text such as "12.5".
        /// </summary>
        private double BRoadWidth;
        private int DeckWidth;
        private double VerClrBridge;
        private int OutLatClr;
        private int InLatClr;
        private int CondOperRa;
        private int CondInvRat;
        private int LoadLimit1;
        private int LoadLimit2;
        private int LoadLimit3;

        /// <summary>
        /// pass starts true for every new instance. It is not part of getString, so setObject does
        /// not reset it.
        /// </summary>
        private bool pass = true;
        
        /// <summary>
        /// Empty constructor: numbers start at 0, strings at null and pass at true until something
        /// sets them.
        /// </summary>
        public ODBridgeDto()
        {
        }

        //FHWANUM,FACILITYCARRIED,OPENCLOSED,BRIROADWIDTH,DECKWIDTH
        //VERTUNDERCLEAR,OUTLATCLEAR,INLATCLEAR,CONDOPERRA,CONDINVRAT,LOADLIMIT1,
        //LOADLIMIT2,LOADLIMIT3


        /*****Getters & Setters begin*******/
        public int FHWANUM
        {
            get { return this.FhwaNo; }
            set { this.FhwaNo = value; }
        }

        public int getFHWANUM()
        {
            return this.FhwaNo;
        }
        public void setFHWANUM(int value)
        {
            this.FhwaNo = value;
        }

        public string Structure
        {
            get { return this.structure; }
            set { this.structure = value; }
        }

        public string getStructure()
        {
            return this.structure;
        }
        public void setStructure(string value)
        {
            this.structure = value;
        }

        /// <summary>
        /// The property and method names keep the field's spelling, Orientatio, exactly as
        /// declared.
        /// </summary>
        public string Orientatio
        {
            get { return this.orientatio; }
            set { this.orientatio = value; }
        }

        public string getOrientatio()
        {
            return this.orientatio;
        }
        public void setOrientatio(string value)
        {
            this.orientatio = value;
        }

        public double Milepost
        {
            get { return this.milepost; }
            set { this.milepost = value; }
        }

        public double getMilepost()
        {
            return this.milepost;
        }
        public void setMilepost(double value)
        {
            this.milepost = value;
        }

        public long BridgeID
        {
            get { return this.bridgeID; }
            set { this.bridgeID = value; }
        }

        public long getBridgeID()
        {
            return this.bridgeID;
        }
        public void setBridgeID(long value)
        {
            this.bridgeID = value;
        }

        public long StreetID
        {
            get { return this.streetID; }
            set { this.streetID = value; }
        }

        public long getStreetID()
        {
            return this.streetID;
        }
        public void setStreetID(long value)
        {
            this.streetID = value;
        }

        public string FACCARRIED
        {
            get { return this.FacilityCarried; }
            set { this.FacilityCarried = value; }
        }

        public string getFACCARRIED()
        {
            return this.FacilityCarried;
        }
        public void setFACCARRIED(string value)
        {
            this.FacilityCarried = value;
        }

        public string FeatureCrossed
        {
            get { return this.featureCrossed; }
            set { this.featureCrossed = value; }
        }

        public string getFeatureCrossed()
        {
            return this.featureCrossed;
        }
        public void setFeatureCrossed(string value)
        {
            this.featureCrossed = value;
        }

        public string County
        {
            get { return this.county; }
            set { this.county = value; }
        }

        public string getCounty()
        {
            return this.county;
        }
        public void setCounty(string value)
        {
            this.county = value;
        }

        public string Serial
        {
            get { return this.serial; }
            set { this.serial = value; }
        }

        public string getSerial()
        {
            return this.serial;
        }
        public void setSerial(string value)
        {
            this.serial = value;
        }

        public string District
        {
            get { return this.district; }
            set { this.district = value; }
        }

        public string getDistrict()
        {
            return this.district;
        }
        public void setDistrict(string value)
        {
            this.district = value;
        }

        public int Area
        {
            get { return this.area; }
            set { this.area = value; }
        }

        public int getArea()
        {
            return this.area;
        }
        public void setArea(int value)
        {
            this.area = value;
        }

        public string OPENCLOSED
        {
            get { return this.OpenClosed; }
            set { this.OpenClosed = value; }
        }

        public string getOPENCLOSED()
        {
            return this.OpenClosed;
        }
        public void setOPENCLOSED(string value)
        {
            this.OpenClosed = value;
        }

        public double BRIROADWIDTH
        {
            get { return this.BRoadWidth; }
            set { this.BRoadWidth = value; }
        }

        public double getBRIROADWIDTH()
        {
            return this.BRoadWidth;
        }
        public void setBRIROADWIDTH(double value)
        {
            this.BRoadWidth = value;
        }

        public int DECKWIDTH
        {
            get { return this.DeckWidth; }
            set { this.DeckWidth = value; }
        }

        public int getDECKWIDTH()
        {
            return this.DeckWidth;
        }
        public void setDECKWIDTH(int value)
        {
            this.DeckWidth = value;
        }

        /// <summary>
        /// The property is named VERTUNDERCLEAR but its method pair is
        /// getVERCLRBRIDGE/setVERCLRBRIDGE. All three touch VerClrBridge, and getString, setObject
        /// and equals use the method names.
        /// </summary>
        public double VERTUNDERCLEAR
        {
            get { return this.VerClrBridge; }
            set { this.VerClrBridge = value; }
        }

        public double getVERCLRBRIDGE()
        {
            return this.VerClrBridge;
        }
        public void setVERCLRBRIDGE(double value)
        {
            this.VerClrBridge = value;
        }

        /// <summary>
        /// Same naming split as the vertical clearance: the property is OUTLATCLEAR and the methods
        /// are getOUTLATCLR/setOUTLATCLR, all over OutLatClr; INLATCLEAR below follows the same
        /// pattern.
        /// </summary>
        public int OUTLATCLEAR
        {
            get { return this.OutLatClr; }
            set { this.OutLatClr = value; }
        }

        public int getOUTLATCLR()
        {
            return this.OutLatClr;
        }
        public void setOUTLATCLR(int value)
        {
            this.OutLatClr = value;
        }

        public int INLATCLEAR
        {
            get { return this.InLatClr; }
            set { this.InLatClr = value; }
        }

        public int getINLATCLR()
        {
            return this.InLatClr;
        }
        public void setINLATCLR(int value)
        {
            this.InLatClr = value;
        }

        public int CONDOPERRA
        {
            get { return this.CondOperRa; }
            set { this.CondOperRa = value; }
        }

        public int getCONDOPERRA()
        {
            return this.CondOperRa;
        }
        public void setCONDOPERRA(int value)
        {
            this.CondOperRa = value;
        }

        public int CONDINVRAT
        {
            get { return this.CondInvRat; }
            set { this.CondInvRat = value; }
        }

        public int getCONDINVRAT()
        {
            return this.CondInvRat;
        }
        public void setCONDINVRAT(int value)
        {
            this.CondInvRat = value;
        }

        public int LOADLIMIT1
        {
            get { return this.LoadLimit1; }
            set { this.LoadLimit1 = value; }
        }

        public int getLOADLIMIT1()
        {
            return this.LoadLimit1;
        }
        public void setLOADLIMIT1(int value)
        {
            this.LoadLimit1 = value;
        }

        public int LOADLIMIT2
        {
            get { return this.LoadLimit2; }
            set { this.LoadLimit2 = value; }
        }

        public int getLOADLIMIT2()
        {
            return this.LoadLimit2;
        }
        public void setLOADLIMIT2(int value)
        {
            this.LoadLimit2 = value;
        }

        public int LOADLIMIT3
        {
            get { return this.LoadLimit3; }
            set { this.LoadLimit3 = value; }
        }

        public int getLOADLIMIT3()
        {
            return this.LoadLimit3;
        }
        public void setLOADLIMIT3(int value)
        {
            this.LoadLimit3 = value;
        }

        /// <summary>
        /// Pass has only a property, with no get/set method pair.
        /// </summary>
        public bool Pass
        {
            get { return this.pass; }
            set { this.pass = value; }
        }
        /*****Getters & Setters end*******/




        public string getString()
        {
            // The result is built by concatenation from an empty string. Because "##" follows
            // every field, including the last, a successful call returns text ending in "##".
            string returnStr = "";
            // A new DtoEncryptDecrypt is made on each call; the class keeps no instance between
            // calls.
            DtoEncryptDecrypt encDecrypt = new DtoEncryptDecrypt();
            try
            {
                // The FHWA number goes first. setObject reads index 0 back with Convert.ToInt32,
                // so this slot must stay numeric text.
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getFHWANUM())) + "##";
                // A null string is written as empty text and a non-null one is trimmed, so
                // surrounding spaces are lost. setObject stores whatever text comes back for this
                // slot and does not turn it back into null.
                returnStr = returnStr + encDecrypt.stringEncryption(getFACCARRIED() == null ? "" : getFACCARRIED().Trim()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(getOPENCLOSED() == null ? "" : getOPENCLOSED().Trim()) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getBRIROADWIDTH())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getDECKWIDTH())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getVERCLRBRIDGE())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getOUTLATCLR())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getINLATCLR())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getCONDOPERRA())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getCONDINVRAT())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getLOADLIMIT1())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getLOADLIMIT2())) + "##";
                returnStr = returnStr + encDecrypt.stringEncryption(Convert.ToString(getLOADLIMIT3())) + "##";
            }
            catch (Exception e)
            {
                // The caught exception is rethrown to the caller, so a failed encoding yields no
                // partial string.
                throw e;
            }
            return returnStr;
        }

        public void setObject(string bridgeString)
        {
            // This must equal the number of fields getString writes. It is passed to
            // stringDecryption, and it also sizes the first array, which the returned array then
            // replaces.
            int length = 13;
            string[] returnStrArr = new string[length];
            DtoEncryptDecrypt encDecrypt = new DtoEncryptDecrypt();
            try
            {
                returnStrArr = encDecrypt.stringDecryption(bridgeString, length);
                // The setters run one after another. If a Convert call throws partway, for example
                // on empty or non-numeric text in an int slot, the fields assigned before it keep
                // their new values and the rest keep their old ones.
                setFHWANUM(Convert.ToInt32(returnStrArr[0]));
                // Text slots are stored as returned, without trimming or null mapping.
                setFACCARRIED(returnStrArr[1]);
                setOPENCLOSED(returnStrArr[2]);
                setBRIROADWIDTH(Convert.ToDouble(returnStrArr[3]));
                setDECKWIDTH(Convert.ToInt32(returnStrArr[4]));
                setVERCLRBRIDGE(Convert.ToDouble(returnStrArr[5]));
                setOUTLATCLR(Convert.ToInt32(returnStrArr[6]));
                setINLATCLR(Convert.ToInt32(returnStrArr[7]));
                setCONDOPERRA(Convert.ToInt32(returnStrArr[8]));
                setCONDINVRAT(Convert.ToInt32(returnStrArr[9]));
                setLOADLIMIT1(Convert.ToInt32(returnStrArr[10]));
                setLOADLIMIT2(Convert.ToInt32(returnStrArr[11]));
                setLOADLIMIT3(Convert.ToInt32(returnStrArr[12]));
            }
            catch (Exception e)
            {
                // Parse and decode failures reach the caller unchanged after this rethrow.
                throw e;
            }
        }
        /// <summary>
        /// Named equals in lower case, so it is a separate method and not an override of
        /// Object.Equals. Collections and == do not call it.
        /// </summary>
        public bool equals(object o)
        {
            bool returnVal = false;
            // GetType() == typeof(...) requires the exact type, so an instance of a derived type
            // never compares equal.
            if (o != null && o.GetType() == typeof(ODBridgeDto))
            {
                if (o != null)
                {
                    ODBridgeDto dto = (ODBridgeDto)o;

                    // OPENCLOSED uses static String.Equals, which is ordinal and case-sensitive
                    // and treats two nulls as equal. The numbers are boxed and compared with
                    // Object.Equals, so doubles must match exactly: 0.1 + 0.2 does not equal 0.3.
                    if (String.Equals(this.getOPENCLOSED(), dto.getOPENCLOSED()) &&
                        Object.Equals(this.getBRIROADWIDTH(), dto.getBRIROADWIDTH()) &&
                        Object.Equals(this.getDECKWIDTH(), dto.getDECKWIDTH()) &&
                        Object.Equals(this.getVERCLRBRIDGE(), dto.getVERCLRBRIDGE()) &&
                        Object.Equals(this.getOUTLATCLR(), dto.getOUTLATCLR()) &&
                        Object.Equals(this.getINLATCLR(), dto.getINLATCLR()) &&
                        Object.Equals(this.getCONDOPERRA(), dto.getCONDOPERRA()) &&
                        Object.Equals(this.getCONDINVRAT(), dto.getCONDINVRAT()) &&
                        Object.Equals(this.getLOADLIMIT1(), dto.getLOADLIMIT1()) &&
                        Object.Equals(this.getLOADLIMIT2(), dto.getLOADLIMIT2()) &&
                        Object.Equals(this.getLOADLIMIT3(), dto.getLOADLIMIT3()))
                    {
                        returnVal = true;
                    }
                }
            }
            // Returns false for null, for another type, or when any compared field differs.
            return returnVal;
        }
    }
}
