/*
 * Implements ICachedReport for the PermitConstructionNotification report. It reports the report as
 * cacheable with the default timeout and without shared database logon info, and CreateReport
 * builds a new report document that takes this component's Site. The property setters discard any
 * assigned value, so these answers cannot be changed at run time, and GetCustomizedCacheKey
 * returns null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
namespace RoutingWebApp.RestrictionReport
{
[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedPermitConstructionNotification : Component, ICachedReport
{
public CachedPermitConstructionNotification()
{
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public virtual bool IsCacheable
{
get
{
return true;
}
set
{
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public virtual bool ShareDBLogonInfo
{
get
{
return false;
}
set
{
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public virtual TimeSpan CacheTimeOut
{
get
{
return CachedReportConstants.DEFAULT_TIMEOUT;
}
set
{
}
}

public virtual ReportDocument CreateReport()
{
PermitConstructionNotification rptDoc = new PermitConstructionNotification();
rptDoc.Site = this.Site;
return rptDoc;
}

public virtual string GetCustomizedCacheKey(RequestContext request)
{
string key = null;
// The default is to have Caching turned OFF
return key;
}
}
}
