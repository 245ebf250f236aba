/*
 * A DER-encoded ASN.1 BMPString (tag 0x1E, UTF-16 big-endian), as Sign puts it into the
 * signed attribute values.
 */
using System.Formats.Asn1;

namespace Ralnomex.Crypto.Asn1Parser.Universal
{
    public class Asn1BMPString
    {
        public Asn1BMPString(string value)
        {
            var writer = new AsnWriter(AsnEncodingRules.DER);
            writer.WriteCharacterString(UniversalTagNumber.BMPString, value);
            RawData = writer.Encode();
        }

        public byte[] RawData { get; }
    }
}
