/*
 * Exercises UniDataGate, DataGateViewer, AssemblySettings, the settings section handler and the
 * clsRegisterDll installer, checking what they write to the console, event log and registry. The
 * constructor points Mono's event log at a temporary folder and empties it, so each test reads
 * back only its own entries through LogEntries.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace UniDataSpaceInterface.Tests
{
	// One class, so that the tests that move the settings file or touch the registry run one at a time.
	public class JobTests
	{
		static string logFolder = Path.Combine(Path.GetTempPath(), "UniDataSpaceInterface.Tests");
		/// <summary>
		/// CodeBase is a URI, so LocalPath turns it into the file path of the settings file beside
		/// the assembly.
		/// </summary>
		static string config = new Uri(typeof(UniDataGate).Assembly.CodeBase).LocalPath + ".config";
		const string ProgId = "UniDataSpaceInterface.UniDataGate";

		public JobTests()
		{
			// Set before any event log is written, so entries land as files under logFolder.
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + logFolder);
			if (Directory.Exists(logFolder))
			{
				// Starting empty lets tests count entries exactly, such as the two expected in the
				// missing-number test.
				Directory.Delete(logFolder, true);
			}
		}

		static string[] LogEntries()
		{
			string[] files = Directory.GetFiles(logFolder, "*", SearchOption.AllDirectories);
			return Array.ConvertAll(files, File.ReadAllText);
		}

		static bool Registered(bool wanted)
		{
			for (int i = 0; i < 100; i++)
			{
				// Mono keeps a key it has opened in memory, so the names are read afresh each time.
				string[] names = Registry.ClassesRoot.GetSubKeyNames();
				// Registry key names are case-insensitive, so the match ignores case; success
				// means the key's presence equals wanted.
				if (Array.Exists(names, name => string.Equals(name, ProgId, StringComparison.OrdinalIgnoreCase)) == wanted)
				{
					return true;
				}
				Thread.Sleep(100);
			}
			// Gives up after about ten seconds, 100 tries of 100 ms.
			return false;
		}

		[Fact]
		public void UniDataGateHandsTrimmedNumberAndSettingsToGateway()
		{
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			string appNo = " 12/0001 ";
			Assert.True(new UniDataGate().DisplayDataspaceDetails(ref appNo));
			Assert.Contains("APPNO=12/0001 from UniDataSpaceInterface 1.0", output.ToString());
		}

		[Fact]
		public void UniDataGateLogsMissingNumber()
		{
			UniDataGate gate = new UniDataGate();
			// Whitespace and null both count as missing, and each logs one entry.
			string blank = "   ", none = null;
			Assert.False(gate.DisplayDataspaceDetails(ref blank));
			Assert.False(gate.DisplayDataspaceDetails(ref none));
			string[] entries = LogEntries();
			Assert.Equal(2, entries.Length);
			Assert.All(entries, e => Assert.Contains("Source: UNIform SAP Viewer", e));
			Assert.All(entries, e => Assert.Contains("DataGate: No APPNO supplied", e));
		}

		[Fact]
		public void ViewerGivesEmptyTextOnSuccessAndFailsWithoutSettings()
		{
			Assert.Equal("", new DataGateViewer().DisplayDataspaceDetails("AB 3"));
			// The finally block puts the file back even if an assertion fails, so later tests
			// still find their settings.
			File.Move(config, config + ".away");
			try
			{
				Exception e = Assert.Throws<Exception>(() => new DataGateViewer());
				Assert.StartsWith("Instantiated, then error", e.Message);
				string appNo = "AB 3";
				// Without settings UniDataGate still returns true and logs the error instead of
				// throwing.
				Assert.True(new UniDataGate().DisplayDataspaceDetails(ref appNo));
				Assert.Contains("Instantiated, then error", LogEntries()[0]);
			}
			finally
			{
				File.Move(config + ".away", config);
			}
		}

		[Fact]
		public void AssemblySettingsReadConfigBesideAssembly()
		{
			AssemblySettings settings = new AssemblySettings(typeof(UniDataGate).Assembly);
			Assert.Equal("UniDataSpaceInterface", settings["ProgramName"]);
			Assert.Equal("", settings["NoSuchKey"]);
			Assert.Equal("", new AssemblySettings(typeof(Assert).Assembly)["ProgramName"]);
		}

		[Fact]
		public void SectionHandlerGivesHostSettings()
		{
			SubmitAPlanViewerSettings settings = (SubmitAPlanViewerSettings)ConfigurationManager.GetSection("SubmitAPlanViewerSettings");
			Assert.Equal("Host Viewer", settings.DataGateSettings.ProgramName);
			Assert.Equal(2, settings.DataGateSettings.ProgramVersionMajor);
		}

		[Fact]
		public void CommitRegistersComClasses()
		{
			// Deleting first means the check proves Commit created the key.
			Registry.ClassesRoot.DeleteSubKeyTree(ProgId, false);
			Hashtable state = new Hashtable();
			clsRegisterDll installer = new clsRegisterDll();
			installer.Install(state);
			installer.Commit(state);
			Assert.True(Registered(true));
		}

		[Fact]
		public void UninstallUnregistersComClasses()
		{
			Registry.ClassesRoot.CreateSubKey(ProgId).Close();
			new clsRegisterDll().Uninstall(new Hashtable());
			Assert.True(Registered(false));
		}
	}
}
