// Stand-in for the DataGate COM library, an outside product that can't be had here. Only the members
// that UniDataSpaceInterface calls; DataDisplay writes the request to standard output instead of
// handing it to another program.
using System;
using System.Collections.Generic;

namespace DataGate
{
	public enum DGateResult { dgresultSuccess, dgresultInvalidRequest, dgresultReSend, dgresultNoClient, dgresultFailure }

	public enum DGateRequest { dgrequestSpecific }

	public class DGXML
	{
		internal List<string> Names = new List<string>();
		public List<string> Values = new List<string>();

		public int ElementID(string name)
		{
			if (!Names.Contains(name))
			{
				Names.Add(name);
				Values.Add(null);
			}
			return Names.IndexOf(name);
		}
	}

	public class DGateClass
	{
		public string CompanyName;
		public string ProductName;
		public string ProgramName;
		public Int16 ProgramVersionMajor;
		public Int16 ProgramVersionMinor;

		public DGXML CreateDGXML()
		{
			return new DGXML();
		}

		public DGateResult DataDisplay(DGXML xml, DGateRequest request)
		{
			string elements = "";
			for (int i = 0; i < xml.Names.Count; i++)
			{
				elements += " " + xml.Names[i] + "=" + xml.Values[i];
			}
			Console.WriteLine("DataGate: " + request + elements + " from " + ProgramName + " " + ProgramVersionMajor + "." + ProgramVersionMinor);
			return DGateResult.dgresultSuccess;
		}
	}
}
