/*
 * Loads a second embedded resource through ResourceDecryptor into the static Blob on first use.
 * ReadString then decodes a length-prefixed string at a given byte offset, using the same one-,
 * two- or four-byte prefix scheme as ResourceBlob.ReadBytesInto.
 */
using System;
using System.IO;
using System.Reflection;

#nullable disable
namespace Markers
{
  internal class StringBlob
  {
    internal static readonly byte[] Blob;
    internal readonly int Marker;

    static StringBlob()
    {
      if (StringBlob.Blob != null)
        return;
      string name = "V0xUU2VydmVyJA==";
      byte[] bytes = Convert.FromBase64String(name);
      name = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
      Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
      StringBlob.Blob = ResourceDecryptor.LoadResource(97L, stream);
    }

    public StringBlob()
    {
    }

    internal static string ReadString(int offset)
    {
      int count;
      if (((int) StringBlob.Blob[offset] & 128 /*0x80*/) == 0)
      {
        count = (int) StringBlob.Blob[offset];
        ++offset;
      }
      else if (((int) StringBlob.Blob[offset] & 64 /*0x40*/) == 0)
      {
        count = ((int) StringBlob.Blob[offset] & -129) << 8;
        count |= (int) StringBlob.Blob[offset + 1];
        offset += 2;
      }
      else
      {
        count = ((int) StringBlob.Blob[offset] & -193) << 24;
        count |= (int) StringBlob.Blob[offset + 1] << 16 /*0x10*/;
        count |= (int) StringBlob.Blob[offset + 2] << 8;
        count |= (int) StringBlob.Blob[offset + 3];
        offset += 4;
      }
      // A zero or negative length returns the empty string without reading any text bytes.
      if (count < 1)
        return string.Empty;
      // count is measured in bytes of UTF-16 little-endian text, so 10 bytes make 5 characters.
      // Interning makes repeated reads of equal text return one shared instance.
      string str = string.Intern(System.Text.Encoding.Unicode.GetString(StringBlob.Blob, offset, count));
      return str;
    }
  }
}
