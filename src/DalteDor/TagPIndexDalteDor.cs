/*
 * Serializable data contract pairing an index name with its string value and an optional format
 * string.
 */
using System.Runtime.Serialization;

namespace GarroVik.DalteDor
{
    [DataContract]
    public class TagPIndexDalteDor
    {
        private string name;

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string value;

        [DataMember]
        public string Value
        {
            // The this. prefix is required because the setter's implicit parameter is also named
            // value; without it the setter would assign the parameter to itself and the field
            // would never change.
            get { return this.value; }
            set { this.value = value; }
        }

        private string formatString;
        [DataMember]
        public string FormatString
        {
            get { return formatString; }
            set { formatString = value; }
        }
    }
}
