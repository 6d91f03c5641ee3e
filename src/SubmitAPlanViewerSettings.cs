/*
 * Holds the DataGate settings deserialized from configuration in one nested field.
 */
using System.Xml.Serialization;

namespace UniDataSpaceInterface
{
	public class SubmitAPlanViewerSettings
	{
		public UniDataSpaceInterface.DataGateViewer.DataGateSettingsType DataGateSettings;
		public SubmitAPlanViewerSettings()
		{
		}
	}
}
