/*
 * COM-visible entry point that creates a DataGateViewer and forwards display requests to it.
 * Failures are logged to the Application event log under a fixed source. Construction errors are
 * logged rather than thrown, which leaves the viewer null.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace UniDataSpaceInterface
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class UniDataGate
	{
		DataGateViewer m_dgViewer;
		string sSource = "UNIform SAP Viewer";
		string sLog = "Application";

		public UniDataGate()
		{
			// Create the source, if it does not already exist.
			if(!EventLog.SourceExists(sSource))
			{
				EventLog.CreateEventSource(sSource, sLog);
			}

			try
			{
				m_dgViewer = new DataGateViewer();
			}
			catch (Exception e)
			{
				EventLog.WriteEntry(sSource, (e.Message + "\n\n" + e.StackTrace));
			}
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public bool DisplayDataspaceDetails(ref string appNo)
		{
			bool bRetVal = true;
			try
			{
				// With no viewer the call does nothing and returns true.
				if(m_dgViewer!=null)
				{
					string sRetVal = m_dgViewer.DisplayDataspaceDetails(appNo);
					// A non-empty message is logged and gives false; a caught exception is logged
					// but leaves true.
					if(sRetVal != string.Empty)
					{
						EventLog.WriteEntry(sSource, sRetVal);
						bRetVal = false;
					}
				}
			}
			catch(System.Exception e)
			{
				EventLog.WriteEntry(sSource, (e.Message + "\n\n" + e.StackTrace));
			}
			return bRetVal;
		}
	}
}
