/*
 * Holds one user's profile as a serializable object with settable properties and two read-only
 * list properties. The constructor creates the Cans and CanFleetList lists and a four-element
 * Application array, so these start empty or all false rather than null. Other strings start null
 * except AppApproch and Status, and the ints start at zero.
 */
using System;
using System.Collections.Generic;

namespace PermitGenUtil.login
{
    [Serializable]
    public class ProfileItem
    {
        public ProfileItem()
        {
            // Four entries, all false until set; replacing the array through the Application
            // setter can change that count.
            _Application = new bool[4];
            _Cans = new List<int>();
            _CanFleetList = new List<string>();
        }
        List<int> _Cans;
        List<string> _CanFleetList;
        int _SelfCan;
        int _LastCan;
        string _LastCanFleet;
        string _UserName;
        bool[] _Application;
        bool _ADACompliant;
        string _Email;
        int _P1;
        int _P2;
        int _P3;
        int _Ext;
        int _F1;
        int _F2;
        int _F3;
        string _OfficeLoc;
        string _Street1;
        string _Street2;
        string _Juris;
        string _Zip;
        string _City;
        string _Printer;
        int _FleetNumber;
        string theme;
        /// <summary>
        /// These two start as empty strings, so they read as empty, not null, before being set;
        /// theme has no initializer and stays null.
        /// </summary>
        string appApproch = "";
        string status = "";

        public string Theme
        {
            get { return theme; }
            set { theme = value; }
        }

        public string AppApproch
        { 
            get { return appApproch; }
            set { appApproch = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// LoginAttemptCount only stores this int; nothing here increments or caps it.
        /// </summary>
        int loginAttemptCount;

        public int LoginAttemptCount
        {
            get { return loginAttemptCount; }
            set { loginAttemptCount = value; }
        }  

        /// <summary>
        /// Cans has no setter, so callers change the list through Add, Remove and the like on the
        /// instance the constructor made; the reference itself never changes here.
        /// </summary>
        public List<int> Cans
        {
            get { return _Cans; }
        }

        /// <summary>
        /// Like Cans, fixed to the constructor's list; nothing keeps its entries in step with Cans.
        /// </summary>
        public List<string> CanFleetList
        {
            get { return _CanFleetList; }
        }

        /// <summary>
        /// SelfCan and LastCan are plain ints starting at zero, independent of the Cans list;
        /// nothing checks that either appears in it.
        /// </summary>
        public int SelfCan
        {
            get { return _SelfCan; }
            set { _SelfCan = value; }
        }

        public int LastCan
        {
            get { return _LastCan; }
            set { _LastCan = value; }
        }

        /// <summary>
        /// A string, unlike LastCan, and not checked against CanFleetList.
        /// </summary>
        public string LastCanFleet
        {
            get { return _LastCanFleet; }
            set { _LastCanFleet = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public bool[] Application
        {
            get { return _Application; }
            set { _Application = value; }
        }

        public bool ADACompliant
        {
            get { return _ADACompliant; }
            set { _ADACompliant = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public int P1
        {
            get { return _P1; }
            set { _P1 = value; }
        }

        public int P2
        {
            get { return _P2; }
            set { _P2 = value; }
        }

        public int P3
        {
            get { return _P3; }
            set { _P3 = value; }
        }

        public int Ext
        {
            get { return _Ext; }
            set { _Ext = value; }
        }
        
        public int F1
        {
            get { return _F1; }
            set { _F1 = value; }
        }

        public int F2
        {
            get { return _F2; }
            set { _F2 = value; }
        }

        public int F3
        {
            get { return _F3; }
            set { _F3 = value; }
        }

        
        public string OfficeLoc
        {
            get { return _OfficeLoc; }
            set { _OfficeLoc = value; }
        }

        public string Street1
        {
            get { return _Street1; }
            set { _Street1 = value; }
        }

        public string Street2
        {
            get { return _Street2; }
            set { _Street2 = value; }
        }

        public string Juris
        {
            get { return _Juris; }
            set { _Juris = value; }
        }
        
        public string Zip
        {
            get { return _Zip; }
            set { _Zip = value; }
        }
        
        public string City
        {
            get { return _City;}
            set { _City = value;}
        }

        public string Printer
        {
            get { return _Printer; }
            set { _Printer = value; }
        }

        /// <summary>
        /// Starts at zero and is not tied to CanFleetList or LastCanFleet by anything here.
        /// </summary>
        public int FleetNumber
        {
            get { return _FleetNumber; }
            set { _FleetNumber = value; }
        }
    }
}
