using System;
using System.Security.Cryptography;

/// <summary>
/// The factory for MD5 hashers; the program installs its own managed implementation at start.
/// </summary>
internal static class MD5Hash
{
	internal static Func<HashAlgorithm> CreateExternalMd5Hasher;
}
