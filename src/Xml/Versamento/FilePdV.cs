	/*
	 * Represents one file entry of a submission package as an XML "File" element, converting
	 * between XElement and typed properties in both directions. Load reads identity, hash,
	 * optional previous hash and timestamp, then the MoreInfo/MetaData indexes, reference year,
	 * tags, change type and message group, throwing ConservazioneException on values that do not
	 * parse. Save checks the required fields first, then rebuilds the same layout, so a loaded
	 * object saves back into the shape Load expects. Both take the package version into account:
	 * CheckChange is read and written only from PDV_VERSION_1_0_4 on. The two lookup methods
	 * search the index list that Load builds.
	 */
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;
	using System.Xml.Linq;
	using System.Xml.Serialization;
	using static GarroVik.CostantiSdC;

	namespace GarroVik.Xml.Versamento {
		public class FilePdV : PdV_Element {
			#region private members

			private string _IdDoc;
			private long _IdDocType;
			private string _HashType;
			private string _HashValue;
			private string _PreviousHashType;
			private string _PreviousHashValue;
			private string _MimeType;
			private string _PathFile;
			private List<IndexFilePdV> _IndexList;
			private List<TagPIndexPdV> _TagPIndex;
			private int? _ReferenceDocYear;
			private DetachedTimeStampPdV _DetachedTimeStamp;
			private TipoModificaPdV? _checkChange;
			private List<RdCMessagePdV> _RdcMessageGroup;

			#endregion

			#region constructors

			/// <summary>
			/// The parameterless constructor starts all three lists empty so callers can add items
			/// before Save; the XElement constructor leaves that to Load, which creates the lists
			/// itself.
			/// </summary>
			public FilePdV() {
				IndexList = new List<IndexFilePdV>();
				TagPIndex = new List<TagPIndexPdV>();
				RdcMessageGroup = new List<RdCMessagePdV>();
			}


			public FilePdV(XElement node, Version version) {
				Load(node, version);
			}

			#endregion

			#region Public Properties

			public string IdDoc {
				get { return _IdDoc; }
				set { _IdDoc = value; }
			}

			public long IdDocType {
				get { return _IdDocType; }
				set { _IdDocType = value; }
			}

			public string HashType {
				get { return _HashType; }
				set { _HashType = value; }
			}

			public string HashValue {
				get { return _HashValue; }
				set { _HashValue = value; }
			}

			public string PreviousHashType {
				get { return _PreviousHashType; }
				set { _PreviousHashType = value; }
			}

			public string PreviousHashValue {
				get { return _PreviousHashValue; }
				set { _PreviousHashValue = value; }
			}

			public string MimeType {
				get { return _MimeType; }
				set { _MimeType = value; }
			}

			public string PathFile {
				get { return _PathFile; }
				set { _PathFile = value; }
			}

			public List<IndexFilePdV> IndexList {
				get { return _IndexList; }
				set { _IndexList = value; }
			}

			public List<TagPIndexPdV> TagPIndex {
				get { return _TagPIndex; }
				set { _TagPIndex = value; }
			}

			public int? ReferenceDocYear {
				get { return _ReferenceDocYear; }
				set { _ReferenceDocYear = value; }
			}

			public DetachedTimeStampPdV DetachedTimeStamp {
				get { return _DetachedTimeStamp; }
				set { _DetachedTimeStamp = value; }
			}

			public TipoModificaPdV? CheckChange {
				get { return _checkChange; }
				set { _checkChange = value; }
			}

			public List<RdCMessagePdV> RdcMessageGroup {
				get { return _RdcMessageGroup; }
				set { _RdcMessageGroup = value; }
			}

			#endregion

			#region Public Functions

			/// <summary>
			/// Each required child (IdDoc, PathFile, IdDocType, MimeType, Hash, MoreInfo/MetaData)
			/// is read through Element(...).Value, so a missing one surfaces as
			/// NullReferenceException rather than ConservazioneException. The lists are recreated
			/// here so reloading an instance does not append to its earlier content.
			/// </summary>
			public override void Load(XElement node, Version version) {
				IndexList = new List<IndexFilePdV>();
				RdcMessageGroup = new List<RdCMessagePdV>();
				IdDoc = Convert.ToString(node.Element("IdDoc").Value);
				// PathFile is read before IdDocType is parsed so that the error message can name
				// the file.
				PathFile = node.Element("PathFile").Value;
				long idDocType;
				if(!Int64.TryParse(node.Element("IdDocType").Value, out idDocType))
					throw new ConservazioneException("Id tipologia NON valido per il documento. Nome file: " + PathFile + ". Id doc.: " + IdDoc + ". Valore: " +
					                                 node.Element("IdDocType").Value);
				IdDocType = idDocType;
				MimeType = node.Element("MimeType").Value;
				XElement hashNode = node.Element("Hash");
				HashType = Convert.ToString(hashNode.Element("Type").Value);
				HashValue = Convert.ToString(hashNode.Element("Value").Value);
				XElement previousHashNode = node.Element("PreviousHash");
				if(previousHashNode != null) {
					PreviousHashType = Convert.ToString(previousHashNode.Element("Type").Value);
					PreviousHashValue = Convert.ToString(previousHashNode.Element("Value").Value);
				}
				// Reset first so that a node without DetachedTimeStamp clears a value left from an
				// earlier load.
				DetachedTimeStamp = null;
				XElement detachedTimeStampNode = node.Element("DetachedTimeStamp");
				if(detachedTimeStampNode != null) DetachedTimeStamp = new DetachedTimeStampPdV(detachedTimeStampNode, version);
				XElement moreInfoNode = node.Element("MoreInfo");
				XElement metaDataNode = moreInfoNode.Element("MetaData");
				IEnumerable<XElement> indexNodes = metaDataNode.Elements("Index");
				// Index numbers come from document position, starting at 1, and overwrite whatever
				// the index node parsing set: three Index elements get 1, 2 and 3.
				int num = 1;
				foreach(XElement indexNode in indexNodes) {
					IndexFilePdV index = new IndexFilePdV(indexNode, version);
					index.IndexNumber = num++;
					IndexList.Add(index);
				}

				ReferenceDocYear = null;
				if(metaDataNode.Element("ReferenceDocYear") != null) {
					int referenceDocYear;
					if(!Int32.TryParse(metaDataNode.Element("ReferenceDocYear").Value, out referenceDocYear))
						throw new ConservazioneException("Anno di riferimento NON valido per il documento. Nome file: " + PathFile + ". Id doc.: " +
						                                 IdDoc + ". Valore: " + metaDataNode.Element("ReferenceDocYear").Value);
					// Rejects years whose text has fewer than four digits: "0999" parses to 999,
					// whose text "999" has length 3, so it throws, while "2023" passes.
					if(referenceDocYear.ToString().Length < 4)
						throw new ConservazioneException("Anno di riferimento NON valido per il documento. Nome file: " + PathFile + ". Id doc.: " + IdDoc +
						                                 ". Valore: " + metaDataNode.Element("ReferenceDocYear").Value);
					ReferenceDocYear = referenceDocYear;
				}

				TagPIndex = new List<TagPIndexPdV>();
				XElement tagPIndexNode = moreInfoNode.Element("TagPIndex");
				if(tagPIndexNode != null) {
					foreach(XElement tagNode in tagPIndexNode.Elements("Tag"))
						TagPIndex.Add(new TagPIndexPdV(tagNode, version));
				}

				CheckChange = null;
				// Older package versions never set CheckChange. A present but blank element also
				// leaves it null, while non-blank text that fails the enum check throws.
				if(version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
					if(metaDataNode.Element("CheckChange") != null) {
						string tipoModifica = metaDataNode.Element("CheckChange").Value;
						if(!String.IsNullOrWhiteSpace(tipoModifica)) {
							if(!UtilClient.StringToEnumCheck<TipoModificaPdV>(tipoModifica))
								throw new
									ConservazioneException("Tipologia di modifica NON valida per il documento. Nome file: " +
										PathFile + ". Id doc.: " + IdDoc + ". Valore: " + tipoModifica);
							CheckChange = UtilClient.StringToEnum<TipoModificaPdV>(tipoModifica);
						}
					}

				XElement rdcMessageGroupNode = moreInfoNode.Element("RdCMessageGroup");
				if(rdcMessageGroupNode != null) {
					IEnumerable<XElement> rdcMessageNodes = rdcMessageGroupNode.Elements("RdCMessage");
					foreach(XElement rdcMessageNode in rdcMessageNodes)
						RdcMessageGroup.Add(new RdCMessagePdV(rdcMessageNode, version));
				}
			}

			public override XElement Save(Version version) {
				// All validation runs before any XML is built, so a failing Save produces no
				// partial element.
				if(string.IsNullOrEmpty(IdDoc)) throw new ConservazioneException("[IdDoc] NON specificato in [File]");
				if(string.IsNullOrEmpty(PathFile))
					throw new ConservazioneException("[PathFile] NON specificato in [File] per [IdDoc]=" + IdDoc);
				if(string.IsNullOrEmpty(MimeType))
					throw new ConservazioneException("[MimeType] NON specificato in [File] per [IdDoc]=" + IdDoc);
				if(string.IsNullOrEmpty(HashType))
					throw new ConservazioneException("[HashType] NON specificato in [File] per [IdDoc]=" + IdDoc);
				if(string.IsNullOrEmpty(HashValue))
					throw new ConservazioneException("[HashValue] NON specificato in [File] per [IdDoc]=" + IdDoc);
				// The previous hash is all-or-nothing: setting either half without the other
				// throws, and leaving both empty omits PreviousHash entirely.
				if(!string.IsNullOrEmpty(PreviousHashType) || !string.IsNullOrEmpty(PreviousHashValue)) {
					if(string.IsNullOrEmpty(PreviousHashType))
						throw new ConservazioneException("[PreviousHashType] NON specificato in [File] per [IdDoc]=" + IdDoc);
					if(string.IsNullOrEmpty(PreviousHashValue))
						throw new ConservazioneException("[PreviousHashValue] NON specificato in [File] per [IdDoc]=" + IdDoc);
				}

				XElement fileNode = new XElement("File");
				fileNode.Add(new XElement("IdDoc", IdDoc));
				fileNode.Add(new XElement("IdDocType", IdDocType.ToString()));
				// PathFile and the hash values go into CDATA so that characters such as & or < are
				// kept as they are, without escaping.
				fileNode.Add(new XElement("PathFile", new XCData(PathFile)));
				fileNode.Add(new XElement("MimeType", MimeType));
				XElement hashNode = new XElement("Hash");
				fileNode.Add(hashNode);
				hashNode.Add(new XElement("Type", HashType));
				hashNode.Add(new XElement("Value", new XCData(HashValue)));
				if(!string.IsNullOrEmpty(PreviousHashType) || !string.IsNullOrEmpty(PreviousHashValue)) {
					XElement previousHashNode = new XElement("PreviousHash");
					fileNode.Add(previousHashNode);
					previousHashNode.Add(new XElement("Type", PreviousHashType));
					previousHashNode.Add(new XElement("Value", new XCData(PreviousHashValue)));
				}

				if(DetachedTimeStamp != null) fileNode.Add(DetachedTimeStamp.Save(version));
				XElement moreInfoNode = new XElement("MoreInfo");
				fileNode.Add(moreInfoNode);
				XElement metaDataNode = new XElement("MetaData");
				moreInfoNode.Add(metaDataNode);
				if(IndexList != null) {
					// Sorts by IndexNumber and stores the sorted copy back into the property, so
					// Save changes the list order that callers see. Indexes with equal numbers
					// keep their relative order.
					IndexList = (from i in IndexList
					             orderby i.IndexNumber
					             select i).ToList();
					foreach(IndexFilePdV indxPdv in IndexList) metaDataNode.Add(indxPdv.Save(version));
				}

				if(ReferenceDocYear != null) metaDataNode.Add(new XElement("ReferenceDocYear", ReferenceDocYear.Value.ToString()));
				// TagPIndex is placed under MoreInfo, not MetaData, matching where Load looks for
				// it, and is omitted when the list is empty.
				if(TagPIndex != null && TagPIndex.Count > 0) {
					XElement tagPIndexNode = new XElement("TagPIndex");
					moreInfoNode.Add(tagPIndexNode);
					foreach(TagPIndexPdV tagPdv in TagPIndex) tagPIndexNode.Add(tagPdv.Save(version));
				}

				if(version >= IndicePacchettoVersamento.PDV_VERSION_1_0_4)
					if(CheckChange != null)
						metaDataNode.Add(new XElement("CheckChange", UtilClient.EnumToString<TipoModificaPdV>(CheckChange.Value)));
				// Unlike TagPIndex, RdCMessageGroup is always written, as an empty element when
				// there are no messages.
				XElement rdcMessageGroupNode = new XElement("RdCMessageGroup");
				moreInfoNode.Add(rdcMessageGroupNode);
				if(RdcMessageGroup != null) foreach(RdCMessagePdV rdc in RdcMessageGroup) rdcMessageGroupNode.Add(rdc.Save(version));
				return fileNode;
			}

			/// <summary>
			/// Names are compared with ==, an ordinal, case-sensitive match. Returns null when the
			/// list is null or nothing matches, returns the single match when there is one, and
			/// throws when two or more indexes share the name.
			/// </summary>
			public IndexFilePdV GetIndexByName(string indexName) {
				if(IndexList == null) return null;
				List<IndexFilePdV> indexByName = IndexList.Where(i => i.IndexName == indexName).ToList();
				if(indexByName.Count == 0) return null;
				if(indexByName.Count == 1) return indexByName[0];
				throw new ConservazioneException(String.Format("Sono presenti {0} indici [{1}] per il documento: {2}. Id documento: {3}",
				                                               indexByName.Count, indexName, PathFile, IdDoc));
			}

			/// <summary>
			/// Follows the same rules as GetIndexByName, keyed on IndexNumber. After Load the
			/// numbers are unique, but lists built or edited by callers may repeat them.
			/// </summary>
			public IndexFilePdV GetIndexByNumber(int indexNumber) {
				if(IndexList == null) return null;
				List<IndexFilePdV> index = IndexList.Where(i => i.IndexNumber == indexNumber).ToList();
				if(index.Count == 0) return null;
				if(index.Count == 1) return index[0];
				throw new ConservazioneException(String.Format("Sono presenti {0} indici con IndexNumber: {1}, per il documento: {2}. Id documento: {3}",
				                                               index.Count, indexNumber, PathFile, IdDoc));
			}

			#endregion
		}
	}
