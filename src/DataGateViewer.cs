/*
 * Wraps a DataGate DGateClass instance. The constructor creates it and fills its identity
 * properties from this assembly's settings. DisplayDataspaceDetails sends an APPNO request for
 * display and maps the result to a message: an empty string means success, and any other text
 * describes the failure.
 */
using System;
using DataGate;

namespace UniDataSpaceInterface
{
	public class DataGateViewer
	{
		public class DataGateSettingsType
		{
			public string CompanyName;
			public string ProductName;
			public string ProgramName;
			public Int16 ProgramVersionMajor;
			public Int16 ProgramVersionMinor;

			public DataGateSettingsType()
			{
			}
		}

		DataGate.DGateClass mDataGate;

		public DataGateViewer()
		{
			try
			{
				mDataGate = new DataGate.DGateClass();

				// Missing keys come back as empty strings rather than null.
				AssemblySettings mySettings = new AssemblySettings();
				mDataGate.CompanyName = mySettings["CompanyName"];
				mDataGate.ProductName = mySettings["ProductName"];
				mDataGate.ProgramName = mySettings["ProgramName"];
				// Convert.ToInt16 throws FormatException on an empty or non-numeric value, so a
				// missing version setting fails construction through the catch below.
				mDataGate.ProgramVersionMajor = Convert.ToInt16(mySettings["ProgramVersionMajor"]);
				mDataGate.ProgramVersionMinor = Convert.ToInt16(mySettings["ProgramVersionMinor"]);
			}
			catch (Exception e)
			{
				// A null mDataGate means creating DGateClass itself threw, so the two messages
				// separate construction failure from a settings failure.
				if (mDataGate == null)
				{
					throw new Exception("Could not instantiate DGateClass");
				}
				else
				{
					throw new Exception("Instantiated, then error\n\n" + e.Message + "\n\n" + e.StackTrace);
				}
			}
		}

		public string DisplayDataspaceDetails(string appNo)
		{
			// This text is returned unchanged for any result the switch does not match.
			string sRetVal = "DataGate: Unknown Error";
			if (appNo != null)
			{
				if (appNo.Trim().Length > 0)
				{
					DataGate.DGXML xmlData = mDataGate.CreateDGXML();
					// Only the trimmed APPNO is sent; for example, " A123 " goes out as "A123".
					xmlData.Values[xmlData.ElementID("APPNO")] = appNo.Trim();
					DataGate.DGateResult lsResult = mDataGate.DataDisplay(xmlData, DGateRequest.dgrequestSpecific);

					switch (lsResult)
					{
						case DGateResult.dgresultSuccess:
							sRetVal = string.Empty;
							break;
						case DGateResult.dgresultInvalidRequest:
							sRetVal = "DataGate: invalid request for specific action used for : " + appNo;
							break;
						case DGateResult.dgresultReSend:
							sRetVal = "DataGate: request for action to be resent for : " + appNo;
							break;
						case DGateResult.dgresultNoClient:
							sRetVal = "DataGate: No client to respond to action for : " + appNo;
							break;
						case DGateResult.dgresultFailure:
							sRetVal = "DataGate: Unable to display details for : " + appNo;
							break;
						default:
							break;
					}
				}
				else
				{
					sRetVal = "DataGate: No APPNO supplied";
				}
			}
			else
			{
				sRetVal = "DataGate: No APPNO supplied";
			}
			return sRetVal;
		}
	}
}
