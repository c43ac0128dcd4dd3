using System;
using System.Collections.Generic;


namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// DVIR model class for MCS150_CLDS table.
    /// </summary>
    public partial class Mcs150Dto
    {
        /// <summary> mcs150_haz_shp_dv62 - MCSAP Primary LOR 
        /// - Practice states need both [0-3] and [A-D].
        /// </summary>
        public string Mcs150HazShpDv62
        {
            // The property and the get/set methods below share one backing field, so a write
            // through either form is seen by both. Values are text and are stored unchanged,
            // including null or empty.
            get
            {
                return mcs150HazShpDv62;
            }

            set
            {
                mcs150HazShpDv62 = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv62"/>


        public String getMcs150HazShpDv62()
        {
            return mcs150HazShpDv62;
        }

        /// <summary>
        /// Stores the value exactly as given. The code-range rule in the summary is not checked
        /// here, so callers must supply a valid code.
        /// </summary>
        public void setMcs150HazShpDv62(String value)
        {
            mcs150HazShpDv62 = value;
        }


        /// <summary> mcs150_haz_shp_dv61A - MCSAP IEU 
        /// - Primary Code</summary>
        public string Mcs150HazShpDv61A
        {
            get
            {
                return mcs150HazShpDv61A;
            }

            set
            {
                mcs150HazShpDv61A = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv61A"/>


        public String getMcs150HazShpDv61A()
        {
            return mcs150HazShpDv61A;
        }

        public void setMcs150HazShpDv61A(String value)
        {
            mcs150HazShpDv61A = value;
        }


        /// <summary> mcs150_haz_shp_dv61B - MCSAP IEU 
        /// - Secondary Code</summary>
        public string Mcs150HazShpDv61B
        {
            get
            {
                return mcs150HazShpDv61B;
            }

            set
            {
                mcs150HazShpDv61B = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv61B"/>


        public String getMcs150HazShpDv61B()
        {
            return mcs150HazShpDv61B;
        }

        public void setMcs150HazShpDv61B(String value)
        {
            mcs150HazShpDv61B = value;
        }


        /// <summary> mcs150_haz_shp_dv61P - MCSAP IEU 
        /// - Prohibited Code</summary>	 
        public string Mcs150HazShpDv61P
        {
            get
            {
                return mcs150HazShpDv61P;
            }

            set
            {
                mcs150HazShpDv61P = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv61P"/>


        public String getMcs150HazShpDv61P()
        {
            return mcs150HazShpDv61P;
        }

        public void setMcs150HazShpDv61P(String value)
        {
            mcs150HazShpDv61P = value;
        }


        /// <summary> mcs150_haz_shp_dv61S - MCSAP IEU 
        /// - Que Code</summary>
        public string Mcs150HazShpDv61S
        {
            get
            {
                return mcs150HazShpDv61S;
            }

            set
            {
                mcs150HazShpDv61S = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv61S"/>


        public String getMcs150HazShpDv61S()
        {
            return mcs150HazShpDv61S;
        }

        /// <summary>
        /// The setters in this group never check one code against another. A value that also
        /// appears as the secondary or prohibited code is stored as is.
        /// </summary>
        public void setMcs150HazShpDv61S(String value)
        {
            mcs150HazShpDv61S = value;
        }


        /// <summary> mcs150_haz_shp_dv7 - 
        /// 1-Placarded, 2-Non-Placarded, 3-Both</summary>
        public string Mcs150HazShpDv7
        {
            get
            {
                return mcs150HazShpDv7;
            }

            set
            {
                mcs150HazShpDv7 = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv7"/>


        public String getMcs150HazShpDv7()
        {
            return mcs150HazShpDv7;
        }

        /// <summary>
        /// Only 1, 2 or 3 have a meaning, but any string is accepted. A numeric or enum comparison
        /// needs the text parsed first.
        /// </summary>
        public void setMcs150HazShpDv7(String value)
        {
            mcs150HazShpDv7 = value;
        }


        /// <summary> mcs150_haz_shp_hrtct - 
        /// - Hazmat Safety Rating 
        /// </summary>
        public string Mcs150HazShpHrtct
        {
            get
            {
                return mcs150HazShpHrtct;
            }

            set
            {
                mcs150HazShpHrtct = value;
            }
        }
        /// <seealso cref="Mcs150HazShpHrtct"/>


        public String getMcs150HazShpHrtct()
        {
            return mcs150HazShpHrtct;
        }

        public void setMcs150HazShpHrtct(String value)
        {
            mcs150HazShpHrtct = value;
        }


        /// <summary> mcs150_haz_shp_dv8 - IRP List/Unit rate assigned to carrier in state (Base Jurisdiction) 
        /// </summary>
        public string Mcs150HazShpDv8
        {
            get
            {
                return mcs150HazShpDv8;
            }

            set
            {
                mcs150HazShpDv8 = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv8"/>


        public String getMcs150HazShpDv8()
        {
            return mcs150HazShpDv8;
        }

        public void setMcs150HazShpDv8(String value)
        {
            mcs150HazShpDv8 = value;
        }


        /// <summary> mcs150_haz_shp_dv8A 
        /// </summary>
        public string Mcs150HazShpDv8A
        {
            get
            {
                return mcs150HazShpDv8A;
            }

            set
            {
                mcs150HazShpDv8A = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv8A"/>


        public String getMcs150HazShpDv8A()
        {
            return mcs150HazShpDv8A;
        }

        public void setMcs150HazShpDv8A(String value)
        {
            mcs150HazShpDv8A = value;
        }


        /// <summary> mcs150_haz_shp_dv8B 
        /// </summary>
        public string Mcs150HazShpDv8B
        {
            get
            {
                return mcs150HazShpDv8B;
            }

            set
            {
                mcs150HazShpDv8B = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv8B"/>


        public String getMcs150HazShpDv8B()
        {
            return mcs150HazShpDv8B;
        }

        public void setMcs150HazShpDv8B(String value)
        {
            mcs150HazShpDv8B = value;
        }


        /// <summary> mcs150_haz_shp_dv9 - 
        /// - IRP List/unit sticker year
        /// - IRP 8.1 Doc Type 
        /// </summary>
        public string Mcs150HazShpDv9
        {
            get
            {
                return mcs150HazShpDv9;
            }

            set
            {
                mcs150HazShpDv9 = value;
            }
        }
        /// <seealso cref="Mcs150HazShpDv9"/>


        public String getMcs150HazShpDv9()
        {
            return mcs150HazShpDv9;
        }

        public void setMcs150HazShpDv9(String value)
        {
            mcs150HazShpDv9 = value;
        }


        /// <summary> mcs150_haz_shp_etemp 
        /// </summary>
        public string Mcs150HazShpEtemp
        {
            get
            {
                return mcs150HazShpEtemp;
            }

            set
            {
                mcs150HazShpEtemp = value;
            }
        }
        /// <seealso cref="Mcs150HazShpEtemp"/>


        public String getMcs150HazShpEtemp()
        {
            return mcs150HazShpEtemp;
        }

        public void setMcs150HazShpEtemp(String value)
        {
            mcs150HazShpEtemp = value;
        }


        /// <summary> mcs150_haz_shp_iwaste - Y or N</summary>
        public string Mcs150HazShpIwaste
        {
            get
            {
                return mcs150HazShpIwaste;
            }

            set
            {
                mcs150HazShpIwaste = value;
            }
        }
        /// <seealso cref="Mcs150HazShpIwaste"/>


        public String getMcs150HazShpIwaste()
        {
            return mcs150HazShpIwaste;
        }

        /// <summary>
        /// The Y/N flags in this class are plain strings, so "y", "Yes" and null are all stored as
        /// given. Compare with care.
        /// </summary>
        public void setMcs150HazShpIwaste(String value)
        {
            mcs150HazShpIwaste = value;
        }


        /// <summary> mcs150_haz_shp_marine - Y or N</summary>
        public string Mcs150HazShpMarine
        {
            get
            {
                return mcs150HazShpMarine;
            }

            set
            {
                mcs150HazShpMarine = value;
            }
        }
        /// <seealso cref="Mcs150HazShpMarine"/>


        public String getMcs150HazShpMarine()
        {
            return mcs150HazShpMarine;
        }

        public void setMcs150HazShpMarine(String value)
        {
            mcs150HazShpMarine = value;
        }


        /// <summary> mcs150_haz_shp_hsrq - 
        /// IEU Base Date
        /// - MMDDYYYY
        /// </summary>
        public string Mcs150HazShpHsrq
        {
            get
            {
                return mcs150HazShpHsrq;
            }

            set
            {
                mcs150HazShpHsrq = value;
            }
        }
        /// <seealso cref="Mcs150HazShpHsrq"/>


        public String getMcs150HazShpHsrq()
        {
            return mcs150HazShpHsrq;
        }

        /// <summary>
        /// The MMDDYYYY text is not parsed here. For example, "07042023" must be split as
        /// 07/04/2023 by the reader, and an unparseable string is stored without error.
        /// </summary>
        public void setMcs150HazShpHsrq(String value)
        {
            mcs150HazShpHsrq = value;
        }


        /// <summary> mcs150_haz_shp_hwste - Y or N</summary>
        public string Mcs150HazShpHwste
        {
            get
            {
                return mcs150HazShpHwste;
            }

            set
            {
                mcs150HazShpHwste = value;
            }
        }
        /// <seealso cref="Mcs150HazShpHwste"/>


        public String getMcs150HazShpHwste()
        {
            return mcs150HazShpHwste;
        }

        public void setMcs150HazShpHwste(String value)
        {
            mcs150HazShpHwste = value;
        }


        /// <summary> mcs150_haz_shp_orm - Y or N</summary>
        public string Mcs150HazShpOrm
        {
            get
            {
                return mcs150HazShpOrm;
            }

            set
            {
                mcs150HazShpOrm = value;
            }
        }
        /// <seealso cref="Mcs150HazShpOrm"/>


        public String getMcs150HazShpOrm()
        {
            return mcs150HazShpOrm;
        }

        public void setMcs150HazShpOrm(String value)
        {
            mcs150HazShpOrm = value;
        }


        /// <summary> mcs150_mx_car_zone - 
        /// F-Full Service L-Use 10000
        /// </summary>
        public string Mcs150MxCarZone
        {
            get
            {
                return mcs150MxCarZone;
            }

            set
            {
                mcs150MxCarZone = value;
            }
        }
        /// <seealso cref="Mcs150MxCarZone"/>


        public String getMcs150MxCarZone()
        {
            return mcs150MxCarZone;
        }

        public void setMcs150MxCarZone(String value)
        {
            mcs150MxCarZone = value;
        }


        /// <summary> mcs150_dv_rec_auth - 
        /// [R-Rec D-Developer A-Admin] 
        /// </summary>
        public string Mcs150DvRecAuth
        {
            get
            {
                return mcs150DvRecAuth;
            }

            set
            {
                mcs150DvRecAuth = value;
            }
        }
        /// <seealso cref="Mcs150DvRecAuth"/>


        public String getMcs150DvRecAuth()
        {
            return mcs150DvRecAuth;
        }

        public void setMcs150DvRecAuth(String value)
        {
            mcs150DvRecAuth = value;
        }


        /// <summary> mcs150_own_trucks - 
        /// - Number of own trucks from carrier
        /// Practices States use [Own - Trm - Trip - Tot]
        /// </summary>
        public string Mcs150OwnTrucks
        {
            get
            {
                return mcs150OwnTrucks;
            }

            // Fleet counts are held as text. Summing them needs parsing, so "3" + "4" as strings
            // joins to "34" instead of adding to 7.
            set
            {
                mcs150OwnTrucks = value;
            }
        }
        /// <seealso cref="Mcs150OwnTrucks"/>


        public String getMcs150OwnTrucks()
        {
            return mcs150OwnTrucks;
        }

        public void setMcs150OwnTrucks(String value)
        {
            mcs150OwnTrucks = value;
        }


        /// <summary> mcs150_own_tractors - Number of own tractors from carrier</summary>
        public string Mcs150OwnTractors
        {
            get
            {
                return mcs150OwnTractors;
            }

            set
            {
                mcs150OwnTractors = value;
            }
        }
        /// <seealso cref="Mcs150OwnTractors"/>


        public String getMcs150OwnTractors()
        {
            return mcs150OwnTractors;
        }

        public void setMcs150OwnTractors(String value)
        {
            mcs150OwnTractors = value;
        }


        /// <summary> mcs150_own_trailers - Number of Trailers from carrier</summary>
        public string Mcs150OwnTrailers
        {
            get
            {
                return mcs150OwnTrailers;
            }

            set
            {
                mcs150OwnTrailers = value;
            }
        }
        /// <seealso cref="Mcs150OwnTrailers"/>


        public String getMcs150OwnTrailers()
        {
            return mcs150OwnTrailers;
        }

        public void setMcs150OwnTrailers(String value)
        {
            mcs150OwnTrailers = value;
        }


        /// <summary> mcs150_own_htank_trlr - Number of Hazmat Tank Trailers from carrier</summary>
        public string Mcs150OwnHtankTrlr
        {
            get
            {
                return mcs150OwnHtankTrlr;
            }

            set
            {
                mcs150OwnHtankTrlr = value;
            }
        }
        /// <seealso cref="Mcs150OwnHtankTrlr"/>


        public String getMcs150OwnHtankTrlr()
        {
            return mcs150OwnHtankTrlr;
        }

        public void setMcs150OwnHtankTrlr(String value)
        {
            mcs150OwnHtankTrlr = value;
        }


        /// <summary> mcs150_own_htank_trck - Number of Hazmat Tank Trucks from carrier</summary>
        public string Mcs150OwnHtankTrck
        {
            get
            {
                return mcs150OwnHtankTrck;
            }

            set
            {
                mcs150OwnHtankTrck = value;
            }
        }
        /// <seealso cref="Mcs150OwnHtankTrck"/>


        public String getMcs150OwnHtankTrck()
        {
            return mcs150OwnHtankTrck;
        }

        public void setMcs150OwnHtankTrck(String value)
        {
            mcs150OwnHtankTrck = value;
        }


        /// <summary> mcs150_own_motor_coch - Number of Motor Coaches from carrier</summary>
        public string Mcs150OwnMotorCoch
        {
            get
            {
                return mcs150OwnMotorCoch;
            }

            set
            {
                mcs150OwnMotorCoch = value;
            }
        }
        /// <seealso cref="Mcs150OwnMotorCoch"/>


        public String getMcs150OwnMotorCoch()
        {
            return mcs150OwnMotorCoch;
        }

        public void setMcs150OwnMotorCoch(String value)
        {
            mcs150OwnMotorCoch = value;
        }


        /// <summary> mcs150_own_school_bus - Number of School Buses from carrier</summary>
        public string Mcs150OwnSchoolBus
        {
            get
            {
                return mcs150OwnSchoolBus;
            }

            set
            {
                mcs150OwnSchoolBus = value;
            }
        }
        /// <seealso cref="Mcs150OwnSchoolBus"/>


        public String getMcs150OwnSchoolBus()
        {
            return mcs150OwnSchoolBus;
        }

        public void setMcs150OwnSchoolBus(String value)
        {
            mcs150OwnSchoolBus = value;
        }


        /// <summary> mcs150_own_mbus_van - Number of Mini Buses from carrier</summary>
        public string Mcs150OwnMbusVan
        {
            get
            {
                return mcs150OwnMbusVan;
            }

            set
            {
                mcs150OwnMbusVan = value;
            }
        }
        /// <seealso cref="Mcs150OwnMbusVan"/>


        public String getMcs150OwnMbusVan()
        {
            return mcs150OwnMbusVan;
        }

        public void setMcs150OwnMbusVan(String value)
        {
            mcs150OwnMbusVan = value;
        }


        /// <summary> mcs150_own_limo - Number of Limousine(s) from carrier</summary>
        public string Mcs150OwnLimo
        {
            get
            {
                return mcs150OwnLimo;
            }

            set
            {
                mcs150OwnLimo = value;
            }
        }
        /// <seealso cref="Mcs150OwnLimo"/>


        public String getMcs150OwnLimo()
        {
            return mcs150OwnLimo;
        }

        public void setMcs150OwnLimo(String value)
        {
            mcs150OwnLimo = value;
        }


        /// <summary> mcs150_trm_trucks - Number of Leased Trucks from carrier</summary>
        public string Mcs150TrmTrucks
        {
            get
            {
                return mcs150TrmTrucks;
            }

            set
            {
                mcs150TrmTrucks = value;
            }
        }
        /// <seealso cref="Mcs150TrmTrucks"/>


        public String getMcs150TrmTrucks()
        {
            return mcs150TrmTrucks;
        }

        public void setMcs150TrmTrucks(String value)
        {
            mcs150TrmTrucks = value;
        }


        /// <summary> mcs150_trm_tractors - Number of Leased Tractors from carrier</summary>
        public string Mcs150TrmTractors
        {
            get
            {
                return mcs150TrmTractors;
            }

            set
            {
                mcs150TrmTractors = value;
            }
        }
        /// <seealso cref="Mcs150TrmTractors"/>


        public String getMcs150TrmTractors()
        {
            return mcs150TrmTractors;
        }

        public void setMcs150TrmTractors(String value)
        {
            mcs150TrmTractors = value;
        }


        /// <summary> mcs150_trm_trailers - Number of Leased Trailers from carrier</summary>
        public string Mcs150TrmTrailers
        {
            get
            {
                return mcs150TrmTrailers;
            }

            set
            {
                mcs150TrmTrailers = value;
            }
        }
        /// <seealso cref="Mcs150TrmTrailers"/>


        public String getMcs150TrmTrailers()
        {
            return mcs150TrmTrailers;
        }

        public void setMcs150TrmTrailers(String value)
        {
            mcs150TrmTrailers = value;
        }


        /// <summary> mcs150_trm_htank_trlr - Number of Leased Hazmat Tank Trailer(s) from carrier</summary>
        public string Mcs150TrmHtankTrlr
        {
            get
            {
                return mcs150TrmHtankTrlr;
            }

            set
            {
                mcs150TrmHtankTrlr = value;
            }
        }
        /// <seealso cref="Mcs150TrmHtankTrlr"/>


        public String getMcs150TrmHtankTrlr()
        {
            return mcs150TrmHtankTrlr;
        }

        public void setMcs150TrmHtankTrlr(String value)
        {
            mcs150TrmHtankTrlr = value;
        }


        /// <summary> mcs150_trm_htank_trck - Number of Leased Hazmat Tank Truck(s) from carrier</summary>
        public string Mcs150TrmHtankTrck
        {
            get
            {
                return mcs150TrmHtankTrck;
            }

            set
            {
                mcs150TrmHtankTrck = value;
            }
        }
        /// <seealso cref="Mcs150TrmHtankTrck"/>


        public String getMcs150TrmHtankTrck()
        {
            return mcs150TrmHtankTrck;
        }

        public void setMcs150TrmHtankTrck(String value)
        {
            mcs150TrmHtankTrck = value;
        }


        /// <summary> mcs150_trm_motor_coch - Number of Leased Motor Coaches from carrier</summary>
        public string Mcs150TrmMotorCoch
        {
            get
            {
                return mcs150TrmMotorCoch;
            }

            set
            {
                mcs150TrmMotorCoch = value;
            }
        }
        /// <seealso cref="Mcs150TrmMotorCoch"/>


        public String getMcs150TrmMotorCoch()
        {
            return mcs150TrmMotorCoch;
        }

        public void setMcs150TrmMotorCoch(String value)
        {
            mcs150TrmMotorCoch = value;
        }


        /// <summary> mcs150_trm_school_bus - Number of Leased School Bus(es) from carrier</summary>
        public string Mcs150TrmSchoolBus
        {
            get
            {
                return mcs150TrmSchoolBus;
            }

            set
            {
                mcs150TrmSchoolBus = value;
            }
        }
        /// <seealso cref="Mcs150TrmSchoolBus"/>


        public String getMcs150TrmSchoolBus()
        {
            return mcs150TrmSchoolBus;
        }

        public void setMcs150TrmSchoolBus(String value)
        {
            mcs150TrmSchoolBus = value;
        }


        /// <summary> mcs150_trm_mbus_van - Number of Leased Mini Buse(s) from carrier</summary>
        public string Mcs150TrmMbusVan
        {
            get
            {
                return mcs150TrmMbusVan;
            }

            set
            {
                mcs150TrmMbusVan = value;
            }
        }
        /// <seealso cref="Mcs150TrmMbusVan"/>


        public String getMcs150TrmMbusVan()
        {
            return mcs150TrmMbusVan;
        }

        public void setMcs150TrmMbusVan(String value)
        {
            mcs150TrmMbusVan = value;
        }


        /// <summary> mcs150_trm_limo - Number of Leased Limousine(s) from carrier</summary>
        public string Mcs150TrmLimo
        {
            get
            {
                return mcs150TrmLimo;
            }

            set
            {
                mcs150TrmLimo = value;
            }
        }
        /// <seealso cref="Mcs150TrmLimo"/>


        public String getMcs150TrmLimo()
        {
            return mcs150TrmLimo;
        }

        public void setMcs150TrmLimo(String value)
        {
            mcs150TrmLimo = value;
        }


        /// <summary> mcs150_trip_trucks - Number of Trip Truck from carrier</summary>
        public string Mcs150TripTrucks
        {
            get
            {
                return mcs150TripTrucks;
            }

            set
            {
                mcs150TripTrucks = value;
            }
        }
        /// <seealso cref="Mcs150TripTrucks"/>


        public String getMcs150TripTrucks()
        {
            return mcs150TripTrucks;
        }

        public void setMcs150TripTrucks(String value)
        {
            mcs150TripTrucks = value;
        }


        /// <summary> mcs150_trip_tractors - Number of Trip Tractor(s) from carrier</summary>
        public string Mcs150TripTractors
        {
            get
            {
                return mcs150TripTractors;
            }

            set
            {
                mcs150TripTractors = value;
            }
        }
        /// <seealso cref="Mcs150TripTractors"/>


        public String getMcs150TripTractors()
        {
            return mcs150TripTractors;
        }

        public void setMcs150TripTractors(String value)
        {
            mcs150TripTractors = value;
        }


        /// <summary> mcs150_trip_trailers - Number of Trip Trailer(s) from carrier</summary>
        public string Mcs150TripTrailers
        {
            get
            {
                return mcs150TripTrailers;
            }

            set
            {
                mcs150TripTrailers = value;
            }
        }
        /// <seealso cref="Mcs150TripTrailers"/>


        public String getMcs150TripTrailers()
        {
            return mcs150TripTrailers;
        }

        public void setMcs150TripTrailers(String value)
        {
            mcs150TripTrailers = value;
        }


        /// <summary> mcs150_trip_htank_trlr - Number of Hazmat Tank Trailer(s) from carrier</summary>
        public string Mcs150TripHtankTrlr
        {
            get
            {
                return mcs150TripHtankTrlr;
            }

            set
            {
                mcs150TripHtankTrlr = value;
            }
        }
        /// <seealso cref="Mcs150TripHtankTrlr"/>


        public String getMcs150TripHtankTrlr()
        {
            return mcs150TripHtankTrlr;
        }

        public void setMcs150TripHtankTrlr(String value)
        {
            mcs150TripHtankTrlr = value;
        }


        /// <summary> mcs150_trip_htank_trck - Number of Hazmat Tank Truck(s) from carrier</summary>
        public string Mcs150TripHtankTrck
        {
            get
            {
                return mcs150TripHtankTrck;
            }

            set
            {
                mcs150TripHtankTrck = value;
            }
        }
        /// <seealso cref="Mcs150TripHtankTrck"/>


        public String getMcs150TripHtankTrck()
        {
            return mcs150TripHtankTrck;
        }

        public void setMcs150TripHtankTrck(String value)
        {
            mcs150TripHtankTrck = value;
        }


        /// <summary> mcs150_trip_motor_coch - Number of Motor Coach(s) from carrier</summary>
        public string Mcs150TripMotorCoch
        {
            get
            {
                return mcs150TripMotorCoch;
            }

            set
            {
                mcs150TripMotorCoch = value;
            }
        }
        /// <seealso cref="Mcs150TripMotorCoch"/>


        public String getMcs150TripMotorCoch()
        {
            return mcs150TripMotorCoch;
        }

        public void setMcs150TripMotorCoch(String value)
        {
            mcs150TripMotorCoch = value;
        }


        /// <summary> mcs150_trip_school_bus - Number of School Bus(es) from carrier</summary>
        public string Mcs150TripSchoolBus
        {
            get
            {
                return mcs150TripSchoolBus;
            }

            set
            {
                mcs150TripSchoolBus = value;
            }
        }
        /// <seealso cref="Mcs150TripSchoolBus"/>


        public String getMcs150TripSchoolBus()
        {
            return mcs150TripSchoolBus;
        }

        public void setMcs150TripSchoolBus(String value)
        {
            mcs150TripSchoolBus = value;
        }


        /// <summary> mcs150_trip_mbus_van - Number of Mini Bus(es) / Van(s) from carrier	</summary>
        public string Mcs150TripMbusVan
        {
            get
            {
                return mcs150TripMbusVan;
            }

            set
            {
                mcs150TripMbusVan = value;
            }
        }
        /// <seealso cref="Mcs150TripMbusVan"/>


        public String getMcs150TripMbusVan()
        {
            return mcs150TripMbusVan;
        }

        public void setMcs150TripMbusVan(String value)
        {
            mcs150TripMbusVan = value;
        }


        /// <summary> mcs150_trip_limo - Number of Limo(s) from carrier</summary>
        public string Mcs150TripLimo
        {
            get
            {
                return mcs150TripLimo;
            }

            set
            {
                mcs150TripLimo = value;
            }
        }
        /// <seealso cref="Mcs150TripLimo"/>


        public String getMcs150TripLimo()
        {
            return mcs150TripLimo;
        }

        public void setMcs150TripLimo(String value)
        {
            mcs150TripLimo = value;
        }


        /// <summary> mcs150_total_trucks - Number of Trucks from carrier</summary>
        public string Mcs150TotalTrucks
        {
            get
            {
                return mcs150TotalTrucks;
            }

            // The total is stored on its own and is never worked out from the own, leased and trip
            // counts. Nothing here keeps it equal to their sum.
            set
            {
                mcs150TotalTrucks = value;
            }
        }
        /// <seealso cref="Mcs150TotalTrucks"/>


        public String getMcs150TotalTrucks()
        {
            return mcs150TotalTrucks;
        }

        public void setMcs150TotalTrucks(String value)
        {
            mcs150TotalTrucks = value;
        }


        /// <summary> mcs150_total_buses - Number of Buse(es) from carrier</summary>
        public string Mcs150TotalBuses
        {
            get
            {
                return mcs150TotalBuses;
            }

            set
            {
                mcs150TotalBuses = value;
            }
        }
        /// <seealso cref="Mcs150TotalBuses"/>


        public String getMcs150TotalBuses()
        {
            return mcs150TotalBuses;
        }

        public void setMcs150TotalBuses(String value)
        {
            mcs150TotalBuses = value;
        }


        /// <summary> mcs150_total_punits - Number of P-Unit(s) from carrier</summary>
        public string Mcs150TotalPunits
        {
            get
            {
                return mcs150TotalPunits;
            }

            set
            {
                mcs150TotalPunits = value;
            }
        }
        /// <seealso cref="Mcs150TotalPunits"/>


        public String getMcs150TotalPunits()
        {
            return mcs150TotalPunits;
        }

        public void setMcs150TotalPunits(String value)
        {
            mcs150TotalPunits = value;
        }


        /// <summary> mcs150_fleet_size_code - 
        /// Periodic Inspection Program
        /// Inspection Frequency Category
        /// - [A-F]
        /// </summary>
        public string Mcs150FleetSizeCode
        {
            get
            {
                return mcs150FleetSizeCode;
            }

            // Any letter is accepted, although only A-F is listed as valid.
            set
            {
                mcs150FleetSizeCode = value;
            }
        }
        /// <seealso cref="Mcs150FleetSizeCode"/>


        public String getMcs150FleetSizeCode()
        {
            return mcs150FleetSizeCode;
        }

        public void setMcs150FleetSizeCode(String value)
        {
            mcs150FleetSizeCode = value;
        }


        /// <summary> mcs150_drv_inter_wthn - 
        /// Business Functions
        /// _______________________________
        /// - Number of  interstate drivers working within 100 miles of their terminal, based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvInterWthn
        {
            get
            {
                return mcs150DrvInterWthn;
            }

            set
            {
                mcs150DrvInterWthn = value;
            }
        }
        /// <seealso cref="Mcs150DrvInterWthn"/>


        public String getMcs150DrvInterWthn()
        {
            return mcs150DrvInterWthn;
        }

        public void setMcs150DrvInterWthn(String value)
        {
            mcs150DrvInterWthn = value;
        }


        /// <summary> mcs150_drv_inter_bynd - 
        /// Business Functions
        /// _______________________________
        /// - Number of  interstate drivers driving greater than 100 miles from their terminal, based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvInterBynd
        {
            get
            {
                return mcs150DrvInterBynd;
            }

            set
            {
                mcs150DrvInterBynd = value;
            }
        }
        /// <seealso cref="Mcs150DrvInterBynd"/>


        public String getMcs150DrvInterBynd()
        {
            return mcs150DrvInterBynd;
        }

        public void setMcs150DrvInterBynd(String value)
        {
            mcs150DrvInterBynd = value;
        }


        /// <summary> mcs150_drv_inter_total - 
        /// Business Functions
        /// ______________________________
        /// - Total number of interstate drivers based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvInterTotal
        {
            get
            {
                return mcs150DrvInterTotal;
            }

            // The interstate total is stored separately from the within and beyond counts. For
            // example, within "5" and beyond "3" do not set this to "8"; the caller must write it.
            set
            {
                mcs150DrvInterTotal = value;
            }
        }
        /// <seealso cref="Mcs150DrvInterTotal"/>


        public String getMcs150DrvInterTotal()
        {
            return mcs150DrvInterTotal;
        }

        public void setMcs150DrvInterTotal(String value)
        {
            mcs150DrvInterTotal = value;
        }


        /// <summary> mcs150_drv_intra_wthn - 
        /// Business Functions
        /// ______________________________
        /// - Number of  intrastate drivers working with 100 miles of their terminal, based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvIntraWthn
        {
            get
            {
                return mcs150DrvIntraWthn;
            }

            set
            {
                mcs150DrvIntraWthn = value;
            }
        }
        /// <seealso cref="Mcs150DrvIntraWthn"/>


        public String getMcs150DrvIntraWthn()
        {
            return mcs150DrvIntraWthn;
        }

        public void setMcs150DrvIntraWthn(String value)
        {
            mcs150DrvIntraWthn = value;
        }


        /// <summary> mcs150_drv_intra_bynd - 
        /// Business Functions
        /// ______________________________
        /// - Number of  intrastate drivers driving greater than 100 miles from their terminal, based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvIntraBynd
        {
            get
            {
                return mcs150DrvIntraBynd;
            }

            set
            {
                mcs150DrvIntraBynd = value;
            }
        }
        /// <seealso cref="Mcs150DrvIntraBynd"/>


        public String getMcs150DrvIntraBynd()
        {
            return mcs150DrvIntraBynd;
        }

        public void setMcs150DrvIntraBynd(String value)
        {
            mcs150DrvIntraBynd = value;
        }


        /// <summary> mcs150_drv_intra_total - 
        /// Business Functions
        /// ______________________________
        /// - Total number of intrastate drivers based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvIntraTotal
        {
            get
            {
                return mcs150DrvIntraTotal;
            }

            // The intrastate total is also written by callers. It is never computed from the
            // within and beyond fields.
            set
            {
                mcs150DrvIntraTotal = value;
            }
        }
        /// <seealso cref="Mcs150DrvIntraTotal"/>


        public String getMcs150DrvIntraTotal()
        {
            return mcs150DrvIntraTotal;
        }

        public void setMcs150DrvIntraTotal(String value)
        {
            mcs150DrvIntraTotal = value;
        }


        /// <summary> mcs150_drv_atrip_mnth - 
        /// Business Functions
        /// ______________________________
        /// - Average number of trips per driver per month
        /// </summary>
        public string Mcs150DrvAtripMnth
        {
            get
            {
                return mcs150DrvAtripMnth;
            }

            set
            {
                mcs150DrvAtripMnth = value;
            }
        }
        /// <seealso cref="Mcs150DrvAtripMnth"/>


        public String getMcs150DrvAtripMnth()
        {
            return mcs150DrvAtripMnth;
        }

        public void setMcs150DrvAtripMnth(String value)
        {
            mcs150DrvAtripMnth = value;
        }


        /// <summary> mcs150_drv_grand_total - 
        /// Business Functions
        /// ______________________________
        /// - Total number of all drivers based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvGrandTotal
        {
            get
            {
                return mcs150DrvGrandTotal;
            }

            // The grand total is an independent field. It does not follow changes to the
            // interstate or intrastate totals.
            set
            {
                mcs150DrvGrandTotal = value;
            }
        }
        /// <seealso cref="Mcs150DrvGrandTotal"/>


        public String getMcs150DrvGrandTotal()
        {
            return mcs150DrvGrandTotal;
        }

        public void setMcs150DrvGrandTotal(String value)
        {
            mcs150DrvGrandTotal = value;
        }


        /// <summary> mcs150_drv_cdl_total - 
        /// Business Functions 
        /// ______________________________
        /// - Total number of all CDL drivers based at the carrier's principal place of business
        /// </summary>
        public string Mcs150DrvCdlTotal
        {
            get
            {
                return mcs150DrvCdlTotal;
            }

            set
            {
                mcs150DrvCdlTotal = value;
            }
        }
        /// <seealso cref="Mcs150DrvCdlTotal"/>


        public String getMcs150DrvCdlTotal()
        {
            return mcs150DrvCdlTotal;
        }

        public void setMcs150DrvCdlTotal(String value)
        {
            mcs150DrvCdlTotal = value;
        }


        /// <summary> mcs150_review_type - 
        /// Safety Review Information
        /// ______________________________
        /// - Indicates the type of review conducted by the state or title type of review.
        /// </summary>
        public string Mcs150ReviewType
        {
            get
            {
                return mcs150ReviewType;
            }

            set
            {
                mcs150ReviewType = value;
            }
        }
        /// <seealso cref="Mcs150ReviewType"/>


        public String getMcs150ReviewType()
        {
            return mcs150ReviewType;
        }

        public void setMcs150ReviewType(String value)
        {
            mcs150ReviewType = value;
        }


        /// <summary> mcs150_review_doc_no - Indicates the HM safety review document number, if issued.</summary>
        public string Mcs150ReviewDocNo
        {
            get
            {
                return mcs150ReviewDocNo;
            }

            set
            {
                mcs150ReviewDocNo = value;
            }
        }
        /// <seealso cref="Mcs150ReviewDocNo"/>


        public String getMcs150ReviewDocNo()
        {
            return mcs150ReviewDocNo;
        }

        public void setMcs150ReviewDocNo(String value)
        {
            mcs150ReviewDocNo = value;
        }


        /// <summary> mcs150_rec_acc_rate - 
        /// Hazmat Safety Review Information 
        /// ______________________________
        /// - Preventable recordable accident rate per million miles
        /// </summary>
        public string Mcs150RecAccRate
        {
            get
            {
                return mcs150RecAccRate;
            }

            // A per-million-miles rate held as text. For example, 2 accidents over 4,000,000 miles
            // is 0.5, and the string form chosen by the caller is stored as given.
            set
            {
                mcs150RecAccRate = value;
            }
        }
        /// <seealso cref="Mcs150RecAccRate"/>


        public String getMcs150RecAccRate()
        {
            return mcs150RecAccRate;
        }

        public void setMcs150RecAccRate(String value)
        {
            mcs150RecAccRate = value;
        }


        /// <summary> mcs150_prvnt_acc_rate - 
        /// Hazmat Safety Review Information 
        /// ______________________________
        /// - Preventable accident rate
        /// </summary>
        public string Mcs150PrvntAccRate
        {
            get
            {
                return mcs150PrvntAccRate;
            }

            set
            {
                mcs150PrvntAccRate = value;
            }
        }
        /// <seealso cref="Mcs150PrvntAccRate"/>


        public String getMcs150PrvntAccRate()
        {
            return mcs150PrvntAccRate;
        }

        public void setMcs150PrvntAccRate(String value)
        {
            mcs150PrvntAccRate = value;
        }


        /// <summary> mcs150_mlg_clnder_yr - 
        /// Hazmat Safety Review Information 
        /// ______________________________
        /// - Calendar year covered by state review
        /// </summary>
        public string Mcs150MlgClnderYr
        {
            get
            {
                return mcs150MlgClnderYr;
            }

            set
            {
                mcs150MlgClnderYr = value;
            }
        }
        /// <seealso cref="Mcs150MlgClnderYr"/>


        public String getMcs150MlgClnderYr()
        {
            return mcs150MlgClnderYr;
        }

        public void setMcs150MlgClnderYr(String value)
        {
            mcs150MlgClnderYr = value;
        }


        /// <summary> mcs150_review_milage - Hazmat Safety Review Information 
        /// ______________________________
        /// - Number of miles on which driver performance data was based
        /// </summary>
        public string Mcs150ReviewMilage
        {
            get
            {
                return mcs150ReviewMilage;
            }

            set
            {
                mcs150ReviewMilage = value;
            }
        }
        /// <seealso cref="Mcs150ReviewMilage"/>


        public String getMcs150ReviewMilage()
        {
            return mcs150ReviewMilage;
        }

        public void setMcs150ReviewMilage(String value)
        {
            mcs150ReviewMilage = value;
        }


        /// <summary> mcs150_safety_rtype_cd - 
        /// Safety Review Information 
        /// ______________________________
        /// - An indication of the reason for the review
        /// </summary>
        public string Mcs150SafetyRtypeCd
        {
            get
            {
                return mcs150SafetyRtypeCd;
            }

            set
            {
                mcs150SafetyRtypeCd = value;
            }
        }
        /// <seealso cref="Mcs150SafetyRtypeCd"/>


        public String getMcs150SafetyRtypeCd()
        {
            return mcs150SafetyRtypeCd;
        }

        public void setMcs150SafetyRtypeCd(String value)
        {
            mcs150SafetyRtypeCd = value;
        }


        /// <summary> mcs150_mx_nghbor_phys - 
        /// Neighboring/Driver Information Collected Indicators
        /// ______________________________
        /// - Indicator if the carrier provided a list of good neighbors
        /// </summary>
        public string Mcs150MxNghborPhys
        {
            get
            {
                return mcs150MxNghborPhys;
            }

            set
            {
                mcs150MxNghborPhys = value;
            }
        }
        /// <seealso cref="Mcs150MxNghborPhys"/>


        public String getMcs150MxNghborPhys()
        {
            return mcs150MxNghborPhys;
        }

        public void setMcs150MxNghborPhys(String value)
        {
            mcs150MxNghborPhys = value;
        }


        /// <summary> mcs150_mx_nghbor_mail - 
        /// Neighboring/Driver Information Collected Indicators
        /// ______________________________
        /// - Indicator if the carrier provided the mailing address of all the carriers the drivers drove for within past month
        /// </summary>
        public string Mcs150MxNghborMail
        {
            get
            {
                return mcs150MxNghborMail;
            }

            set
            {
                mcs150MxNghborMail = value;
            }
        }
        /// <seealso cref="Mcs150MxNghborMail"/>


        public String getMcs150MxNghborMail()
        {
            return mcs150MxNghborMail;
        }

        public void setMcs150MxNghborMail(String value)
        {
            mcs150MxNghborMail = value;
        }


        /// <summary> mcs150_mcs_ip_step - MCS_IP Steps passed for completion</summary>
        public string Mcs150McsIpStep
        {
            get
            {
                return mcs150McsIpStep;
            }

            set
            {
                mcs150McsIpStep = value;
            }
        }
        /// <seealso cref="Mcs150McsIpStep"/>


        public String getMcs150McsIpStep()
        {
            return mcs150McsIpStep;
        }

        public void setMcs150McsIpStep(String value)
        {
            mcs150McsIpStep = value;
        }


        /// <summary> mcs150_safe_state_score - 
        /// Safety Review Information 
        /// ______________________________
        /// - State review safety score assigned to the carrier.
        /// </summary>
        public string Mcs150SafeStateScore
        {
            get
            {
                return mcs150SafeStateScore;
            }

            set
            {
                mcs150SafeStateScore = value;
            }
        }
        /// <seealso cref="Mcs150SafeStateScore"/>


        public String getMcs150SafeStateScore()
        {
            return mcs150SafeStateScore;
        }

        public void setMcs150SafeStateScore(String value)
        {
            mcs150SafeStateScore = value;
        }


        /// <summary> mcs150_user_id - 
        /// Data Information
        /// -User ID of individual who entered information.
        /// </summary>
        public string Mcs150UserId
        {
            get
            {
                return mcs150UserId;
            }

            set
            {
                mcs150UserId = value;
            }
        }
        /// <seealso cref="Mcs150UserId"/>


        public String getMcs150UserId()
        {
            return mcs150UserId;
        }

        public void setMcs150UserId(String value)
        {
            mcs150UserId = value;
        }


        /// <summary> mcs150_nbrprm_rec - The Commercial Entities permit nbr</summary>
        public string Mcs150PnbrPrmRec
        {
            get
            {
                return mcs150PnbrPrmRec;
            }

            set
            {
                mcs150PnbrPrmRec = value;
            }
        }
        /// <seealso cref="Mcs150PnbrPrmRec"/>


        public String getMcs150PnbrPrmRec()
        {
            return mcs150PnbrPrmRec;
        }

        public void setMcs150PnbrPrmRec(String value)
        {
            mcs150PnbrPrmRec = value;
        }


        /// <summary> mcs150_rcode_add - 
        /// Data Information
        /// -Source Code associated with the addition of the record
        /// -"EDI", "API", "Manual Data Entry" 
        /// </summary>
        public string Mcs150RcodeAdd
        {
            get
            {
                return mcs150RcodeAdd;
            }

            set
            {
                mcs150RcodeAdd = value;
            }
        }
        /// <seealso cref="Mcs150RcodeAdd"/>


        public String getMcs150RcodeAdd()
        {
            return mcs150RcodeAdd;
        }

        public void setMcs150RcodeAdd(String value)
        {
            mcs150RcodeAdd = value;
        }


        /// <summary> mcs150_rcode_change - 
        /// Data Information
        /// -Source Code associated with the modification of the record
        /// -"EDI", "API", "Manual Data Entry" 
        /// </summary>
        public string Mcs150RcodeChange
        {
            get
            {
                return mcs150RcodeChange;
            }

            set
            {
                mcs150RcodeChange = value;
            }
        }
        /// <seealso cref="Mcs150RcodeChange"/>


        public String getMcs150RcodeChange()
        {
            return mcs150RcodeChange;
        }

        public void setMcs150RcodeChange(String value)
        {
            mcs150RcodeChange = value;
        }


        /// <summary> mcs150_rcode_del - 
        /// Data Information
        /// -Source Code associated with the deletion of the record
        /// -"EDI", "API", "Manual Data Entry" 
        /// </summary>
        public string Mcs150RcodeDel
        {
            get
            {
                return mcs150RcodeDel;
            }

            set
            {
                mcs150RcodeDel = value;
            }
        }
        /// <seealso cref="Mcs150RcodeDel"/>


        public String getMcs150RcodeDel()
        {
            return mcs150RcodeDel;
        }

        public void setMcs150RcodeDel(String value)
        {
            mcs150RcodeDel = value;
        }


        /// <summary> mcs150_dt_added - 
        /// Data Information
        /// -Datetime when the record was added
        /// -YYYY-MM-DD hh:mm:ss
        /// </summary>
        public string Mcs150DtAdded
        {
            get
            {
                return mcs150DtAdded;
            }

            // The timestamp is free text in the stated YYYY-MM-DD hh:mm:ss layout. Its ordering as
            // a string only matches time order if every writer keeps that exact layout.
            set
            {
                mcs150DtAdded = value;
            }
        }
        /// <seealso cref="Mcs150DtAdded"/>


        public String getMcs150DtAdded()
        {
            return mcs150DtAdded;
        }

        public void setMcs150DtAdded(String value)
        {
            mcs150DtAdded = value;
        }


        /// <summary> mcs150_dt_lchanged - 
        /// Data Information
        /// -Datetime when the last modification of the record was conducted.
        /// - YYYY-MM-DD hh:mm:ss 
        /// </summary>
        public string Mcs150DtLChanged
        {
            get
            {
                return mcs150DtLChanged;
            }

            set
            {
                mcs150DtLChanged = value;
            }
        }
        /// <seealso cref="Mcs150DtLChanged"/>


        public String getMcs150DtLChanged()
        {
            return mcs150DtLChanged;
        }

        public void setMcs150DtLChanged(String value)
        {
            mcs150DtLChanged = value;
        }


        /// <summary> mcs150_dt_deleted - 
        /// Data Information
        /// -Datetime of the deletion of the affected record.
        /// -YYYY-MM-DD hh:mm:ss
        /// </summary>
        public string Mcs150DtDeleted
        {
            get
            {
                return mcs150DtDeleted;
            }

            // Null or empty here is stored like any other value. Whether that means "not deleted"
            // is up to the reader.
            set
            {
                mcs150DtDeleted = value;
            }
        }
        /// <seealso cref="Mcs150DtDeleted"/>


        public String getMcs150DtDeleted()
        {
            return mcs150DtDeleted;
        }

        public void setMcs150DtDeleted(String value)
        {
            mcs150DtDeleted = value;
        }


        /// <summary> mcs150_total_cars - 
        /// Total Cars
        /// Counts all passenger vehicles whether for hire or not
        /// </summary>
        public string Mcs150TotalCars
        {
            get
            {
                return mcs150TotalCars;
            }

            set
            {
                mcs150TotalCars = value;
            }
        }
        /// <seealso cref="Mcs150TotalCars"/>


        public String getMcs150TotalCars()
        {
            return mcs150TotalCars;
        }

        public void setMcs150TotalCars(String value)
        {
            mcs150TotalCars = value;
        }


        /// <summary> mcs150_s_stat_acc_sval - 
        /// Scores computed from the data reported in the motor carrier safety review worksheet
        ///  _____________________________     
        /// - Carrier accident score
        /// </summary>
        public string Mcs150SStatAccSval
        {
            get
            {
                return mcs150SStatAccSval;
            }

            set
            {
                mcs150SStatAccSval = value;
            }
        }
        /// <seealso cref="Mcs150SStatAccSval"/>


        public String getMcs150SStatAccSval()
        {
            return mcs150SStatAccSval;
        }

        public void setMcs150SStatAccSval(String value)
        {
            mcs150SStatAccSval = value;
        }


        /// <summary> mcs150_s_stat_drv_sval - 
        /// Scores computed from the data reported in the motor carrier safety review worksheet
        ///  _____________________________
        /// - Driver score
        /// </summary>
        public string Mcs150SStatDrvSval
        {
            get
            {
                return mcs150SStatDrvSval;
            }

            set
            {
                mcs150SStatDrvSval = value;
            }
        }
        /// <seealso cref="Mcs150SStatDrvSval"/>


        public String getMcs150SStatDrvSval()
        {
            return mcs150SStatDrvSval;
        }

        public void setMcs150SStatDrvSval(String value)
        {
            mcs150SStatDrvSval = value;
        }


        /// <summary> mcs150_s_stat_veh_sval - 
        /// Scores computed from the data reported in the motor carrier safety review worksheet
        ///  _____________________________
        /// - Vehicle score
        /// </summary>
        public string Mcs150SStatVehSval
        {
            get
            {
                return mcs150SStatVehSval;
            }

            set
            {
                mcs150SStatVehSval = value;
            }
        }
        /// <seealso cref="Mcs150SStatVehSval"/>


        public String getMcs150SStatVehSval()
        {
            return mcs150SStatVehSval;
        }

        public void setMcs150SStatVehSval(String value)
        {
            mcs150SStatVehSval = value;
        }


        /// <summary> mcs150_s_stat_mgt_sval - 
        /// Scores computed from the data reported in the motor carrier safety review worksheet
        ///  _____________________________
        /// - Management score
        /// </summary>
        public string Mcs150SStatMgtSval
        {
            get
            {
                return mcs150SStatMgtSval;
            }

            set
            {
                mcs150SStatMgtSval = value;
            }
        }
        /// <seealso cref="Mcs150SStatMgtSval"/>


        public String getMcs150SStatMgtSval()
        {
            return mcs150SStatMgtSval;
        }

        public void setMcs150SStatMgtSval(String value)
        {
            mcs150SStatMgtSval = value;
        }


        /// <summary> mcs150_s_stat_cat - 
        /// Scores computed from the data reported in the motor carrier safety review worksheet
        ///  _____________________________
        /// - Rating for 1 accident per 6 units of accident /miles traveled
        /// </summary>
        public string Mcs150SStatCat
        {
            get
            {
                return mcs150SStatCat;
            }

            set
            {
                mcs150SStatCat = value;
            }
        }
        /// <seealso cref="Mcs150SStatCat"/>


        public String getMcs150SStatCat()
        {
            return mcs150SStatCat;
        }

        public void setMcs150SStatCat(String value)
        {
            mcs150SStatCat = value;
        }


        /// <summary> mcs150_user_id2 - 
        /// Data Information
        /// -Second User ID of individual who entered information
        /// - Name must be > Length 3 and Length 52
        /// </summary>
        public string Mcs150UserId2
        {
            get
            {
                return mcs150UserId2;
            }

            // The length limits in the summary are not checked by this setter, so callers must
            // keep them.
            set
            {
                mcs150UserId2 = value;
            }
        }
        /// <seealso cref="Mcs150UserId2"/>


        public String getMcs150UserId2()
        {
            return mcs150UserId2;
        }

        public void setMcs150UserId2(String value)
        {
            mcs150UserId2 = value;
        }


        /// <summary> mcs150_version - 
        /// Data Information
        /// -The Record Version of the Row
        /// </summary>
        public string Mcs150Version
        {
            get
            {
                return mcs150Version;
            }

            // The row version is stored as given. Any comparison of versions must be done by
            // callers, and the text form must match between them.
            set
            {
                mcs150Version = value;
            }
        }
        /// <seealso cref="Mcs150Version"/>


        public String getMcs150Version()
        {
            return mcs150Version;
        }

        public void setMcs150Version(String value)
        {
            mcs150Version = value;
        }


        /// <summary> mcs150_add_user_id - 
        /// Data Information
        /// -Foreign Key User ID associated w/ the Addition of the Record
        /// - UserId must be equal to 5 Characters exactally
        /// </summary>
        public string Mcs150AddUserId
        {
            get
            {
                return mcs150AddUserId;
            }

            // The five-character rule is not checked here, and a shorter or longer id is stored
            // unchanged.
            set
            {
                mcs150AddUserId = value;
            }
        }
        /// <seealso cref="Mcs150AddUserId"/>


        public String getMcs150AddUserId()
        {
            return mcs150AddUserId;
        }

        public void setMcs150AddUserId(String value)
        {
            mcs150AddUserId = value;
        }


        /// <summary> mcs150_del_user_id - 
        /// Data Information
        /// -Foreign Key User ID associated w/ the Deletion of the Record
        /// - UserId must be equal to 5 Characters exactally
        /// </summary>
        public string Mcs150DelUserId
        {
            get
            {
                return mcs150DelUserId;
            }

            // The five-character rule is not checked here either. Callers must supply an exact
            // five-character id.
            set
            {
                mcs150DelUserId = value;
            }
        }
        /// <seealso cref="Mcs150DelUserId"/>


        public String getMcs150DelUserId()
        {
            return mcs150DelUserId;
        }

        public void setMcs150DelUserId(String value)
        {
            mcs150DelUserId = value;
        }


        /// <summary> mcs150_docket_prefix - 
        /// Data Information 
        /// - The Docket Prefix Associated with the Current Record
        /// </summary>
        public string Mcs150DocketPrefix
        {
            get
            {
                return mcs150DocketPrefix;
            }

            set
            {
                mcs150DocketPrefix = value;
            }
        }
        /// <seealso cref="Mcs150DocketPrefix"/>


        public String getMcs150DocketPrefix()
        {
            return mcs150DocketPrefix;
        }

        public void setMcs150DocketPrefix(String value)
        {
            mcs150DocketPrefix = value;
        }


        /// <summary> mcs150_rec_upd_flag - Does the DTO need to be stored to MCS150/Process Recalc?</summary>
        public string Mcs150RecUpdFlag
        {
            get
            {
                return mcs150RecUpdFlag;
            }

            // Holds the flag that decides whether the record is stored and recalculated. Whatever
            // string is written is the one later read back.
            set
            {
                mcs150RecUpdFlag = value;
            }
        }
        /// <seealso cref="Mcs150RecUpdFlag"/>


        public String getMcs150RecUpdFlag()
        {
            return mcs150RecUpdFlag;
        }

        public void setMcs150RecUpdFlag(String value)
        {
            mcs150RecUpdFlag = value;
        }


        /// <summary> mcs150_email_addr - Used when setting up 
        /// a new company to send them an email
        /// </summary>
        public string Mcs150EmailAddr
        {
            get
            {
                return mcs150EmailAddr;
            }

            set
            {
                mcs150EmailAddr = value;
            }
        }
        /// <seealso cref="Mcs150EmailAddr"/>


        public String getMcs150EmailAddr()
        {
            return mcs150EmailAddr;
        }

        public void setMcs150EmailAddr(String value)
        {
            mcs150EmailAddr = value;
        }


        /// <summary> mcs150_hazmat_ind - Hazmat indicator: Y or N</summary>
        public string Mcs150HazmatInd
        {
            get
            {
                return mcs150HazmatInd;
            }

            // Stored as the given string. Case and null are not normalised.
            set
            {
                mcs150HazmatInd = value;
            }
        }
        /// <seealso cref="Mcs150HazmatInd"/>


        public String getMcs150HazmatInd()
        {
            return mcs150HazmatInd;
        }

        public void setMcs150HazmatInd(String value)
        {
            mcs150HazmatInd = value;
        }


        /// <summary> mcs150_s_state_run_ind - Had an state site run flag been set</summary>
        public string Mcs150SStateRunInd
        {
            get
            {
                return mcs150SStateRunInd;
            }

            // Written through the property setter; the flag value is stored unchanged.
            set
            {
                mcs150SStateRunInd = value;
            }
        }
        /// <seealso cref="Mcs150SStateRunInd"/>


        public String getMcs150SStateRunInd()
        {
            return mcs150SStateRunInd;
        }

    }
}
