/*
 * Configuration section handler that uses XmlSerializer to deserialize the section's XML node into
 * a SubmitAPlanViewerSettings object, which it returns as the section value.
 */
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;


namespace UniDataSpaceInterface
{
	public class SubmitAPlanViewerSectionHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			XmlSerializer serializer=new XmlSerializer(typeof(SubmitAPlanViewerSettings));
			//Create an XmlNodeReader
			XmlNodeReader reader=new XmlNodeReader(section);
			//Deserialize the node to a SubmitAPlanViewerSettings
			return serializer.Deserialize(reader);
		}
	}
}
