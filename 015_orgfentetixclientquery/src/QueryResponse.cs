/*
 * Holds one response to a client query and derives some of its values when it is built. An Unknown
 * activity type forces High urgency and adds a review warning to both the plain text and the RTF
 * text. A "/MD" tree path with Parole activity is moved to "/MD/P&P". The constructor stores the
 * plain text first, then ParseToRtfResponseText builds the RTF text once; only UserViewed and
 * ViewedTime have setters.
 */
using System;
using System.Collections;

using System.Xml;
using org.fentetix.cmcf;
using System.Reflection;
using log4net;

using org.fentetix.client.gui;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.htmltortf;

namespace org.fentetix.client.query
{
	/// <summary>
	/// Holds query
	/// response information
	/// </summary>
	public class QueryResponse
	{
		readonly string myClientQueryId;
		readonly string myDetailKey;
		QueryUrgency myUrgency;
		private string mySourceSubtype;
		private QuerySource mySource;
		private QueryResponseFlag myResponseFlag;
		private QueryActivityType myActivityType;
		private QueryStatus myStatus;
		private string myResponseText;
		private string myRtfResponseText;
		private XmlElement myResponseXml;
		private ArrayList myImages;
		private DateTime myArriveTime;
		private bool myUserViewed;
		private DateTime myViewedTime;
		private string myTreePath;
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


		/// <summary>
		/// A null clientQueryId becomes an empty string and null images become an empty list; other
		/// arguments, including a null detailKey or responseText, are stored as given.
		/// </summary>
		public QueryResponse(string clientQueryId, string detailKey, QueryUrgency urgency,
			QuerySource source, string sourceSubtype, QueryResponseFlag responseFlag,
			QueryActivityType activityType, QueryStatus status,
			string responseText, XmlElement responseXml, DateTime arriveTime,
			bool userViewed, ArrayList images,string sTreePath)
		{
			if (clientQueryId != null)
				myClientQueryId = clientQueryId;
			else
				myClientQueryId = "";
			myDetailKey = detailKey;
			// Whatever urgency is passed is replaced by High when the activity type is Unknown.
			if(activityType == QueryActivityType.Unknown)
				myUrgency = QueryUrgency.High;
			else
				myUrgency = urgency;
			mySourceSubtype = sourceSubtype;
			mySource = source;
			myResponseFlag = responseFlag;
			myActivityType = activityType;
			myStatus = status;
			myResponseText = responseText;
			// This must run after myResponseText is set: for Unknown activity the parser prepends
			// a warning to myResponseText, and a later assignment would overwrite it.
			myRtfResponseText = ParseToRtfResponseText(responseText, activityType);
			myResponseXml = responseXml;
			myArriveTime = arriveTime;
			myUserViewed = userViewed;
          
			// Substituting an empty list lets HasImage and Images be used without null checks.
			if (images == null)
			{
				myImages = new ArrayList();
			}
			else
			{
				myImages = images;
			}

            //IF THIS IS MD AND  IT IS APPEARING UNDER TREE PATH MD, WHICH IS THE SERVER WIDE PAROLE AND PROBATION REPLY CHANNEL, AND
            //IF THE ACTIVITY TYPE IS REALLY Parole, and not just PAROLE AND PROBATION server wide, then move this query to P & P 
            if(sTreePath == "/MD" && activityType == QueryActivityType.Parole)sTreePath = "/MD/P&P";


            // Only an exact "/MD" path with Parole activity is rewritten; any other path,
            // including null, is kept unchanged.
            myTreePath = sTreePath;
           
          
		}



		public string TreePath
		{
			get
			{
				return myTreePath;
			}
		}

		public bool HasImage
		{
			get
			{
				return !(myImages.Count == 0);
			}
		}

		public ArrayList Images
		{
			get
			{
				// Returns the stored list itself, so items a caller adds change this response's
				// images and HasImage.
				return myImages;
			}
		}

		public string ClientQueryId
		{
			get
			{
				return myClientQueryId.ToString();
			}
		}

		public string DetailKey
		{
			get
			{
				return myDetailKey;
			}
		}

		public QueryUrgency Urgency
		{
			get
			{
				return myUrgency;
			}
		}

		public string SourceSubtype
		{
			get
			{
				return mySourceSubtype;
			}
		}

		public QuerySource Source
		{
			get
			{
				return mySource;
			}
		}

		public QueryResponseFlag ResponseFlag
		{
			get
			{
				return myResponseFlag;
			}
		}

		public QueryActivityType ActivityType
		{
			get
			{
				return myActivityType;
			}
		}

		public QueryStatus Status
		{
			get
			{
				return myStatus;
			}
		}

		public string ResponseText
		{
			get
			{
				return myResponseText;
			}
		}
		public string RtfResponseText
		{
			get
			{
				return myRtfResponseText;
			}
		}

		public XmlElement ResponseXml
		{
			get
			{
				return myResponseXml;
			}
		}

		public DateTime ArriveTime
		{
			get
			{
				return myArriveTime;
			}
		}

		public bool UserViewed
		{
			get
			{
				return myUserViewed;
			}
			set
			{
				myUserViewed = value;
			}
		}
		/// <summary>
		/// The constructor does not set this, so it stays DateTime.MinValue until assigned.
		/// </summary>
		public DateTime ViewedTime
		{
			get
			{
				return myViewedTime;
			}
			set
			{
				myViewedTime = value;
			}
		}
		private void addTmpFile(int num){
		    FenteTixFile fentetixFile = new FenteTixFile();
		    fentetixFile.FileName = "image.bmp";
		    fentetixFile.FilePath = org.fentetix.client.gui.Utils.GetTempDir()+"\\96ddea1e-f1ae-11da-8ee6-b769a3ebf841.bmp";
			fentetixFile.ActionStatus = FileActionStatus.DONE;
			fentetixFile.OwnerResourceId = "8aaeff78-dc36-11da-ab99-d93cc495e4f4";
			fentetixFile.FileId = "96ddea1e-f1ae-11da-8ee6-b769a3ebf841";
			fentetixFile.Description = "description";
			fentetixFile.OwnerUserId = "fooman";
			
			for(int i = 0; i< num; i++){
			    myImages.Add(fentetixFile);
		    }
		    
		 }
         /// <summary>
         /// Trims the text, turns &amp;nbsp; into spaces and wraps it in a pre block unless it
         /// already starts with one, then converts that HTML with HtmlToRtf.convertToRTF; for
         /// example, " abc " becomes "&lt;pre&gt;abc&lt;/pre&gt;".
         /// </summary>
         private string ParseToRtfResponseText(string responseText, QueryActivityType activityType)
         {
             string rtfResponseText = null;
             try
             {
                 string pre = responseText.Trim().Replace("&nbsp;", " ");
                 if (!pre.StartsWith("<pre>"))
                     pre = "<pre>" + pre + "</pre>";
                 if (activityType == QueryActivityType.Unknown)
                 {
                  if(pre != string.Empty)
                     pre = "<font color=WHITE>***WARNING... The system was unable to determine whether the following information returned a 'Hit'.  PLEASE REVIEW CAREFULLY***</font><br><br>" + pre;
                     else
                     pre = "<font color=WHITE>***WARNING... The system was unable to determine whether the following information returned a 'Hit'.  PLEASE REVIEW CAREFULLY***</font><br>" + pre;
                     // The plain-text copy gets the same warning without markup, followed by a
                     // blank line, so both forms flag the uncertain result.
                     myResponseText = "***WARNING... The system was unable to determine whether the following information returned a 'Hit'.  PLEASE REVIEW CAREFULLY***" + Environment.NewLine + Environment.NewLine + myResponseText;
                 }
                 rtfResponseText = HtmlToRtf.convertToRTF(pre);
             }
             catch (Exception ex)
             {

                 // Any failure, such as a null responseText making Trim throw, is logged and
                 // yields a null RTF text; in that case the plain-text warning for Unknown
                 // activity is not added either.
                 myLog.Error("ParseToRtfResponseText failed.", ex);
             }
             return rtfResponseText;
         }

	}
}
