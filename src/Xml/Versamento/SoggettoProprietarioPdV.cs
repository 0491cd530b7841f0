	/*
	 * Specialises SoggettoPdV only by its element name, "SoggettoProprietario"; loading from a
	 * node goes straight to the base constructor.
	 */
	using System.Xml.Linq;

	namespace GarroVik.Xml.Versamento {
		public class SoggettoProprietarioPdV : SoggettoPdV {
			#region constructors

			public SoggettoProprietarioPdV() { }

			public SoggettoProprietarioPdV(XElement node, System.Version version) : base(node, version) { }

			#endregion

			#region overrides

			protected override string ElementName {
				get { return "SoggettoProprietario"; }
			}

			#endregion
		}
	}
