/*
 * Pairs an XML schema set with a version number, both settable.
 */
using System;

namespace GarroVik.Xml
{
    public class ValidationSchemaVersion
    {
        public System.Xml.Schema.XmlSchemaSet Schema { get; set; }
        public Version Version { get; set; }
    }
}
