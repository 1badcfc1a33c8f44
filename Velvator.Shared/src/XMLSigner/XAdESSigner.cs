using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Velvator.XMLSigner
{
    /// <summary>
    /// Signs the gateway messages with the user's qualified certificate: an enveloped XML
    /// signature over the whole message with the XAdES signed properties (signing time and the
    /// signing certificate) in its Object, where the confirmations carry their SigningTime.
    /// </summary>
    public class Signer
    {
        private const string XadesNamespace = "http://uri.etsi.org/01903/v1.3.2#";

        /// <summary>
        /// The certificate that Sign uses; null until one is selected.
        /// </summary>
        public X509Certificate2 Certificate { get; set; }

        /// <summary>
        /// Offers the valid certificates with a private key from the user's store and returns the
        /// chosen one. A problem is told through error (empty when a certificate was chosen), and
        /// null is returned then.
        /// </summary>
        public X509Certificate2 SelectCertificate(out string error)
        {
            error = "";
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                var candidates = new X509Certificate2Collection(store.Certificates
                    .Find(X509FindType.FindByTimeValid, DateTime.Now, false)
                    .Cast<X509Certificate2>().Where(c => c.HasPrivateKey).ToArray());
                if (candidates.Count == 0)
                {
                    error = "Nema važećeg sertifikata za potpisivanje!";
                    return null;
                }
                var selected = X509Certificate2UI.SelectFromCollection(candidates, "Izbor sertifikata",
                    "Izaberite sertifikat za potpisivanje poruka.", X509SelectionFlag.SingleSelection);
                if (selected.Count == 0)
                {
                    error = "Sertifikat nije izabran!";
                    return null;
                }
                return selected[0];
            }
            catch (CryptographicException ex)
            {
                error = ex.Message;
                return null;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Appends the signature to the document element. The message must not change after this,
        /// since the signature covers all of it.
        /// </summary>
        public void Sign(XmlDocument document)
        {
            if (Certificate == null)
            {
                throw new InvalidOperationException("Nije izabran sertifikat za potpisivanje dokumenata!");
            }
            string id = Guid.NewGuid().ToString("N");
            var signedXml = new XadesSignedXml(document) { SigningKey = Certificate.GetRSAPrivateKey() };
            signedXml.Signature.Id = "Signature-" + id;
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

            var message = new Reference("");
            message.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            message.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(message);

            var qualifyingProperties = CreateQualifyingProperties(document, signedXml.Signature.Id, "SignedProperties-" + id);
            signedXml.SignedProperties = (XmlElement)qualifyingProperties.FirstChild;
            var properties = new Reference("#SignedProperties-" + id) { Type = "http://uri.etsi.org/01903#SignedProperties" };
            properties.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(properties);
            signedXml.AddObject(new DataObject { Data = qualifyingProperties.SelectNodes(".") });

            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(Certificate));
            signedXml.KeyInfo = keyInfo;

            signedXml.ComputeSignature();
            document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
        }

        private XmlElement CreateQualifyingProperties(XmlDocument document, string signatureId, string propertiesId)
        {
            var qualifying = document.CreateElement("xades", "QualifyingProperties", XadesNamespace);
            qualifying.SetAttribute("Target", "#" + signatureId);
            var signed = Append(qualifying, "SignedProperties");
            signed.SetAttribute("Id", propertiesId);
            var signature = Append(signed, "SignedSignatureProperties");
            Append(signature, "SigningTime").InnerText = XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local);
            var cert = Append(Append(signature, "SigningCertificate"), "Cert");
            var digest = Append(cert, "CertDigest");
            var method = digest.AppendChild(document.CreateElement("ds", "DigestMethod", SignedXml.XmlDsigNamespaceUrl)) as XmlElement;
            method.SetAttribute("Algorithm", SignedXml.XmlDsigSHA1Url);
            digest.AppendChild(document.CreateElement("ds", "DigestValue", SignedXml.XmlDsigNamespaceUrl)).InnerText =
                Convert.ToBase64String(Certificate.GetCertHash());
            var issuerSerial = Append(cert, "IssuerSerial");
            issuerSerial.AppendChild(document.CreateElement("ds", "X509IssuerName", SignedXml.XmlDsigNamespaceUrl)).InnerText = Certificate.Issuer;
            issuerSerial.AppendChild(document.CreateElement("ds", "X509SerialNumber", SignedXml.XmlDsigNamespaceUrl)).InnerText =
                HexToDecimal(Certificate.SerialNumber);
            return qualifying;
        }

        /// <summary>
        /// The certificate's serial number (hexadecimal) as the decimal integer that XAdES asks for.
        /// </summary>
        private static string HexToDecimal(string hex)
        {
            var digits = new System.Collections.Generic.List<int> { 0 };
            foreach (char c in hex)
            {
                int carry = Convert.ToInt32(c.ToString(), 16);
                for (int i = 0; i < digits.Count; i++)
                {
                    int value = digits[i] * 16 + carry;
                    digits[i] = value % 10;
                    carry = value / 10;
                }
                for (; carry > 0; carry /= 10)
                {
                    digits.Add(carry % 10);
                }
            }
            digits.Reverse();
            return string.Concat(digits);
        }

        private static XmlElement Append(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement("xades", name, XadesNamespace));
        }

        /// <summary>
        /// Finds the signed properties, which sit in the signature's own Object and not yet in the
        /// document, when their reference is digested.
        /// </summary>
        private class XadesSignedXml : SignedXml
        {
            public XadesSignedXml(XmlDocument document)
                : base(document)
            {
            }

            public XmlElement SignedProperties { get; set; }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                if (SignedProperties != null && SignedProperties.GetAttribute("Id") == idValue)
                {
                    return SignedProperties;
                }
                return base.GetIdElement(document, idValue);
            }
        }
    }
}

namespace Velvator.Shared
{
    using Velvator.XMLSigner;

    /// <summary>
    /// The one signer of the program, shared by the shell, the declaration screens and the gateway
    /// client, so that a certificate chosen in one of them signs everywhere.
    /// </summary>
    public static class XAdESSigner
    {
        private static readonly Signer _current = new Signer();

        public static Signer Current
        {
            get { return _current; }
        }
    }
}
