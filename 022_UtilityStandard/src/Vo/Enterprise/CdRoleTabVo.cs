/*
 * Serializable record that joins a role (id, name, description) to one tab (id, name, level,
 * parent tab id, sequence), with a last-update stamp and user, an app type and a record type. It
 * can also carry two lists of its own type: CurrentList, which starts null, and MenuList, which
 * starts as an empty list. The class only stores values. Nothing here fills the lists or checks
 * that tabParent points at an existing tabId.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// Because the list fields are serialized together with the scalar fields, every object placed
    /// in them is written out with the parent.
    /// </summary>
    [Serializable()]
	public class CdRoleTabVo
	{
		int roleId;

		string roleDesc;

		string roleName;

		int tabId;

		int tabLevel;

		string tabName;

		int tabParent;

		int tabSeq;

		DateTime lstUpdTs;

		string lstUpdUser;

		string appType;

		string recordType;


		public int RoleId
		{
			get
			{
				return roleId;
			}
			set
			{
				roleId = value;
			}
		}

		public string RoleDesc
		{
			get
			{
				return roleDesc;
			}
			set
			{
				roleDesc = value;
			}
		}

		public string RoleName
		{
			get
			{
				return roleName;
			}
			set
			{
				roleName = value;
			}
		}

		public int TabId
		{
			get
			{
				return tabId;
			}
			set
			{
				tabId = value;
			}
		}

		public int TabLevel
		{
			get
			{
				return tabLevel;
			}
			set
			{
				tabLevel = value;
			}
		}

		public string TabName
		{
			get
			{
				return tabName;
			}
			set
			{
				tabName = value;
			}
		}

		public int TabParent
		{
			get
			{
				return tabParent;
			}
			set
			{
				tabParent = value;
			}
		}

		public int TabSeq
		{
			get
			{
				return tabSeq;
			}
			set
			{
				tabSeq = value;
			}
		}

		public DateTime LstUpdTs
		{
			get
			{
				return lstUpdTs;
			}
			set
			{
				lstUpdTs = value;
			}
		}

		public string LstUpdUser
		{
			get
			{
				return lstUpdUser;
			}
			set
			{
				lstUpdUser = value;
			}
		}
        public string AppType
        {
            get
            {
                return appType;
            }
            set
            {
                appType = value;
            }
        }
        public string RecordType
        {
            get
            {
                return recordType;
            }
            set
            {
                recordType = value;
            }
        }
        /// <summary>
        /// CurrentList has no initializer, so it is null until assigned, unlike MenuList.
        /// </summary>
        public List<CdRoleTabVo> CurrentList { get; set; }
        
        /// <summary>
        /// MenuList starts as an empty list, so callers can Add to it without a null check unless
        /// the setter has been given null.
        /// </summary>
        private List<CdRoleTabVo> menuList = new List<CdRoleTabVo>();
        public List<CdRoleTabVo> MenuList
        {
            get
            {
                return menuList;
            }
            set
            {
                menuList = value;
            }
        }
    }
}
