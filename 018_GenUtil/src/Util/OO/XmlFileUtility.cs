using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GenUtil.Util.OO
{
	public class XmlFileUtility
	{
		public XmlFileUtility()
		{
			
		}

        #region Variables declaration 
        private static AppLogger logger = new AppLogger(typeof(XmlFileUtility));    		
		#endregion
		#region Properties 
	    
		/// <summary>
		/// Holds paths and options for one report; TotalNoOfPage stays -1 until set.
		/// </summary>
		public class ReportSetting
		{
			// The control group class (AHControlGroup) lives in 025 PermitGenUtil, above this part;
			// the setting only carries it, so it is held as object.
			private object ahControlGroup;

			private string xmlFilePath;

			private string xslFilePath;

			private string pdfFilePath;

			private int totalNoOfPages = -1;
            private bool showLogo;
            private string logoPath;

            private Dictionary<string, string> replaceControlDictionary = new Dictionary<string, string>();
			
			public ReportSetting(){}

			public object ControlGroup
			{
			  get{ return ahControlGroup; }
			  set{ ahControlGroup = value; }
			}

			///<value>
			/// This property's for obtaining xmlFilePath domain model object
			///</value>
			public String XmlFilePath
			{
			  get{ return xmlFilePath; }
			  set{ xmlFilePath = value; }
			}

			///<value>
			/// This property's for obtaining xslFilePath domain model object
			///</value>
			public String XslFilePath
			{
				get{ return xslFilePath; }
				set{ xslFilePath = value; }
			}

			///<value>
			/// This property's for obtaining pdfFilePath domain model object
			///</value>
			public String PdfFilePath
			{
				get{ return pdfFilePath; }
				set{ pdfFilePath = value; }
			}
			
			///<value>
			/// This property's for obtaining totalNoOfPage domain model object
			///</value>
			public int TotalNoOfPage
			{
				get{ return totalNoOfPages; }
				set{ totalNoOfPages = value; }
			}

            /// <summary>
            /// This property's for obtaining ShowLogo
            /// </summary>
            public bool ShowLogo
            {
                get { return showLogo; }
                set { showLogo = value; }
            }


            public string LogoPath
            {
                get { return logoPath; }
                set { logoPath = value; }
            }

            public Dictionary<string, string> ReplaceControlDictionary
            {
                get { return replaceControlDictionary; }
                set { replaceControlDictionary = value; }
            }

		}// end of class ReportSetting
		#endregion  // end of Properties  

        #region Methods
		/// <summary>
		/// Get XmlWriter for the specified folder name and file name.
		/// </summary>
		/// <param name="folderName"></param>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static XmlWriter getXmlWriter(string folderName, string fileName)
		{
            logger.debug("Entering XmlFileUtility : getXmlWriter()");

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.CheckCharacters = true;
			// CloseOutput means disposing the writer also closes the underlying file; the caller
			// owns the returned writer and must dispose it.
			settings.CloseOutput = true;
			settings.Indent	= true;
			settings.IndentChars = "\t";
			settings.NewLineChars = "\r\n";
			if(!Directory.Exists(folderName)) 
				Directory.CreateDirectory(folderName);

			XmlWriter writer = XmlWriter.Create(Path.Combine(folderName, fileName), settings);
			// Writes a declaration with standalone="yes" before returning, so callers start
			// directly at the root element.
			writer.WriteStartDocument(true);

            logger.debug("Exiting XmlFileUtility : getXmlWriter()");
			return writer;
		}

    /// <summary>
		/// Get and XMLReader 
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static XmlReader getXmlReader(string fileName)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreComments = true;
			// The caller must dispose the reader, which also closes the file.
			settings.CloseInput = true;		
			return XmlReader.Create(fileName, settings);
		}      

		/// <summary>
		/// method used to get the number of pages present in pdf file
		/// </summary>
		/// <param name="fileNameWithFullPath"> string having pdf file path with name</param>
		/// <returns></returns>
		public static int getNoOfPagesOfPdfReport(string fileNameWithFullPath)
		{
            int noOfPages = -1;

			//check whether the file path configured is correct or not
			if (!File.Exists(fileNameWithFullPath))
			{
				return -1;
			}

			Document document = null;

			PdfReader reader = null;

            try
            {
                reader = new PdfReader(fileNameWithFullPath);
                reader.ConsolidateNamedDestinations();
                noOfPages = reader.NumberOfPages;
            }
            catch (Exception e)
            {
                // The failure is logged and rethrown, so callers see it twice: once in the log and
                // once as the exception.
                logger.fatal("Exception in XmlFileUtility.getNoOfPagesOfPdfReport():" + e.Message, e);
                throw new Exception("Exception in XmlFileUtility.getNoOfPagesOfPdfReport():" + e.Message, e);
            }
            finally
            {
                if (document != null)
                {
                    document.Close();
                }

                if (reader != null)
                {
                    reader.Close();
                }
            }

			return noOfPages;
		}
        #endregion //End of Methods
	} 
} 
