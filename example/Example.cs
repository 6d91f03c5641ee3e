// Plays the host application's part: creates UniDataGate and asks it to show each number given.
using System;
using UniDataSpaceInterface;

class Example
{
	static void Main(string[] args)
	{
		UniDataGate gate = new UniDataGate();
		foreach (string arg in args)
		{
			string appNo = arg;
			Console.WriteLine("\"" + appNo + "\": " + gate.DisplayDataspaceDetails(ref appNo));
		}
	}
}
