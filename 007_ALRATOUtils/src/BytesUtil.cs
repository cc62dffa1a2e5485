using System;
using System.Text;

namespace ALRATO.Utils {
/// <summary>
/// contains some static functions for byte arrays.
/// </summary>
public static class BytesUtil {
/// <summary>
/// The output always starts with "0x" and has two upper-case hex digits per byte, e.g. {10, 255}
/// gives "0x0AFF". An empty array gives "0x".
/// </summary>
public static string BytesToString(byte[] bytes) {
StringBuilder s = new StringBuilder("0x");
foreach (byte b in bytes) {
s.Append(b.ToString("X2"));
}
return s.ToString();
}

/// <summary>
/// converts a string of format "0x0012abcd" (with 0x prefix - optional)
/// into a byte array. Each two hex chars will be converted into one byte.
/// throws an exception if 'str' has odd length or some invalid char is found.
/// </summary>
public static byte[] StringToBytes(string str) {
int offset = 0;
// Only a lower-case "0x" counts as a prefix. With "0X", the 'X' is read as a digit and throws.
if (str.StartsWith("0x")) {
offset = 2;
}
// This check comes before allocating, so every byte always gets both of its digits.
if (((str.Length - offset)%2) == 1) {
throw new DataConversionException("input string length is not even.");
}
byte[] bytes = new byte[(str.Length - offset) >> 1];
int bytesIndex = 0;
for (; offset < str.Length; offset++) {
// The high nibble comes first: "A1" gives 0xA0 + 0x01. The index passed counts from the start of
// the full string, prefix included.
bytes[bytesIndex] = (byte) (HexCharToValue(str[offset], offset) << 4);
offset++;
bytes[bytesIndex] += (byte) HexCharToValue(str[offset], offset);
bytesIndex++;
}
return bytes;
}

/// <summary>
/// Gets the integer value of the specified hex char.
/// throws an exception if 'hex' is an invalid char.
/// </summary>
/// <param name="hex">the hex char to check</param>
/// <param name="index">the index of 'hex' within a string - used in
/// exception message text (if provided)</param>
public static int HexCharToValue(char hex, int index = -1) {
int c = hex;
if (c < '0' || c > '9') {
if (c < 'A' || c > 'F') {
if (c < 'a' || c > 'f') {
throw new DataConversionException(index != -1
? string.Format("'{0}' is not a valid hex-char (in index {1}).", hex, index)
: string.Format("'{0}' is not a valid hex-char.", hex));
}
}
}
// ':' follows '9', so digits subtract '0'. Upper-case letters subtract 'A' - 10 and lower-case
// ones 'a' - 10, e.g. 'C' and 'c' both give 12.
return (c - (c < ':' ? '0' : c < 'a' ? 'A' - 10 : 'a' - 10));
}

public static bool AreEqual(byte[] array1, byte[] array2) {
if (array1.Length != array2.Length) {
return false;
}
for (int i = 0; i < array1.Length; i++) {
if (array1[i] != array2[i]) {
return false;
}
}
return true;
}
} // class BytesUtil
} // namespace
