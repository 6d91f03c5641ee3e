using System.Reflection;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Runtime.InteropServices;


namespace UniDataSpaceInterface
{
	/// <summary>
	/// RunInstaller(true) makes installer tools run this class during setup.
	/// </summary>
	[RunInstaller(true)]
	public class clsRegisterDll : System.Configuration.Install.Installer
	{
		private  System.ComponentModel.Container components = null;

		public clsRegisterDll()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		public override void Commit(IDictionary savedState)
		{
			// Let the Installer base class commit.
			base.Commit (savedState);

			// Call regasm to register the assembly.
			string regasmexe = RuntimeEnvironment.GetRuntimeDirectory() + "regasm.exe";
			string location = typeof(clsRegisterDll).Assembly.Location;
			// Registration runs only in Commit, after the base commit. Process.Start does not
			// wait, so Commit returns before regasm finishes and its exit code is never read.
			Process.Start ( regasmexe, " \"" + location + "\"" );
		}

		public override void  Install(IDictionary stateSaver)
		{
			base.Install (stateSaver);
		}

		public override void  Rollback(IDictionary savedState)
		{
			// Unregisters before the base rollback, the reverse of Commit's order.
			string regasmexe = RuntimeEnvironment.GetRuntimeDirectory() + "regasm.exe";
			string location = typeof(clsRegisterDll).Assembly.Location;
			Process.Start ( regasmexe, "/unregister \"" + location + "\"" );

			base.Rollback (savedState);
		}
  		
		/// <summary>
		/// Unregisters the same way as Rollback, then lets the base class uninstall.
		/// </summary>
		public override void  Uninstall(IDictionary stateSaver)
		{
			string regasmexe = RuntimeEnvironment.GetRuntimeDirectory() + "regasm.exe";
			string location = typeof(clsRegisterDll).Assembly.Location;
			Process.Start ( regasmexe, "/unregister \"" + location + "\"" );

			base.Uninstall (stateSaver);
		}
  
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null) 
				{
					components.Dispose();
				}
			}	
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
