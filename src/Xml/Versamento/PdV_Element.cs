/*
 * Base contract for package XML elements: Load fills from a node, Save builds one.
 */
using System;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
    public abstract class PdV_Element
    {
        protected PdV_Element()
        {

        }

        public abstract void Load(XElement node, Version version);

        public abstract XElement Save(Version version);
    }
}
