/*
 * Maps the CreatingApplication XML node to four string properties and back. Load copies the Name,
 * Version, Producer and IpProducer children. Save checks that all four are set, then builds a new
 * node with them in that same order.
 */
using System;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
	/// <summary>
	/// Rappresenta l'applicazione esterna che ha generato in pacchetto di versamento
	/// </summary>
    public class CreatingApplicationPdV : PdV_Element
	{
		public CreatingApplicationPdV()
		{ }

		public CreatingApplicationPdV(XElement node, Version version)
		{
			Load(node, version);
		}

		public string Name { get; set; }
		public string Version { get; set; }
		public string Producer { get; set; }
		public string IpProducer { get; set; }

		public override void Load(XElement node, Version version)
		{
			// Each child is required when loading: a missing one makes Element return null, so
			// reading Value throws. The version argument does not change what is read.
			Name = node.Element("Name").Value;
			Version = node.Element("Version").Value;
            // Producer is read for every version: before 1.0.3 it is in this same node too.
            Producer = node.Element("Producer").Value;
			IpProducer = node.Element("IpProducer").Value;
		}

		public override XElement Save(Version version)
		{
			// The first empty value stops Save with a ConservazioneException naming that field, so
			// no partial node is returned.
			if (String.IsNullOrEmpty(Name))
				throw new ConservazioneException("[Name] NON specificato in [CreatingApplication]");
			if (String.IsNullOrEmpty(Version))
				throw new ConservazioneException("[Version] NON specificato in [CreatingApplication]");
			if (String.IsNullOrEmpty(Producer))
				throw new ConservazioneException("[Producer] NON specificato in [CreatingApplication]");
			if (String.IsNullOrEmpty(IpProducer))
				throw new ConservazioneException("[IpProducer] NON specificato in [CreatingApplication]");

			XElement creatingApplication = new XElement("CreatingApplication");

			creatingApplication.Add(new XElement("Name", Name));
			creatingApplication.Add(new XElement("Version", Version));
			// Only Producer is wrapped in CDATA, so characters such as < or & in it are written
			// as-is instead of being escaped.
			creatingApplication.Add(new XElement("Producer", new XCData(Producer)));
			creatingApplication.Add(new XElement("IpProducer", IpProducer));

			return creatingApplication;
		}
	}
}
