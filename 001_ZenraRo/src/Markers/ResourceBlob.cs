/*
 * Loads one embedded manifest resource through ResourceDecryptor the first time the class is used
 * and keeps the decoded bytes in the static Blob. Every reader indexes Blob by byte offset. The
 * fixed-width readers take their values straight from BitConverter, while ReadBytesInto first
 * parses a one-, two- or four-byte length prefix and then copies that many bytes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

#nullable disable
namespace Markers
{
  internal class ResourceBlob
  {
    internal static readonly byte[] Blob;
    internal readonly int Marker;
    internal readonly int Flags;

    static ResourceBlob()
    {
      if (ResourceBlob.Blob != null)
        return;
      // The resource name is stored Base64-encoded and is turned back into text as UTF-8 before
      // the lookup.
      string name = "V0xUU2VydmVyJQ==";
      byte[] bytes = Convert.FromBase64String(name);
      name = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
      Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
      ResourceBlob.Blob = ResourceDecryptor.LoadResource(97L, stream);
    }

    public ResourceBlob()
    {
    }

    /// <summary>
    /// BitConverter uses the machine's byte order, and it throws if the offset leaves too few bytes
    /// before the end of Blob.
    /// </summary>
    internal static int ReadInt32(int offset) => BitConverter.ToInt32(ResourceBlob.Blob, offset);

    internal static long ReadInt64(int offset) => BitConverter.ToInt64(ResourceBlob.Blob, offset);

    internal static float ReadSingle(int offset) => BitConverter.ToSingle(ResourceBlob.Blob, offset);

    internal static double ReadDouble(int offset) => BitConverter.ToDouble(ResourceBlob.Blob, offset);

    internal static void ReadBytesInto(Array target, int offset)
    {
      int length;
      // Prefix format: a clear top bit means this byte is the length (0–127); top bits 10 mean a
      // 14-bit length over two bytes; top bits 11 mean a 30-bit length over four bytes. Example:
      // 0x81 0x2C gives (0x01 << 8) | 0x2C = 300, and the data starts two bytes later.
      if (((int) ResourceBlob.Blob[offset] & 128 /*0x80*/) == 0)
      {
        length = (int) ResourceBlob.Blob[offset];
        ++offset;
      }
      else if (((int) ResourceBlob.Blob[offset] & 64 /*0x40*/) == 0)
      {
        length = ((int) ResourceBlob.Blob[offset] & -129) << 8;
        length |= (int) ResourceBlob.Blob[offset + 1];
        offset += 2;
      }
      else
      {
        length = ((int) ResourceBlob.Blob[offset] & -193) << 24;
        length |= (int) ResourceBlob.Blob[offset + 1] << 16 /*0x10*/;
        length |= (int) ResourceBlob.Blob[offset + 2] << 8;
        length |= (int) ResourceBlob.Blob[offset + 3];
        offset += 4;
      }
      // A zero length copies nothing; otherwise target must hold at least length bytes or
      // BlockCopy throws.
      if (length < 1)
        return;
      Buffer.BlockCopy((Array) ResourceBlob.Blob, offset, target, 0, length);
    }
  }
}
