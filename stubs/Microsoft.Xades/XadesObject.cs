// Stand-in for the Microsoft.Xades library, which is not available here: the XAdES qualifying
// properties that Bramero.Base.Tools.PdfSign.XadesSign fills. They are written as XML of the XAdES
// 1.3.2 namespace (ETSI TS 101 903) and handed to System.Security.Cryptography.Xml as a ds:Object
// (see XadesSignedXml.AddXadesObject).
using System;
using System.Collections.Generic;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Microsoft.Xades
{
    /// <summary>The ds:Object that holds the xades:QualifyingProperties of a signature.</summary>
    public class XadesObject
    {
        internal const string XadesNamespaceUri = "http://uri.etsi.org/01903/v1.3.2#";

        public string Id { get; set; }

        public QualifyingProperties QualifyingProperties { get; } = new QualifyingProperties();

        /// <summary>Writes the xades:QualifyingProperties element; its SignedProperties get the id <paramref name="signedPropertiesId"/>.</summary>
        internal XmlElement GetXml(XmlDocument document, string signedPropertiesId)
        {
            var qualifying = Xades(document, "QualifyingProperties");
            if (!string.IsNullOrEmpty(QualifyingProperties.Target))
                qualifying.SetAttribute("Target", QualifyingProperties.Target);

            var signedProperties = Xades(document, "SignedProperties");
            signedProperties.SetAttribute("Id", signedPropertiesId);
            qualifying.AppendChild(signedProperties);

            var properties = QualifyingProperties.SignedProperties.SignedSignatureProperties;
            var signatureProperties = Xades(document, "SignedSignatureProperties");
            signedProperties.AppendChild(signatureProperties);

            if (properties.SigningTime != default(DateTime))
                signatureProperties.AppendChild(Xades(document, "SigningTime"))
                    .InnerText = XmlConvert.ToString(properties.SigningTime, XmlDateTimeSerializationMode.RoundtripKind);

            if (properties.SigningCertificate.CertCollection.Count > 0)
            {
                var signingCertificate = signatureProperties.AppendChild(Xades(document, "SigningCertificate"));
                foreach (Cert cert in properties.SigningCertificate.CertCollection)
                {
                    var certElement = signingCertificate.AppendChild(Xades(document, "Cert"));
                    var digest = certElement.AppendChild(Xades(document, "CertDigest"));
                    var method = Dsig(document, "DigestMethod");
                    method.SetAttribute("Algorithm", cert.CertDigest.DigestMethod.Algorithm);
                    digest.AppendChild(method);
                    digest.AppendChild(Dsig(document, "DigestValue")).InnerText = Convert.ToBase64String(cert.CertDigest.DigestValue ?? new byte[0]);
                    var issuerSerial = certElement.AppendChild(Xades(document, "IssuerSerial"));
                    issuerSerial.AppendChild(Dsig(document, "X509IssuerName")).InnerText = cert.IssuerSerial.X509IssuerName;
                    issuerSerial.AppendChild(Dsig(document, "X509SerialNumber")).InnerText = cert.IssuerSerial.X509SerialNumber;
                }
            }

            if (properties.SignaturePolicyIdentifier.SignaturePolicyImplied)
                signatureProperties.AppendChild(Xades(document, "SignaturePolicyIdentifier"))
                    .AppendChild(Xades(document, "SignaturePolicyImplied"));

            return qualifying;
        }

        private static XmlElement Xades(XmlDocument document, string name) => document.CreateElement("xades", name, XadesNamespaceUri);

        private static XmlElement Dsig(XmlDocument document, string name) => document.CreateElement("ds", name, SignedXml.XmlDsigNamespaceUrl);
    }

    public class QualifyingProperties
    {
        /// <summary>"#" and the id of the signature that these properties qualify.</summary>
        public string Target { get; set; }

        /// <summary>
        /// The library's QualifyingProperties also carry UnsignedProperties, where XAdES puts later
        /// additions such as time-stamps; this stub has none, so GetXml writes only the signed
        /// part.
        /// </summary>
        public SignedProperties SignedProperties { get; } = new SignedProperties();
    }

    public class SignedProperties
    {
        /// <summary>
        /// Only the signature properties are kept here: the library's SignedProperties also hold
        /// SignedDataObjectProperties, such as data object formats, which this stub neither stores
        /// nor writes.
        /// </summary>
        public SignedSignatureProperties SignedSignatureProperties { get; } = new SignedSignatureProperties();
    }

    public class SignedSignatureProperties
    {
        public DateTime SigningTime { get; set; }

        public SigningCertificate SigningCertificate { get; } = new SigningCertificate();

        public SignaturePolicyIdentifier SignaturePolicyIdentifier { get; } = new SignaturePolicyIdentifier();
    }

    public class SigningCertificate
    {
        public List<Cert> CertCollection { get; } = new List<Cert>();
    }

    public class SignaturePolicyIdentifier
    {
        /// <summary>
        /// Only an implied policy can be given: the library's SignaturePolicyIdentifier can also
        /// name an explicit SignaturePolicyId, which this stub has no member for.
        /// </summary>
        public bool SignaturePolicyImplied { get; set; }
    }

    /// <summary>A certificate named by its digest and by its issuer and serial number.</summary>
    public class Cert
    {
        public IssuerSerial IssuerSerial { get; } = new IssuerSerial();

        public CertDigest CertDigest { get; } = new CertDigest();
    }

    public class IssuerSerial
    {
        public string X509IssuerName { get; set; }

        /// <summary>Written as given.</summary>
        public string X509SerialNumber { get; set; }
    }

    public class CertDigest
    {
        public DigestMethod DigestMethod { get; } = new DigestMethod();

        /// <summary>The digest of the DER form of the certificate.</summary>
        public byte[] DigestValue { get; set; }
    }

    public class DigestMethod
    {
        /// <summary>The URI of the digest algorithm, such as http://www.w3.org/2000/09/xmldsig#sha1.</summary>
        public string Algorithm { get; set; }
    }
}
