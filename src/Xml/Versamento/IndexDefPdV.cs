	/*
	 * Holds one index definition of a document type and maps it to and from an XML "Index"
	 * element. Load requires the Name, Number, Required and RegEx children and treats IndexType
	 * and IndexFormatString as optional. Save writes the same children back, skipping the optional
	 * ones when they are unset.
	 */
	using System;
	using System.Xml.Linq;
	using static GarroVik.CostantiSdC;

	namespace GarroVik.Xml.Versamento {
		public class IndexDefPdV : PdV_Element {
			#region private members

			private int _IndexNumber;
			private string _IndexName;
			private IndexTypes? _IndexType;
			private string _IndexFormatString;
			private bool _Required;
			private string _RegEx;

			#endregion

			#region constructors

			public IndexDefPdV() { }

			public IndexDefPdV(XElement node, Version version) {
				Load(node, version);
			}

			#endregion

			#region Public Properties

			public int IndexNumber {
				get { return _IndexNumber; }
				set { _IndexNumber = value; }
			}

			public string IndexName {
				get { return _IndexName; }
				set { _IndexName = value; }
			}

			public IndexTypes? IndexType {
				get { return _IndexType; }
				set { _IndexType = value; }
			}

			public string IndexFormatString {
				get { return _IndexFormatString; }
				set { _IndexFormatString = value; }
			}

			public bool Required {
				get { return _Required; }
				set { _Required = value; }
			}

			public string RegEx {
				get { return _RegEx; }
				set { _RegEx = value; }
			}

			#endregion

			#region Public Functions

			public override void Load(XElement node, Version version) {
				IndexName = node.Element("Name").Value;
				int indexNumber;
				// A non-numeric Number throws ConservazioneException naming the index, which is
				// why Name is read first.
				if(!Int32.TryParse(node.Element("Number").Value, out indexNumber))
					throw new ConservazioneException("Numero indice NON valido nella definizione della tipologia. Nome indice: " +
					                                 IndexName + ". Valore: " + node.Element("Number").Value);
				IndexNumber = indexNumber;
				// Convert.ToBoolean accepts only "true" or "false" in any letter case, with
				// surrounding whitespace ignored; any other text throws FormatException.
				Required = Convert.ToBoolean(node.Element("Required").Value);
				RegEx = node.Element("RegEx").Value;
				// Reset to null so that an absent IndexType clears a value from an earlier load.
				IndexType = null;
				XElement nodeIndexType = node.Element("IndexType");
				if(nodeIndexType != null) IndexType = UtilClient.StringToIndexType(nodeIndexType.Value);
				XElement nodeIndexFormatString = node.Element("IndexFormatString");
				if(nodeIndexFormatString != null) IndexFormatString = nodeIndexFormatString.Value;
			}

			public override XElement Save(Version version) {
				if(string.IsNullOrEmpty(IndexName))
					throw new ConservazioneException(String.Format("[IndexName] NON specificato in [Index] per [IndexNumber]={0}", IndexNumber));
				XElement indexNode = new XElement("Index");
				indexNode.Add(new XElement("Number", IndexNumber));
				indexNode.Add(new XElement("Name", IndexName));
				indexNode.Add(new XElement("Required", UtilClient.BoolToString(Required)));
				// A null RegEx still produces an empty RegEx element, keeping the child that Load
				// requires.
				indexNode.Add(new XElement("RegEx", RegEx));
				if(IndexType != null) indexNode.Add(new XElement("IndexType", UtilClient.IndexTypeToString(IndexType.Value)));
				// The format string is wrapped in CDATA so that pattern characters are kept
				// unescaped.
				if(!string.IsNullOrEmpty(IndexFormatString))
					indexNode.Add(new XElement("IndexFormatString", new XCData(IndexFormatString)));
				return indexNode;
			}

			public bool IsValidName() { return UtilClient.IsValidMetaDataName(IndexName); }

			#endregion
		}
	}
