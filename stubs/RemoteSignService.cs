// Stand-in for the remote signing and timestamp service client that Firma/FirmaMarcaSWS.cs creates.
// It makes no network call: every user gets a self-signed certificate made in memory, and signing,
// timestamping and verifying are done locally with SignedCms. PAdES and XAdES are a plain stand-in:
// embedding a PDF or XML signature is the remote service's work, so they return the same attached
// CMS as CAdES.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Formats.Asn1;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace SolutionDOC_SWS
{
    /// <summary>
    /// Keeps per-user state in static dictionaries shared by every instance: a certificate made on
    /// first use and cached by user name, where the password is only required to be non-empty, and
    /// a timestamp counter that starts at the SWS_STUB_TIMESTAMPS environment variable, or 100 when
    /// it is unset, and drops by one per timestamp until it throws. Timestamps are signed with one
    /// shared certificate and carry a signing-time attribute, which verifyTSD reads back as the
    /// date. The verify methods check only the signature, not the certificate chain, and return "0"
    /// on success or an Italian error message. InitService and InitServiceTimestamp only require an
    /// absolute URL. A positive MaxSizeKB_Soap caps content size. In batch signing, a file that
    /// cannot be read gives null in its slot.
    /// </summary>
    public enum SWS_HashTypes
    {
        SHA256
    }

    public class SolutionDOC_SWS
    {
        private static readonly ConcurrentDictionary<string, X509Certificate2> certificates = new ConcurrentDictionary<string, X509Certificate2>();
        private static readonly ConcurrentDictionary<string, int> remainingTimestamps = new ConcurrentDictionary<string, int>();
        private static readonly Lazy<X509Certificate2> timestampCertificate = new Lazy<X509Certificate2>(() => CreateCertificate(new X500DistinguishedName("CN=Timestamp stand-in")));

        private string url;
        private string urlTimestamp;

        public int MaxSizeKB_Soap { get; set; }

        public void InitService(string url)
        {
            this.url = CheckUrl(url);
        }

        public void InitServiceTimestamp(string url)
        {
            this.urlTimestamp = CheckUrl(url);
        }

        public void SignCAdES(string pathIn, string pathOut, string user, string pwd, SWS_HashTypes hash)
        {
            File.WriteAllBytes(pathOut, SignCAdESRemote(File.ReadAllBytes(pathIn), user, pwd, hash));
        }

        public byte[] SignCAdESRemote(byte[] content, string user, string pwd, SWS_HashTypes hash)
        {
            CheckSize(content.Length);
            return Sign(content, GetCertificate(user, pwd), hash, false);
        }

        public byte[] SignPAdESRemote(string path, string user, string pwd, SWS_HashTypes hash)
        {
            return SignCAdESRemote(File.ReadAllBytes(path), user, pwd, hash);
        }

        public byte[] SignXAdESRemote(string path, string user, string pwd, SWS_HashTypes hash)
        {
            return SignCAdESRemote(File.ReadAllBytes(path), user, pwd, hash);
        }

        public List<byte[]> SignCAdESRemoteMassiva(string[] paths, string user, string pwd, SWS_HashTypes hash)
        {
            X509Certificate2 cert = GetCertificate(user, pwd);
            List<byte[]> result = new List<byte[]>();
            foreach (string path in paths)
            {
                byte[] content;
                try
                {
                    content = ReadFile(path);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
                {
                    result.Add(null);
                    continue;
                }
                result.Add(Sign(content, cert, hash, false));
            }
            return result;
        }

        public List<byte[]> SignPAdESRemoteMassiva(string[] paths, string user, string pwd, SWS_HashTypes hash)
        {
            return SignCAdESRemoteMassiva(paths, user, pwd, hash);
        }

        public List<byte[]> SignXAdESRemoteMassiva(string[] paths, string user, string pwd, SWS_HashTypes hash)
        {
            return SignCAdESRemoteMassiva(paths, user, pwd, hash);
        }

        public string verifyWithPreferences(string path, ref byte[] content)
        {
            return verifyWithPreferences(ReadFile(path), ref content);
        }

        public string verifyWithPreferences(byte[] signed, ref byte[] content)
        {
            content = null;
            string error = Decode(signed, out SignedCms cms);
            if (error != null)
                return "Firma non valida: " + error;
            content = cms.ContentInfo.Content;
            return "0";
        }

        public byte[] timestamp(string path, string urlMarca, string user, string pwd, SWS_HashTypes hash)
        {
            byte[] content = ReadFile(path);
            GetCertificate(user, pwd);
            int left = remainingTimestamps.GetOrAdd(user, InitialTimestamps());
            if (left <= 0)
                throw new InvalidOperationException("Marche temporali esaurite per l'utente " + user);
            remainingTimestamps[user] = left - 1;
            return Sign(content, timestampCertificate.Value, hash, true);
        }

        public string verifyTSD(string path, ref byte[] content, ref DateTime? date)
        {
            return verifyTSD(ReadFile(path), ref content, ref date);
        }

        public string verifyTSD(byte[] tsd, ref byte[] content, ref DateTime? date)
        {
            content = null;
            date = null;
            string error = Decode(tsd, out SignedCms cms);
            if (error != null)
                return "Marca temporale non valida: " + error;
            foreach (CryptographicAttributeObject attribute in cms.SignerInfos[0].SignedAttributes)
            {
                if (attribute.Values[0] is Pkcs9SigningTime signingTime)
                {
                    content = cms.ContentInfo.Content;
                    date = signingTime.SigningTime;
                    return "0";
                }
            }
            return "Marca temporale non valida: data di marcatura assente";
        }

        public int getRemainingTimestamps(string user, string pwd)
        {
            GetCertificate(user, pwd);
            return remainingTimestamps.GetOrAdd(user, InitialTimestamps());
        }

        private static string Decode(byte[] data, out SignedCms cms)
        {
            cms = new SignedCms();
            try
            {
                cms.Decode(data);
                cms.CheckSignature(true);
                return null;
            }
            catch (CryptographicException ex)
            {
                return ex.Message;
            }
        }

        private static int InitialTimestamps()
        {
            string value = Environment.GetEnvironmentVariable("SWS_STUB_TIMESTAMPS");
            return string.IsNullOrEmpty(value) ? 100 : int.Parse(value);
        }

        private static string CheckUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                throw new ArgumentException("Url del servizio non valido: " + url);
            return url;
        }

        private byte[] ReadFile(string path)
        {
            byte[] content = File.ReadAllBytes(path);
            CheckSize(content.Length);
            return content;
        }

        private void CheckSize(long length)
        {
            if (MaxSizeKB_Soap > 0 && length > MaxSizeKB_Soap * 1024L)
                throw new InvalidOperationException("Dimensione del messaggio oltre il limite di " + MaxSizeKB_Soap + " KB");
        }

        private static X509Certificate2 GetCertificate(string user, string pwd)
        {
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(pwd))
                throw new UnauthorizedAccessException("Credenziali di firma non valide");
            return certificates.GetOrAdd(user, u =>
            {
                // dnQualifier as UTF8String: as text it is parsed as a PrintableString, which refuses '@' and '_'
                X500DistinguishedNameBuilder subject = new X500DistinguishedNameBuilder();
                subject.AddCommonName(u);
                subject.Add("2.5.4.46", u, UniversalTagNumber.UTF8String);
                return CreateCertificate(subject.Build());
            });
        }

        private static X509Certificate2 CreateCertificate(X500DistinguishedName subject)
        {
            using (RSA rsa = RSA.Create(2048))
            {
                CertificateRequest request = new CertificateRequest(subject, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            }
        }

        private static byte[] Sign(byte[] content, X509Certificate2 cert, SWS_HashTypes hash, bool withTime)
        {
            SignedCms cms = new SignedCms(new ContentInfo(content), false);
            CmsSigner signer = new CmsSigner(cert) { IncludeOption = X509IncludeOption.EndCertOnly };
            if (hash == SWS_HashTypes.SHA256)
                signer.DigestAlgorithm = new Oid("2.16.840.1.101.3.4.2.1");
            if (withTime)
                signer.SignedAttributes.Add(new Pkcs9SigningTime(DateTime.UtcNow));
            cms.ComputeSignature(signer);
            return cms.Encode();
        }
    }
}
