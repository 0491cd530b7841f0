using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace GarroVik.Tests
{
    /// <summary>
    /// Writes and reads an object with DataContractSerializer, as the service's contracts travel.
    /// </summary>
    internal static class DataContractXml
    {
        public static XElement Serialize<T>(T value)
        {
            var ms = new MemoryStream();
            new DataContractSerializer(typeof(T)).WriteObject(ms, value);
            ms.Position = 0;
            return XElement.Load(ms);
        }

        public static T Deserialize<T>(XElement xml)
        {
            return (T)new DataContractSerializer(typeof(T)).ReadObject(xml.CreateReader());
        }
    }
}
