/*
 * A subject type whose only difference is the element name SoggettoDetentore; its node constructor
 * passes node and version unchanged to SoggettoPdV.
 */
using System;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
    public class SoggettoDetentorePdV : SoggettoPdV
    {
        public SoggettoDetentorePdV() : base()
        {
        }
        public SoggettoDetentorePdV(XElement node, Version version) : base(node, version)
        {
        }

        protected override string ElementName
        {
            get { return "SoggettoDetentore"; }
        }

    }
}
