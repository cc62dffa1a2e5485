/*
 * Declares P/Invoke entry points into the Windows CNG library ncrypt.dll, along with safe-handle
 * types that free provider and key handles through NCryptFreeObject. Each function returns a
 * status code that is zero on success. ThrowIfFailed turns any non-zero status into an
 * InvalidOperationException whose message is the decimal code. A provider handle from
 * NCryptOpenStorageProvider is needed to import a key, and the resulting key handle is what
 * NCryptEncrypt takes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

internal static class NCryptNative
{
    [DllImport("ncrypt.dll", EntryPoint = "NCryptFreeObject")]
    public static extern uint NCryptFreeObject(nint handle);

    [DllImport("ncrypt.dll", EntryPoint = "NCryptEncrypt")]
    public static extern uint NCryptEncrypt(SafeKeyHandle key,
        [MarshalAs(UnmanagedType.LPArray)] byte[] input, int inputSize, nint paddingInfo,
        [MarshalAs(UnmanagedType.LPArray)] byte[] output, int outputSize, out int resultSize, int flags);

    /// <summary>
    /// CharSet.Unicode marshals blobType as a UTF-16 string.
    /// </summary>
    [DllImport("ncrypt.dll", EntryPoint = "NCryptImportKey", CharSet = CharSet.Unicode)]
    public static extern uint NCryptImportKey(SafeProviderHandle provider, nint importKey,
        string blobType, nint parameterList, out SafeKeyHandle key,
        [MarshalAs(UnmanagedType.LPArray)] byte[] data, int dataSize, uint flags);

    [DllImport("ncrypt.dll", EntryPoint = "NCryptOpenStorageProvider", CharSet = CharSet.Unicode)]
    public static extern uint NCryptOpenStorageProvider(out SafeProviderHandle provider, string providerName,
        uint flags);

    public static void ThrowIfFailed(uint status)
    {
        if (status != 0)
        {
            uint errorCode = status;
            // The message holds only the status formatted as an unsigned decimal number.
            throw new InvalidOperationException(errorCode.ToString());
        }
    }

    [SecurityCritical]
    public sealed class SafeProviderHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Passing true marks the handle as owned, so the runtime calls ReleaseHandle when it is
        /// disposed or finalized.
        /// </summary>
        public SafeProviderHandle() : base(true)
        {
        }

        /// <summary>
        /// Only zero counts as invalid, overriding the base class that also rejects minus one.
        /// </summary>
        public override bool IsInvalid => this.handle == IntPtr.Zero;

        protected override bool ReleaseHandle()
        {
            // Returns true only when the free call reports status zero; false tells the runtime
            // that the release failed.
            return NCryptNative.NCryptFreeObject(this.handle) == 0;
        }
    }

    [SecurityCritical]
    public sealed class SafeKeyHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeKeyHandle() : base(true)
        {
        }

        public override bool IsInvalid => this.handle == IntPtr.Zero;

        protected override bool ReleaseHandle()
        {
            return NCryptNative.NCryptFreeObject(this.handle) == 0;
        }
    }

    /// <summary>
    /// Sequential layout keeps the fields in their declared order when marshalled to native code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CipherModeInfo
    {
        public uint Version;
        public int NonceLength;
        public int AuthDataLength;
        public int TagLength;
        public int MacContextLength;
        public int AadLength;
    }
}
