/*
 * Holds one record of string values and exposes many of them in two equivalent ways: a C# property
 * and a pair of get/set methods, both reading and writing the same private backing field. Because
 * both routes touch one field, a value written through setX is seen through the property X and the
 * other way round, so no order of calls is required. Nothing is validated, trimmed or converted.
 * Every field starts as null and keeps whatever string was last assigned, including null or empty.
 * A long run of further private string fields at the end has no property or method of its own, yet
 * the [Serializable] mark means field-based serializers carry those fields along with the rest.
 */
using System;
namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// Class Mcs150Dto
	/// </summary>
	[Serializable]
	public partial class Mcs150Dto
	{
		/// <summary>
		/// 美国交通部编码
		/// </summary>
		public string Mcs150UsdotNO { get { return mcs150UsdotNO; } set { mcs150UsdotNO = value; } }
		/// <summary>
		/// Returns the same field the Mcs150UsdotNO property reads, so the two forms are
		/// interchangeable. For example, after Mcs150UsdotNO = "X", getMcs150UsdotNO() also returns
		/// "X".
		/// </summary>
		public string getMcs150UsdotNO()
		{
			return mcs150UsdotNO;
		}

		/// <summary>
		/// Stores the reference exactly as passed. Passing null clears the value, so a later read
		/// by either route returns null, and " 12 " is kept with its spaces because nothing trims
		/// it.
		/// </summary>
		public void setMcs150UsdotNO(string value)
		{
			mcs150UsdotNO = value;
		}
		/// <summary>
		/// Differs from the property name only by the case of its first letter, which C# treats as
		/// a distinct identifier. Field-based serialization under [Serializable] records this field
		/// name, so renaming it changes the stored shape and can stop older serialized data from
		/// loading.
		/// </summary>
		private string mcs150UsdotNO;

		/// <summary>
		/// 状态
		/// </summary>
		public string Mcs150Status { get { return mcs150Status; } set { mcs150Status = value; } }
		/// <summary>
		/// Any string is accepted, so a status outside whatever set of values the summary implies
		/// is kept without complaint. Checks on allowed values have to happen before
		/// setMcs150Status or the property is used.
		/// </summary>
		public string getMcs150Status()
		{
			return mcs150Status;
		}

		/// <summary>
		/// Strings are immutable, so a caller that keeps the string it passed here can't later
		/// change the stored value through that reference. Only another set call or property
		/// assignment replaces it.
		/// </summary>
		public void setMcs150Status(string value)
		{
			mcs150Status = value;
		}
		private string mcs150Status;

		/// <summary>
		/// 经营模式
		/// </summary>
		public string Mcs150EntityType { get { return mcs150EntityType; } set { mcs150EntityType = value; } }
		/// <summary>
		/// Serializers that work on public properties, such as XmlSerializer or common JSON
		/// serializers, see Mcs150EntityType but not the get/set methods. The methods therefore add
		/// no extra members to such output.
		/// </summary>
		public string getMcs150EntityType()
		{
			return mcs150EntityType;
		}

		public void setMcs150EntityType(string value)
		{
			mcs150EntityType = value;
		}
		private string mcs150EntityType;

		/// <summary>
		/// 承运人法定名称
		/// </summary>
		public string Mcs150CarLegalName { get { return mcs150CarLegalName; } set { mcs150CarLegalName = value; } }
		/// <summary>
		/// A reference read or write is atomic in .NET, so a concurrent reader sees either the old
		/// or the new name and never a mix. There is no lock, though, so a reader can see this
		/// field updated and a neighbouring one still old.
		/// </summary>
		public string getMcs150CarLegalName()
		{
			return mcs150CarLegalName;
		}

		public void setMcs150CarLegalName(string value)
		{
			mcs150CarLegalName = value;
		}
		private string mcs150CarLegalName;

		/// <summary>
		/// 名字
		/// </summary>
		public string Mcs150NameFiler01 { get { return mcs150NameFiler01; } set { mcs150NameFiler01 = value; } }
		/// <summary>
		/// Mcs150NameFiler01, Mcs150DbaName and Mcs150NameFiler02 are independent fields. Setting
		/// one leaves the others and Mcs150CarLegalName unchanged, and nothing copies a value
		/// between them.
		/// </summary>
		public string getMcs150NameFiler01()
		{
			return mcs150NameFiler01;
		}

		public void setMcs150NameFiler01(string value)
		{
			mcs150NameFiler01 = value;
		}
		private string mcs150NameFiler01;

		/// <summary>
		/// DBA 名字
		/// </summary>
		public string Mcs150DbaName { get { return mcs150DbaName; } set { mcs150DbaName = value; } }
		public string getMcs150DbaName()
		{
			return mcs150DbaName;
		}

		public void setMcs150DbaName(string value)
		{
			mcs150DbaName = value;
		}
		private string mcs150DbaName;

		/// <summary>
		/// 公司名字
		/// </summary>
		public string Mcs150NameFiler02 { get { return mcs150NameFiler02; } set { mcs150NameFiler02 = value; } }
		public string getMcs150NameFiler02()
		{
			return mcs150NameFiler02;
		}

		public void setMcs150NameFiler02(string value)
		{
			mcs150NameFiler02 = value;
		}
		private string mcs150NameFiler02;

		/// <summary>
		/// 纳税类型
		/// </summary>
		public string Mcs150TaxType { get { return mcs150TaxType; } set { mcs150TaxType = value; } }
		/// <summary>
		/// Kept as plain text with no check against Mcs150TaxIdNo. A tax type can be set while the
		/// number stays null, or the other way round.
		/// </summary>
		public string getMcs150TaxType()
		{
			return mcs150TaxType;
		}

		public void setMcs150TaxType(string value)
		{
			mcs150TaxType = value;
		}
		private string mcs150TaxType;

		/// <summary>
		/// 纳税编号
		/// </summary>
		public string Mcs150TaxIdNo { get { return mcs150TaxIdNo; } set { mcs150TaxIdNo = value; } }
		/// <summary>
		/// Held as a string rather than a number, so leading zeros and separators survive. For
		/// example, "012345678" stays nine characters, whereas an integer would lose the leading
		/// zero and give 12345678.
		/// </summary>
		public string getMcs150TaxIdNo()
		{
			return mcs150TaxIdNo;
		}

		public void setMcs150TaxIdNo(string value)
		{
			mcs150TaxIdNo = value;
		}
		private string mcs150TaxIdNo;

		/// <summary>
		/// Dun & Bradstreet 号码
		/// </summary>
		public string Mcs150DBNo { get { return mcs150DBNo; } set { mcs150DBNo = value; } }
		/// <summary>
		/// Like the tax number, this is stored as text, so any punctuation in the assigned value is
		/// preserved and no checksum or length rule is applied here.
		/// </summary>
		public string getMcs150DBNo()
		{
			return mcs150DBNo;
		}

		public void setMcs150DBNo(string value)
		{
			mcs150DBNo = value;
		}
		private string mcs150DBNo;

		/// <summary>
		/// 物理国家 (MX)
		/// </summary>
		public string Mcs150PhysOmcReg { get { return mcs150PhysOmcReg; } set { mcs150PhysOmcReg = value; } }
		/// <summary>
		/// The physical-address fields from here down and the mailing-address fields further on
		/// form two parallel sets. Nothing copies one set into the other, so filling the physical
		/// street leaves the mailing street null until it is set itself.
		/// </summary>
		public string getMcs150PhysOmcReg()
		{
			return mcs150PhysOmcReg;
		}

		public void setMcs150PhysOmcReg(string value)
		{
			mcs150PhysOmcReg = value;
		}
		private string mcs150PhysOmcReg;

		/// <summary>
		/// 物理街道
		/// </summary>
		public string Mcs150PhysStreet { get { return mcs150PhysStreet; } set { mcs150PhysStreet = value; } }
		public string getMcs150PhysStreet()
		{
			return mcs150PhysStreet;
		}

		public void setMcs150PhysStreet(string value)
		{
			mcs150PhysStreet = value;
		}
		private string mcs150PhysStreet;

		/// <summary>
		/// 物理城市
		/// </summary>
		public string Mcs150PhysCity { get { return mcs150PhysCity; } set { mcs150PhysCity = value; } }
		public string getMcs150PhysCity()
		{
			return mcs150PhysCity;
		}

		public void setMcs150PhysCity(string value)
		{
			mcs150PhysCity = value;
		}
		private string mcs150PhysCity;

		/// <summary>
		/// 物理县代码
		/// </summary>
		public string Mcs150PhysCntyCode { get { return mcs150PhysCntyCode; } set { mcs150PhysCntyCode = value; } }
		/// <summary>
		/// A code kept as a string keeps its width. For example, "001" stays "001", whereas parsing
		/// it to an int would give 1 and lose the padding that a lookup by code may expect.
		/// </summary>
		public string getMcs150PhysCntyCode()
		{
			return mcs150PhysCntyCode;
		}

		public void setMcs150PhysCntyCode(string value)
		{
			mcs150PhysCntyCode = value;
		}
		private string mcs150PhysCntyCode;

		/// <summary>
		/// 物理县名称
		/// </summary>
		public string Mcs150PhysCntyName { get { return mcs150PhysCntyName; } set { mcs150PhysCntyName = value; } }
		public string getMcs150PhysCntyName()
		{
			return mcs150PhysCntyName;
		}

		public void setMcs150PhysCntyName(string value)
		{
			mcs150PhysCntyName = value;
		}
		private string mcs150PhysCntyName;

		/// <summary>
		/// 物理 州
		/// </summary>
		public string Mcs150PhysStateCode { get { return mcs150PhysStateCode; } set { mcs150PhysStateCode = value; } }
		public string getMcs150PhysStateCode()
		{
			return mcs150PhysStateCode;
		}

		public void setMcs150PhysStateCode(string value)
		{
			mcs150PhysStateCode = value;
		}
		private string mcs150PhysStateCode;

		/// <summary>
		/// 物理邮编
		/// </summary>
		public string Mcs150PhysZipCode { get { return mcs150PhysZipCode; } set { mcs150PhysZipCode = value; } }
		/// <summary>
		/// The zip code and the extended zip are two separate fields that are never joined here.
		/// With "12345" and "6789" assigned, a caller that wants a combined form has to build it
		/// from both values.
		/// </summary>
		public string getMcs150PhysZipCode()
		{
			return mcs150PhysZipCode;
		}

		public void setMcs150PhysZipCode(string value)
		{
			mcs150PhysZipCode = value;
		}
		private string mcs150PhysZipCode;

		/// <summary>
		/// 物理  扩展邮编
		/// </summary>
		public string Mcs150PhysExpZip { get { return mcs150PhysExpZip; } set { mcs150PhysExpZip = value; } }
		public string getMcs150PhysExpZip()
		{
			return mcs150PhysExpZip;
		}

		public void setMcs150PhysExpZip(string value)
		{
			mcs150PhysExpZip = value;
		}
		private string mcs150PhysExpZip;

		/// <summary>
		/// 办公室电话
		/// </summary>
		public string Mcs150OfficePhone { get { return mcs150OfficePhone; } set { mcs150OfficePhone = value; } }
		/// <summary>
		/// Phone and fax are free text, so formatting characters such as a leading "+", spaces or
		/// dashes are kept exactly as assigned, and two numbers that differ only in formatting
		/// compare as different strings.
		/// </summary>
		public string getMcs150OfficePhone()
		{
			return mcs150OfficePhone;
		}

		public void setMcs150OfficePhone(string value)
		{
			mcs150OfficePhone = value;
		}
		private string mcs150OfficePhone;

		/// <summary>
		/// 办公传真
		/// </summary>
		public string Mcs150OfficeFax { get { return mcs150OfficeFax; } set { mcs150OfficeFax = value; } }
		public string getMcs150OfficeFax()
		{
			return mcs150OfficeFax;
		}

		public void setMcs150OfficeFax(string value)
		{
			mcs150OfficeFax = value;
		}
		private string mcs150OfficeFax;

		/// <summary>
		/// 无法投递代码
		/// </summary>
		public string Mcs150UndeliCode { get { return mcs150UndeliCode; } set { mcs150UndeliCode = value; } }
		/// <summary>
		/// No rule here ties this code to the mailing address. Setting it neither clears nor marks
		/// any address field.
		/// </summary>
		public string getMcs150UndeliCode()
		{
			return mcs150UndeliCode;
		}

		public void setMcs150UndeliCode(string value)
		{
			mcs150UndeliCode = value;
		}
		private string mcs150UndeliCode;

		/// <summary>
		/// 联系类型
		/// </summary>
		public string Mcs150ContactType { get { return mcs150ContactType; } set { mcs150ContactType = value; } }
		public string getMcs150ContactType()
		{
			return mcs150ContactType;
		}

		public void setMcs150ContactType(string value)
		{
			mcs150ContactType = value;
		}
		private string mcs150ContactType;

		/// <summary>
		/// 邮寄国家 (MX)
		/// </summary>
		public string Mcs150MailOmcReg { get { return mcs150MailOmcReg; } set { mcs150MailOmcReg = value; } }
		/// <summary>
		/// Mirrors Mcs150PhysOmcReg for the mailing address. The two are stored separately, so they
		/// can hold different values or one can stay null.
		/// </summary>
		public string getMcs150MailOmcReg()
		{
			return mcs150MailOmcReg;
		}

		public void setMcs150MailOmcReg(string value)
		{
			mcs150MailOmcReg = value;
		}
		private string mcs150MailOmcReg;

		/// <summary>
		/// 邮寄街道
		/// </summary>
		public string Mcs150MailStreet { get { return mcs150MailStreet; } set { mcs150MailStreet = value; } }
		public string getMcs150MailStreet()
		{
			return mcs150MailStreet;
		}

		public void setMcs150MailStreet(string value)
		{
			mcs150MailStreet = value;
		}
		private string mcs150MailStreet;

		/// <summary>
		/// 邮寄城市
		/// </summary>
		public string Mcs150MailCity { get { return mcs150MailCity; } set { mcs150MailCity = value; } }
		public string getMcs150MailCity()
		{
			return mcs150MailCity;
		}

		public void setMcs150MailCity(string value)
		{
			mcs150MailCity = value;
		}
		private string mcs150MailCity;

		/// <summary>
		/// 邮寄县代码
		/// </summary>
		public string Mcs150MailCntyCode { get { return mcs150MailCntyCode; } set { mcs150MailCntyCode = value; } }
		/// <summary>
		/// Like the physical county code, kept as text so zero-padded codes keep their padding. The
		/// matching county name in Mcs150MailCntyName is never derived from it.
		/// </summary>
		public string getMcs150MailCntyCode()
		{
			return mcs150MailCntyCode;
		}

		public void setMcs150MailCntyCode(string value)
		{
			mcs150MailCntyCode = value;
		}
		private string mcs150MailCntyCode;

		/// <summary>
		/// 邮寄县名称
		/// </summary>
		public string Mcs150MailCntyName { get { return mcs150MailCntyName; } set { mcs150MailCntyName = value; } }
		public string getMcs150MailCntyName()
		{
			return mcs150MailCntyName;
		}

		public void setMcs150MailCntyName(string value)
		{
			mcs150MailCntyName = value;
		}
		private string mcs150MailCntyName;

		/// <summary>
		/// 邮寄 州
		/// </summary>
		public string Mcs150MailStateCode { get { return mcs150MailStateCode; } set { mcs150MailStateCode = value; } }
		public string getMcs150MailStateCode()
		{
			return mcs150MailStateCode;
		}

		public void setMcs150MailStateCode(string value)
		{
			mcs150MailStateCode = value;
		}
		private string mcs150MailStateCode;

		/// <summary>
		/// 邮寄邮编
		/// </summary>
		public string Mcs150MailZipCode { get { return mcs150MailZipCode; } set { mcs150MailZipCode = value; } }
		public string getMcs150MailZipCode()
		{
			return mcs150MailZipCode;
		}

		public void setMcs150MailZipCode(string value)
		{
			mcs150MailZipCode = value;
		}
		private string mcs150MailZipCode;

		/// <summary>
		/// 邮寄  扩展邮编
		/// </summary>
		public string Mcs150MailExpZip { get { return mcs150MailExpZip; } set { mcs150MailExpZip = value; } }
		/// <summary>
		/// Separate from Mcs150MailZipCode in the same way as the physical pair. An empty string
		/// here and null here are different states a caller may need to tell apart.
		/// </summary>
		public string getMcs150MailExpZip()
		{
			return mcs150MailExpZip;
		}

		public void setMcs150MailExpZip(string value)
		{
			mcs150MailExpZip = value;
		}
		private string mcs150MailExpZip;

		/// <summary>
		/// 安全+负责官员名称
		/// </summary>
		public string Mcs150OffInCharge { get { return mcs150OffInCharge; } set { mcs150OffInCharge = value; } }
		public string getMcs150OffInCharge()
		{
			return mcs150OffInCharge;
		}

		public void setMcs150OffInCharge(string value)
		{
			mcs150OffInCharge = value;
		}
		private string mcs150OffInCharge;

		/// <summary>
		/// 安全+/操作领域
		/// </summary>
		public string Mcs150SafTerritory { get { return mcs150SafTerritory; } set { mcs150SafTerritory = value; } }
		public string getMcs150SafTerritory()
		{
			return mcs150SafTerritory;
		}

		public void setMcs150SafTerritory(string value)
		{
			mcs150SafTerritory = value;
		}
		private string mcs150SafTerritory;

		/// <summary>
		/// ICC 文档编号 1
		/// </summary>
		public string Mcs150IccDocketNo1 { get { return mcs150IccDocketNo1; } set { mcs150IccDocketNo1 = value; } }
		/// <summary>
		/// The three docket numbers are three fixed slots rather than a collection, so slot 3 can
		/// be filled while slots 1 and 2 stay null, and a fourth value has nowhere to go without a
		/// new field.
		/// </summary>
		public string getMcs150IccDocketNo1()
		{
			return mcs150IccDocketNo1;
		}

		public void setMcs150IccDocketNo1(string value)
		{
			mcs150IccDocketNo1 = value;
		}
		private string mcs150IccDocketNo1;

		/// <summary>
		/// ICC 文档编号 2
		/// </summary>
		public string Mcs150IccDocketNo2 { get { return mcs150IccDocketNo2; } set { mcs150IccDocketNo2 = value; } }
		public string getMcs150IccDocketNo2()
		{
			return mcs150IccDocketNo2;
		}

		public void setMcs150IccDocketNo2(string value)
		{
			mcs150IccDocketNo2 = value;
		}
		private string mcs150IccDocketNo2;

		/// <summary>
		/// ICC 文档编号 3
		/// </summary>
		public string Mcs150IccDocketNo3 { get { return mcs150IccDocketNo3; } set { mcs150IccDocketNo3 = value; } }
		public string getMcs150IccDocketNo3()
		{
			return mcs150IccDocketNo3;
		}

		public void setMcs150IccDocketNo3(string value)
		{
			mcs150IccDocketNo3 = value;
		}
		private string mcs150IccDocketNo3;

		/// <summary>
		/// 授权
		/// </summary>
		public string Mcs150ClAuthorized { get { return mcs150ClAuthorized; } set { mcs150ClAuthorized = value; } }
		/// <summary>
		/// The Cl properties from here through Mcs150ClOtherDef are each their own string. Nothing
		/// in this class makes them mutually exclusive, so several can be set at once, and an unset
		/// one reads back as null, not as a "no" value.
		/// </summary>
		public string getMcs150ClAuthorized()
		{
			return mcs150ClAuthorized;
		}

		public void setMcs150ClAuthorized(string value)
		{
			mcs150ClAuthorized = value;
		}
		private string mcs150ClAuthorized;

		/// <summary>
		/// 豁免
		/// </summary>
		public string Mcs150ClExepmt { get { return mcs150ClExepmt; } set { mcs150ClExepmt = value; } }
		public string getMcs150ClExepmt()
		{
			return mcs150ClExepmt;
		}

		public void setMcs150ClExepmt(string value)
		{
			mcs150ClExepmt = value;
		}
		private string mcs150ClExepmt;

		/// <summary>
		/// 私人的
		/// </summary>
		public string Mcs150ClPrivate { get { return mcs150ClPrivate; } set { mcs150ClPrivate = value; } }
		public string getMcs150ClPrivate()
		{
			return mcs150ClPrivate;
		}

		public void setMcs150ClPrivate(string value)
		{
			mcs150ClPrivate = value;
		}
		private string mcs150ClPrivate;

		/// <summary>
		/// 私人客运-商业
		/// </summary>
		public string Mcs150ClPvtPbusns { get { return mcs150ClPvtPbusns; } set { mcs150ClPvtPbusns = value; } }
		public string getMcs150ClPvtPbusns()
		{
			return mcs150ClPvtPbusns;
		}

		public void setMcs150ClPvtPbusns(string value)
		{
			mcs150ClPvtPbusns = value;
		}
		private string mcs150ClPvtPbusns;

	   /// <summary>
	   /// 私人客运-非商业
		/// </summary>
	   public string Mcs150ClPvtPnonbus { get { return mcs150ClPvtPnonbus; } set { mcs150ClPvtPnonbus = value; } }
		/// <summary>
		/// Behaves exactly like the neighbouring Cl accessors: the get and set methods work on
		/// mcs150ClPvtPnonbus, the same field as the property.
		/// </summary>
		public string getMcs150ClPvtPnonbus()
		{
			return mcs150ClPvtPnonbus;
		}

		public void setMcs150ClPvtPnonbus(string value)
		{
			mcs150ClPvtPnonbus = value;
		}
		private string mcs150ClPvtPnonbus;

		/// <summary>
		/// 移民
		/// </summary>
		public string Mcs150ClMigrant { get { return mcs150ClMigrant; } set { mcs150ClMigrant = value; } }
		public string getMcs150ClMigrant()
		{
			return mcs150ClMigrant;
		}

		public void setMcs150ClMigrant(string value)
		{
			mcs150ClMigrant = value;
		}
		private string mcs150ClMigrant;

		/// <summary>
		/// 邮件
		/// </summary>
		public string Mcs150ClMail { get { return mcs150ClMail; } set { mcs150ClMail = value; } }
		public string getMcs150ClMail()
		{
			return mcs150ClMail;
		}

		public void setMcs150ClMail(string value)
		{
			mcs150ClMail = value;
		}
		private string mcs150ClMail;

		/// <summary>
		/// 联邦政府
		/// </summary>
		public string Mcs150ClFedGovt { get { return mcs150ClFedGovt; } set { mcs150ClFedGovt = value; } }
		public string getMcs150ClFedGovt()
		{
			return mcs150ClFedGovt;
		}

		public void setMcs150ClFedGovt(string value)
		{
			mcs150ClFedGovt = value;
		}
		private string mcs150ClFedGovt;

		/// <summary>
		/// 州政府
		/// </summary>
		public string Mcs150ClStateGovt { get { return mcs150ClStateGovt; } set { mcs150ClStateGovt = value; } }
		public string getMcs150ClStateGovt()
		{
			return mcs150ClStateGovt;
		}

		public void setMcs150ClStateGovt(string value)
		{
			mcs150ClStateGovt = value;
		}
		private string mcs150ClStateGovt;

		/// <summary>
		/// 地方政府
		/// </summary>
		public string Mcs150ClLocalGovt { get { return mcs150ClLocalGovt; } set { mcs150ClLocalGovt = value; } }
		public string getMcs150ClLocalGovt()
		{
			return mcs150ClLocalGovt;
		}

		public void setMcs150ClLocalGovt(string value)
		{
			mcs150ClLocalGovt = value;
		}
		private string mcs150ClLocalGovt;

		/// <summary>
		/// 印第安部落
		/// </summary>
		public string Mcs150ClIndianTribe { get { return mcs150ClIndianTribe; } set { mcs150ClIndianTribe = value; } }
		public string getMcs150ClIndianTribe()
		{
			return mcs150ClIndianTribe;
		}

		public void setMcs150ClIndianTribe(string value)
		{
			mcs150ClIndianTribe = value;
		}
		private string mcs150ClIndianTribe;

		/// <summary>
		/// 其他
		/// </summary>
		public string Mcs150ClOther { get { return mcs150ClOther; } set { mcs150ClOther = value; } }
		/// <summary>
		/// Mcs150ClOther and Mcs150ClOtherDef are independent. Setting the first doesn't require or
		/// fill the second, so any pairing rule between them has to be kept by the caller.
		/// </summary>
		public string getMcs150ClOther()
		{
			return mcs150ClOther;
		}

		public void setMcs150ClOther(string value)
		{
			mcs150ClOther = value;
		}
		private string mcs150ClOther;

		/// <summary>
		/// 运营团体-其他
		/// </summary>
		public string Mcs150ClOtherDef { get { return mcs150ClOtherDef; } set { mcs150ClOtherDef = value; } }
		public string getMcs150ClOtherDef()
		{
			return mcs150ClOtherDef;
		}

		public void setMcs150ClOtherDef(string value)
		{
			mcs150ClOtherDef = value;
		}
		private string mcs150ClOtherDef;

		/// <summary>
		/// 运营商-州际
		/// </summary>
		public string Mcs150OpCarInt { get { return mcs150OpCarInt; } set { mcs150OpCarInt = value; } }
		/// <summary>
		/// Three carrier operation values and two shipper ones follow as separate fields, each
		/// accepting any text. Setting Mcs150OpCarInt doesn't change Mcs150OpShpInt, even when a
		/// caller means the same answer for both.
		/// </summary>
		public string getMcs150OpCarInt()
		{
			return mcs150OpCarInt;
		}

		public void setMcs150OpCarInt(string value)
		{
			mcs150OpCarInt = value;
		}
		private string mcs150OpCarInt;

		/// <summary>
		/// 运营商 - 州内 - 危险品
		/// </summary>
		public string Mcs150OpCarIhaz { get { return mcs150OpCarIhaz; } set { mcs150OpCarIhaz = value; } }
		public string getMcs150OpCarIhaz()
		{
			return mcs150OpCarIhaz;
		}

		public void setMcs150OpCarIhaz(string value)
		{
			mcs150OpCarIhaz = value;
		}
		private string mcs150OpCarIhaz;

		/// <summary>
		/// 运营商 - 州内 - 非危险品
		/// </summary>
		public string Mcs150OpCarInonhaz { get { return mcs150OpCarInonhaz; } set { mcs150OpCarInonhaz = value; } }
		public string getMcs150OpCarInonhaz()
		{
			return mcs150OpCarInonhaz;
		}

		public void setMcs150OpCarInonhaz(string value)
		{
			mcs150OpCarInonhaz = value;
		}
		private string mcs150OpCarInonhaz;

		/// <summary>
		/// 托运和操作 - 州际
		/// </summary>
		public string Mcs150OpShpInt { get { return mcs150OpShpInt; } set { mcs150OpShpInt = value; } }
		public string getMcs150OpShpInt()
		{
			return mcs150OpShpInt;
		}

		public void setMcs150OpShpInt(string value)
		{
			mcs150OpShpInt = value;
		}
		private string mcs150OpShpInt;

		/// <summary>
		/// 托运和运营 - 州内 - 危险品
		/// </summary>
		public string Mcs150OpShpIhaz { get { return mcs150OpShpIhaz; } set { mcs150OpShpIhaz = value; } }
		public string getMcs150OpShpIhaz()
		{
			return mcs150OpShpIhaz;
		}

		public void setMcs150OpShpIhaz(string value)
		{
			mcs150OpShpIhaz = value;
		}
		private string mcs150OpShpIhaz;

		/// <summary>
		/// 公司结构
		/// </summary>
		public string Mcs150BusOrgCode { get { return mcs150BusOrgCode; } set { mcs150BusOrgCode = value; } }
		/// <summary>
		/// Free text, like every other field, so a structure code is compared as a string. "01" and
		/// "1" are different values here.
		/// </summary>
		public string getMcs150BusOrgCode()
		{
			return mcs150BusOrgCode;
		}

		public void setMcs150BusOrgCode(string value)
		{
			mcs150BusOrgCode = value;
		}
		private string mcs150BusOrgCode;

		/// <summary>
		/// 一般/通用货物
		/// </summary>
		public string Mcs150CrgGenFrght { get { return mcs150CrgGenFrght; } set { mcs150CrgGenFrght = value; } }
		/// <summary>
		/// The Crg properties from here through Mcs150CrgMobHomes each get a property and a get/set
		/// pair. The further Crg fields after them have no accessor, so code outside the class
		/// can't set those directly.
		/// </summary>
		public string getMcs150CrgGenFrght()
		{
			return mcs150CrgGenFrght;
		}

		public void setMcs150CrgGenFrght(string value)
		{
			mcs150CrgGenFrght = value;
		}
		private string mcs150CrgGenFrght;

		/// <summary>
		/// 家庭民用物品
		/// </summary>
		public string Mcs150CrgHousehold { get { return mcs150CrgHousehold; } set { mcs150CrgHousehold = value; } }
		public string getMcs150CrgHousehold()
		{
			return mcs150CrgHousehold;
		}

		public void setMcs150CrgHousehold(string value)
		{
			mcs150CrgHousehold = value;
		}
		private string mcs150CrgHousehold;

		/// <summary>
		/// 金属
		/// </summary>
		public string Mcs150CrgMetal { get { return mcs150CrgMetal; } set { mcs150CrgMetal = value; } }
		public string getMcs150CrgMetal()
		{
			return mcs150CrgMetal;
		}

		public void setMcs150CrgMetal(string value)
		{
			mcs150CrgMetal = value;
		}
		private string mcs150CrgMetal;

		/// <summary>
		/// 机动车
		/// </summary>
		public string Mcs150CrgMotorVeh { get { return mcs150CrgMotorVeh; } set { mcs150CrgMotorVeh = value; } }
		public string getMcs150CrgMotorVeh()
		{
			return mcs150CrgMotorVeh;
		}

		public void setMcs150CrgMotorVeh(string value)
		{
			mcs150CrgMotorVeh = value;
		}
		private string mcs150CrgMotorVeh;

		/// <summary>
		/// 驾驶
		/// </summary>
		public string Mcs150CrgDriveAway { get { return mcs150CrgDriveAway; } set { mcs150CrgDriveAway = value; } }
		public string getMcs150CrgDriveAway()
		{
			return mcs150CrgDriveAway;
		}

		public void setMcs150CrgDriveAway(string value)
		{
			mcs150CrgDriveAway = value;
		}
		private string mcs150CrgDriveAway;

		/// <summary>
		/// 原木
		/// </summary>
		public string Mcs150CrgLogs { get { return mcs150CrgLogs; } set { mcs150CrgLogs = value; } }
		public string getMcs150CrgLogs()
		{
			return mcs150CrgLogs;
		}

		public void setMcs150CrgLogs(string value)
		{
			mcs150CrgLogs = value;
		}
		private string mcs150CrgLogs;

		/// <summary>
		/// 建筑材料
		/// </summary>
		public string Mcs150CrgBldMaterials { get { return mcs150CrgBldMaterials; } set { mcs150CrgBldMaterials = value; } }
		public string getMcs150CrgBldMaterials()
		{
			return mcs150CrgBldMaterials;
		}

		public void setMcs150CrgBldMaterials(string value)
		{
			mcs150CrgBldMaterials = value;
		}
		private string mcs150CrgBldMaterials;

		/// <summary>
		/// 房车
		/// </summary>
		public string Mcs150CrgMobHomes { get { return mcs150CrgMobHomes; } set { mcs150CrgMobHomes = value; } }
		public string getMcs150CrgMobHomes()
		{
			return mcs150CrgMobHomes;
		}

		public void setMcs150CrgMobHomes(string value)
		{
			mcs150CrgMobHomes = value;
		}
		private string mcs150CrgMobHomes;

		/// <summary>
		/// From here to the end, the fields have no property or get/set method, so outside code
		/// can't read or write them directly. Only code inside the class or a field-based
		/// serializer, which [Serializable] enables, changes them, and otherwise each keeps its
		/// default of null.
		/// </summary>
		private string mcs150CrgMachinery;
		private string mcs150CrgProduce;
		private string mcs150CrgLiquids;
		private string mcs150CrgIModalCnt;
		private string mcs150CrgPassengers;
		private string mcs150CrgOilField;
		private string mcs150CrgLiveStock;
		private string mcs150CrgGrain;
		private string mcs150CrgCoal;
		private string mcs150CrgMeat;
		private string mcs150CrgGarbage;
		private string mcs150CrgUsMail;
		private string mcs150CrgChemicals;
		private string mcs150CrgCommoditi;
		private string mcs150CrgRefrigFood;
		private string mcs150CrgBeverages;
		private string mcs150CrgPaperPrd;
		private string mcs150CrgUtility;
		private string mcs150CrgFarmSup;
		private string mcs150CrgConst;
		private string mcs150CrgWtrWell;
		private string mcs150CrgOther;
		/// <summary>
		/// The Crg run of fields without accessors ends with mcs150CrgOther and mcs150CrgOtherDef,
		/// the same Other/OtherDef pattern used by the Cl properties above. As there, the two are
		/// separate fields with nothing tying them together.
		/// </summary>
		private string mcs150CrgOtherDef;
		private string mcs150HmopSafPer;
		private string mcs150HmopCarrier;
		private string mcs150HmopShipper;
		private string mcs150Placard;
		/// <summary>
		/// The mcs150HazCard fields each hold one string per suffix, with no collection or index.
		/// Adding a new suffix means adding a new field, which also changes the serialized shape of
		/// the class.
		/// </summary>
		private string mcs150HazCardDv11;
		private string mcs150HazCardDv12;
		private string mcs150HazCardDv13;
		private string mcs150HazCardDv14;
		private string mcs150HazCardDv15;
		private string mcs150HazCardDv16;
		private string mcs150HazCardDv21;
		private string mcs150HazCardDv21L;
		private string mcs150HazCardDv21M;
		private string mcs150HazCardDv22;
		private string mcs150HazCardDv22A;
		private string mcs150HazCardDv23A;
		private string mcs150HazCardDv23B;
		private string mcs150HazCardDv23C;
		private string mcs150HazCardDv23D;
		private string mcs150HazCardDv3;
		private string mcs150HazCardDv3A;
		private string mcs150HazCardDv3B;
		private string mcs150HazCardCliq;
		private string mcs150HazCardDv41;
		private string mcs150HazCardDv42;
		private string mcs150HazCardDv43;
		private string mcs150HazCardDv51;
		private string mcs150HazCardDv52;
		private string mcs150HazCardDv62;
		private string mcs150HazCardDv61A;
		private string mcs150HazCardDv61B;
		private string mcs150HazCardDv61P;
		private string mcs150HazCardDv61S;
		private string mcs150HazCardDv7;
		private string mcs150HazCardDvHrtct;
		private string mcs150HazCardDv8;
		private string mcs150HazCardDv8A;
		private string mcs150HazCardDv8B;
		private string mcs150HazCardDv9;
		private string mcs150HazCardEtemp;
		private string mcs150HazCardIwste;
		private string mcs150HazCardMrine;
		private string mcs150HazCardHsrq;
		private string mcs150HazCardHwste;
		private string mcs150HazCardOrm;
		/// <summary>
		/// The mcs150HazShp fields repeat the suffixes of the mcs150HazCard run, but a few are
		/// spelled differently: Iwaste against Iwste, Marine against Mrine, and Hrtct without the
		/// Dv prefix. Code that maps one run onto the other by name has to match these spellings
		/// exactly.
		/// </summary>
		private string mcs150HazShpDv11;
		private string mcs150HazShpDv12;
		private string mcs150HazShpDv13;
		private string mcs150HazShpDv14;
		private string mcs150HazShpDv15;
		private string mcs150HazShpDv16;
		private string mcs150HazShpDv21;
		private string mcs150HazShpDv21L;
		private string mcs150HazShpDv21M;
		private string mcs150HazShpDv22;
		private string mcs150HazShpDv22A;
		private string mcs150HazShpDv23A;
		private string mcs150HazShpDv23B;
		private string mcs150HazShpDv23C;
		private string mcs150HazShpDv23D;
		private string mcs150HazShpDv3;
		private string mcs150HazShpDv3A;
		private string mcs150HazShpDv3B;
		private string mcs150HazShpCliq;
		private string mcs150HazShpDv41;
		private string mcs150HazShpDv42;
		private string mcs150HazShpDv43;
		private string mcs150HazShpDv51;
		private string mcs150HazShpDv52;
		private string mcs150HazShpDv62;
		private string mcs150HazShpDv61A;
		private string mcs150HazShpDv61B;
		private string mcs150HazShpDv61P;
		private string mcs150HazShpDv61S;
		private string mcs150HazShpDv7;
		private string mcs150HazShpHrtct;
		private string mcs150HazShpDv8;
		private string mcs150HazShpDv8A;
		private string mcs150HazShpDv8B;
		private string mcs150HazShpDv9;
		private string mcs150HazShpEtemp;
		private string mcs150HazShpIwaste;
		private string mcs150HazShpMarine;
		private string mcs150HazShpHsrq;
		private string mcs150HazShpHwste;
		private string mcs150HazShpOrm;
		private string mcs150MxCarZone;
		private string mcs150DvRecAuth;
		/// <summary>
		/// The Own, Trm and Trip runs list the same vehicle kinds in the same order. Counts are
		/// kept as strings, so "0", "" and null are three distinct states, and nothing here parses
		/// them.
		/// </summary>
		private string mcs150OwnTrucks;
		private string mcs150OwnTractors;
		private string mcs150OwnTrailers;
		private string mcs150OwnHtankTrlr;
		private string mcs150OwnHtankTrck;
		private string mcs150OwnMotorCoch;
		private string mcs150OwnSchoolBus;
		private string mcs150OwnMbusVan;
		private string mcs150OwnLimo;
		private string mcs150TrmTrucks;
		private string mcs150TrmTractors;
		private string mcs150TrmTrailers;
		private string mcs150TrmHtankTrlr;
		private string mcs150TrmHtankTrck;
		private string mcs150TrmMotorCoch;
		private string mcs150TrmSchoolBus;
		private string mcs150TrmMbusVan;
		private string mcs150TrmLimo;
		private string mcs150TripTrucks;
		private string mcs150TripTractors;
		private string mcs150TripTrailers;
		private string mcs150TripHtankTrlr;
		private string mcs150TripHtankTrck;
		private string mcs150TripMotorCoch;
		private string mcs150TripSchoolBus;
		private string mcs150TripMbusVan;
		private string mcs150TripLimo;
		/// <summary>
		/// The total fields are stored on their own and are not computed from the Own, Trm or Trip
		/// counts. For example, own trucks of "3" with a total of "5" is accepted, and keeping them
		/// consistent is up to whoever sets them.
		/// </summary>
		private string mcs150TotalTrucks;
		private string mcs150TotalBuses;
		private string mcs150TotalPunits;
		private string mcs150FleetSizeCode;
		/// <summary>
		/// Within-range, beyond-range and total driver counts are separate strings, so the total
		/// isn't derived from the other two. The same holds for the Intra trio and the grand total
		/// below.
		/// </summary>
		private string mcs150DrvInterWthn;
		private string mcs150DrvInterBynd;
		private string mcs150DrvInterTotal;
		private string mcs150DrvIntraWthn;
		private string mcs150DrvIntraBynd;
		private string mcs150DrvIntraTotal;
		private string mcs150DrvAtripMnth;
		private string mcs150DrvGrandTotal;
		private string mcs150DrvCdlTotal;
		private string mcs150ReviewType;
		private string mcs150ReviewDocNo;
		/// <summary>
		/// Rates are held as text, so a value such as "0.5" keeps exactly the digits assigned, with
		/// no rounding or culture-specific parsing inside this class.
		/// </summary>
		private string mcs150RecAccRate;
		private string mcs150PrvntAccRate;
		private string mcs150MlgClnderYr;
		private string mcs150ReviewMilage;
		private string mcs150SafetyRtypeCd;
		private string mcs150MxNghborPhys;
		private string mcs150MxNghborMail;
		private string mcs150McsIpStep;
		private string mcs150SafeStateScore;
		/// <summary>
		/// mcs150UserId, mcs150UserId2, mcs150AddUserId and mcs150DelUserId are four independent
		/// fields. Setting one never fills another.
		/// </summary>
		private string mcs150UserId;
		private string mcs150PnbrPrmRec;
		private string mcs150RcodeAdd;
		private string mcs150RcodeChange;
		private string mcs150RcodeDel;
		/// <summary>
		/// Dates are stored as strings in whatever form was assigned, so comparing two of them
		/// compares text. For example, an ordinal comparison puts "10/1" before "9/1", even though
		/// the month 9 comes earlier.
		/// </summary>
		private string mcs150DtAdded;
		private string mcs150DtLChanged;
		private string mcs150DtDeleted;
		private string mcs150TotalCars;
		private string mcs150SStatAccSval;
		private string mcs150SStatDrvSval;
		private string mcs150SStatVehSval;
		private string mcs150SStatMgtSval;
		private string mcs150SStatCat;
		private string mcs150UserId2;
		/// <summary>
		/// Only a string field. It plays no part in how the .NET serializers handle versions of the
		/// class, which depend on its fields and not on this value.
		/// </summary>
		private string mcs150Version;
		private string mcs150AddUserId;
		private string mcs150DelUserId;
		private string mcs150DocketPrefix;
		private string mcs150RecUpdFlag;
		private string mcs150EmailAddr;
		private string mcs150HazmatInd;
		private string mcs150SStateRunInd;
		/// <summary>
		/// Like the other Dt fields, kept as text, so an empty string and null are distinct and
		/// neither is turned into a default date.
		/// </summary>
		private string mcs150ContactDt;
		private string mcs150ReviewDt;
		private string mcs150SafeRefDt;
		private string mcs150McsipDt;
		private string mcs150SafeStateDt;
		private string mcs150FileGenDt;
		private string mcs150Dt;
		private string mcs150CellPhone;
		private string mcs150SocialSecNo;
		private string mcs150EmpFedIdNo;
		private string mcs150OpShpIntra;
		private string mcs150VehRegistrant;
		private string mcs150MlgMcs150Yr;
		/// <summary>
		/// The digits at the end of these names are part of the identifiers and are taken as they
		/// stand. mcs150TrmVan916 ends in 916, while mcs150OwnMiniVan915 and mcs150TripVan915 end
		/// in 915, so mapping by name must follow each spelling.
		/// </summary>
		private string mcs150OwnSchoolBus18;
		private string mcs150OwnSchoolBus915;
		private string mcs150OwnSchoolBus16;
		private string mcs150OwnMinibus;
		private string mcs150OwnMiniVan18;
		private string mcs150OwnMiniVan915;
		private string mcs150OwnLimo18;
		private string mcs150OwnLimo915;
		private string mcs150OwnLimo16;
		private string mcs150TrmSchoolBus18;
		private string mcs150TrmSchoolBus915;
		private string mcs150TrmSchoolBus16;
		private string mcs150TrmMiniBus;
		private string mcs150TrmVan18;
		private string mcs150TrmVan916;
		private string mcs150TrmLimo18;
		private string mcs150TrmLimo915;
		private string mcs150TrmLimo16;
		/// <summary>
		/// The Trip fields with numeric suffixes repeat the Trm set one for one in name, except
		/// that Van915 appears here where the Trm set has Van916.
		/// </summary>
		private string mcs150TripSchoolBus18;
		private string mcs150TripSchoolBus915;
		private string mcs150TripSchoolBus16;
		private string mcs150TripMiniBus;
		private string mcs150TripVan18;
		private string mcs150TripVan915;
		private string mcs150TripLimo18;
		private string mcs150TripLimo915;
		private string mcs150TripLimo16;
		/// <summary>
		/// These last two fields are separate strings. Setting the flag doesn't set or clear the
		/// number, and each keeps its own value for serialization.
		/// </summary>
		private string mcs150UsdotRevokedFlag;
		private string mcs150UsdotRevokedNo;
	}
}
