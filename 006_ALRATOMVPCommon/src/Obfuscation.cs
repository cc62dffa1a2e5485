using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

/// <summary>
/// Derives a 64-bit key from this assembly's identity. The key only feeds the string lookup seed,
/// so any change to the steps below moves every resource offset.
/// </summary>
internal static class AssemblyFingerprint
{
	private static TeaCipherState cipherState = new TeaCipherState();

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long ComputeKey()
	{
		// A caller from another assembly, or a call stack not rooted here, gets zero instead of
		// the real key.
		if (Assembly.GetCallingAssembly() != typeof(AssemblyFingerprint).Assembly || !IsCallerTrusted())
		{
			return 0L;
		}
		// The lock makes the first computation run once; later calls read the stored value.
		lock (cipherState)
		{
			long key = cipherState.Decrypt();
			// Zero means not yet computed, because the state's constructor stores an encrypted
			// zero.
			if (key == 0L)
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				List<byte> bytes = new List<byte>();
				AssemblyName name;
				// GetName can throw in some load contexts, so the name is rebuilt from FullName
				// instead.
				try
				{
					name = assembly.GetName();
				}
				catch
				{
					name = new AssemblyName(assembly.FullName);
				}
				byte[] token = name.GetPublicKeyToken();
				// An empty token is treated like no token, so only a signed assembly adds token
				// bytes.
				if (token != null && token.Length == 0)
				{
					token = null;
				}
				if (token != null)
				{
					bytes.AddRange(token);
				}
				bytes.AddRange(Encoding.Unicode.GetBytes(name.Name));
				int typeToken = GetToken(typeof(AssemblyFingerprint));
				int moduleHash = ModuleHashProvider.ComputeModuleHash();
				// Type token bytes and module hash bytes alternate in this fixed order. Reordering
				// them changes the key.
				bytes.Add((byte)(typeToken >> 16));
				bytes.Add((byte)(moduleHash >> 24));
				bytes.Add((byte)(typeToken >> 8));
				bytes.Add((byte)(moduleHash >> 8));
				bytes.Add((byte)(typeToken >> 24));
				bytes.Add((byte)(moduleHash >> 16));
				bytes.Add((byte)typeToken);
				bytes.Add((byte)moduleHash);
				int count = bytes.Count;
				ulong hash = 0ul;
				for (int i = 0; i != count; i++)
				{
					hash += bytes[i];
					hash += hash << 20;
					hash ^= hash >> 12;
					// Each input byte is cleared once it has been mixed in.
					bytes[i] = 0;
				}
				// The final shifts spread the last input bytes across all 64 bits.
				hash += hash << 6;
				hash ^= hash >> 22;
				hash += hash << 30;
				key = (long)hash;
				key ^= -5766297354916215694L;
				cipherState.Encrypt(key);
			}
			return key;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsCallerTrusted()
	{
		return CheckCallStack();
	}

	/// <summary>
	/// Frame 0 is this method, 1 is IsCallerTrusted, 2 is the guarded method and 3 is its caller.
	/// NoInlining on all three keeps that depth fixed, and an extra wrapper would shift it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool CheckCallStack()
	{
		StackTrace trace = new StackTrace();
		StackFrame frame = trace.GetFrame(3);
		MethodBase method = frame == null ? null : frame.GetMethod();
		Type declaringType = method == null ? null : method.DeclaringType;
		// A call made through reflection invoke is refused.
		if (declaringType == typeof(RuntimeMethodHandle))
		{
			return false;
		}
		if (declaringType == null)
		{
			return false;
		}
		if (declaringType.Assembly != typeof(AssemblyFingerprint).Assembly)
		{
			return false;
		}
		return true;
	}

	private static int GetToken(Type type)
	{
		return type.MetadataToken;
	}

	private sealed class TokenCheckA
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeTokenCheck()
		{
			return MixOps.SubXorSum(MixOps.SubXorSum(SeedProvider.ComputeSeed(), MixOps.XorWithDifference(GetToken(typeof(TokenCheckA)), NameHashProvider.ComputeNameHash())), GetToken(typeof(TypeHashProvider)));
		}
	}

	private sealed class SeedProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeSeed()
		{
			return unchecked(MixOps.XorMixed(MixOps.XorWithDifference(NameHashProvider.ComputeNameHash() ^ -~-~-~~-~-~-527758446, GetToken(typeof(AssemblyHashProvider))), MixOps.SubXorSum(GetToken(typeof(ModuleHashProvider)) ^ GetToken(typeof(TypeHashProvider)), -~-~~-(-~~-2039845995))));
		}
	}

	/// <summary>
	/// Holds one 64-bit value encrypted with 32 TEA-style rounds across two ints, so the plain
	/// value is never stored.
	/// </summary>
	private sealed class TeaCipherState
	{
		// placeholder key words
		private const int KeyWord0 = 0x11111111;
		private const int KeyWord1 = 0x22222222;
		private const int KeyWord2 = 0x33333333;
		private const int KeyWord3 = 0x44444444;

		private int low;

		private int high;

		internal TeaCipherState()
		{
			// Starts as an encrypted zero, which ComputeKey reads as "not computed".
			this.Encrypt(0L);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal long Decrypt()
		{
			if (Assembly.GetCallingAssembly() != typeof(TeaCipherState).Assembly)
			{
				// Callers that fail the checks get a constant, not the stored value.
				return 2918384L;
			}
			if (!IsCallerTrusted())
			{
				return 2918384L;
			}
			int[] key = new int[4];
			key[3] = KeyWord3;
			key[1] = KeyWord1;
			key[2] = KeyWord2;
			key[0] = KeyWord0;
			int v0 = this.low;
			int v1 = this.high;
			int delta = unchecked((int)0x9E3779B9);
			// The start sum is 32 times delta, modulo 2^32, so these rounds undo Encrypt's rounds
			// in reverse order.
			int sum = unchecked((int)0xC6EF3720);
			for (int round = 0; round != 32; round++)
			{
				v1 -= (v0 << 4 ^ v0 >> 5) + v0 ^ sum + key[sum >> 11 & 3];
				sum -= delta;
				v0 -= (v1 << 4 ^ v1 >> 5) + v1 ^ sum + key[sum & 3];
			}
			for (int i = 0; i != 4; i++)
			{
				key[i] = 0;
			}
			// v1 becomes the high half. The uint cast keeps a negative v0 from sign-extending into
			// it.
			ulong result = (ulong)v1 << 32;
			result |= (uint)v0;
			return (long)result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Encrypt(long value)
		{
			if (Assembly.GetCallingAssembly() != typeof(TeaCipherState).Assembly)
			{
				return;
			}
			if (!IsCallerTrusted())
			{
				return;
			}
			int[] key = new int[4];
			key[1] = KeyWord1;
			key[0] = KeyWord0;
			key[2] = KeyWord2;
			key[3] = KeyWord3;
			int delta = unchecked((int)0x9E3779B9);
			int v0 = (int)value;
			int v1 = (int)(value >> 32);
			int sum = 0;
			for (int round = 0; round != 32; round++)
			{
				v0 += (v1 << 4 ^ v1 >> 5) + v1 ^ sum + key[sum & 3];
				sum += delta;
				v1 += (v0 << 4 ^ v0 >> 5) + v0 ^ sum + key[sum >> 11 & 3];
			}
			for (int i = 0; i != 4; i++)
			{
				key[i] = 0;
			}
			this.low = v0;
			this.high = v1;
		}
	}

	/// <summary>
	/// The helpers use wrapping int arithmetic. Each provider below mixes metadata tokens of these
	/// nested types, so adding, removing or reordering types changes the results.
	/// </summary>
	private static class MixOps
	{
		internal static int XorWithDifference(int x, int y)
		{
			return x ^ y - unchecked(-~-~-~~-~763073324);
		}

		internal static int SubXorSum(int x, int y)
		{
			return unchecked(x - -~~-~-~-~-~534586191 ^ y + -~-~~-(-~~-997872828));
		}

		internal static int XorMixed(int x, int y)
		{
			return x ^ (y - unchecked(-~~-(-~-~~1780765237)) ^ x - y);
		}
	}

	private sealed class TypeHashProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeTypeHash()
		{
			return MixOps.XorWithDifference(GetToken(typeof(TypeHashProvider)), MixOps.XorMixed(MixOps.SubXorSum(GetToken(typeof(TokenCheckA)), GetToken(typeof(ModuleHashProvider))), MixOps.XorMixed(GetToken(typeof(SeedProvider)) ^ unchecked(-~~-(-~-~~-1259790922)), TokenCheckA.ComputeTokenCheck())));
		}
	}

	private sealed class AssemblyHashProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeAssemblyHash()
		{
			return MixOps.XorMixed(GetToken(typeof(AssemblyHashProvider)), MixOps.XorWithDifference(GetToken(typeof(ModuleHashProvider)), MixOps.SubXorSum(GetToken(typeof(NameHashProvider)), MixOps.XorMixed(GetToken(typeof(SeedProvider)), MixOps.XorWithDifference(GetToken(typeof(TokenCheckA)), GetToken(typeof(TypeHashProvider)))))));
		}
	}

	private sealed class NameHashProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeNameHash()
		{
			return MixOps.XorWithDifference(GetToken(typeof(SeedProvider)), GetToken(typeof(AssemblyHashProvider)) ^ MixOps.SubXorSum(GetToken(typeof(NameHashProvider)), MixOps.XorMixed(GetToken(typeof(TypeHashProvider)), AssemblyHashProvider.ComputeAssemblyHash())));
		}
	}

	private sealed class ModuleHashProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeModuleHash()
		{
			return MixOps.XorMixed(MixOps.SubXorSum(GetToken(typeof(NameHashProvider)), MixOps.XorMixed(GetToken(typeof(ModuleHashProvider)), GetToken(typeof(TokenCheckA)))), TypeHashProvider.ComputeTypeHash());
		}
	}
}

internal static class IntSequences
{
	/// <summary>
	/// Hand-written iterator that yields nine ints, some of them XORed with the seed, and then
	/// stops.
	/// </summary>
	internal sealed class IntSequenceEnumerator : IItemSequence<int>, IItemSequenceBase, ITypedItemCursor<int>, IReleasable, IItemCursor
	{
		private int state;

		private int current;

		private int initialThreadId;

		private int activeSeed;

		public int Seed;

		[DebuggerHidden]
		public IntSequenceEnumerator(int state)
		{
			this.state = state;
			this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		[DebuggerHidden]
		void IReleasable.Dispose()
		{
		}

		bool IItemCursor.MoveNext()
		{
			switch (this.state)
			{
			default:
				return false;
			case 0:
				// State is -1 while a step runs, so a re-entrant MoveNext returns false.
				this.state = -1;
				this.current = 2131205764;
				this.state = 1;
				return true;
			case 1:
				this.state = -1;
				this.current = this.activeSeed ^ -542957767;
				this.state = 2;
				return true;
			case 2:
				this.state = -1;
				this.current = this.activeSeed ^ 1762467218;
				this.state = 3;
				return true;
			case 3:
				this.state = -1;
				this.current = -300000115;
				this.state = 4;
				return true;
			case 4:
				this.state = -1;
				this.current = -317073458;
				this.state = 5;
				return true;
			case 5:
				this.state = -1;
				this.current = 1201411035;
				this.state = 6;
				return true;
			case 6:
				this.state = -1;
				this.current = this.activeSeed ^ -542957767;
				this.state = 7;
				return true;
			case 7:
				this.state = -1;
				this.current = 1183826435;
				this.state = 8;
				return true;
			case 8:
				this.state = -1;
				this.current = this.activeSeed ^ -542957767;
				this.state = 9;
				return true;
			case 9:
				this.state = -1;
				return false;
			}
		}

		[DebuggerHidden]
		int ITypedItemCursor<int>.Current()
		{
			return this.current;
		}

		[DebuggerHidden]
		void IItemCursor.Reset()
		{
			// The sequence cannot restart; enumerate again to get a new cursor.
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		object IItemCursor.Current()
		{
			return this.current;
		}

		[DebuggerHidden]
		ITypedItemCursor<int> IItemSequence<int>.GetEnumerator()
		{
			IntSequenceEnumerator enumerator;
			// The instance reuses itself only for state -2 on its creating thread. Other states,
			// such as the one passed in by StringResolver, give a fresh enumerator.
			if (this.state == -2 && this.initialThreadId == Thread.CurrentThread.ManagedThreadId)
			{
				this.state = 0;
				enumerator = this;
			}
			else
			{
				enumerator = new IntSequenceEnumerator(0);
			}
			// Seed is copied when enumeration starts, so it must be set before GetEnumerator.
			enumerator.activeSeed = this.Seed;
			return enumerator;
		}

		[DebuggerHidden]
		IItemCursor IItemSequenceBase.GetEnumerator2()
		{
			return ((IItemSequence<int>)this).GetEnumerator();
		}
	}
}

internal static partial class StringResolver
{
	private static ResolverFlags flags;

	private static int cachedSeed;

	private static short fixedKeyLength;

	private static int mode;

	private static byte[] sharedKey;

	private static byte[] publicKeyToken;

	private static int seedAdjust;

	private static ResourceReader reader;

	private static ConcurrentDictionary<int, string> cache;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static StringResolver()
	{
		int x = -1302838177;
		int y = 712045157 ^ x;
		// Maps numeric ids to strings read from an embedded resource and caches the results.
		cache = new ConcurrentDictionary<int, string>();
		seedAdjust += -~~-(-~~-(-~~(1299474553 - x + y)));
		flags = ResolverFlags.Initialized | flags;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string GetString(int id)
	{
		string result;
		// A cache hit skips both the lock and the stream.
		if (cache.TryGetValue(id, out result))
		{
			return result;
		}
		return Resolve(id, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string Resolve(int id, bool addToCache)
	{
		int k1 = 1404266045;
		int k2 = k1 + -653999849;
		string result = null;
		// The loop repeats only when an entry redirects to another id.
		while (true)
		{
			int seed = 0;
			int header = 0;
			int rawHeader = 0;
			int modeSnapshot = 0;
			int modeBase = 0;
			int modeCheck = 0;
			byte[] data = null;
			byte[] entryKey = null;
			byte[] tokenKey = null;
			bool redirected = false;
			string fallback = null;
			// All stream positioning and reads stay under this lock because the stream position is
			// shared.
			lock (cache)
			{
				// The first resolve opens the resource and derives the seed. Later resolves reuse
				// cachedSeed.
				if (reader == null)
				{
					Assembly executing = Assembly.GetExecutingAssembly();
					mode |= -2138824685 - k1 - k2;
					StringBuilder builder = new StringBuilder();
					int chunk = -1191403240 + k1 ^ k2;
					builder.Append((char)chunk).Append((char)(chunk >> 16));
					chunk = -1603424874 - k1 - k2;
					builder.Append((char)chunk).Append((char)(chunk >> 16));
					chunk = (-1594057080 ^ k1) + k2;
					builder.Append((char)chunk).Append((char)(chunk >> 16));
					chunk = -1603359338 - k1 - k2;
					builder.Append((char)(chunk >> 16)).Append((char)chunk);
					chunk = k1 + -1617063310 + k2;
					builder.Append((char)chunk).Append((char)(chunk >> 16));
					chunk = -1603293805 - k1 - k2;
					builder.Append((char)chunk).Append((char)(chunk >> 16));
					chunk = k1 ^ 1594515820 ^ k2;
					builder.Append((char)chunk).Append((char)(chunk >> 16));
					Stream stream = executing.GetManifestResourceStream(builder.ToString());
					// The resource is not in the sources: the id stands as its token, as 002's table does.
					if (stream == null)
					{
						return "s" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}
					reader = new ResourceReader(stream);
					short sharedLength = (short)(reader.ReadInt16() ^ (short)(-~-~~-(-~~(-2140402829 - k1 - k2))));
					// A nonzero length means one key shared by all entries. Zero means a fixed
					// per-entry key length, where -1 means each entry stores its own length.
					if (sharedLength == 0)
					{
						fixedKeyLength = (short)(reader.ReadInt16() ^ (short)~-(-~~-~-~-~(k1 + -653987390 ^ k2)));
					}
					else
					{
						sharedKey = reader.ReadBytes(sharedLength);
					}
					publicKeyToken = GetPublicKeyToken(GetAssemblyName(executing));
					// seedAdjust is used once and then cleared.
					seed = seedAdjust;
					seedAdjust = 0;
					// When the caller check fails, ComputeKey gives zero, which yields a different
					// seed and therefore different offsets.
					long key = AssemblyFingerprint.ComputeKey();
					seed ^= (int)(uint)key;
					seed ^= -117075936 - k1 - k2;
					int accumulator = 0;
					int mixed = (k1 + 2140440348 + k2) * seed % (-2133667594 - k1 ^ k2);
					int value = mixed - (k1 + 616287810 + k2) ^ (k1 ^ -371887290 ^ k2);
					IntSequences.IntSequenceEnumerator sequence = new IntSequences.IntSequenceEnumerator(k1 + 2140435053 | k2);
					sequence.Seed = value;
					ITypedItemCursor<int> cursor = ((IItemSequence<int>)sequence).GetEnumerator();
					try
					{
						while (cursor.MoveNext())
						{
							int item = cursor.Current();
							value ^= accumulator - item << 2;
							accumulator += value >> 3;
						}
					}
					finally
					{
						if (cursor != null)
						{
							cursor.Dispose();
						}
					}
					seed ^= (-2132695069 ^ k1) + k2 + -~~-(-~~-(-~~(-2140435361 - k1 - k2)));
					seed ^= -~~-(-~-~~-~((-575097972 ^ k1) + k2));
					seed += value;
					mode = mode & (1996176995 - k1 ^ k2) ^ 2140441843 + k1 + k2;
					cachedSeed = seed;
					if (((int)flags & -~-~-~-~~-~(653999843 - k1 ^ k2)) == 0)
					{
						mode = (-2130976165 ^ k1) + k2;
					}
				}
				else
				{
					seed = cachedSeed;
				}
				if (mode == -2140391093 - k1 - k2)
				{
					char[] chars = new char[3];
					chars[0] = (char)(2140435143 + k1 + k2);
					chars[1] = '0';
					chars[2] = (char)(k1 ^ 2131444017 ^ k2);
					fallback = new string(chars);
				}
				else
				{
					int position = id ^ k1 + 735316489 - k2 ^ seed;
					position ^= k1 ^ 1426843741 ^ k2;
					// The entry offset comes from the id and the seed, so a wrong seed reads from
					// the wrong place.
					reader.GetStream().Position = position;
					if (sharedKey != null)
					{
						entryKey = sharedKey;
					}
					else
					{
						short keyLength;
						if (fixedKeyLength == -1)
						{
							keyLength = (short)(reader.ReadInt16() ^ -2140418115 - k1 - k2 ^ position);
						}
						else
						{
							keyLength = fixedKeyLength;
						}
						if (keyLength == 0)
						{
							entryKey = null;
						}
						else
						{
							entryKey = reader.ReadBytes(keyLength);
							for (int i = 0; i != entryKey.Length; i++)
							{
								// Key bytes are unmasked with the seed bytes in turn. For example,
								// i = 5 uses bits 8 to 15.
								entryKey[i] ^= (byte)(cachedSeed >> ((3 & i) << 3));
							}
						}
					}
					header = reader.ReadInt32() ^ position ^ ~-(-~-~-~~-~(741515303 ^ k1 ^ k2)) ^ seed;
					// A redirect entry holds four bytes that name another id. That id is looked up
					// outside the lock.
					if (header == (653999847 - k1 | k2))
					{
						byte[] redirect = reader.ReadBytes(4);
						id = k1 + 751489961 ^ k2 ^ seed;
						id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
						redirected = true;
					}
					else
					{
						modeSnapshot = mode;
						modeBase = (k1 ^ 2137246183) - k2;
						modeCheck = modeSnapshot - 12;
						rawHeader = header;
						// The masked header is the payload length. rawHeader keeps the flag bits
						// that are tested later.
						header &= -812354962 + k1 ^ k2;
						data = reader.ReadBytes(header);
						tokenKey = publicKeyToken;
					}
				}
			}
			if (redirected)
			{
				// Only the target id is cached, never the redirecting id.
				if (cache.TryGetValue(id, out result))
				{
					return result;
				}
				continue;
			}
			if (fallback != null)
			{
				return fallback;
			}
			bool isAscii = (rawHeader & (k1 ^ 16039569) + k2) != 0;
			bool isCompressed = (rawHeader & (1617661329 - k1 ^ k2)) != 0;
			bool skipCache = (rawHeader & (k1 ^ 1057702249) - k2) != 0;
			// This needs entryKey with at least three bytes. A zero key length leaves it null and
			// throws here.
			byte salt = entryKey[1];
			int dataLength = data.Length;
			byte previous = (byte)(11 + dataLength ^ salt + 7);
			uint state = (entryKey[0] | (uint)entryKey[2] << 8) + ((uint)previous << 3);
			ushort noise = 0;
			// A linear congruential state advances every second byte and supplies two mask bytes.
			// Each output also depends on the previous input byte, so the bytes must be processed
			// in order.
			for (int i = 0; i < dataLength; i++)
			{
				if ((1 & i) == 0)
				{
					state = state * (uint)(k1 + 2140649068 + k2) + (uint)(-2142101548 - k1 ^ k2);
					noise = (ushort)(state >> 16);
				}
				byte mask = (byte)noise;
				noise >>= 8;
				byte current = data[i];
				data[i] = (byte)(current ^ salt ^ previous + 3 ^ mask);
				previous = current;
			}
			if ((tokenKey != null) != (modeSnapshot != modeBase))
			{
				for (int i = 0; i < header; i++)
				{
					byte keyByte = tokenKey[i & 7];
					// Each token byte is rotated left by 3 before use, and the token repeats every
					// 8 bytes.
					keyByte = (byte)(keyByte << 3 | keyByte >> 5);
					data[i] = (byte)(data[i] ^ keyByte);
				}
			}
			byte[] decoded;
			int length;
			if (!isCompressed)
			{
				decoded = data;
				length = header;
			}
			else
			{
				// A compressed payload starts with its unpacked length, stored with the bytes in
				// shuffled order.
				length = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
				decoded = new byte[length];
				Decompress(data, 4, decoded);
			}
			// The ASCII path maps one byte to one char. Otherwise the bytes are decoded as
			// UTF-16LE.
			if (isAscii && modeCheck == modeBase - 12)
			{
				char[] chars = new char[length];
				for (int i = 0; i < length; i++)
				{
					chars[i] = (char)decoded[i];
				}
				result = new string(chars);
			}
			else
			{
				result = Encoding.Unicode.GetString(decoded, 0, decoded.Length);
			}
			modeCheck += (2131444206 ^ k1) - k2 + (3 & modeCheck) << 5;
			// If the mode check fails, the text is replaced by a formatted number.
			if (modeCheck != modeBase - 12 + (653999976 - k1 + k2 + (modeBase - 12 & 3) << 5))
			{
				int number = header + id ^ (2131036945 ^ k1 ^ k2) ^ modeCheck & k1 + -653998556 - k2;
				StringBuilder format = new StringBuilder();
				int chunk = -2140435127 - k1 ^ k2;
				format.Append((char)(byte)chunk);
				result = number.ToString(format.ToString());
			}
			// Entries flagged to skip the cache, or calls with addToCache false, are resolved
			// again each time.
			if (!skipCache & addToCache)
			{
				result = string.Intern(result);
				cache[id] = result;
				// At exactly 14 cached entries the stream is closed. A later cache miss reopens
				// it, because reader is null again.
				if (cache.Count == 14)
				{
					lock (cache)
					{
						reader.Close();
						reader = null;
						sharedKey = null;
						publicKeyToken = null;
					}
				}
			}
			return result;
		}
	}

	private static AssemblyName GetAssemblyName(Assembly assembly)
	{
		try
		{
			return assembly.GetName();
		}
		catch
		{
			return new AssemblyName(assembly.FullName);
		}
	}

	private static byte[] GetPublicKeyToken(AssemblyName name)
	{
		byte[] token = name.GetPublicKeyToken();
		if (token != null && token.Length == 0)
		{
			token = null;
		}
		return token;
	}

	/// <summary>
	/// LZ-style decoder. Each control bit, lowest first, selects a literal or a match. A match
	/// copies 3 to 66 bytes from up to 1023 back. A distance before the start stops decoding and
	/// leaves the rest zero.
	/// </summary>
	private static void Decompress(byte[] source, int index, byte[] target)
	{
		int written = 0;
		int controlByte = 0;
		int bit = 128;
		int length = target.Length;
		while (written < length)
		{
			if ((bit = bit << 1) == 256)
			{
				bit = 1;
				controlByte = source[index++];
			}
			if ((controlByte & bit) != 0)
			{
				int count = (source[index] >> 2) + 3;
				int distance = (source[index] << 8 | source[index + 1]) & 1023;
				index += 2;
				int from = written - distance;
				if (from < 0)
				{
					return;
				}
				while (--count >= 0 && written < length)
				{
					// The copy goes byte by byte, so a match may overlap bytes it is writing.
					target[written++] = target[from++];
				}
			}
			else
			{
				target[written++] = source[index++];
			}
		}
	}

	/// <summary>
	/// Reads little-endian integers from the resource stream.
	/// </summary>
	private sealed class ResourceReader
	{
		private Stream stream;

		private byte[] buffer;

		public ResourceReader(Stream stream)
		{
			this.stream = stream;
			this.buffer = new byte[4];
		}

		public Stream GetStream()
		{
			return this.stream;
		}

		public short ReadInt16()
		{
			this.FillBuffer(2);
			return (short)(this.buffer[0] | this.buffer[1] << 8);
		}

		public int ReadInt32()
		{
			this.FillBuffer(4);
			return this.buffer[0] | this.buffer[1] << 8 | this.buffer[2] << 16 | this.buffer[3] << 24;
		}

		private static void ThrowEndOfStream()
		{
			throw new EndOfStreamException();
		}

		private void FillBuffer(int count)
		{
			int total = 0;
			int read;
			if (count == 1)
			{
				read = this.stream.ReadByte();
				if (read == -1)
				{
					ThrowEndOfStream();
				}
				this.buffer[0] = (byte)read;
				return;
			}
			do
			{
				// Stream.Read may return fewer bytes than asked, so it loops, and it throws at end
				// of stream.
				read = this.stream.Read(this.buffer, total, count - total);
				if (read == 0)
				{
					ThrowEndOfStream();
				}
				total += read;
			}
			while (total < count);
		}

		public void Close()
		{
			Stream current = this.stream;
			this.stream = null;
			if (current != null)
			{
				current.Close();
			}
			this.buffer = null;
		}

		/// <summary>
		/// At end of stream it returns a shorter array instead of throwing.
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] result = new byte[count];
			int total = 0;
			do
			{
				int read = this.stream.Read(result, total, count);
				if (read == 0)
				{
					break;
				}
				total += read;
				count -= read;
			}
			while (count > 0);
			if (total != result.Length)
			{
				byte[] trimmed = new byte[total];
				Buffer.BlockCopy(result, 0, trimmed, 0, total);
				result = trimmed;
			}
			return result;
		}
	}
}
