/*
 * Stores the measurements and ratings of one bridge and turns a fixed subset of them into a single
 * string and back. getString encrypts 13 values one by one with DtoEncryptDecrypt and joins them
 * with "##". setObject asks stringDecryption for 13 values and assigns them by position in that
 * same order. Structure, Orientatio, Milepost, BridgeID, StreetID, FeatureCrossed, County, Serial,
 * District, Area and Pass are not in that string, so setObject leaves them as they were. equals
 * compares OPENCLOSED and ten numeric measurements.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// [Serializable] lets binary-style serializers copy every field, including those getString
    /// leaves out. It has no effect on getString or setObject.
    /// </summary>
    [Serializable]
    public class ODBridgeDto
    {
        /// <summary>
        /// Several fields differ from their property names in case or wording (FhwaNo behind
        /// FHWANUM, OpenClosed behind OPENCLOSED, FacilityCarried behind FACCARRIED). Check which
        /// field a property returns rather than relying on the name.
        /// </summary>
        private int FhwaNo;
        private string structure;
        private string orientatio;
        private double milepost;
        private long bridgeID;
        private long streetID;
        private string FacilityCarried;
        private string featureCrossed;
        private string county;
        private string serial;
        private string district;
        private int area;
        private string OpenClosed;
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
        /// Pass is the only field with an initializer, so a new bridge starts as true. No method in
        /// this class reads or sets it apart from the property.
        /// </summary>
        private bool pass = true;

        public int FHWANUM
        {
            get { return FhwaNo; }
            set { FhwaNo = value; }
        }

        public int getFHWANUM()
        {
            return FhwaNo;
        }

        public void setFHWANUM(int value)
        {
            FhwaNo = value;
        }

        public string Structure
        {
            get { return structure; }
            set { structure = value; }
        }

        public string getStructure()
        {
            return structure;
        }

        public void setStructure(string value)
        {
            structure = value;
        }

        /// <summary>
        /// The name is spelled Orientatio in the field, the property and both accessors alike.
        /// </summary>
        public string Orientatio
        {
            get { return orientatio; }
            set { orientatio = value; }
        }


        public string getOrientatio()
        {
            return orientatio;
        }

        public void setOrientatio(string value)
        {
            orientatio = value;
        }

        public double Milepost
        {
            get { return milepost; }
            set { milepost = value; }
        }

        public double getMilepost()
        {
            return milepost;
        }

        public void setMilepost(double value)
        {
            milepost = value;
        }

        public long BridgeID
        {
            get { return bridgeID; }
            set { bridgeID = value; }
        }

        public long getBridgeID()
        {
            return bridgeID;
        }

        public void setBridgeID(long value)
        {
            bridgeID = value;
        }

        public long StreetID
        {
            get { return streetID; }
            set { streetID = value; }
        }

        public long getStreetID()
        {
            return streetID;
        }

        public void setStreetID(long value)
        {
            streetID = value;
        }

        public string FACCARRIED
        {
            get { return FacilityCarried; }
            set { FacilityCarried = value; }
        }

        public string getFACCARRIED()
        {
            return FacilityCarried;
        }

        public void setFACCARRIED(string value)
        {
            FacilityCarried = value;
        }

        public string FeatureCrossed
        {
            get { return featureCrossed; }
            set { featureCrossed = value; }
        }

        public string getFeatureCrossed()
        {
            return featureCrossed;
        }

        public void setFeatureCrossed(string value)
        {
            featureCrossed = value;
        }

        public string County
        {
            get { return county; }
            set { county = value; }
        }

        public string getCounty()
        {
            return county;
        }

        public void setCounty(string value)
        {
            county = value;
        }

        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        public string getSerial()
        {
            return serial;
        }

        public void setSerial(string value)
        {
            serial = value;
        }

        public string District
        {
            get { return district; }
            set { district = value; }
        }

        public string getDistrict()
        {
            return district;
        }

        public void setDistrict(string value)
        {
            district = value;
        }

        public int Area
        {
            get { return area; }
            set { area = value; }
        }

        public int getArea()
        {
            return area;
        }

        public void setArea(int value)
        {
            area = value;
        }

        public string OPENCLOSED
        {
            get { return OpenClosed; }
            set { OpenClosed = value; }
        }

        public string getOPENCLOSED()
        {
            return OpenClosed;
        }

        public void setOPENCLOSED(string value)
        {
            OpenClosed = value;
        }

        public double BRIROADWIDTH
        {
            get { return BRoadWidth; }
            set { BRoadWidth = value; }
        }

        public double getBRIROADWIDTH()
        {
            return BRoadWidth;
        }

        public void setBRIROADWIDTH(double value)
        {
            BRoadWidth = value;
        }

        public int DECKWIDTH
        {
            get { return DeckWidth; }
            set { DeckWidth = value; }
        }

        public int getDECKWIDTH()
        {
            return DeckWidth;
        }

        public void setDECKWIDTH(int value)
        {
            DeckWidth = value;
        }

        /// <summary>
        /// The property is named VERTUNDERCLEAR while the accessors are
        /// getVERCLRBRIDGE/setVERCLRBRIDGE, but all three read and write VerClrBridge.
        /// </summary>
        public double VERTUNDERCLEAR
        {
            get { return VerClrBridge; }
            set { VerClrBridge = value; }
        }

        public double getVERCLRBRIDGE()
        {
            return VerClrBridge;
        }

        public void setVERCLRBRIDGE(double value)
        {
            VerClrBridge = value;
        }

        /// <summary>
        /// OUTLATCLEAR and getOUTLATCLR/setOUTLATCLR use different names for the same field,
        /// OutLatClr.
        /// </summary>
        public int OUTLATCLEAR
        {
            get { return OutLatClr; }
            set { OutLatClr = value; }
        }

        public int getOUTLATCLR()
        {
            return OutLatClr;
        }

        public void setOUTLATCLR(int value)
        {
            OutLatClr = value;
        }

        /// <summary>
        /// INLATCLEAR and getINLATCLR/setINLATCLR both reach InLatClr.
        /// </summary>
        public int INLATCLEAR
        {
            get { return InLatClr; }
            set { InLatClr = value; }
        }

        public int getINLATCLR()
        {
            return InLatClr;
        }

        public void setINLATCLR(int value)
        {
            InLatClr = value;
        }

        public int CONDOPERRA
        {
            get { return CondOperRa; }
            set { CondOperRa = value; }
        }

        public int getCONDOPERRA()
        {
            return CondOperRa;
        }

        public void setCONDOPERRA(int value)
        {
            CondOperRa = value;
        }

        public int CONDINVRAT
        {
            get { return CondInvRat; }
            set { CondInvRat = value; }
        }

        public int getCONDINVRAT()
        {
            return CondInvRat;
        }

        public void setCONDINVRAT(int value)
        {
            CondInvRat = value;
        }

        public int LOADLIMIT1
        {
            get { return LoadLimit1; }
            set { LoadLimit1 = value; }
        }

        public int getLOADLIMIT1()
        {
            return LoadLimit1;
        }

        public void setLOADLIMIT1(int value)
        {
            LoadLimit1 = value;
        }

        public int LOADLIMIT2
        {
            get { return LoadLimit2; }
            set { LoadLimit2 = value; }
        }

        public int getLOADLIMIT2()
        {
            return LoadLimit2;
        }

        public void setLOADLIMIT2(int value)
        {
            LoadLimit2 = value;
        }

        public int LOADLIMIT3
        {
            get { return LoadLimit3; }
            set { LoadLimit3 = value; }
        }

        public int getLOADLIMIT3()
        {
            return LoadLimit3;
        }

        public void setLOADLIMIT3(int value)
        {
            LoadLimit3 = value;
        }

        public bool Pass
        {
            get { return pass; }
            set { pass = value; }
        }

        /// <summary>
        /// Pieces are written in this order: FHWANUM, FACCARRIED, OPENCLOSED, BRIROADWIDTH,
        /// DECKWIDTH, VERCLRBRIDGE, OUTLATCLR, INLATCLR, CONDOPERRA, CONDINVRAT, LOADLIMIT1,
        /// LOADLIMIT2, LOADLIMIT3. setObject depends on exactly this order, so a new value must go
        /// at the same position in both methods, with listSize raised to match.
        /// </summary>
        public string getString()
        {
            string addString = "";
            var dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Numbers go through Convert.ToString, which uses the current culture. A road
                // width of 12.5 is written as "12.5" under an English culture and "12,5" under a
                // German one, and setObject must parse it under the same culture.
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFHWANUM())) + "##";
                // Null text becomes an empty piece and other text is trimmed. A null FACCARRIED
                // therefore comes back from setObject as "" rather than null.
                addString = addString + dtoEncryptDecrypt.stringEncryption(getFACCARRIED()==null?"" :getFACCARRIED().Trim())+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(getOPENCLOSED() == null ? "" : getOPENCLOSED().Trim()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getBRIROADWIDTH()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getDECKWIDTH()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getVERCLRBRIDGE()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getOUTLATCLR()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getINLATCLR()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCONDOPERRA()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCONDINVRAT()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getLOADLIMIT1()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getLOADLIMIT2()))+ "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getLOADLIMIT3()))+ "##";
            }
            catch (Exception e)
            {
                // The catch only rethrows, with no logging here, unlike ODAnnualTripDto.
                throw (e);
            }
            return addString;
        }

        public void setObject(string bridgeString)
        {
            // listSize matches the 13 pieces getString writes.
            int listSize = 13;
            string[] values = new string[listSize];
            
            var dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // The preallocated array is replaced by the returned one. If it has fewer than 13
                // entries, the index that runs past its end throws IndexOutOfRangeException after
                // the earlier setters have already run.
                values = dtoEncryptDecrypt.stringDecryption(bridgeString, listSize);
                // A piece that is not a valid number makes Convert throw FormatException. The
                // setters before it keep their new values, since nothing is rolled back.
                setFHWANUM(Convert.ToInt32( values[0]));
                setFACCARRIED( values[1]);
                setOPENCLOSED( values[2]);
                setBRIROADWIDTH(Convert.ToDouble( values[3]));
                setDECKWIDTH(Convert.ToInt32( values[4]));
                setVERCLRBRIDGE(Convert.ToDouble( values[5]));
                setOUTLATCLR(Convert.ToInt32( values[6]));
                setINLATCLR(Convert.ToInt32( values[7]));
                setCONDOPERRA(Convert.ToInt32( values[8]));
                setCONDINVRAT(Convert.ToInt32( values[9]));
                setLOADLIMIT1(Convert.ToInt32( values[10]));
                setLOADLIMIT2(Convert.ToInt32( values[11]));
                setLOADLIMIT3(Convert.ToInt32( values[12]));
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Because the name is lower-case, this method does not override Object.Equals, so
        /// collections and == ignore it.
        /// </summary>
        public bool equals(Object o)
        {
            bool ret = false;
            // The exact-type check makes a subclass instance compare unequal even when every value
            // matches.
            if (o != null && o.GetType() == typeof(ODBridgeDto))
            {
                ODBridgeDto bridgeDto = (ODBridgeDto) o;
                // FHWANUM and FACCARRIED are written by getString but not compared here. Two
                // bridges with different numbers but equal measurements therefore count as equal.
                // Doubles are compared exactly, so 12.5 and 12.500001 differ, and OPENCLOSED is
                // compared ordinally, with two nulls equal.
                if (String.Equals(getOPENCLOSED(), bridgeDto.getOPENCLOSED())&&
                    Equals(getBRIROADWIDTH(), bridgeDto.getBRIROADWIDTH()) &&
                    Equals(getDECKWIDTH(), bridgeDto.getDECKWIDTH()) &&
                    Equals(getVERCLRBRIDGE(), bridgeDto.getVERCLRBRIDGE()) &&

                    Equals(getOUTLATCLR(), bridgeDto.getOUTLATCLR()) &&
                    Equals(getINLATCLR(), bridgeDto.getINLATCLR()) &&
                    Equals(getCONDOPERRA(), bridgeDto.getCONDOPERRA()) &&
                    Equals(getCONDINVRAT(), bridgeDto.getCONDINVRAT()) &&
                    Equals(getLOADLIMIT1(), bridgeDto.getLOADLIMIT1()) &&
                    Equals(getLOADLIMIT2(), bridgeDto.getLOADLIMIT2()) &&
                    Equals(getLOADLIMIT3(), bridgeDto.getLOADLIMIT3()) 
                    ) {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
