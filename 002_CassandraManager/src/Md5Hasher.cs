/*
 * Computes MD5 digests of strings or byte arrays and returns them either as 16 raw bytes or as a
 * 32-character hexadecimal string. The string overloads encode the text, UTF-8 by default, and
 * every path ends in ComputeHash(byte[]). That method feeds each full 64-byte block to
 * ProcessBlock and hands the tail to FinalizeHash. FinalizeHash pads the tail with the 0x80 marker
 * and the bit length, runs one or two more blocks and writes the four state words out as the
 * digest. ProcessBlock unpacks a block into sixteen little-endian words and applies four 16-step
 * rounds built from MD5F, MD5G, MD5H and MD5I.
 */
using System;
using System.Text;

/// <summary>
/// Computes MD5 checksums.
/// </summary>
internal static class Md5Hasher
{
    /// <summary>
    /// MD5 bytes with specified encoding
    /// </summary>
    public static byte[] ComputeHash(string input, Encoding encoding)
    {
        if (null == input)
            throw new ArgumentNullException("input can't be null", "input");
        if (null == encoding)
            throw new ArgumentNullException("Encoding can't be null", "encoding");

        // The encoding decides which bytes are hashed, so the same text gives different digests
        // under UTF-8 and UTF-16.
        return ComputeHash(encoding.GetBytes(input));
    }

    /// <summary>
    /// MD5 bytes with default encoding (UTF-8)
    /// </summary>
    public static byte[] ComputeHash(string input)
    {
        // GetBytes on a UTF8Encoding emits no byte order mark, so only the characters' bytes are
        // hashed.
        return ComputeHash(input, new UTF8Encoding());
    }

    /// <summary>
    /// Computes the MD5 of a byte array as a hexadecimal string
    /// </summary>
    public static string ComputeHashString(byte[] utf8EncodedByteArray)
    {
        if (null == utf8EncodedByteArray)
            throw new ArgumentNullException("input can't be null", "utf8EncodedByteArray");

        byte[] ret = ComputeHash(utf8EncodedByteArray);
        // BitConverter.ToString gives uppercase byte pairs joined by dashes, and removing the
        // dashes leaves 32 uppercase hex characters.
        return BitConverter.ToString(ret).Replace("-", string.Empty);
    }

    /// <summary>
    /// MD5 sum with specified encoding
    /// </summary>
    public static string ComputeHashString(string input, Encoding encoding)
    {
        if (null == input)
            throw new ArgumentNullException("input can't be null", "input");
        if (null == encoding)
            throw new ArgumentNullException("Encoding can't be null", "encoding");

        return ComputeHashString(encoding.GetBytes(input));
    }

    /// <summary>
    /// MD5 sum with default encoding (UTF-8)
    /// </summary>
    public static string ComputeHashString(string input)
    {
        return ComputeHashString(input, new UTF8Encoding());
    }

    /// <summary>
    ///  compute the MD5 of a UTF8 encoded byte array
    /// </summary>
    public static byte[] ComputeHash(byte[] utf8EncodedByteArray)
    {
        if (null == utf8EncodedByteArray)
            throw new ArgumentNullException("input can't be null", "utf8EncodedByteArray");

        // The four state words start at the standard MD5 initial values and are carried through
        // every block.
        Margins md5State = new Margins
        {
            A = 0x67452301,
            B = 0xefcdab89,
            C = 0x98badcfe,
            D = 0x10325476,
        };

        int index = 0;
        // Only whole 64-byte blocks are processed here; for a 100-byte input the loop runs once,
        // leaving index at 64 and 36 bytes for FinalizeHash.
        while (64 + index <= utf8EncodedByteArray.Length)
        {
            ProcessBlock(utf8EncodedByteArray, ref md5State, index);
            index += 64;
        }
        // The length is widened to long before multiplying by 8, so the bit count cannot overflow
        // an int for large arrays.
        return FinalizeHash(utf8EncodedByteArray, index, utf8EncodedByteArray.Length - index, md5State, (long)utf8EncodedByteArray.Length * 8);
    }

    /// <summary>
    /// Add padding to last block and create a complete last block
    /// </summary>
    internal static byte[] FinalizeHash(byte[] input, int indexStart, int remainder, Margins state, long length)
    {
        // A fresh zeroed buffer supplies the zero padding between the marker byte and the length
        // field.
        byte[] buff = new byte[64];
        byte[] lenInBits = BitConverter.GetBytes(length);

        // For empty input, remainder is 0 and nothing is copied, so the digest comes from one
        // padding block holding only the marker and a zero length.
        Array.Copy(input, indexStart, buff, 0, remainder);
        // remainder is at most 63 because the caller consumed every full block, so the marker
        // always fits in this buffer.
        buff[remainder] = 0x80;

        // With 36 tail bytes the marker sits at byte 36 and the bit length, 800, fits at bytes 56
        // to 63 of the same block. With 56 to 63 tail bytes the marker leaves no room for the
        // length, so it goes into a second block that is otherwise all zeros.
        if (56 > remainder)
        {
            Array.Copy(lenInBits, 0, buff, 56, 8);
            ProcessBlock(buff, ref state, 0);
        }
        else
        {
            ProcessBlock(buff, ref state, 0);
            buff = new byte[64];
            Array.Copy(lenInBits, 0, buff, 56, 8);
            ProcessBlock(buff, ref state, 0);
        }

        byte[] ret = new byte[16];

        // Each state word is written in host byte order by BitConverter, in A, B, C, D order, to
        // form the 16-byte digest.
        Array.Copy(BitConverter.GetBytes(state.A), 0, ret, 0, 4);
        Array.Copy(BitConverter.GetBytes(state.B), 0, ret, 4, 4);
        Array.Copy(BitConverter.GetBytes(state.C), 0, ret, 8, 4);
        Array.Copy(BitConverter.GetBytes(state.D), 0, ret, 12, 4);

        return ret;
    }

    /// <summary>
    /// Runs the four rounds over one 512-bit block and updates the state
    /// </summary>
    internal static void ProcessBlock(byte[] input, ref Margins state, int index)
    {
        uint i0, i1, i2, i3;

        // The whole block is unpacked into sixteen 32-bit words before any round runs.
        uint[] m = MD5PreProcessInput(input, index);

        // The rounds work on local copies; state changes only in the final additions.
        i0 = state.A;
        i1 = state.B;
        i2 = state.C;
        i3 = state.D;

        // Round #1 //
        i0 = MD5F(i0, i1, i2, i3, m[0], 7, 0xd76aa478);
        i3 = MD5F(i3, i0, i1, i2, m[1], 12, 0xe8c7b756);
        i2 = MD5F(i2, i3, i0, i1, m[2], 17, 0x242070db);
        i1 = MD5F(i1, i2, i3, i0, m[3], 22, 0xc1bdceee);
        i0 = MD5F(i0, i1, i2, i3, m[4], 7, 0xf57c0faf);
        i3 = MD5F(i3, i0, i1, i2, m[5], 12, 0x4787c62a);
        i2 = MD5F(i2, i3, i0, i1, m[6], 17, 0xa8304613);
        i1 = MD5F(i1, i2, i3, i0, m[7], 22, 0xfd469501);
        i0 = MD5F(i0, i1, i2, i3, m[8], 7, 0x698098d8);
        i3 = MD5F(i3, i0, i1, i2, m[9], 12, 0x8b44f7af);
        i2 = MD5F(i2, i3, i0, i1, m[10], 17, 0xffff5bb1);
        i1 = MD5F(i1, i2, i3, i0, m[11], 22, 0x895cd7be);
        i0 = MD5F(i0, i1, i2, i3, m[12], 7, 0x6b901122);
        i3 = MD5F(i3, i0, i1, i2, m[13], 12, 0xfd987193);
        i2 = MD5F(i2, i3, i0, i1, m[14], 17, 0xa679438e);
        i1 = MD5F(i1, i2, i3, i0, m[15], 22, 0x49b40821);

        // Round #2 //
        i0 = MD5G(i0, i1, i2, i3, m[1], 5, 0xf61e2562);
        i3 = MD5G(i3, i0, i1, i2, m[6], 9, 0xc040b340);
        i2 = MD5G(i2, i3, i0, i1, m[11], 14, 0x265e5a51);
        i1 = MD5G(i1, i2, i3, i0, m[0], 20, 0xe9b6c7aa);
        i0 = MD5G(i0, i1, i2, i3, m[5], 5, 0xd62f105d);
        i3 = MD5G(i3, i0, i1, i2, m[10], 9, 0x02441453);
        i2 = MD5G(i2, i3, i0, i1, m[15], 14, 0xd8a1e681);
        i1 = MD5G(i1, i2, i3, i0, m[4], 20, 0xe7d3fbc8);
        i0 = MD5G(i0, i1, i2, i3, m[9], 5, 0x21e1cde6);
        i3 = MD5G(i3, i0, i1, i2, m[14], 9, 0xc33707d6);
        i2 = MD5G(i2, i3, i0, i1, m[3], 14, 0xf4d50d87);
        i1 = MD5G(i1, i2, i3, i0, m[8], 20, 0x455a14ed);
        i0 = MD5G(i0, i1, i2, i3, m[13], 5, 0xa9e3e905);
        i3 = MD5G(i3, i0, i1, i2, m[2], 9, 0xfcefa3f8);
        i2 = MD5G(i2, i3, i0, i1, m[7], 14, 0x676f02d9);
        i1 = MD5G(i1, i2, i3, i0, m[12], 20, 0x8d2a4c8a);

        // Round #3 //
        i0 = MD5H(i0, i1, i2, i3, m[5], 4, 0xfffa3942);
        i3 = MD5H(i3, i0, i1, i2, m[8], 11, 0x8771f681);
        i2 = MD5H(i2, i3, i0, i1, m[11], 16, 0x6d9d6122);
        i1 = MD5H(i1, i2, i3, i0, m[14], 23, 0xfde5380c);
        i0 = MD5H(i0, i1, i2, i3, m[1], 4, 0xa4beea44);
        i3 = MD5H(i3, i0, i1, i2, m[4], 11, 0x4bdecfa9);
        i2 = MD5H(i2, i3, i0, i1, m[7], 16, 0xf6bb4b60);
        i1 = MD5H(i1, i2, i3, i0, m[10], 23, 0xbebfbc70);
        i0 = MD5H(i0, i1, i2, i3, m[13], 4, 0x289b7ec6);
        i3 = MD5H(i3, i0, i1, i2, m[0], 11, 0xeaa127fa);
        i2 = MD5H(i2, i3, i0, i1, m[3], 16, 0xd4ef3085);
        i1 = MD5H(i1, i2, i3, i0, m[6], 23, 0x04881d05);
        i0 = MD5H(i0, i1, i2, i3, m[9], 4, 0xd9d4d039);
        i3 = MD5H(i3, i0, i1, i2, m[12], 11, 0xe6db99e5);
        i2 = MD5H(i2, i3, i0, i1, m[15], 16, 0x1fa27cf8);
        i1 = MD5H(i1, i2, i3, i0, m[2], 23, 0xc4ac5665);

        // Round #4 //
        i0 = MD5I(i0, i1, i2, i3, m[0], 6, 0xf4292244);
        i3 = MD5I(i3, i0, i1, i2, m[7], 10, 0x432aff97);
        i2 = MD5I(i2, i3, i0, i1, m[14], 15, 0xab9423a7);
        i1 = MD5I(i1, i2, i3, i0, m[5], 21, 0xfc93a039);
        i0 = MD5I(i0, i1, i2, i3, m[12], 6, 0x655b59c3);
        i3 = MD5I(i3, i0, i1, i2, m[3], 10, 0x8f0ccc92);
        i2 = MD5I(i2, i3, i0, i1, m[10], 15, 0xffeff47d);
        i1 = MD5I(i1, i2, i3, i0, m[1], 21, 0x85845dd1);
        i0 = MD5I(i0, i1, i2, i3, m[8], 6, 0x6fa87e4f);
        i3 = MD5I(i3, i0, i1, i2, m[15], 10, 0xfe2ce6e0);
        i2 = MD5I(i2, i3, i0, i1, m[6], 15, 0xa3014314);
        i1 = MD5I(i1, i2, i3, i0, m[13], 21, 0x4e0811a1);
        i0 = MD5I(i0, i1, i2, i3, m[4], 6, 0xf7537e82);
        i3 = MD5I(i3, i0, i1, i2, m[11], 10, 0xbd3af235);
        i2 = MD5I(i2, i3, i0, i1, m[2], 15, 0x2ad7d2bb);
        i1 = MD5I(i1, i2, i3, i0, m[9], 21, 0xeb86d391);

        // Adding the round results to the previous state, wrapping at 2^32, chains this block to
        // all earlier ones; state is passed by ref, so the caller sees the update.
        state.A += i0;
        state.B += i1;
        state.C += i2;
        state.D += i3;
    }

    /// <summary>
    /// one is the word being replaced, two to four are the other three words, five is the message
    /// word, six the rotation and seven the round constant. The round-one function takes bits of
    /// three where two is 1 and bits of four where two is 0; x ^ uint.MaxValue is bitwise NOT.
    /// </summary>
    private static uint MD5F(uint one, uint two, uint three, uint four, uint five, int six, uint seven)
    {
        return two + ROTATE_LEFT(one + ((two & three) | ((two ^ (uint.MaxValue)) & four)) + five + seven, six);
    }

    /// <summary>
    /// The round-two function takes bits of two where four is 1 and bits of three where four is 0.
    /// </summary>
    private static uint MD5G(uint one, uint two, uint three, uint four, uint five, int six, uint seven)
    {
        return two + ROTATE_LEFT(one + ((two & four) | (three & (four ^ (uint.MaxValue)))) + five + seven, six);
    }

    /// <summary>
    /// The round-three function is the bitwise parity of the three words.
    /// </summary>
    private static uint MD5H(uint one, uint two, uint three, uint four, uint five, int six, uint seven)
    {
        return two + ROTATE_LEFT(one + (two ^ three ^ four) + five + seven, six);
    }

    /// <summary>
    /// The round-four function is three XOR (two OR NOT four).
    /// </summary>
    private static uint MD5I(uint one, uint two, uint three, uint four, uint five, int six, uint seven)
    {
        return two + ROTATE_LEFT(one + (three ^ (two | (four ^ (uint.MaxValue)))) + five + seven, six);
    }

    /// <summary>
    ///  returns num rotated left (circular rotated) by bits
    /// </summary>
    private static uint ROTATE_LEFT(uint num, int bits)
    {
        // The shifts used here are 4 to 23, so neither shift reaches 32; rotating 0x80000001 left
        // by 4 gives 0x00000018.
        return ((num << bits) | (num >> (32 - bits)));
    }

    private static uint[] MD5PreProcessInput(byte[] input, int indexStart)
    {
        if (null == input)
            throw new ArgumentNullException("input can't be null", "input");

        uint[] ret = new uint[16];

        for (int i = 0; i < 16; ++i)
        {
            // Bytes are combined little-endian, so 01 02 03 04 becomes 0x04030201; 64 bytes must
            // be available from indexStart or the indexing throws.
            ret[i] = input[indexStart + i * 4];
            ret[i] += (uint)input[indexStart + i * 4 + 1] << 8;
            ret[i] += (uint)input[indexStart + i * 4 + 2] << 16;
            ret[i] += (uint)input[indexStart + i * 4 + 3] << 24;
        }

        return ret;
    }
}
