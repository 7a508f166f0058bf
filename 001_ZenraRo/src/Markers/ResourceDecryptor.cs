/*
 * Turns a resource stream into a byte array. After a short header, a flags value chooses DES
 * decryption, Deflate decompression, both in that order, or neither. The two working MemoryStreams
 * and SyncRoot are static and shared by every call, so DecodeLocked serialises decoding.
 * LoadResource falls back to an unlocked call if the locked one throws. GetPublicKeyToken derives
 * an alternative DES IV from an assembly's display name.
 */
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;

#nullable disable
namespace Markers
{
  internal class ResourceDecryptor
  {
    private static readonly object SyncRoot;
    private static readonly int DecryptCapacity;
    private static readonly int InflateCapacity;
    private static readonly MemoryStream DecryptBuffer;
    private static readonly MemoryStream InflateBuffer;
    private static readonly byte Marker;

    static ResourceDecryptor()
    {
      ResourceDecryptor.DecryptBuffer = MemoryStreamHolder.Stream;
      ResourceDecryptor.InflateBuffer = MemoryStreamHolder.Stream;
      ResourceDecryptor.DecryptCapacity = int.MaxValue;
      ResourceDecryptor.InflateCapacity = int.MinValue;
      ResourceDecryptor.DecryptBuffer = SingletonHolder042.Invoke(0);
      ResourceDecryptor.InflateBuffer = SingletonHolder042.Invoke(0);
      ResourceDecryptor.SyncRoot = SingletonMarker129.Invoke();
    }

    public ResourceDecryptor()
    {
    }

    /// <summary>
    /// Looks for the exact or all-lowercase spelling of "PublicKeyToken=" in the name from
    /// AssemblyNameGetter. A missing key, or a value starting with N or n as in "null", yields
    /// ByteHolder.Bytes, and any exception yields null.
    /// </summary>
    private static byte[] GetPublicKeyToken(Assembly assembly)
    {
      try
      {
        string name = AssemblyNameGetter.Call((object) assembly);
        int index = Alder2.Call(name, "PublicKeyToken=");
        if (index < 0)
          index = Alder2.Call(name, "publickeytoken=");
        if (index < 0)
          return ByteHolder.Bytes;
        // 15 is the length of "PublicKeyToken=", so start points at the first character of the
        // token value.
        int start = index + 15;
        switch (Birch2.Call(name, start))
        {
          case 'N':
          case 'n':
            return ByteHolder.Bytes;
          default:
            // Sixteen hex digits give a 64-bit value, which matches the eight bytes a DES IV
            // needs.
            string hex = Isle2.Call(name, start, 16 /*0x10*/);
            long token = SingletonMarker036.Invoke(hex, NumberStyles.HexNumber);
            byte[] tokenBytes = SingletonMarker085.Invoke(token);
            Sentinel06.Invoke(tokenBytes);
            return tokenBytes;
        }
      }
      catch
      {
      }
      return (byte[]) null;
    }

    internal static byte[] DecodeLocked(Stream stream)
    {
      // DecodeStream reuses the static buffers, so concurrent callers must not overlap inside it.
      lock (ResourceDecryptor.SyncRoot)
        return ResourceDecryptor.DecodeStream(97L, (object) stream);
    }

    /// <summary>
    /// Both attempts pass 97 to DecodeStream, whatever code holds. If the locked decode throws, it
    /// is retried once without the lock, and a second failure propagates to the caller.
    /// </summary>
    internal static byte[] LoadResource(long code, Stream stream)
    {
      try
      {
        return ResourceDecryptor.DecodeLocked(stream);
      }
      catch
      {
        return ResourceDecryptor.DecodeStream(97L, (object) stream);
      }
    }

    internal static byte[] DecodeStream(long code, object source)
    {
      Stream input = StreamSafeCaster.TryCast(source);
      Stream current = (Stream) input;
      MemoryStream result = MemoryStreamHolder.Stream;
      // The values from the first three Echo calls are discarded. The fourth is complemented to
      // form flags, so bit 2 selects decryption and bit 8 selects decompression.
      for (int index = 1; index < 4; ++index)
        Echo.Call(input);
      ushort header = (ushort) Echo.Call(input);
      ushort flags = (ushort) ~(int) header;
      if (((int) flags & 2) != 0)
      {
        DESCryptoServiceProvider des = SingletonHolder073.Invoke();
        byte[] key = ByteArrayFactory.Create(8);
        SingletonHolder019.Call(input, key, 0, 8);
        Glacier.Call(des, key);
        byte[] iv = ByteArrayFactory.Create(8);
        SingletonHolder019.Call(input, iv, 0, 8);
        // An all-zero IV taken from the stream is replaced by the public key token of the assembly
        // that SingletonHolder069 returns.
        bool allZero = true;
        foreach (byte value in iv)
        {
          if ((uint) value > 0U)
          {
            allZero = false;
            break;
          }
        }
        if (allZero)
          iv = ResourceDecryptor.GetPublicKeyToken(SingletonHolder069.Invoke());
        CryptoIvSetter.Call(des, iv);
        if (ResourceDecryptor.DecryptBuffer == null)
        {
          if (ResourceDecryptor.DecryptCapacity == int.MaxValue)
            SingletonMarker012.Call(ResourceDecryptor.DecryptBuffer, (int) Juniper.Call(input));
          else
            SingletonMarker012.Call(ResourceDecryptor.DecryptBuffer, ResourceDecryptor.DecryptCapacity);
        }
        Sentinel45.Call(ResourceDecryptor.DecryptBuffer, 0L);
        ICryptoTransform cryptoTransform = SingletonHolder025.Call(des);
        int inputBlockSize = Sentinel50.Call(cryptoTransform);
        SingletonHolder097.Call(cryptoTransform);
        byte[] outputBuffer = ByteArrayFactory.Create(SingletonHolder097.Call(cryptoTransform));
        byte[] inputBuffer = ByteArrayFactory.Create(Sentinel50.Call(cryptoTransform));
        int position = (int) StreamPositionGetter.Call(input);
        // Blocks go through the transform while position + inputBlockSize stays below Juniper's
        // value for input, so the last stretch, even a whole block, is left for the final call.
        // Example: with block size 8, position 18 and end 42, the loop handles the blocks at 18
        // and 26 and leaves 8 bytes for the final block.
        while (position + inputBlockSize < Juniper.Call(input))
        {
          SingletonHolder019.Call(input, inputBuffer, 0, inputBlockSize);
          int written = SingletonMarker077.Call(cryptoTransform, inputBuffer, 0, inputBlockSize, outputBuffer, 0);
          SingletonHolder145.Call(ResourceDecryptor.DecryptBuffer, outputBuffer, 0, written);
          position += inputBlockSize;
        }
        SingletonHolder019.Call(input, inputBuffer, 0, (int) (Juniper.Call(input) - position));
        byte[] finalBlock = Kelp.Call(cryptoTransform, inputBuffer, 0, (int) (Juniper.Call(input) - position));
        SingletonHolder145.Call(ResourceDecryptor.DecryptBuffer, finalBlock, 0, finalBlock.Length);
        // The decrypted output becomes the source for the decompression step and also the default
        // result.
        current = (Stream) ResourceDecryptor.DecryptBuffer;
        Sentinel45.Call(current, 0L);
        result = ResourceDecryptor.DecryptBuffer;
      }
      if (((int) flags & 8) != 0)
      {
        if (ResourceDecryptor.InflateBuffer == null)
        {
          if (ResourceDecryptor.InflateCapacity == int.MinValue)
            SingletonMarker012.Call(ResourceDecryptor.InflateBuffer, (int) Juniper.Call(current) * 2);
          else
            SingletonMarker012.Call(ResourceDecryptor.InflateBuffer, ResourceDecryptor.InflateCapacity);
        }
        Sentinel45.Call(ResourceDecryptor.InflateBuffer, 0L);
        // Decompresses from current, which is the decrypted buffer when bit 2 was set and the raw
        // input otherwise.
        DeflateStream inflater = Harbor.Invoke(current, CompressionMode.Decompress);
        int chunkSize = 1000;
        byte[] chunk = ByteArrayFactory.Create(chunkSize);
        int read;
        // Reading stops after the first read that returns fewer than 1000 bytes.
        do
        {
          read = SingletonHolder019.Call((Stream) inflater, chunk, 0, chunkSize);
          if (read > 0)
            SingletonHolder145.Call(ResourceDecryptor.InflateBuffer, chunk, 0, read);
        }
        while (read >= chunkSize);
        result = ResourceDecryptor.InflateBuffer;
      }
      // When neither step produced a buffer and the holder's stream is null, the bytes from the
      // current position up to Juniper's value are returned. The checked cast throws
      // OverflowException if that count exceeds the int range.
      if (result != null)
        return Vale.Call(result);
      byte[] rest = ByteArrayFactory.Create(checked ((int) unchecked (Juniper.Call(input) - StreamPositionGetter.Call(input))));
      SingletonHolder019.Call(input, rest, 0, rest.Length);
      return rest;
    }
  }
}
