// Stand-in for the Microsoft.Xades library, which is not available here: an XML signature with
// XAdES qualifying properties. It hands the work to System.Security.Cryptography.Xml.SignedXml:
// the qualifying properties go into the signature as a ds:Object whose xades:SignedProperties are
// referenced from SignedInfo, so that they are signed with the rest. References to local files
// (such as the detached signature of a file) are read here and handed to SignedXml as streams.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Microsoft.Xades
{
    /// <summary>Checks of <see cref="XadesSignedXml.XadesCheckSignature"/>.</summary>
    [Flags]
    public enum XadesCheckSignatureMasks
    {
        /// <summary>Validate the signature against the XAdES schema. Not available in this stand-in.</summary>
        ValidateAgainstSchema = 1,

        AllChecks = ~0,
    }

    /// <summary>A <see cref="SignedXml"/> that carries XAdES qualifying properties.</summary>
    public class XadesSignedXml : SignedXml
    {
        private const string SignedPropertiesType = "http://uri.etsi.org/01903#SignedProperties";

        private XmlElement _signedProperties;

        public XadesSignedXml()
        {
        }

        public XadesSignedXml(XmlElement element) : base(element)
        {
        }

        /// <summary>The Id attribute of the ds:SignatureValue element written by <see cref="GetXml"/>.</summary>
        public string SignatureValueId { get; set; }

        /// <summary>
        /// Adds the qualifying properties of <paramref name="xadesObject"/> as a ds:Object, and a reference
        /// (exclusive canonicalization) to their xades:SignedProperties, so that they are signed.
        /// </summary>
        public void AddXadesObject(XadesObject xadesObject)
        {
            if (xadesObject == null) throw new ArgumentNullException(nameof(xadesObject));
            if (_signedProperties != null) throw new InvalidOperationException("The signature already has a XAdES object.");

            string signedPropertiesId = (string.IsNullOrEmpty(Signature.Id) ? Guid.NewGuid().ToString() : Signature.Id) + "-SignedProperties";
            XmlElement qualifyingProperties = xadesObject.GetXml(new XmlDocument(), signedPropertiesId);
            _signedProperties = (XmlElement)qualifyingProperties.FirstChild;

            AddObject(new DataObject(xadesObject.Id, null, null, qualifyingProperties));

            var reference = new Reference("#" + signedPropertiesId) { Type = SignedPropertiesType };
            reference.AddTransform(new XmlDsigExcC14NTransform());
            AddReference(reference);
        }

        /// <summary>Finds elements by Id in the document and, while signing, the xades:SignedProperties added by <see cref="AddXadesObject"/>.</summary>
        public override XmlElement GetIdElement(XmlDocument document, string idValue)
        {
            XmlElement element = base.GetIdElement(document, idValue);
            if (element == null && _signedProperties != null && _signedProperties.GetAttribute("Id") == idValue)
                element = _signedProperties;
            return element;
        }

        /// <summary>Computes the signature; references to local files are digested from the files' content.</summary>
        public new void ComputeSignature()
        {
            ReadFileReferences(false);
            base.ComputeSignature();
        }

        /// <summary>The ds:Signature element, with <see cref="SignatureValueId"/> on its ds:SignatureValue.</summary>
        public new XmlElement GetXml()
        {
            XmlElement signature = base.GetXml();
            if (!string.IsNullOrEmpty(SignatureValueId))
            {
                var value = signature.GetElementsByTagName("SignatureValue", XmlDsigNamespaceUrl).OfType<XmlElement>().FirstOrDefault();
                value?.SetAttribute("Id", SignatureValueId);
            }
            return signature;
        }

        /// <summary>
        /// Checks a loaded signature: the XML signature and all its references, made with the key of the
        /// certificate in its KeyInfo; that the signature has qualifying properties for itself whose
        /// SignedProperties are referenced (so signed); and that one certificate of SigningCertificate has
        /// the digest of that certificate. Schema validation is not available; a mask that asks for it throws.
        /// </summary>
        public bool XadesCheckSignature(XadesCheckSignatureMasks xadesCheckSignatureMasks)
        {
            if ((xadesCheckSignatureMasks & XadesCheckSignatureMasks.ValidateAgainstSchema) != 0)
                throw new NotSupportedException("Validation against the XAdES schema is not available.");

            X509Certificate2 certificate = KeyInfo?.OfType<KeyInfoX509Data>()
                .SelectMany(data => data.Certificates?.OfType<X509Certificate>() ?? Enumerable.Empty<X509Certificate>())
                .Select(c => new X509Certificate2(c))
                .FirstOrDefault();
            if (certificate == null)
                return false;
            ReadFileReferences(true);
            if (!CheckSignature(certificate, true))
                return false;

            XmlElement qualifying = Signature.ObjectList.OfType<DataObject>()
                .SelectMany(o => o.Data.OfType<XmlElement>())
                .FirstOrDefault(e => e.LocalName == "QualifyingProperties" && e.NamespaceURI == XadesObject.XadesNamespaceUri);
            if (qualifying == null || qualifying.GetAttribute("Target") != "#" + Signature.Id)
                return false;

            XmlElement signedProperties = Child(qualifying, "SignedProperties", XadesObject.XadesNamespaceUri);
            string id = signedProperties?.GetAttribute("Id");
            if (string.IsNullOrEmpty(id) || !SignedInfo.References.OfType<Reference>().Any(r => r.Uri == "#" + id))
                return false;

            var certs = signedProperties.GetElementsByTagName("Cert", XadesObject.XadesNamespaceUri).OfType<XmlElement>();
            return certs.Any(cert => HasDigestOf(cert, certificate));
        }

        // SignedXml digests only references within the document. A reference whose URI names a file
        // is replaced by one that reads the file's content as a stream and keeps the URI (and, for a
        // loaded signature, its XML with the digest value to check).
        private void ReadFileReferences(bool loaded)
        {
            var references = SignedInfo.References.OfType<Reference>().ToList();
            SignedInfo.References.Clear();
            foreach (Reference reference in references)
            {
                if (string.IsNullOrEmpty(reference.Uri) || reference.Uri[0] == '#')
                {
                    SignedInfo.AddReference(reference);
                    continue;
                }
                string path = Uri.TryCreate(reference.Uri, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : reference.Uri;
                var fromFile = new Reference(new MemoryStream(File.ReadAllBytes(path)));
                if (loaded)
                {
                    fromFile.LoadXml(reference.GetXml());
                }
                else
                {
                    fromFile.Id = reference.Id;
                    fromFile.Uri = reference.Uri;
                    fromFile.Type = reference.Type;
                    fromFile.DigestMethod = reference.DigestMethod;
                    fromFile.TransformChain = reference.TransformChain;
                }
                SignedInfo.AddReference(fromFile);
            }
        }

        private static bool HasDigestOf(XmlElement cert, X509Certificate2 certificate)
        {
            XmlElement digest = Child(cert, "CertDigest", XadesObject.XadesNamespaceUri);
            XmlElement method = digest == null ? null : Child(digest, "DigestMethod", XmlDsigNamespaceUrl);
            XmlElement value = digest == null ? null : Child(digest, "DigestValue", XmlDsigNamespaceUrl);
            if (method == null || value == null)
                return false;
            using (var hash = CryptoConfig.CreateFromName(method.GetAttribute("Algorithm")) as HashAlgorithm)
            {
                if (hash == null)
                    return false;
                byte[] expected;
                try { expected = Convert.FromBase64String(value.InnerText.Trim()); }
                catch (FormatException) { return false; }
                return hash.ComputeHash(certificate.RawData).SequenceEqual(expected);
            }
        }

        private static XmlElement Child(XmlElement parent, string localName, string namespaceUri) =>
            parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == localName && e.NamespaceURI == namespaceUri);
    }
}
