/*
 * A subject type whose only difference is the element name Produttore; its node constructor hands
 * node and version straight to SoggettoPdV.
 */
using System;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
    public class ProduttorePdV : SoggettoPdV
    {
        public ProduttorePdV() : base()
        {
        }
        public ProduttorePdV(XElement node, Version version) : base(node, version)
        {
        }

        protected override string ElementName
        {
            get { return "Produttore"; }
        }

    }
}
