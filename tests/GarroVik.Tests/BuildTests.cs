/*
 * Checks two separate pieces: the text encryption helpers in UtilClient, and the XML that
 * DataContractXml makes for CMIS capability contracts, including the element names, the namespace
 * and the enum wire values.
 */
using System.Linq;
using System.Xml.Linq;
using GarroVik.CMIS.Metadata;
using GarroVik.CMIS.Produce;
using Xunit;

namespace GarroVik.Tests
{
    public class BuildTests
    {
        [Fact]
        public void Encrypt_GivesStableHexPerText()
        {
            // Encrypt must be deterministic, with output made of whole uppercase hex byte pairs,
            // and it must change when one character of the input changes.
            string a = UtilClient.Encrypt("password");
            Assert.Equal(a, UtilClient.Encrypt("password"));
            Assert.Matches("^([0-9A-F]{2})+$", a);
            Assert.NotEqual(a, UtilClient.Encrypt("passwore"));
            // An empty input gives an empty string, with no padding block.
            Assert.Equal(string.Empty, UtilClient.Encrypt(""));
            // An input of 11 characters gives 32 hex digits, which is 16 bytes, so the output
            // length differs from the input length.
            Assert.Equal(32, UtilClient.Encrypt("password123").Length);

            var des = System.Security.Cryptography.TripleDES.Create();
            // Transform is driven by a fresh TripleDES key and IV, and the accented characters
            // check that the text encoding survives the encrypt and decrypt round trip.
            string cifrato = UtilClient.Transform("città più", des.CreateEncryptor(des.Key, des.IV));
            Assert.Equal("città più", UtilClient.Transform(cifrato, des.CreateDecryptor(des.Key, des.IV)));
        }

        [Fact]
        public void CmisCapabilities_UseStandardWireValues()
        {
            // Only three capabilities are set; the rest keep their default values.
            var caps = new RepositoryCapabilities { Acl = CapabilityAcl.Manage, Changes = CapabilityChanges.ObjectIdsOnly, Join = CapabilityJoin.InnerAndOuter };
            XElement xml = DataContractXml.Serialize(caps);
            XNamespace cmis = "http://docs.oasis-open.org/ns/cmis/core/200908/";
            Assert.Equal(cmis, xml.Name.Namespace);
            Assert.Equal("manage", xml.Element(cmis + "capabilityACL").Value);
            Assert.Equal("objectidsonly", xml.Element(cmis + "capabilityChanges").Value);
            // ContentStreamUpdatability is never set, yet it still gets written out, with its
            // default value in wire form.
            Assert.Equal("none", xml.Element(cmis + "capabilityContentStreamUpdatability").Value);

            var acl = new AclCapability
            {
                Propagation = AclPropagation.Propagate,
                Permissions = new[] { new PermissionDefinition { Permission = "cmis:read", Description = "Lettura" } },
                Mapping = new[] { new PermissionMapping { Key = "canGetProperties.Object", Permission = new[] { "cmis:read" } } }
            };
            XElement aclXml = DataContractXml.Serialize(acl);
            Assert.Equal("propagate", aclXml.Element(cmis + "propagation").Value);
            Assert.Equal("cmis:read", aclXml.Descendants(cmis + "permission").First().Value);
            Assert.Equal("canGetProperties.Object", aclXml.Descendants(cmis + "key").Single().Value);
            // Reading the XML back must rebuild the nested mapping array and the enum value, not
            // only write them out.
            var back = DataContractXml.Deserialize<AclCapability>(aclXml);
            Assert.Equal("cmis:read", back.Mapping[0].Permission[0]);
            Assert.Equal(AclPropagation.Propagate, back.Propagation);
        }
    }
}
