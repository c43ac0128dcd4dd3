/*
 * Keeps many per-user values in an ASP.NET Core ISession as typed properties, each stored under a
 * key made from the "MCS" prefix and the property's own name. Each setter writes through
 * SetToSession and, once ToSessionContext has built its cached SessionContext, copies the same
 * value into that object too. The stored properties' getters read only from the session through
 * GetFromSession. ToSessionContext fills the cached SessionContext from the session and returns
 * it, and FromSessionContextVO pushes a SessionContext's values back in through the setters. Error
 * data goes through a separate AppErrorSessionContext built over the same session, and
 * cleanForNewModule removes a fixed list of prefixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Routing;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using System.Dynamic;
using Microsoft.AspNetCore.Http.Extensions;

namespace Utility.Core.Util
{
    /// <summary>
    /// Holds no property values in fields of its own. The ISession is the store, and the only
    /// instance state is the session, the error wrapper and the optional cached snapshot, so two
    /// wrappers built over the same session see each other's writes.
    /// </summary>
    public class WebSessionContext
    {
        /// <summary>
        /// Used in two places: keyFormat builds every stored key from it, and cleanForNewModule
        /// uses it with StartsWith to pick session keys. Changing it moves all stored values to new
        /// keys, and values written under the old prefix are no longer found.
        /// </summary>
        private const string keyPrefix = "MCS";
        /// <summary>
        /// Worked example: the Token property is read and written under "MCS:Token", and
        /// FleetNumber under "MCS:FleetNumber". The colon separates the prefix from the name, which
        /// is why cleanForNewModule adds ":" when it rebuilds a key.
        /// </summary>
        private const string keyFormat = keyPrefix + ":{0}";
        /// <summary>
        /// Set once in the constructor and never replaced; every stored property reads and writes
        /// through it. Neither the constructor nor the helpers check it for null.
        /// </summary>
        private ISession _Session;
        /// <summary>
        /// Built in the constructor over the same session and handed out unchanged by AppErrors.
        /// ToSessionContext reads from it through Get, and FromSessionContextVO writes into it
        /// through Set.
        /// </summary>
        private AppErrorSessionContext _AppErrorSessionContext;

        /// <summary>
        /// Receives the getter's own method name from reflection, for example "get_Token".
        /// Stripping "get_" leaves "Token", which is formatted into "MCS:Token", so a property's
        /// getter and setter meet on the same key. T is chosen by each getter to match what its
        /// setter stores, for example Int16 for FleetNumber and DateTime for BusinessDate.
        /// </summary>
        private T GetFromSession<T>(string key)
        {
            // string.Replace removes every occurrence of "get_", not only a leading one, and
            // compares ordinally. A property whose name held "get_" anywhere would therefore read
            // from a shortened key.
            key = key.Replace("get_","");
            return _Session.Get<T>(string.Format(keyFormat, key));
        }

        /// <summary>
        /// Mirrors GetFromSession: "set_Token" becomes "Token" and then "MCS:Token". Both helpers
        /// have to strip their own accessor prefix the same way, or a property would write to one
        /// key and read from another.
        /// </summary>
        private void SetToSession<T>(string key, T value)
        {
            key = key.Replace("set_", "");
            _Session.Set<T>(string.Format(keyFormat, key), value);
        }

        /// <summary>
        /// Cached snapshot, null until ToSessionContext first runs. Only ToSessionContext assigns
        /// it, so once built it lives as long as this wrapper. From then on every setter also
        /// copies its value into it, which keeps the returned object in step with later writes made
        /// through this class.
        /// </summary>
        SessionContext sessionContext = null;

        /// <summary>
        /// Takes the session for the current request and builds the error wrapper over it, passing
        /// "MCSError" as that wrapper's second argument. No property value is read or written here,
        /// and the snapshot stays null.
        /// </summary>
        public WebSessionContext(ISession session)
        {
            this._Session = session;
            this._AppErrorSessionContext = new AppErrorSessionContext(this._Session, "MCSError");
        }


        /// <summary>
        /// Sets the pattern every stored property below follows. The setter writes the value to the
        /// session first and then, only if a snapshot exists, copies it into the snapshot; if the
        /// session write throws, the snapshot is left unchanged. The getter reads a DateTime back
        /// from "MCS:CashDrawerDtByUserNLoc".
        /// </summary>
        public DateTime CashDrawerDtByUserNLoc
        {
            set
            {
                // GetCurrentMethod runs inside the accessor, so the key comes from the property's
                // own compiled name, here "set_CashDrawerDtByUserNLoc". Renaming a property
                // therefore renames its key, and values already stored under the old name are no
                // longer read. The reflection call is repeated on every access.
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                // Before ToSessionContext has been called the value exists only in the session.
                // After that call it is also placed on the shared SessionContext object.
                if (sessionContext != null)
                {
                    sessionContext.CashDrawerDtByUserNLoc = value;
                }
            }
            // Reads the session only, never the snapshot. A value assigned directly onto the
            // object returned by ToSessionContext is not seen here until FromSessionContextVO
            // writes it back through the setter.
            get { return GetFromSession<DateTime>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Worked example of key stripping: the setter's name is "set_SetWindowNameAfterLogin", and
        /// the ordinal Replace removes only that lowercase "set_". The key stays
        /// "MCS:SetWindowNameAfterLogin", the same key the getter reaches from
        /// "get_SetWindowNameAfterLogin".
        /// </summary>
        public bool SetWindowNameAfterLogin
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SetWindowNameAfterLogin = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Keys follow the property's casing exactly, so this one is "MCS:isIrpNewAccountAssigned",
        /// with a lowercase first letter. This is the first of four parallel booleans, each with
        /// its own key; setting one leaves the other three as they are.
        /// </summary>
        public bool isIrpNewAccountAssigned
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.isIrpNewAccountAssigned = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Stored under "MCS:isIftaNewAccountAssigned", with no link to the other three new-account
        /// flags. ToSessionContext and FromSessionContextVO copy each of them on its own line.
        /// </summary>
        public bool isIftaNewAccountAssigned
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.isIftaNewAccountAssigned = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }


        /// <summary>
        /// Read back as bool from "MCS:isFtaxNewAccountAssigned"; the snapshot copy is updated only
        /// once ToSessionContext has run.
        /// </summary>
        public bool isFtaxNewAccountAssigned
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.isFtaxNewAccountAssigned = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// The last of the four new-account flags, stored under "MCS:isPermitNewAccountAssigned".
        /// </summary>
        public bool isPermitNewAccountAssigned
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.isPermitNewAccountAssigned = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }


        /// <summary>
        /// Stored as a string under its own key. This class does no conversion between this value
        /// and the DateTime held by BusinessDate, so the two can differ.
        /// </summary>
        public string SidebarMenuBusinessDate
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SidebarMenuBusinessDate = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }


        /// <summary>
        /// A boolean under "MCS:IsPostPaymentFromDashBoard". It is separate from
        /// IsFromPostPaymentSearch, which keeps its own key and is not changed when this one is
        /// set.
        /// </summary>
        public bool IsPostPaymentFromDashBoard
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsPostPaymentFromDashBoard = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }


        /// <summary>
        /// A string under "MCS:SuppType". It is independent of SupplementDesc, SupplementStatus and
        /// SuppStatusDescription, which each have their own keys.
        /// </summary>
        public string SuppType
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SuppType = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// DefaultTabId and NextTabId are two independent strings. Writing one does not touch the
        /// other, and neither is checked against TabArray.
        /// </summary>
        public string DefaultTabId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.DefaultTabId = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        public string NextTabId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.NextTabId = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// A boolean under "MCS:IsSideBarCollapsed", copied to the snapshot like the other stored
        /// properties.
        /// </summary>
        public bool IsSideBarCollapsed
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsSideBarCollapsed = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// A string under "MCS:ActiveSideMenu"; no value is checked or normalised before it is
        /// stored.
        /// </summary>
        public string ActiveSideMenu
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ActiveSideMenu = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Stored as a string under "MCS:Token". The related tokenValidfromTime and
        /// tokenValidToTime are also plain strings, and this class neither parses them nor compares
        /// them with this value.
        /// </summary>
        public string Token
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Token = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// A string under "MCS:CurrentData". It is separate from CurrentData2, which has its own
        /// key and is typed object here.
        /// </summary>
        public string CurrentData
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CurrentData = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Typed object in this class, unlike the other CurrentData property. The snapshot side is
        /// handled as a string: the setter casts, and ToSessionContext uses "as string".
        /// </summary>
        public object CurrentData2
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    // The direct cast requires the value to be a string or null once a snapshot
                    // exists. Any other object throws InvalidCastException after the session write
                    // has already been made, so the session and the snapshot then disagree.
                    sessionContext.CurrentData2 = (string)value;
                }
            }
            // Reads with T = object, so the runtime type returned depends on how the session
            // extension stores and restores values. ToSessionContext therefore uses "as string",
            // which turns a non-string result into null instead of throwing.
            get { return GetFromSession<object>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        public string CurrentAction
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CurrentAction = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// An Int32 under "MCS:ReturnYear", read back with GetFromSession&lt;int&gt;. Int32 and int
        /// are the same type, so the stored and requested types match.
        /// </summary>
        public Int32 ReturnYear
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ReturnYear = value;
                }
            }
            get { return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// An Int32 under "MCS:QtrNo". No range is enforced here, so any int value is stored as
        /// given.
        /// </summary>
        public Int32 QtrNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.QtrNo = value;
                }
            }
            get { return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// A string under "MCS:FuelType"; the value is not validated before it is stored.
        /// </summary>
        public string FuelType
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.FuelType = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// The key is "MCS:IsAync", spelled as the property is named. Any other code that reads the
        /// session directly has to use this same spelling.
        /// </summary>
        public bool IsAync
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsAync = value;
                }
            }
            get { return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// The same bool[] reference is passed to the session write and, when a snapshot exists, to
        /// the snapshot. The snapshot therefore holds the caller's array object itself rather than
        /// a new array made here.
        /// </summary>
        public bool[] TabArray
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.TabArray = value;
                }
            }
            get { return GetFromSession<bool[]>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// An Int32 under "MCS:AmendNbr", copied across by both conversion methods.
        /// </summary>
        public Int32 AmendNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AmendNbr = value;
                }
            }
            get { return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Stored and read as Int16, so callers holding an int must narrow it first, and values
        /// above 32767 do not fit. The getter asks for Int16 to match what the setter stored.
        /// </summary>
        public Int16 RenewalYr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RenewalYr = value;
                }
            }
            get { return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }
        /// <summary>
        /// FromProgram and ToProgram are two separate string keys. This class keeps no link between
        /// them, so setting one leaves the other as it was.
        /// </summary>
        public string FromProgram
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.FromProgram = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// A string under "MCS:MainFrameUserId", separate from the base-type UserId property
        /// further down.
        /// </summary>
        public string MainFrameUserId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.MainFrameUserId = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// An int under "MCS:CorUid". Its getter is written out in block form, but it does the same
        /// single session read as the one-line getters.
        /// </summary>
        public int CorUid
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CorUid = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:AccountName", separate from RegistrantName, DbaName, Name1 and
        /// Name2, which each have their own keys.
        /// </summary>
        public string AccountName
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AccountName = value;
                }
            }
            get { return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name); }
        }

        /// <summary>
        /// Stored under "MCS:Can". cleanForNewModule lists "can", which it turns into "MCS:can";
        /// the two strings differ in the case of one letter and match only where the session
        /// compares keys without regard to case.
        /// </summary>
        public int Can
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Can = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:AccountNumber". OldAccountNumber, further down, is a separate key that
        /// this setter does not change.
        /// </summary>
        public int AccountNumber
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AccountNumber = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// FleetExpCcYy, FleetExpMm and FleetNumber form a trio of Int16 values under their own
        /// keys. The Old and Ext trios further down have separate keys, so writing one trio never
        /// changes another.
        /// </summary>
        public Int16 FleetExpCcYy
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.FleetExpCcYy = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An Int16 under "MCS:FleetExpMm". No month range is checked here, so 0 or 13 is stored as
        /// given.
        /// </summary>
        public Int16 FleetExpMm
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.FleetExpMm = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An Int16 under "MCS:FleetNumber", read back as Int16.
        /// </summary>
        public Int16 FleetNumber
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.FleetNumber = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:IrpFunction", independent of PermitFunction, which has its own key.
        /// </summary>
        public string IrpFunction
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IrpFunction = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:RegistrantName", copied on its own line by both conversion methods.
        /// </summary>
        public string RegistrantName
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RegistrantName = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stored under "MCS:SessionNbr". cleanForNewModule names "sessionNbr", which differs from
        /// this key in the case of its first letter.
        /// </summary>
        public int SessionNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SessionNbr = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// SupplementDesc and SupplementDescHeader are stored under separate keys, so updating the
        /// description leaves the header as it was.
        /// </summary>
        public string SupplementDesc
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SupplementDesc = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string SupplementDescHeader
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SupplementDescHeader = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:SupplementStatus". SuppStatusDescription has its own key and is not
        /// derived from this value here.
        /// </summary>
        public string SupplementStatus
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SupplementStatus = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The other half of the FromProgram and ToProgram pair, stored under "MCS:ToProgram".
        /// </summary>
        public string ToProgram
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ToProgram = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The key uses the property's spelling, "MCS:TransectionId", because it comes straight
        /// from the accessor name.
        /// </summary>
        public int TransectionId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.TransectionId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An Int16 under "MCS:SupplementNbr". OldSupplementNbr keeps a separate value that this
        /// setter does not change.
        /// </summary>
        public Int16 SupplementNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SupplementNbr = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Stored as a string, not a bool, under "MCS:HaveToForward"; any text is kept as given.
        /// </summary>
        public string HaveToForward
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.HaveToForward = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A single int under "MCS:Invoicenumber". The list-valued InvoiceNbrs is a different key,
        /// and neither is derived from the other here.
        /// </summary>
        public int Invoicenumber
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Invoicenumber = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// An int under "MCS:Tin", copied by both conversion methods like the other stored ints.
        /// </summary>
        public int Tin
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Tin = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OldFleetExpCcYy, OldFleetExpMm and OldFleetNumber hold a second trio of Int16 values
        /// alongside the current fleet trio. Writing the current trio does not copy anything into
        /// them.
        /// </summary>
        public Int16 OldFleetExpCcYy
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldFleetExpCcYy = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public Int16 OldFleetExpMm
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldFleetExpMm = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:VehSupp", not tied to SupplementNbr or the supplement string
        /// properties.
        /// </summary>
        public string VehSupp
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.VehSupp = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public Int16 OldFleetNumber
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldFleetNumber = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An Int16 under "MCS:OldSupplementNbr", read back with the same type.
        /// </summary>
        public Int16 OldSupplementNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldSupplementNbr = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// OldVehId and OldVinId are separate strings. VinNo further down is a third, independent
        /// key.
        /// </summary>
        public string OldVehId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldVehId = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string OldVinId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldVinId = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:OperationLevel"; it is not checked against RoleId or Role.
        /// </summary>
        public string OperationLevel
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OperationLevel = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// RoleId is an int and RoleDesc a string under separate keys. The base-type Role property
        /// further down is a third, unrelated key.
        /// </summary>
        public int RoleId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RoleId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string RoleDesc
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RoleDesc = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A boolean under "MCS:IsFromPhoenixClient", read back as bool.
        /// </summary>
        public bool IsFromPhoenixClient
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsFromPhoenixClient = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:OfficeId", separate from LocId and PermitIssueLocation.
        /// </summary>
        public string OfficeId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OfficeId = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:PermitType"; PermitCategory and PermitStatus have their own keys.
        /// </summary>
        public string PermitType
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitType = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// A string under "MCS:UserType", separate from the base-type ApplicationType and Role.
        /// </summary>
        public string UserType
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.UserType = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// UserLanguagePref and UserCulture are independent strings. Setting one does not update
        /// the other.
        /// </summary>
        public string UserLanguagePref
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.UserLanguagePref = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string UserCulture
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.UserCulture = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stored under "MCS:CartId"; cleanForNewModule names "cartId", which differs in the case
        /// of its first letter.
        /// </summary>
        public int CartId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CartId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:SuppStatusDescription", not computed from SupplementStatus here.
        /// </summary>
        public string SuppStatusDescription
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SuppStatusDescription = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:LocId", kept as given.
        /// </summary>
        public string LocId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LocId = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A DateTime under "MCS:AuditEndDate", read back with T = DateTime to match the setter.
        /// </summary>
        public DateTime AuditEndDate
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AuditEndDate = value;
                }
            }
            get
            {
                return GetFromSession<DateTime>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:PermitAccountNo", separate from AccountNumber.
        /// </summary>
        public int PermitAccountNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitAccountNo = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An Int16 under "MCS:PermitCcYy". CopyFrmPermitYear uses short, the same type, under its
        /// own key.
        /// </summary>
        public Int16 PermitCcYy
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitCcYy = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:PermitNo", whereas PermitSeqNbr and PermitSupSeqNo are ints under
        /// their own keys.
        /// </summary>
        public string PermitNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitNo = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:PermitSupSeqNo". OldPermitSupSeqNo and CopyFrmPermitSupSeqNbr are
        /// separate keys.
        /// </summary>
        public int PermitSupSeqNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitSupSeqNo = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:PermitCd". CopyFrmPermitCd holds a separate value.
        /// </summary>
        public string PermitCd
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitCd = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:PermitSeqNbr", copied by both conversion methods.
        /// </summary>
        public int PermitSeqNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitSeqNbr = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:UsdotNo", with no range check before it is stored.
        /// </summary>
        public int UsdotNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.UsdotNo = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A DateTime under "MCS:BusinessDate", kept apart from the string SidebarMenuBusinessDate.
        /// </summary>
        public DateTime BusinessDate
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.BusinessDate = value;
                }
            }
            get
            {
                return GetFromSession<DateTime>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A DateTime under "MCS:SubmitDate", read back as DateTime.
        /// </summary>
        public DateTime SubmitDate
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SubmitDate = value;
                }
            }
            get
            {
                return GetFromSession<DateTime>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:SupComment", separate from the supplement description keys.
        /// </summary>
        public string SupComment
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SupComment = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:IrpMessage"; it has no link to the error wrapper exposed by
        /// AppErrors.
        /// </summary>
        public string IrpMessage
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IrpMessage = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// ReportTitle and ReportPath are separate strings, and the list-valued Reports is a third
        /// key.
        /// </summary>
        public string ReportTitle
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ReportTitle = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// ExtFleetNumber, ExtFleetExpCcYy and ExtFleetExpMm form a third Int16 trio alongside the
        /// current and Old fleet values, each under its own key.
        /// </summary>
        public Int16 ExtFleetNumber
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ExtFleetNumber = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public Int16 ExtFleetExpCcYy
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ExtFleetExpCcYy = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public Int16 ExtFleetExpMm
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ExtFleetExpMm = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A boolean under "MCS:ValidateRenewedOrAddedVeh", copied like the other flags.
        /// </summary>
        public bool ValidateRenewedOrAddedVeh
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ValidateRenewedOrAddedVeh = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Kept as a string under "MCS:tokenValidfromTime", with a lowercase first letter taken
        /// from the property name; it is not parsed as a time here.
        /// </summary>
        public string tokenValidfromTime
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.tokenValidfromTime = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:tokenValidToTime", unrelated in code to the Token value.
        /// </summary>
        public string tokenValidToTime
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.tokenValidToTime = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:ModuleName". cleanForNewModule does not read or change it.
        /// </summary>
        public string ModuleName
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ModuleName = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:ReturnPath", kept as given.
        /// </summary>
        public string ReturnPath
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ReturnPath = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// UserThemePref and Theme are separate strings, so setting one does not change the other.
        /// </summary>
        public string UserThemePref
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.UserThemePref = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The same List&lt;int&gt; reference goes to the session write and to the snapshot. The
        /// snapshot therefore holds the caller's list object itself rather than a new list made
        /// here.
        /// </summary>
        public List<int> InvoiceNbrs
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.InvoiceNbrs = value;
                }
            }
            get
            {
                return GetFromSession<List<int>>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// VehRequestedForCredAssign, VehWithCredAssignSuccessfull and VehWithPrintCredential are
        /// three independent counters read back as Int32. No relation between them, such as one not
        /// exceeding another, is enforced here.
        /// </summary>
        public int VehRequestedForCredAssign
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.VehRequestedForCredAssign = value;
                }
            }
            get
            {
                return GetFromSession<Int32>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public int VehWithCredAssignSuccessfull
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.VehWithCredAssignSuccessfull = value;
                }
            }
            get
            {
                return GetFromSession<Int32>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public int VehWithPrintCredential
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.VehWithPrintCredential = value;
                }
            }
            get
            {
                return GetFromSession<Int32>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string-to-string dictionary under "MCS:DocumentNameArray". It is the only stored
        /// property whose getter substitutes a default.
        /// </summary>
        public Dictionary<string, string> DocumentNameArray
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.DocumentNameArray = value;
                }
            }
            get
            {
                // When the read yields null, a new empty dictionary is returned instead. That
                // dictionary is not written to the session, so adding entries to it stores nothing
                // until it is assigned back through the setter, and ToSessionContext passes an
                // empty dictionary rather than null when nothing is stored.
                return GetFromSession<Dictionary<string, string>>(System.Reflection.MethodBase.GetCurrentMethod().Name) ?? new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// A string under "MCS:DisplayPageInCredential", kept as given.
        /// </summary>
        public string DisplayPageInCredential
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.DisplayPageInCredential = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string ReportPath
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ReportPath = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:MailingMethodF", spelled with the trailing F taken from the property
        /// name.
        /// </summary>
        public string MailingMethodF
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.MailingMethodF = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// IsTrailerFleet, IsIntrastateFleet and the string FleetType are stored independently.
        /// Setting FleetType does not update the two flags.
        /// </summary>
        public bool IsTrailerFleet
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsTrailerFleet = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool IsIntrastateFleet
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsIntrastateFleet = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string FleetType
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.FleetType = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:UserPass", handled in exactly the same way as the other string
        /// properties.
        /// </summary>
        public string UserPass
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.UserPass = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string PermitCategory
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitCategory = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// QueueId and AssignId are independent ints, while QueueStatus is a string under its own
        /// key.
        /// </summary>
        public int QueueId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.QueueId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public int AssignId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AssignId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string PermitStatus
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitStatus = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:Action", separate from CurrentAction.
        /// </summary>
        public string Action
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Action = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string QueueStatus
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.QueueStatus = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Stored as a string rather than a bool under "MCS:IsFromApproval"; any text is accepted.
        /// </summary>
        public string IsFromApproval
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsFromApproval = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A boolean under "MCS:AutomatedRoutingFlag", copied by both conversion methods.
        /// </summary>
        public bool AutomatedRoutingFlag
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AutomatedRoutingFlag = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public int OldPermitSupSeqNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldPermitSupSeqNo = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// ApplNbr and OriginalApplicationNbr are two separate ints. Setting one does not change
        /// the other.
        /// </summary>
        public int ApplNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ApplNbr = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public int OriginalApplicationNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OriginalApplicationNbr = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stored as a string under "MCS:IsDirectPayment", not as a bool.
        /// </summary>
        public string IsDirectPayment
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsDirectPayment = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string VinNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.VinNo = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Unlike DocumentNameArray, the getter has no ?? fallback, so whatever the read yields,
        /// null included, is returned as is and copied into the snapshot by ToSessionContext.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> DocumentNameMultiple
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.DocumentNameMultiple = value;
                }
            }
            get
            {
                return GetFromSession<Dictionary<string, Dictionary<string, string>>>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:CurrentScreen"; no range is enforced.
        /// </summary>
        public int CurrentScreen
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CurrentScreen = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Despite the plural name, a single int is stored under "MCS:WebPayIds".
        /// </summary>
        public int WebPayIds
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.WebPayIds = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// An Int16 under "MCS:PermitMm". CopyFrmPermitMm is a separate short.
        /// </summary>
        public Int16 PermitMm
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitMm = value;
                }
            }
            get
            {
                return GetFromSession<Int16>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A boolean under "MCS:IsPermitDynamicMenuBind", copied like the other flags.
        /// </summary>
        public bool IsPermitDynamicMenuBind
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsPermitDynamicMenuBind = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Name1 and Name2 are two independent strings under "MCS:Name1" and "MCS:Name2".
        /// </summary>
        public string Name1
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Name1 = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string Name2
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Name2 = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public int SampleId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SampleId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string DbaName
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.DbaName = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The same List&lt;string&gt; reference is passed to the session write and to the
        /// snapshot. RemainingQuarters further down works in the same way.
        /// </summary>
        public List<string> Reports
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Reports = value;
                }
            }
            get
            {
                return GetFromSession<List<string>>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:SrvcProviderCan", separate from the Can key.
        /// </summary>
        public int SrvcProviderCan
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SrvcProviderCan = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// The LNPS group holds six strings, including the amount in LNPSTotalAmount, which is
        /// stored as text rather than as a number, each under its own key.
        /// </summary>
        public string LNPSPayRefId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LNPSPayRefId = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string LNPSBUCode
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LNPSBUCode = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string LNPSCarrierName
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LNPSCarrierName = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string LNPSTotalAmount
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LNPSTotalAmount = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string LNPSProductName
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LNPSProductName = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string LNPSPostBack
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LNPSPostBack = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// IsQuarterlyPayment, PlanNo, RemainingQuarters and QuartPenaltyCharged are stored
        /// independently; this class does not derive one from another.
        /// </summary>
        public bool IsQuarterlyPayment
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsQuarterlyPayment = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string PlanNo
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PlanNo = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public List<string> RemainingQuarters
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RemainingQuarters = value;
                }
            }
            get
            {
                return GetFromSession<List<string>>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool QuartPenaltyCharged
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.QuartPenaltyCharged = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A boolean under "MCS:IsFRPFleet", separate from the other fleet flags.
        /// </summary>
        public bool IsFRPFleet
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsFRPFleet = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A boolean under "MCS:IsKIOSKWebUser", kept with the casing of the property name.
        /// </summary>
        public bool IsKIOSKWebUser
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsKIOSKWebUser = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// SessionGUID is a string and SessionGUIDStored a separate boolean. Setting the GUID does
        /// not set the flag.
        /// </summary>
        public string SessionGUID
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SessionGUID = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public bool SessionGUIDStored
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SessionGUIDStored = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The CopyFrm group mixes types: year, supplement number and month are short, and the
        /// sequence number is int. Each getter reads with the same type as its setter.
        /// </summary>
        public short CopyFrmPermitYear
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CopyFrmPermitYear = value;
                }
            }
            get
            {
                return GetFromSession<short>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public int CopyFrmPermitSupSeqNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CopyFrmPermitSupSeqNbr = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public short CopyFrmPermitSupNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CopyFrmPermitSupNbr = value;
                }
            }
            get
            {
                return GetFromSession<short>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public short CopyFrmPermitMm
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CopyFrmPermitMm = value;
                }
            }
            get
            {
                return GetFromSession<short>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// UserWidgetList and CustomerWidgetList are plain strings under separate keys; no list
        /// structure is parsed here.
        /// </summary>
        public string UserWidgetList
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.UserWidgetList = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string CustomerWidgetList
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CustomerWidgetList = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A boolean under "MCS:IsFromPostPaymentSearch", independent of
        /// IsPostPaymentFromDashBoard.
        /// </summary>
        public bool IsFromPostPaymentSearch
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsFromPostPaymentSearch = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:RequestGuid", separate from SessionGUID.
        /// </summary>
        public string RequestGuid
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RequestGuid = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// IsDeleteCurrentData1 and IsDeleteCurrentData2 are flags under their own keys. This class
        /// never clears CurrentData or CurrentData2 because of them.
        /// </summary>
        public bool IsDeleteCurrentData1
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsDeleteCurrentData1 = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool IsDeleteCurrentData2
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsDeleteCurrentData2 = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:OpenDMSUrl", kept as given.
        /// </summary>
        public string OpenDMSUrl
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OpenDMSUrl = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// A string under "MCS:PermitIssueLocation", separate from LocId and OfficeId.
        /// </summary>
        public string PermitIssueLocation
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitIssueLocation = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:BadgeNbr", kept as given.
        /// </summary>
        public string BadgeNbr
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.BadgeNbr = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// An int under "MCS:PermitYear", while PermitCcYy and CopyFrmPermitYear are Int16 values
        /// under their own keys.
        /// </summary>
        public int PermitYear
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitYear = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:AuditId", separate from AuditEndDate.
        /// </summary>
        public int AuditId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AuditId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A boolean under "MCS:IsLastInvRecord", copied like the other flags.
        /// </summary>
        public bool IsLastInvRecord
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsLastInvRecord = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Stores a RestrictionRangeDatesVo object. The same reference is passed to the session
        /// write and to the snapshot, and the getter reads with the same type.
        /// </summary>
        public RestrictionRangeDatesVo RestrictionRangeDates
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RestrictionRangeDates = value;
                }
            }
            get
            {
                return GetFromSession<RestrictionRangeDatesVo>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// LoadDimensionChange, DateChange and RouteChange are three separate change flags. Setting
        /// one leaves the others as they were.
        /// </summary>
        public bool LoadDimensionChange
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LoadDimensionChange = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public bool DateChange
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.DateChange = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public bool RouteChange
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.RouteChange = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// From here to Role, the snapshot is updated through a BaseSessionContext reference. The
        /// assignment then binds to the member declared on that base type, whatever members
        /// SessionContext itself declares.
        /// </summary>
        public bool IsInternal
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                // The cast applies only when a snapshot exists; before ToSessionContext has run,
                // only the session key "MCS:IsInternal" is written.
                if (sessionContext != null)
                {
                    ((BaseSessionContext)sessionContext).IsInternal = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:WorkstationId", mirrored through the base-type reference.
        /// </summary>
        public string WorkstationId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    ((BaseSessionContext)sessionContext).WorkstationId = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Stored under "MCS:ApplicationType". cleanForNewModule lists "applicationType", which
        /// differs from this key in the case of its first letter.
        /// </summary>
        public string ApplicationType
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    ((BaseSessionContext)sessionContext).ApplicationType = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// UserId and UserName are separate base-type strings, each under its own key.
        /// </summary>
        public string UserId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    ((BaseSessionContext)sessionContext).UserId = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string UserName
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    ((BaseSessionContext)sessionContext).UserName = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:IPAddress", mirrored through the BaseSessionContext reference.
        /// </summary>
        public string IPAddress
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    ((BaseSessionContext)sessionContext).IPAddress = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Role is a base-type string, separate from RoleId and RoleDesc.
        /// </summary>
        public string Role
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    ((BaseSessionContext)sessionContext).Role = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// LicId and OldLicId are separate ints. Writing one does not copy its value into the
        /// other.
        /// </summary>
        public int LicId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.LicId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public int OldLicId
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldLicId = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public int OldAccountNumber
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.OldAccountNumber = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:CommunicationString", kept as given.
        /// </summary>
        public string CommunicationString
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CommunicationString = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:ParentSession". This class does not use it to select a different
        /// ISession.
        /// </summary>
        public string ParentSession
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ParentSession = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// NscNumber and NscExempCode are independent strings.
        /// </summary>
        public string NscNumber
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.NscNumber = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string NscExempCode
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.NscExempCode = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:ParentRin", copied by both conversion methods.
        /// </summary>
        public int ParentRin
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ParentRin = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// A string under "MCS:AppApproach", kept as given.
        /// </summary>
        public string AppApproach
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.AppApproach = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string CopyFrmPermitCd
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.CopyFrmPermitCd = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Stored as a string rather than a bool under "MCS:IsCheckRoute".
        /// </summary>
        public string IsCheckRoute
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsCheckRoute = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// PermitFunction and PermitMenu are separate strings, each under its own key.
        /// </summary>
        public string PermitFunction
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitFunction = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string PermitMenu
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitMenu = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public string Theme
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.Theme = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// IsADACompliant, IsFavOpen, IsOOExt, IsMobileView and IsTripPermit are independent
        /// booleans, each under its own key.
        /// </summary>
        public bool IsADACompliant
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsADACompliant = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public bool IsFavOpen
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsFavOpen = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool IsOOExt
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsOOExt = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool IsMobileView
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsMobileView = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public bool IsTripPermit
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.IsTripPermit = value;
                }
            }
            get
            {
                return GetFromSession<bool>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// An int under "MCS:PermitCount". It is not computed from any other property here.
        /// </summary>
        public int PermitCount
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.PermitCount = value;
                }
            }
            get
            {
                return GetFromSession<int>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// SsoOid and WebTokenPsuid are independent strings, each under its own key.
        /// </summary>
        public string SsoOid
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.SsoOid = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public string WebTokenPsuid
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.WebTokenPsuid = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// A string under "MCS:ScriptToOpenActiveXForCredential", stored and returned as given.
        /// </summary>
        public string ScriptToOpenActiveXForCredential
        {
            set
            {
                SetToSession(System.Reflection.MethodBase.GetCurrentMethod().Name, value);
                if (sessionContext != null)
                {
                    sessionContext.ScriptToOpenActiveXForCredential = value;
                }
            }
            get
            {
                return GetFromSession<string>(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// The only property with no session key of its own; it returns the wrapper created in the
        /// constructor. ToSessionContext and FromSessionContextVO move error data through its Get
        /// and Set methods.
        /// </summary>
        public AppErrorSessionContext AppErrors { get { return this._AppErrorSessionContext; } }

        /// <summary>
        /// Removes from the session the entries whose key is "MCS:" followed by a name in
        /// keysToPreserve; other prefixed keys stay in place. None of the listed names is spelled
        /// exactly like a property here. "can", "cartId", "sessionNbr" and "applicationType" differ
        /// from Can, CartId, SessionNbr and ApplicationType only in the case of the first letter.
        /// </summary>
        public void cleanForNewModule()
        {
            // ToList takes the keys before anything is removed, so the removals below never change
            // a sequence that is still being enumerated. StartsWith("MCS") also counts keys that
            // have no colon after the prefix.
            List<string> lst = _Session.Keys.Where(item => item.StartsWith(keyPrefix)).ToList();

            // 26 names, each combined with the prefix and a colon, for example "vin" becomes
            // "MCS:vin".
            string[] keysToPreserve = new string[] {"applicationType", "asynchronousNav", "dlAsyncModuleToContinue", "can"
                , "cartId", "cmvsFunction", "custType", "fromWhere", "invoiceCount", "regId", "sessionNbr", "supplement"
                , "titleNbr", "toWhere", "transId", "transName", "vehId", "vehIdFrom", "vin", "appNbr","IdTypeF","dlNo","dlType"
                ,"dlClass","srvcTransId","TrackingId"};

            List<string> lstOfKeysToPreserve = new List<string>(keysToPreserve);

            // The outer loop runs once per name, and the inner ForEach repeats the same Remove
            // once per entry in lst. With 3 prefixed keys that makes 26 × 3 = 78 calls, each name
            // removed three times. If no session key starts with "MCS", lst is empty and nothing
            // is removed.
            foreach (string str in keysToPreserve)
            {
                lst.ForEach(item => _Session.Remove(keyPrefix + ":" + str));
            }
        }

        /// <summary>
        /// Fills the cached SessionContext from the session and returns that same object. Because
        /// the setters mirror into it afterwards, a caller holding the result sees later writes
        /// made through this wrapper.
        /// </summary>
        public SessionContext ToSessionContext()
        {
            // The snapshot is created only once, so repeated calls return the same instance rather
            // than a copy.
            if (sessionContext == null)
            {
                sessionContext = new SessionContext();
            }

            // Each right-hand side is a property getter, meaning one reflection call and one
            // session read per line. Each line touches only its own key, so the order of the lines
            // carries no dependency.
            sessionContext.CashDrawerDtByUserNLoc = CashDrawerDtByUserNLoc;
            sessionContext.SetWindowNameAfterLogin = SetWindowNameAfterLogin;
            sessionContext.isIrpNewAccountAssigned = isIrpNewAccountAssigned;
            sessionContext.isIftaNewAccountAssigned = isIftaNewAccountAssigned;
            sessionContext.isFtaxNewAccountAssigned = isFtaxNewAccountAssigned;
            sessionContext.isPermitNewAccountAssigned = isPermitNewAccountAssigned;
            sessionContext.SidebarMenuBusinessDate = SidebarMenuBusinessDate;
            sessionContext.IsPostPaymentFromDashBoard = IsPostPaymentFromDashBoard;
            sessionContext.SuppType = SuppType;
            sessionContext.DefaultTabId = DefaultTabId;
            sessionContext.NextTabId = NextTabId;
            sessionContext.IsSideBarCollapsed = IsSideBarCollapsed;
            sessionContext.ActiveSideMenu = ActiveSideMenu;
            sessionContext.Token = Token;
            sessionContext.CurrentAction = CurrentAction;
            sessionContext.ReturnYear = ReturnYear;
            sessionContext.QtrNo = QtrNo;
            sessionContext.FuelType = FuelType;
            sessionContext.IsAync = IsAync;
            sessionContext.TabArray = TabArray;
            sessionContext.AmendNbr = AmendNbr;
            sessionContext.RenewalYr = RenewalYr;
            sessionContext.FromProgram = FromProgram;
            sessionContext.MainFrameUserId = MainFrameUserId;
            sessionContext.CorUid = CorUid;
            sessionContext.AccountName = AccountName;
            sessionContext.Can = Can;
            sessionContext.AccountNumber = AccountNumber;
            sessionContext.FleetExpCcYy = FleetExpCcYy;
            sessionContext.FleetExpMm = FleetExpMm;
            sessionContext.FleetNumber = FleetNumber;
            sessionContext.IrpFunction = IrpFunction;
            sessionContext.RegistrantName = RegistrantName;
            sessionContext.SessionNbr = SessionNbr;
            sessionContext.SupplementDesc = SupplementDesc;
            sessionContext.SupplementDescHeader = SupplementDescHeader;
            sessionContext.SupplementStatus = SupplementStatus;
            sessionContext.ToProgram = ToProgram;
            sessionContext.TransectionId = TransectionId;
            sessionContext.SupplementNbr = SupplementNbr;
            sessionContext.HaveToForward = HaveToForward;
            sessionContext.Invoicenumber = Invoicenumber;
            sessionContext.Tin = Tin;
            sessionContext.OldFleetExpCcYy = OldFleetExpCcYy;
            sessionContext.OldFleetExpMm = OldFleetExpMm;
            sessionContext.VehSupp = VehSupp;
            sessionContext.OldFleetNumber = OldFleetNumber;
            sessionContext.OldSupplementNbr = OldSupplementNbr;
            sessionContext.OldVehId = OldVehId;
            sessionContext.OldVinId = OldVinId;
            sessionContext.OperationLevel = OperationLevel;
            sessionContext.RoleId = RoleId;
            sessionContext.RoleDesc = RoleDesc;
            sessionContext.IsFromPhoenixClient = IsFromPhoenixClient;
            sessionContext.OfficeId = OfficeId;
            sessionContext.PermitType = PermitType;
            sessionContext.UserType = UserType;
            sessionContext.UserLanguagePref = UserLanguagePref;
            sessionContext.UserCulture = UserCulture;
            sessionContext.CartId = CartId;
            sessionContext.SuppStatusDescription = SuppStatusDescription;
            sessionContext.LocId = LocId;
            sessionContext.AuditEndDate = AuditEndDate;
            sessionContext.PermitAccountNo = PermitAccountNo;
            sessionContext.PermitCcYy = PermitCcYy;
            sessionContext.PermitNo = PermitNo;
            sessionContext.PermitSupSeqNo = PermitSupSeqNo;
            sessionContext.PermitCd = PermitCd;
            sessionContext.PermitSeqNbr = PermitSeqNbr;
            sessionContext.UsdotNo = UsdotNo;
            sessionContext.BusinessDate = BusinessDate;
            sessionContext.SubmitDate = SubmitDate;
            sessionContext.SupComment = SupComment;
            sessionContext.IrpMessage = IrpMessage;
            sessionContext.ReportTitle = ReportTitle;
            sessionContext.ExtFleetNumber = ExtFleetNumber;
            sessionContext.ExtFleetExpCcYy = ExtFleetExpCcYy;
            sessionContext.ExtFleetExpMm = ExtFleetExpMm;
            sessionContext.ValidateRenewedOrAddedVeh = ValidateRenewedOrAddedVeh;
            sessionContext.tokenValidfromTime = tokenValidfromTime;
            sessionContext.tokenValidToTime = tokenValidToTime;
            sessionContext.ModuleName = ModuleName;
            sessionContext.ReturnPath = ReturnPath;
            sessionContext.UserThemePref = UserThemePref;
            // Error data comes from the error wrapper's Get rather than from a key of this class.
            sessionContext.AppErrors = AppErrors.Get();
            sessionContext.InvoiceNbrs = InvoiceNbrs;
            sessionContext.VehRequestedForCredAssign = VehRequestedForCredAssign;
            sessionContext.VehWithCredAssignSuccessfull = VehWithCredAssignSuccessfull;
            sessionContext.VehWithPrintCredential = VehWithPrintCredential;
            // Because of the getter's fallback, the snapshot receives an empty dictionary rather
            // than null when nothing is stored.
            sessionContext.DocumentNameArray = DocumentNameArray;
            sessionContext.DisplayPageInCredential = DisplayPageInCredential;
            sessionContext.ReportPath = ReportPath;
            sessionContext.MailingMethodF = MailingMethodF;
            sessionContext.IsTrailerFleet = IsTrailerFleet;
            sessionContext.IsIntrastateFleet = IsIntrastateFleet;
            sessionContext.FleetType = FleetType;
            sessionContext.UserPass = UserPass;
            sessionContext.PermitCategory = PermitCategory;
            sessionContext.QueueId = QueueId;
            sessionContext.AssignId = AssignId;
            sessionContext.PermitStatus = PermitStatus;
            sessionContext.Action = Action;
            sessionContext.QueueStatus = QueueStatus;
            sessionContext.IsFromApproval = IsFromApproval;
            sessionContext.AutomatedRoutingFlag = AutomatedRoutingFlag;
            sessionContext.OldPermitSupSeqNo = OldPermitSupSeqNo;
            sessionContext.ApplNbr = ApplNbr;
            sessionContext.OriginalApplicationNbr = OriginalApplicationNbr;
            sessionContext.IsDirectPayment = IsDirectPayment;
            sessionContext.VinNo = VinNo;
            sessionContext.DocumentNameMultiple = DocumentNameMultiple;
            sessionContext.CurrentScreen = CurrentScreen;
            sessionContext.WebPayIds = WebPayIds;
            sessionContext.PermitMm = PermitMm;
            sessionContext.IsPermitDynamicMenuBind = IsPermitDynamicMenuBind;
            sessionContext.Name1 = Name1;
            sessionContext.Name2 = Name2;
            sessionContext.SampleId = SampleId;
            sessionContext.DbaName = DbaName;
            sessionContext.Reports = Reports;
            sessionContext.SrvcProviderCan = SrvcProviderCan;
            sessionContext.LNPSPayRefId = LNPSPayRefId;
            sessionContext.LNPSBUCode = LNPSBUCode;
            sessionContext.LNPSCarrierName = LNPSCarrierName;
            sessionContext.LNPSTotalAmount = LNPSTotalAmount;
            sessionContext.LNPSProductName = LNPSProductName;
            sessionContext.LNPSPostBack = LNPSPostBack;
            sessionContext.IsQuarterlyPayment = IsQuarterlyPayment;
            sessionContext.PlanNo = PlanNo;
            sessionContext.RemainingQuarters = RemainingQuarters;
            sessionContext.QuartPenaltyCharged = QuartPenaltyCharged;
            sessionContext.IsFRPFleet = IsFRPFleet;
            sessionContext.IsKIOSKWebUser = IsKIOSKWebUser;
            sessionContext.SessionGUID = SessionGUID;
            sessionContext.SessionGUIDStored = SessionGUIDStored;
            sessionContext.CopyFrmPermitYear = CopyFrmPermitYear;
            sessionContext.CopyFrmPermitSupSeqNbr = CopyFrmPermitSupSeqNbr;
            sessionContext.CopyFrmPermitSupNbr = CopyFrmPermitSupNbr;
            sessionContext.CopyFrmPermitMm = CopyFrmPermitMm;
            sessionContext.UserWidgetList = UserWidgetList;
            sessionContext.CustomerWidgetList = CustomerWidgetList;
            sessionContext.IsFromPostPaymentSearch = IsFromPostPaymentSearch;
            sessionContext.RequestGuid = RequestGuid;
            sessionContext.IsDeleteCurrentData1 = IsDeleteCurrentData1;
            sessionContext.IsDeleteCurrentData2 = IsDeleteCurrentData2;
            sessionContext.OpenDMSUrl = OpenDMSUrl;
            sessionContext.PermitIssueLocation = PermitIssueLocation;
            sessionContext.BadgeNbr = BadgeNbr;
            sessionContext.PermitYear = PermitYear;
            sessionContext.AuditId = AuditId;
            sessionContext.IsLastInvRecord = IsLastInvRecord;
            sessionContext.RestrictionRangeDates = RestrictionRangeDates;
            sessionContext.LoadDimensionChange = LoadDimensionChange;
            sessionContext.DateChange = DateChange;
            // After RouteChange, seven values are assigned through a BaseSessionContext reference,
            // so they land on the members declared on the base type, matching how those
            // properties' setters mirror them.
            sessionContext.RouteChange = RouteChange;
            ((BaseSessionContext)sessionContext).IsInternal = IsInternal;
            ((BaseSessionContext)sessionContext).WorkstationId = WorkstationId;
            ((BaseSessionContext)sessionContext).ApplicationType = ApplicationType;
            ((BaseSessionContext)sessionContext).UserId = UserId;
            ((BaseSessionContext)sessionContext).UserName = UserName;
            ((BaseSessionContext)sessionContext).IPAddress = IPAddress;
            ((BaseSessionContext)sessionContext).Role = Role;
            sessionContext.LicId = LicId;
            sessionContext.OldLicId = OldLicId;      
            sessionContext.OldAccountNumber = OldAccountNumber;
            sessionContext.CommunicationString = CommunicationString;
            sessionContext.ParentSession = ParentSession;
            sessionContext.NscNumber = NscNumber;
            sessionContext.NscExempCode = NscExempCode;
            sessionContext.ParentRin = ParentRin;
            sessionContext.AppApproach = AppApproach;
            sessionContext.CopyFrmPermitCd = CopyFrmPermitCd;
            sessionContext.IsADACompliant = IsADACompliant;
            sessionContext.IsCheckRoute = IsCheckRoute;
            sessionContext.IsFavOpen = IsFavOpen;
            sessionContext.IsOOExt = IsOOExt;
            sessionContext.IsMobileView = IsMobileView;
            sessionContext.IsTripPermit = IsTripPermit;
            sessionContext.PermitCount = PermitCount;
            sessionContext.PermitFunction = PermitFunction;
            sessionContext.PermitMenu = PermitMenu;
            sessionContext.Theme = Theme;
            sessionContext.CurrentData = CurrentData;
            // "as string" gives null when the value read back is not a string, where a direct cast
            // would throw.
            sessionContext.CurrentData2 = CurrentData2 as string;
            sessionContext.ScriptToOpenActiveXForCredential = ScriptToOpenActiveXForCredential;
            sessionContext.SsoOid = SsoOid;
            sessionContext.WebTokenPsuid = WebTokenPsuid;
            // Returns the cached instance itself, so later changes made to it are shared with
            // every holder of the reference.
            return sessionContext;
        }


        /// <summary>
        /// Writes each value of context through this class's setters. Each one goes to the session
        /// and, when a snapshot exists, into the snapshot as well. There is no null check, so a
        /// null context fails at the first member read. Passing in the object returned by
        /// ToSessionContext writes its own values back into it.
        /// </summary>
        public void FromSessionContextVO(SessionContext context)
        {
            this.CashDrawerDtByUserNLoc = context.CashDrawerDtByUserNLoc;
            this.SetWindowNameAfterLogin = context.SetWindowNameAfterLogin;
            this.isIrpNewAccountAssigned = context.isIrpNewAccountAssigned;
            this.isIftaNewAccountAssigned = context.isIftaNewAccountAssigned;
            this.isFtaxNewAccountAssigned = context.isFtaxNewAccountAssigned;
            this.isPermitNewAccountAssigned = context.isPermitNewAccountAssigned;
            this.SidebarMenuBusinessDate = context.SidebarMenuBusinessDate;
            this.IsPostPaymentFromDashBoard = context.IsPostPaymentFromDashBoard;
            this.SuppType = context.SuppType;
            this.DefaultTabId = context.DefaultTabId;
            this.NextTabId = context.NextTabId;
            this.IsSideBarCollapsed = context.IsSideBarCollapsed;
            this.ActiveSideMenu = context.ActiveSideMenu;
            this.Token = context.Token;
            this.CurrentAction = context.CurrentAction;
            this.ReturnYear = context.ReturnYear;
            this.QtrNo = context.QtrNo;
            this.FuelType = context.FuelType;
            this.IsAync = context.IsAync;
            this.TabArray = context.TabArray;
            this.AmendNbr = context.AmendNbr;
            this.RenewalYr = context.RenewalYr;
            this.FromProgram = context.FromProgram;
            this.MainFrameUserId = context.MainFrameUserId;
            this.CorUid = context.CorUid;
            this.AccountName = context.AccountName;
            this.Can = context.Can;
            this.AccountNumber = context.AccountNumber;
            this.FleetExpCcYy = context.FleetExpCcYy;
            this.FleetExpMm = context.FleetExpMm;
            this.FleetNumber = context.FleetNumber;
            this.IrpFunction = context.IrpFunction;
            this.RegistrantName = context.RegistrantName;
            this.SessionNbr = context.SessionNbr;
            this.SupplementDesc = context.SupplementDesc;
            this.SupplementDescHeader = context.SupplementDescHeader;
            this.SupplementStatus = context.SupplementStatus;
            this.ToProgram = context.ToProgram;
            this.TransectionId = context.TransectionId;
            this.SupplementNbr = context.SupplementNbr;
            this.HaveToForward = context.HaveToForward;
            this.Invoicenumber = context.Invoicenumber;
            this.Tin = context.Tin;
            this.OldFleetExpCcYy = context.OldFleetExpCcYy;
            this.OldFleetExpMm = context.OldFleetExpMm;
            this.VehSupp = context.VehSupp;
            this.OldFleetNumber = context.OldFleetNumber;
            this.OldSupplementNbr = context.OldSupplementNbr;
            this.OldVehId = context.OldVehId;
            this.OldVinId = context.OldVinId;
            this.OperationLevel = context.OperationLevel;
            this.RoleId = context.RoleId;
            this.RoleDesc = context.RoleDesc;
            this.IsFromPhoenixClient = context.IsFromPhoenixClient;
            this.OfficeId = context.OfficeId;
            this.PermitType = context.PermitType;
            this.UserType = context.UserType;
            this.UserLanguagePref = context.UserLanguagePref;
            this.UserCulture = context.UserCulture;
            this.CartId = context.CartId;
            this.SuppStatusDescription = context.SuppStatusDescription;
            this.LocId = context.LocId;
            this.AuditEndDate = context.AuditEndDate;
            this.PermitAccountNo = context.PermitAccountNo;
            this.PermitCcYy = context.PermitCcYy;
            this.PermitNo = context.PermitNo;
            this.PermitSupSeqNo = context.PermitSupSeqNo;
            this.PermitCd = context.PermitCd;
            this.PermitSeqNbr = context.PermitSeqNbr;
            this.UsdotNo = context.UsdotNo;
            this.BusinessDate = context.BusinessDate;
            this.SubmitDate = context.SubmitDate;
            this.SupComment = context.SupComment;
            this.IrpMessage = context.IrpMessage;
            this.ReportTitle = context.ReportTitle;
            this.ExtFleetNumber = context.ExtFleetNumber;
            this.ExtFleetExpCcYy = context.ExtFleetExpCcYy;
            this.ExtFleetExpMm = context.ExtFleetExpMm;
            this.ValidateRenewedOrAddedVeh = context.ValidateRenewedOrAddedVeh;
            this.tokenValidfromTime = context.tokenValidfromTime;
            this.tokenValidToTime = context.tokenValidToTime;
            this.ModuleName = context.ModuleName;
            this.ReturnPath = context.ReturnPath;
            this.UserThemePref = context.UserThemePref;
            // Error data goes through the wrapper's Set rather than a setter of this class, so it
            // is not mirrored into the snapshot here.
            AppErrors.Set(context.AppErrors);
            this.InvoiceNbrs = context.InvoiceNbrs;
            this.VehRequestedForCredAssign = context.VehRequestedForCredAssign;
            this.VehWithCredAssignSuccessfull = context.VehWithCredAssignSuccessfull;
            this.VehWithPrintCredential = context.VehWithPrintCredential;
            // The dictionary reference from context is stored as given. A null here is written as
            // null, and the getter later replaces it with an empty dictionary.
            this.DocumentNameArray = context.DocumentNameArray;
            this.DisplayPageInCredential = context.DisplayPageInCredential;
            this.ReportPath = context.ReportPath;
            this.MailingMethodF = context.MailingMethodF;
            this.IsTrailerFleet = context.IsTrailerFleet;
            this.IsIntrastateFleet = context.IsIntrastateFleet;
            this.FleetType = context.FleetType;
            this.UserPass = context.UserPass;
            this.PermitCategory = context.PermitCategory;
            this.QueueId = context.QueueId;
            this.AssignId = context.AssignId;
            this.PermitStatus = context.PermitStatus;
            this.Action = context.Action;
            this.QueueStatus = context.QueueStatus;
            this.IsFromApproval = context.IsFromApproval;
            this.AutomatedRoutingFlag = context.AutomatedRoutingFlag;
            this.OldPermitSupSeqNo = context.OldPermitSupSeqNo;
            this.ApplNbr = context.ApplNbr;
            this.OriginalApplicationNbr = context.OriginalApplicationNbr;
            this.IsDirectPayment = context.IsDirectPayment;
            this.VinNo = context.VinNo;
            this.DocumentNameMultiple = context.DocumentNameMultiple;
            this.CurrentScreen = context.CurrentScreen;
            this.WebPayIds = context.WebPayIds;
            this.PermitMm = context.PermitMm;
            this.IsPermitDynamicMenuBind = context.IsPermitDynamicMenuBind;
            this.Name1 = context.Name1;
            this.Name2 = context.Name2;
            this.SampleId = context.SampleId;
            this.DbaName = context.DbaName;
            this.Reports = context.Reports;
            this.SrvcProviderCan = context.SrvcProviderCan;
            this.LNPSPayRefId = context.LNPSPayRefId;
            this.LNPSBUCode = context.LNPSBUCode;
            this.LNPSCarrierName = context.LNPSCarrierName;
            this.LNPSTotalAmount = context.LNPSTotalAmount;
            this.LNPSProductName = context.LNPSProductName;
            this.LNPSPostBack = context.LNPSPostBack;
            this.IsQuarterlyPayment = context.IsQuarterlyPayment;
            this.PlanNo = context.PlanNo;
            this.RemainingQuarters = context.RemainingQuarters;
            this.QuartPenaltyCharged = context.QuartPenaltyCharged;
            this.IsFRPFleet = context.IsFRPFleet;
            this.IsKIOSKWebUser = context.IsKIOSKWebUser;
            this.SessionGUID = context.SessionGUID;
            this.SessionGUIDStored = context.SessionGUIDStored;
            this.CopyFrmPermitYear = context.CopyFrmPermitYear;
            this.CopyFrmPermitSupSeqNbr = context.CopyFrmPermitSupSeqNbr;
            this.CopyFrmPermitSupNbr = context.CopyFrmPermitSupNbr;
            this.CopyFrmPermitMm = context.CopyFrmPermitMm;
            this.UserWidgetList = context.UserWidgetList;
            this.CustomerWidgetList = context.CustomerWidgetList;
            this.IsFromPostPaymentSearch = context.IsFromPostPaymentSearch;
            this.RequestGuid = context.RequestGuid;
            this.IsDeleteCurrentData1 = context.IsDeleteCurrentData1;
            this.IsDeleteCurrentData2 = context.IsDeleteCurrentData2;
            this.OpenDMSUrl = context.OpenDMSUrl;
            this.PermitIssueLocation = context.PermitIssueLocation;
            this.BadgeNbr = context.BadgeNbr;
            this.PermitYear = context.PermitYear;
            this.AuditId = context.AuditId;
            this.IsLastInvRecord = context.IsLastInvRecord;
            this.RestrictionRangeDates = context.RestrictionRangeDates;
            this.LoadDimensionChange = context.LoadDimensionChange;
            this.DateChange = context.DateChange;
            this.RouteChange = context.RouteChange;
            // Reading through BaseSessionContext picks the base type's members, matching the casts
            // used when writing these values in ToSessionContext.
            this.IsInternal = ((BaseSessionContext)context).IsInternal;
            this.WorkstationId = ((BaseSessionContext)context).WorkstationId;
            this.ApplicationType = ((BaseSessionContext)context).ApplicationType;
            this.UserId = ((BaseSessionContext)context).UserId;
            this.UserName = ((BaseSessionContext)context).UserName;
            this.IPAddress = ((BaseSessionContext)context).IPAddress;
            this.Role = ((BaseSessionContext)context).Role;
            this.CurrentData = context.CurrentData;
            // Whatever context holds is stored as object. If a snapshot exists, the setter's cast
            // needs it to be a string or null.
            this.CurrentData2 = context.CurrentData2;
            this.LicId = context.LicId;
            this.OldLicId = context.OldLicId;
            this.OldAccountNumber = context.OldAccountNumber;
            this.CommunicationString = context.CommunicationString;
            this.ParentSession = context.ParentSession;
            this.NscNumber = context.NscNumber;
            this.NscExempCode = context.NscExempCode;
            this.ParentRin = context.ParentRin;
            this.AppApproach = context.AppApproach;
            this.CopyFrmPermitCd = context.CopyFrmPermitCd;
            this.IsADACompliant = context.IsADACompliant;
            this.IsCheckRoute = context.IsCheckRoute;
            this.IsFavOpen = context.IsFavOpen;
            this.IsOOExt = context.IsOOExt;
            this.IsMobileView = context.IsMobileView;
            this.IsTripPermit = context.IsTripPermit;
            this.PermitCount = context.PermitCount;
            this.PermitFunction = context.PermitFunction;
            this.PermitMenu = context.PermitMenu;
            this.Theme = context.Theme;
            this.ScriptToOpenActiveXForCredential = context.ScriptToOpenActiveXForCredential;
            this.SsoOid = context.SsoOid;
            this.WebTokenPsuid = context.WebTokenPsuid;
        }
    }
}
