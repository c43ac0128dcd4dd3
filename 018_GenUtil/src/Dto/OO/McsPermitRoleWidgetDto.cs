using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Class <c>McsPermitRoleWidgetDto</c> implements Data Transfer Object for permit role 
	/// widget.
	/// </summary>	
	public class McsPermitRoleWidgetDto
	{
		#region Private Instance Variables
		/// <summary>
		/// getString writes only the first seven fields; widgetDesc is not serialized.
		/// </summary>
		private DateTime createTs;
		private string  createUserid;
		private DateTime lastUpdTs;
		private string  lastUpdUserid;
		private string  roleId;
		private string  widgetType;
		private string  workstationId;
		private string  widgetDesc;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public McsPermitRoleWidgetDto() 
		{
		}
		/// <summary>
		/// Copy-Constructor.
		/// </summary>
		/// <param name="mcsPermitRoleWidget">an object of class <c>McsPermitRoleWidgetDto</c></param>
		public McsPermitRoleWidgetDto(McsPermitRoleWidgetDto mcsPermitRoleWidget) 
		{
			createTs = mcsPermitRoleWidget.CreateTs;
			createUserid = mcsPermitRoleWidget.CreateUserid;
			lastUpdTs = mcsPermitRoleWidget.LastUpdTs;
			lastUpdUserid = mcsPermitRoleWidget.LastUpdUserid;
			roleId = mcsPermitRoleWidget.RoleId;
			widgetType = mcsPermitRoleWidget.WidgetType;
			workstationId = mcsPermitRoleWidget.WorkstationId;
			widgetDesc = mcsPermitRoleWidget.WidgetDesc;
		}
		#region Public Properties
		/// <summary>
		/// prr_role_widgets/create_ts.
		/// </summary>
		public DateTime CreateTs 
		{
			get 
			{ 
				return createTs;
			}
			set 
			{ 
				createTs = value;
			}
		}

		/// <summary>
		/// prr_role_widgets/create_userid.
		/// </summary>
		public string CreateUserid 
		{
			get 
			{ 
				return createUserid;
			}
			set 
			{ 
				createUserid = value;
			}
		}

		/// <summary>
		/// prr_role_widgets/last_upd_ts.
		/// </summary>
		public DateTime LastUpdTs 
		{
			get 
			{ 
				return lastUpdTs;
			}
			set 
			{ 
				lastUpdTs = value;
			}
		}

		/// <summary>
		/// prr_role_widgets/last_upd_userid.
		/// </summary>
		public string LastUpdUserid 
		{
			get 
			{ 
				return lastUpdUserid;
			}
			set 
			{ 
				lastUpdUserid = value;
			}
		}

		/// <summary>
		/// prr_role_widgets/role_id.
		/// </summary>
		public string RoleId 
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

		/// <summary>
		/// prr_role_widgets/widget_type.
		/// </summary>
		public string WidgetType 
		{
			get 
			{ 
				return widgetType;
			}
			set 
			{ 
				widgetType = value;
			}
		}

		/// <summary>
		/// prr_role_widgets/workstation_id.
		/// </summary>
		public string WorkstationId 
		{
			get 
			{ 
				return workstationId;
			}
			set 
			{ 
				workstationId = value;
			}
		}

		/// <summary>
		/// Widget description.
		/// </summary>
		public string WidgetDesc 
		{
			get 
			{ 
				return widgetDesc;
			}
			set 
			{ 
				widgetDesc = value;
			}
		}

		#endregion

		/// <summary>Creates a formatted string containing the object's internal variables</summary>
		/// <returns>a <c>string</c> containing the object's properties</returns>
		public string getString() 
		{
			string tempDto = "";
			{
				DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
				try
				{
					// CreateTs is written with DateTime.ToString, which follows the current
					// culture, while LastUpdTs uses StringUtil.DateTimeToString; setObject reads
					// both with StringUtil.ConvertToDateTime.
					tempDto = tempDto + enDc.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
					tempDto = tempDto + enDc.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(RoleId == null ? "" : RoleId.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(WidgetType == null ? "" : WidgetType.Trim()) + "##";
					// Seven fields are written in this order, each followed by "##"; setObject
					// must read the same count and order.
					tempDto = tempDto + enDc.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
				}
				catch(Exception e)
				{
					throw e;
				}
				return tempDto;
			}
		}

		/// <summary>Retrieves an object's internal variables from a delimited string</summary>
		/// <param name="tempString">A <c>string</c> containing the object's internal variables</param>
		public void setObject(string tempString) 
		{
			// Must equal the seven fields getString writes.
			int noOfFld = 7;
			string[] tempStr = new string[noOfFld];
			DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				tempStr = enDc.stringDecryption(tempString, noOfFld);
				CreateTs = StringUtil.ConvertToDateTime(tempStr[i++]);
				CreateUserid = tempStr[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(tempStr[i++]);
				LastUpdUserid = tempStr[i++];
				RoleId = tempStr[i++];
				WidgetType = tempStr[i++];
				WorkstationId = tempStr[i++];
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
