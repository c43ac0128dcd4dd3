/*
 * Holds one flat record of route restriction attributes as a serializable data carrier, with no
 * behaviour beyond storing and returning values. Each private field backs exactly one public
 * property, and each property is a plain get/set with no validation, conversion or change
 * notification. Most of the record is twenty numbered lane groups, each made of two strings and
 * three doubles, followed by load and post levels, identifiers, dates and sign strings.
 * Serialization is driven by the attributes: the class is marked both as a data contract and as
 * serializable, so the shape on the wire depends on which serializer a caller picks.
 */
namespace Utility.Standard.Dto.Routing;

using System;
using System.Runtime.Serialization;

/// <summary>
/// Marks the class for both field-based formatters, which write every instance field by its field
/// name, and DataContractSerializer, which uses the data contract instead and writes only members
/// marked [DataMember]. Renaming a private field therefore changes the field-based format, while
/// renaming a property changes the data contract format.
/// </summary>
[Serializable]
[DataContract]

public class RouteRestrictionDto
{
    #region Data Fields

    /// <summary>
    /// Fields carry no initializers, so a new instance holds 0 for numbers, null for strings and
    /// the shape, and DateTime.MinValue for dates. DataContractSerializer does not run constructors
    /// or field initializers when it creates an instance, so adding initializers here would not
    /// give defaults to deserialized objects.
    /// </summary>
    private long _routeUID;
    /// <summary>
    /// Typed as object, so any value can be stored. When DataContractSerializer handles this
    /// member, the runtime type assigned must be one it can serialize, and a type other than the
    /// built-in primitives has to be declared as a known type, or serialization fails at run time.
    /// </summary>
    private Object? _shape;
    private long _objectId;
    /// <summary>
    /// A double, not an integer, even though other identifiers in this record such as the route and
    /// object ids are longs, so whole numbers round-trip exactly only up to 2^53 and fractional
    /// values are accepted without complaint.
    /// </summary>
    private double _HWYINTNUM;
    private string? _DIROFHWY;
    private string? _SECTDSCRPT;
    private string? _SECTDSCR_1;
    /// <summary>
    /// Lane group 1 of 20; each group repeats the same five members with a numeric suffix: two
    /// nullable strings followed by HORZCLRN, LANNUM and VERTCLRN as doubles. There is no array or
    /// collection, so code that walks the lanes has to name each numbered member, and an unused
    /// group is indistinguishable from one whose numbers are really zero.
    /// </summary>
    private string? _DIROFLANE1;
    private string? _LANETYPE1;
    private double _HORZCLRN1;
    private double _LANNUM1;
    private double _VERTCLRN1;
    private string? _DIROFLANE2;
    private string? _LANETYPE2;
    private double _HORZCLRN2;
    private double _LANNUM2;
    private double _VERTCLRN2;
    private string? _DIROFLANE3;
    private string? _LANETYPE3;
    private double _HORZCLRN3;
    private double _LANNUM3;
    private double _VERTCLRN3;
    private string? _DIROFLANE4;
    private string? _LANETYPE4;
    private double _HORZCLRN4;
    private double _LANNUM4;
    private double _VERTCLRN4;
    private string? _DIROFLANE5;
    private string? _LANETYPE5;
    private double _HORZCLRN5;
    private double _LANNUM5;
    private double _VERTCLRN5;
    private string? _DIROFLANE6;
    private string? _LANETYPE6;
    private double _HORZCLRN6;
    private double _LANNUM6;
    private double _VERTCLRN6;
    private string? _DIROFLANE7;
    private string? _LANETYPE7;
    private double _HORZCLRN7;
    private double _LANNUM7;
    private double _VERTCLRN7;
    private string? _DIROFLANE8;
    private string? _LANETYPE8;
    private double _HORZCLRN8;
    private double _LANNUM8;
    private double _VERTCLRN8;
    private string? _DIROFLANE9;
    private string? _LANETYPE9;
    private double _HORZCLRN9;
    private double _LANNUM9;
    private double _VERTCLRN9;
    /// <summary>
    /// From group 10 onward the first member of each group is spelled DIROFLA_ with the number, not
    /// DIROFLANE; since member names become serialized names, code or mappings that build these
    /// names from a pattern must handle both spellings.
    /// </summary>
    private string? _DIROFLA_10;
    private string? _LANETYPE10;
    private double _HORZCLRN10;
    private double _LANNUM10;
    private double _VERTCLRN10;
    private string? _DIROFLA_11;
    private string? _LANETYPE11;
    private double _HORZCLRN11;
    private double _LANNUM11;
    private double _VERTCLRN11;
    private string? _DIROFLA_12;
    private string? _LANETYPE12;
    private double _HORZCLRN12;
    private double _LANNUM12;
    private double _VERTCLRN12;
    private string? _DIROFLA_13;
    private string? _LANETYPE13;
    private double _HORZCLRN13;
    private double _LANNUM13;
    private double _VERTCLRN13;
    private string? _DIROFLA_14;
    private string? _LANETYPE14;
    private double _HORZCLRN14;
    private double _LANNUM14;
    private double _VERTCLRN14;
    private string? _DIROFLA_15;
    private string? _LANETYPE15;
    private double _HORZCLRN15;
    private double _LANNUM15;
    private double _VERTCLRN15;
    private string? _DIROFLA_16;
    private string? _LANETYPE16;
    private double _HORZCLRN16;
    private double _LANNUM16;
    private double _VERTCLRN16;
    private string? _DIROFLA_17;
    private string? _LANETYPE17;
    private double _HORZCLRN17;
    private double _LANNUM17;
    private double _VERTCLRN17;
    private string? _DIROFLA_18;
    private string? _LANETYPE18;
    private double _HORZCLRN18;
    private double _LANNUM18;
    private double _VERTCLRN18;
    private string? _DIROFLA_19;
    private string? _LANETYPE19;
    private double _HORZCLRN19;
    private double _LANNUM19;
    private double _VERTCLRN19;
    private string? _DIROFLA_20;
    private string? _LANETYPE20;
    private double _HORZCLRN20;
    private double _LANNUM20;
    private double _VERTCLRN20;
    /// <summary>
    /// The three LOADLEVEL and three POSTLVL strings are independent members with no link between a
    /// load level and a post level of the same number beyond their names.
    /// </summary>
    private string? _LOADLEVEL1;
    private string? _LOADLEVEL2;
    private string? _LOADLEVEL3;
    private string? _POSTLVL1;
    private string? _POSTLVL2;
    private string? _POSTLVL3;
    /// <summary>
    /// DISTRNUM and CNTYNUM are doubles like HWYINTNUM, while SITE and REVNUM just below are longs;
    /// changing any of these types changes the data contract and the value range a caller can
    /// store.
    /// </summary>
    private double _DISTRNUM;
    private double _CNTYNUM;
    private long _SITE;
    private long _REVNUM;
    /// <summary>
    /// Stored as plain doubles with no range checks, so any value including NaN or infinity is kept
    /// as given.
    /// </summary>
    private double _LAT;
    private double _LONGITUDE;
    private string? _BMSID;
    /// <summary>
    /// Kept as a nullable string rather than a number, unlike NUMOFLANES below, so no parsing or
    /// unit handling happens here and any text, including an empty string, is stored unchanged.
    /// </summary>
    private string? _SURF_WIDTH;
    private double _NUMOFLANES;
    private string? _VALNUMLAN;
    private string? _VALLAN_DIR;
    private string? _Res_Grp_ID;
    private string? _LOCN_ACCUR;
    private string? _VERFCN_FLG;
    /// <summary>
    /// DateTime members default to DateTime.MinValue when never set, which serializes as an
    /// ordinary date, so readers cannot tell an unset date from that value; the Kind of the
    /// assigned DateTime is stored with it and affects how the serializer writes it.
    /// </summary>
    private DateTime _VER_S_DATE;
    /// <summary>
    /// SYS_CALC_D and USER_CALC are floats, the only single-precision members, so a double from
    /// elsewhere needs an explicit cast and keeps only about seven significant digits; for example,
    /// 123456.789 is stored as 123456.7890625.
    /// </summary>
    private float _SYS_CALC_D;
    private float _USER_CALC;
    private DateTime _GEOM_UPDAT;
    private DateTime _EFFCTV_DAT;
    private string? _EX_DB_REF;
    private string? _Sign_Built;
    private string? _Sign_Direc;
    private string? _Sign_Type;
    private string? _Sign_Numb;
    /// <summary>
    /// Last backing field; its property at the end of the class follows the same plain pattern as
    /// every other member.
    /// </summary>
    private double _ROAD_NET_E;

    #endregion

    #region Properties

    /// <summary>
    /// Each property below carries [DataMember] with no Name or Order, so its contract name is the
    /// property name as written, casing and underscores included, and renaming a property breaks
    /// compatibility with data already written.
    /// </summary>
    [DataMember]
    public long RouteUID { get { return _routeUID; } set { _routeUID = value; } }
    /// <summary>
    /// The getter returns the stored reference itself, so a caller that changes a mutable object
    /// taken from Shape changes the object this record holds.
    /// </summary>
    [DataMember]
    public Object? Shape { get { return _shape; } set { _shape = value; } }
    [DataMember]
    public long ObjectId { get { return _objectId; } set { _objectId = value; } }
    /// <summary>
    /// Without Order values, DataContractSerializer writes members sorted by ordinal string
    /// comparison, not declaration order. For example, HORZCLRN1 is followed by HORZCLRN10 to
    /// HORZCLRN19 before HORZCLRN2, and uppercase names sort before RouteUID and Res_Grp_ID, with
    /// Res_Grp_ID first because e sorts before o.
    /// </summary>
    [DataMember]
    public double HWYINTNUM { get { return _HWYINTNUM; } set { _HWYINTNUM = value; } }
    [DataMember]
    public string? DIROFHWY { get { return _DIROFHWY; } set { _DIROFHWY = value; } }
    [DataMember]
    public string? SECTDSCRPT { get { return _SECTDSCRPT; } set { _SECTDSCRPT = value; } }
    [DataMember]
    public string? SECTDSCR_1 { get { return _SECTDSCR_1; } set { _SECTDSCR_1 = value; } }
    /// <summary>
    /// In ordinal order DIROFLANE1 to DIROFLANE9 come before DIROFLA_10 to DIROFLA_20, because the
    /// character N sorts before the underscore, so serialized lane groups do not appear in numeric
    /// sequence.
    /// </summary>
    [DataMember]
    public string? DIROFLANE1 { get { return _DIROFLANE1; } set { _DIROFLANE1 = value; } }
    [DataMember]
    public string? LANETYPE1 { get { return _LANETYPE1; } set { _LANETYPE1 = value; } }
    /// <summary>
    /// The three numeric lane members are doubles that default to 0, so a reader cannot tell a lane
    /// that was never filled from one holding a real zero unless the string members of the same
    /// group are checked too.
    /// </summary>
    [DataMember]
    public double HORZCLRN1 { get { return _HORZCLRN1; } set { _HORZCLRN1 = value; } }
    [DataMember]
    public double LANNUM1 { get { return _LANNUM1; } set { _LANNUM1 = value; } }
    [DataMember]
    public double VERTCLRN1 { get { return _VERTCLRN1; } set { _VERTCLRN1 = value; } }
    [DataMember]
    public string? DIROFLANE2 { get { return _DIROFLANE2; } set { _DIROFLANE2 = value; } }
    [DataMember]
    public string? LANETYPE2 { get { return _LANETYPE2; } set { _LANETYPE2 = value; } }
    [DataMember]
    public double HORZCLRN2 { get { return _HORZCLRN2; } set { _HORZCLRN2 = value; } }
    [DataMember]
    public double LANNUM2 { get { return _LANNUM2; } set { _LANNUM2 = value; } }
    [DataMember]
    public double VERTCLRN2 { get { return _VERTCLRN2; } set { _VERTCLRN2 = value; } }
    [DataMember]
    public string? DIROFLANE3 { get { return _DIROFLANE3; } set { _DIROFLANE3 = value; } }
    [DataMember]
    public string? LANETYPE3 { get { return _LANETYPE3; } set { _LANETYPE3 = value; } }
    [DataMember]
    public double HORZCLRN3 { get { return _HORZCLRN3; } set { _HORZCLRN3 = value; } }
    [DataMember]
    public double LANNUM3 { get { return _LANNUM3; } set { _LANNUM3 = value; } }
    [DataMember]
    public double VERTCLRN3 { get { return _VERTCLRN3; } set { _VERTCLRN3 = value; } }
    [DataMember]
    public string? DIROFLANE4 { get { return _DIROFLANE4; } set { _DIROFLANE4 = value; } }
    [DataMember]
    public string? LANETYPE4 { get { return _LANETYPE4; } set { _LANETYPE4 = value; } }
    [DataMember]
    public double HORZCLRN4 { get { return _HORZCLRN4; } set { _HORZCLRN4 = value; } }
    [DataMember]
    public double LANNUM4 { get { return _LANNUM4; } set { _LANNUM4 = value; } }
    [DataMember]
    public double VERTCLRN4 { get { return _VERTCLRN4; } set { _VERTCLRN4 = value; } }
    [DataMember]
    public string? DIROFLANE5 { get { return _DIROFLANE5; } set { _DIROFLANE5 = value; } }
    [DataMember]
    public string? LANETYPE5 { get { return _LANETYPE5; } set { _LANETYPE5 = value; } }
    [DataMember]
    public double HORZCLRN5 { get { return _HORZCLRN5; } set { _HORZCLRN5 = value; } }
    [DataMember]
    public double LANNUM5 { get { return _LANNUM5; } set { _LANNUM5 = value; } }
    [DataMember]
    public double VERTCLRN5 { get { return _VERTCLRN5; } set { _VERTCLRN5 = value; } }
    [DataMember]
    public string? DIROFLANE6 { get { return _DIROFLANE6; } set { _DIROFLANE6 = value; } }
    [DataMember]
    public string? LANETYPE6 { get { return _LANETYPE6; } set { _LANETYPE6 = value; } }
    [DataMember]
    public double HORZCLRN6 { get { return _HORZCLRN6; } set { _HORZCLRN6 = value; } }
    [DataMember]
    public double LANNUM6 { get { return _LANNUM6; } set { _LANNUM6 = value; } }
    [DataMember]
    public double VERTCLRN6 { get { return _VERTCLRN6; } set { _VERTCLRN6 = value; } }
    [DataMember]
    public string? DIROFLANE7 { get { return _DIROFLANE7; } set { _DIROFLANE7 = value; } }
    [DataMember]
    public string? LANETYPE7 { get { return _LANETYPE7; } set { _LANETYPE7 = value; } }
    [DataMember]
    public double HORZCLRN7 { get { return _HORZCLRN7; } set { _HORZCLRN7 = value; } }
    [DataMember]
    public double LANNUM7 { get { return _LANNUM7; } set { _LANNUM7 = value; } }
    [DataMember]
    public double VERTCLRN7 { get { return _VERTCLRN7; } set { _VERTCLRN7 = value; } }
    [DataMember]
    public string? DIROFLANE8 { get { return _DIROFLANE8; } set { _DIROFLANE8 = value; } }
    [DataMember]
    public string? LANETYPE8 { get { return _LANETYPE8; } set { _LANETYPE8 = value; } }
    [DataMember]
    public double HORZCLRN8 { get { return _HORZCLRN8; } set { _HORZCLRN8 = value; } }
    [DataMember]
    public double LANNUM8 { get { return _LANNUM8; } set { _LANNUM8 = value; } }
    [DataMember]
    public double VERTCLRN8 { get { return _VERTCLRN8; } set { _VERTCLRN8 = value; } }
    [DataMember]
    public string? DIROFLANE9 { get { return _DIROFLANE9; } set { _DIROFLANE9 = value; } }
    [DataMember]
    public string? LANETYPE9 { get { return _LANETYPE9; } set { _LANETYPE9 = value; } }
    [DataMember]
    public double HORZCLRN9 { get { return _HORZCLRN9; } set { _HORZCLRN9 = value; } }
    [DataMember]
    public double LANNUM9 { get { return _LANNUM9; } set { _LANNUM9 = value; } }
    [DataMember]
    public double VERTCLRN9 { get { return _VERTCLRN9; } set { _VERTCLRN9 = value; } }
    /// <summary>
    /// Property name follows its backing field's spelling, so the shorter DIROFLA_ form is also the
    /// serialized name for groups 10 to 20.
    /// </summary>
    [DataMember]
    public string? DIROFLA_10 { get { return _DIROFLA_10; } set { _DIROFLA_10 = value; } }
    [DataMember]
    public string? LANETYPE10 { get { return _LANETYPE10; } set { _LANETYPE10 = value; } }
    [DataMember]
    public double HORZCLRN10 { get { return _HORZCLRN10; } set { _HORZCLRN10 = value; } }
    [DataMember]
    public double LANNUM10 { get { return _LANNUM10; } set { _LANNUM10 = value; } }
    [DataMember]
    public double VERTCLRN10 { get { return _VERTCLRN10; } set { _VERTCLRN10 = value; } }
    [DataMember]
    public string? DIROFLA_11 { get { return _DIROFLA_11; } set { _DIROFLA_11 = value; } }
    [DataMember]
    public string? LANETYPE11 { get { return _LANETYPE11; } set { _LANETYPE11 = value; } }
    [DataMember]
    public double HORZCLRN11 { get { return _HORZCLRN11; } set { _HORZCLRN11 = value; } }
    [DataMember]
    public double LANNUM11 { get { return _LANNUM11; } set { _LANNUM11 = value; } }
    [DataMember]
    public double VERTCLRN11 { get { return _VERTCLRN11; } set { _VERTCLRN11 = value; } }
    [DataMember]
    public string? DIROFLA_12 { get { return _DIROFLA_12; } set { _DIROFLA_12 = value; } }
    [DataMember]
    public string? LANETYPE12 { get { return _LANETYPE12; } set { _LANETYPE12 = value; } }
    [DataMember]
    public double HORZCLRN12 { get { return _HORZCLRN12; } set { _HORZCLRN12 = value; } }
    [DataMember]
    public double LANNUM12 { get { return _LANNUM12; } set { _LANNUM12 = value; } }
    [DataMember]
    public double VERTCLRN12 { get { return _VERTCLRN12; } set { _VERTCLRN12 = value; } }
    [DataMember]
    public string? DIROFLA_13 { get { return _DIROFLA_13; } set { _DIROFLA_13 = value; } }
    [DataMember]
    public string? LANETYPE13 { get { return _LANETYPE13; } set { _LANETYPE13 = value; } }
    [DataMember]
    public double HORZCLRN13 { get { return _HORZCLRN13; } set { _HORZCLRN13 = value; } }
    [DataMember]
    public double LANNUM13 { get { return _LANNUM13; } set { _LANNUM13 = value; } }
    [DataMember]
    public double VERTCLRN13 { get { return _VERTCLRN13; } set { _VERTCLRN13 = value; } }
    [DataMember]
    public string? DIROFLA_14 { get { return _DIROFLA_14; } set { _DIROFLA_14 = value; } }
    [DataMember]
    public string? LANETYPE14 { get { return _LANETYPE14; } set { _LANETYPE14 = value; } }
    [DataMember]
    public double HORZCLRN14 { get { return _HORZCLRN14; } set { _HORZCLRN14 = value; } }
    [DataMember]
    public double LANNUM14 { get { return _LANNUM14; } set { _LANNUM14 = value; } }
    [DataMember]
    public double VERTCLRN14 { get { return _VERTCLRN14; } set { _VERTCLRN14 = value; } }
    [DataMember]
    public string? DIROFLA_15 { get { return _DIROFLA_15; } set { _DIROFLA_15 = value; } }
    [DataMember]
    public string? LANETYPE15 { get { return _LANETYPE15; } set { _LANETYPE15 = value; } }
    [DataMember]
    public double HORZCLRN15 { get { return _HORZCLRN15; } set { _HORZCLRN15 = value; } }
    [DataMember]
    public double LANNUM15 { get { return _LANNUM15; } set { _LANNUM15 = value; } }
    [DataMember]
    public double VERTCLRN15 { get { return _VERTCLRN15; } set { _VERTCLRN15 = value; } }
    [DataMember]
    public string? DIROFLA_16 { get { return _DIROFLA_16; } set { _DIROFLA_16 = value; } }
    [DataMember]
    public string? LANETYPE16 { get { return _LANETYPE16; } set { _LANETYPE16 = value; } }
    [DataMember]
    public double HORZCLRN16 { get { return _HORZCLRN16; } set { _HORZCLRN16 = value; } }
    [DataMember]
    public double LANNUM16 { get { return _LANNUM16; } set { _LANNUM16 = value; } }
    [DataMember]
    public double VERTCLRN16 { get { return _VERTCLRN16; } set { _VERTCLRN16 = value; } }
    [DataMember]
    public string? DIROFLA_17 { get { return _DIROFLA_17; } set { _DIROFLA_17 = value; } }
    [DataMember]
    public string? LANETYPE17 { get { return _LANETYPE17; } set { _LANETYPE17 = value; } }
    [DataMember]
    public double HORZCLRN17 { get { return _HORZCLRN17; } set { _HORZCLRN17 = value; } }
    [DataMember]
    public double LANNUM17 { get { return _LANNUM17; } set { _LANNUM17 = value; } }
    [DataMember]
    public double VERTCLRN17 { get { return _VERTCLRN17; } set { _VERTCLRN17 = value; } }
    [DataMember]
    public string? DIROFLA_18 { get { return _DIROFLA_18; } set { _DIROFLA_18 = value; } }
    [DataMember]
    public string? LANETYPE18 { get { return _LANETYPE18; } set { _LANETYPE18 = value; } }
    [DataMember]
    public double HORZCLRN18 { get { return _HORZCLRN18; } set { _HORZCLRN18 = value; } }
    [DataMember]
    public double LANNUM18 { get { return _LANNUM18; } set { _LANNUM18 = value; } }
    [DataMember]
    public double VERTCLRN18 { get { return _VERTCLRN18; } set { _VERTCLRN18 = value; } }
    [DataMember]
    public string? DIROFLA_19 { get { return _DIROFLA_19; } set { _DIROFLA_19 = value; } }
    [DataMember]
    public string? LANETYPE19 { get { return _LANETYPE19; } set { _LANETYPE19 = value; } }
    [DataMember]
    public double HORZCLRN19 { get { return _HORZCLRN19; } set { _HORZCLRN19 = value; } }
    [DataMember]
    public double LANNUM19 { get { return _LANNUM19; } set { _LANNUM19 = value; } }
    [DataMember]
    public double VERTCLRN19 { get { return _VERTCLRN19; } set { _VERTCLRN19 = value; } }
    [DataMember]
    public string? DIROFLA_20 { get { return _DIROFLA_20; } set { _DIROFLA_20 = value; } }
    [DataMember]
    public string? LANETYPE20 { get { return _LANETYPE20; } set { _LANETYPE20 = value; } }
    [DataMember]
    public double HORZCLRN20 { get { return _HORZCLRN20; } set { _HORZCLRN20 = value; } }
    [DataMember]
    public double LANNUM20 { get { return _LANNUM20; } set { _LANNUM20 = value; } }
    [DataMember]
    public double VERTCLRN20 { get { return _VERTCLRN20; } set { _VERTCLRN20 = value; } }
    /// <summary>
    /// The setter accepts null and empty strings alike; the nullable annotation is a compile-time
    /// hint only and adds no runtime check.
    /// </summary>
    [DataMember]
    public string? LOADLEVEL1 { get { return _LOADLEVEL1; } set { _LOADLEVEL1 = value; } }
    [DataMember]
    public string? LOADLEVEL2 { get { return _LOADLEVEL2; } set { _LOADLEVEL2 = value; } }
    [DataMember]
    public string? LOADLEVEL3 { get { return _LOADLEVEL3; } set { _LOADLEVEL3 = value; } }
    [DataMember]
    public string? POSTLVL1 { get { return _POSTLVL1; } set { _POSTLVL1 = value; } }
    [DataMember]
    public string? POSTLVL2 { get { return _POSTLVL2; } set { _POSTLVL2 = value; } }
    [DataMember]
    public string? POSTLVL3 { get { return _POSTLVL3; } set { _POSTLVL3 = value; } }
    [DataMember]
    public double DISTRNUM { get { return _DISTRNUM; } set { _DISTRNUM = value; } }
    [DataMember]
    public double CNTYNUM { get { return _CNTYNUM; } set { _CNTYNUM = value; } }
    /// <summary>
    /// SITE and REVNUM are longs, so values read from double-typed sources must be converted by the
    /// caller, and any fractional part is lost in that conversion.
    /// </summary>
    [DataMember]
    public long SITE { get { return _SITE; } set { _SITE = value; } }
    [DataMember]
    public long REVNUM { get { return _REVNUM; } set { _REVNUM = value; } }
    [DataMember]
    public double LAT { get { return _LAT; } set { _LAT = value; } }
    [DataMember]
    public double LONGITUDE { get { return _LONGITUDE; } set { _LONGITUDE = value; } }
    [DataMember]
    public string? BMSID { get { return _BMSID; } set { _BMSID = value; } }
    [DataMember]
    public string? SURF_WIDTH { get { return _SURF_WIDTH; } set { _SURF_WIDTH = value; } }
    /// <summary>
    /// Held as a double alongside the string members VALNUMLAN and VALLAN_DIR; nothing here keeps
    /// NUMOFLANES consistent with how many of the twenty lane groups are filled.
    /// </summary>
    [DataMember]
    public double NUMOFLANES { get { return _NUMOFLANES; } set { _NUMOFLANES = value; } }
    [DataMember]
    public string? VALNUMLAN { get { return _VALNUMLAN; } set { _VALNUMLAN = value; } }
    [DataMember]
    public string? VALLAN_DIR { get { return _VALLAN_DIR; } set { _VALLAN_DIR = value; } }
    [DataMember]
    public string? Res_Grp_ID { get { return _Res_Grp_ID; } set { _Res_Grp_ID = value; } }
    [DataMember]
    public string? LOCN_ACCUR { get { return _LOCN_ACCUR; } set { _LOCN_ACCUR = value; } }
    [DataMember]
    public string? VERFCN_FLG { get { return _VERFCN_FLG; } set { _VERFCN_FLG = value; } }
    /// <summary>
    /// VER_S_DATE, GEOM_UPDAT and EFFCTV_DAT are separate values with no ordering enforced between
    /// them, so a later date may be stored in any of them.
    /// </summary>
    [DataMember]
    public DateTime VER_S_DATE { get { return _VER_S_DATE; } set { _VER_S_DATE = value; } }
    /// <summary>
    /// The float type here is part of the contract; switching it to double would change the
    /// serialized type and how values written earlier round-trip.
    /// </summary>
    [DataMember]
    public float SYS_CALC_D { get { return _SYS_CALC_D; } set { _SYS_CALC_D = value; } }
    [DataMember]
    public float USER_CALC { get { return _USER_CALC; } set { _USER_CALC = value; } }
    [DataMember]
    public DateTime GEOM_UPDAT { get { return _GEOM_UPDAT; } set { _GEOM_UPDAT = value; } }
    [DataMember]
    public DateTime EFFCTV_DAT { get { return _EFFCTV_DAT; } set { _EFFCTV_DAT = value; } }
    /// <summary>
    /// The sign strings that follow are independent nullable members with no validation against one
    /// another.
    /// </summary>
    [DataMember]
    public string? EX_DB_REF { get { return _EX_DB_REF; } set { _EX_DB_REF = value; } }
    [DataMember]
    public string? Sign_Built { get { return _Sign_Built; } set { _Sign_Built = value; } }
    [DataMember]
    public string? Sign_Direc { get { return _Sign_Direc; } set { _Sign_Direc = value; } }
    [DataMember]
    public string? Sign_Type { get { return _Sign_Type; } set { _Sign_Type = value; } }
    [DataMember]
    public string? Sign_Numb { get { return _Sign_Numb; } set { _Sign_Numb = value; } }
    /// <summary>
    /// Final member; a new member added after it still takes its place in serialized output by its
    /// name's ordinal order, not by its position in this class.
    /// </summary>
    [DataMember]
    public double ROAD_NET_E { get { return _ROAD_NET_E; } set { _ROAD_NET_E = value; } }



    #endregion

}
