/*
 * Holds one audit-selection analysis row: its id, name, sample id and last-update stamp. Each
 * value except WorkStationId has both a C# property and a Java-style get/set pair over the same
 * private field, so a write through either form is seen by both.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
  public class AuditSelectionAnalysisDto
	{
    // Fields
		public AuditSelectionAnalysisDto()
		{}

    public int AnalysisId
		{
			get { return analysisId; }
			set { analysisId = value; }
		}
		private int analysisId;
		public int getAnalysisId()
		{
			return analysisId;
		}
	
		public void setAnalysisId(int value)
		{
			analysisId = value;
		}

    public string AnalysisNm
		{
			get { return analysisNm; }
			set { analysisNm = value; }
		}
		private string analysisNm;
	
		public string getAnalysisNm()
		{
			return analysisNm;
		}
	
		public void setAnalysisNm(string value)
		{
			analysisNm = value;
		}

    /// <summary>
    /// If never set, the value stays DateTime.MinValue, the default for DateTime.
    /// </summary>
    public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}
		private DateTime lastUpdTs;
	
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
	
		public void setLastUpdTs(System.DateTime value)
		{
			lastUpdTs = value;
		}

    public string LastUpdUserid
		{
			get { return lastUpdUserid; }
			set { lastUpdUserid = value; }
		}
		private string lastUpdUserid;
	
		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}
	
		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}

    public int SampleId
		{
			get { return sampleId; }
			set { sampleId = value; }
		}
		private int sampleId;
	
		public int getSampleId()
		{
			return sampleId;
		}
	
		public void setSampleId(int value)
		{
			sampleId = value;
		}

    /// <summary>
    /// WorkStationId has only the property form; there are no getWorkStationId or setWorkStationId
    /// methods.
    /// </summary>
    public string WorkStationId
		{
			get { return workStationId; }
			set { workStationId = value; }
		}
		private string workStationId;
  }
}
