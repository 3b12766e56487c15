// Stand-in for the Windows Runtime's Windows.Security.Cryptography objects: CryptographicBuffer's and
// HashAlgorithmNames' statics, HashAlgorithmProvider objects (hashing with
// .NET's own algorithms by name), and the Windows.Storage.Streams.Buffer object they trade in. Only
// the slots that the first commit calls are filled.
namespace WinRT
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using unsafe StringGetter = delegate* unmanaged<System.IntPtr, System.IntPtr*, int>;
    using unsafe Creator = delegate* unmanaged<System.IntPtr, System.IntPtr, System.IntPtr*, int>;
    using unsafe UIntGetter = delegate* unmanaged<System.IntPtr, uint*, int>;

    /// <summary>Slots 9, CreateFromByteArray, and 10, CopyToByteArray (into CoTaskMem memory that the caller frees).</summary>
    internal sealed unsafe class CryptographicBufferStatics : NativeObject
    {
        /// <summary>
        /// Slots 6 to 8 (Compare, GenerateRandom, GenerateRandomNumber) stay zero, and the vtable
        /// stops at slot 10, so this stub offers none of the hex, Base64 or string conversions that
        /// Windows' CryptographicBuffer has.
        /// </summary>
        static private readonly IntPtr s_vtable = Vtable(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero,
            (IntPtr)(delegate* unmanaged<IntPtr, uint, byte*, IntPtr*, int>)(&CreateFromByteArray),
            (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, uint*, byte**, int>)(&CopyToByteArray));

        public CryptographicBufferStatics()
            : base(null, GCHandleType.Normal, (typeof(global::Windows.Security.Cryptography.ICryptographicBufferStatics), s_vtable))
        {
        }

        [UnmanagedCallersOnly]
        static private int CreateFromByteArray(IntPtr pThis, uint size, byte* value, IntPtr* buffer)
        {
            return Invoke<CryptographicBufferStatics>(pThis, statics => *buffer = new Buffer(new ReadOnlySpan<byte>(value, (int)size).ToArray()).Pointer);
        }

        [UnmanagedCallersOnly]
        static private int CopyToByteArray(IntPtr pThis, IntPtr buffer, uint* size, byte** value)
        {
            return Invoke<CryptographicBufferStatics>(pThis, statics =>
            {
                byte[] bytes = Buffer.Bytes(buffer);
                *value = (byte*)Marshal.AllocCoTaskMem(bytes.Length);
                *size = (uint)bytes.Length;
                bytes.CopyTo(new Span<byte>(*value, bytes.Length));
            });
        }
    }

    /// <summary>Slot 7, Sha1: .NET's name of the SHA-1 algorithm.</summary>
    internal sealed unsafe class HashAlgorithmNamesStatics : NativeObject
    {
        /// <summary>
        /// Slot 6, Md5, stays zero and the vtable stops at slot 7, so only Sha1 is served, unlike
        /// Windows' HashAlgorithmNames, which also gives Md5, Sha256, Sha384 and Sha512.
        /// </summary>
        static private readonly IntPtr s_vtable = Vtable(IntPtr.Zero, (IntPtr)(StringGetter)(&GetSha1));

        public HashAlgorithmNamesStatics()
            : base(null, GCHandleType.Normal, (typeof(global::Windows.Security.Cryptography.Core.IHashAlgorithmNamesStatics), s_vtable))
        {
        }

        [UnmanagedCallersOnly]
        static private int GetSha1(IntPtr pThis, IntPtr* value)
        {
            *value = McgMarshal.StringToHString(HashAlgorithmName.SHA1.Name);
            return 0;
        }
    }

    /// <summary>IHashAlgorithmProvider's slot 8, HashData: a new buffer with the hash of a buffer's bytes.</summary>
    internal sealed unsafe class HashAlgorithmProvider : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable(IntPtr.Zero, IntPtr.Zero, (IntPtr)(Creator)(&HashData));
        private readonly HashAlgorithm m_algorithm;

        public HashAlgorithmProvider(string algorithm)
            : base("Windows.Security.Cryptography.Core.HashAlgorithmProvider", GCHandleType.Normal, (typeof(global::Windows.Security.Cryptography.Core.IHashAlgorithmProvider), s_vtable))
        {
            m_algorithm = CryptoConfig.CreateFromName(algorithm) as HashAlgorithm ?? throw new ArgumentException("Unknown hash algorithm: " + algorithm, nameof(algorithm));
        }

        [UnmanagedCallersOnly]
        static private int HashData(IntPtr pThis, IntPtr data, IntPtr* value)
        {
            return Invoke<HashAlgorithmProvider>(pThis, provider =>
            {
                lock (provider.m_algorithm)
                {
                    *value = new Buffer(provider.m_algorithm.ComputeHash(Buffer.Bytes(data))).Pointer;
                }
            });
        }
    }

    /// <summary>
    /// A Windows.Storage.Streams.Buffer: its capacity is its byte array's length. IBuffer's slots 6
    /// Capacity, 7 Length and 8 put_Length (not above Capacity).
    /// </summary>
    internal sealed unsafe class Buffer : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable((IntPtr)(UIntGetter)(&GetCapacity), (IntPtr)(UIntGetter)(&GetLength), (IntPtr)(delegate* unmanaged<IntPtr, uint, int>)(&PutLength));
        private readonly byte[] m_bytes;
        private uint m_length;

        public Buffer(byte[] bytes)
            : base("Windows.Storage.Streams.Buffer", GCHandleType.Normal, (typeof(global::Windows.Storage.Streams.IBuffer), s_vtable))
        {
            m_bytes = bytes;
            m_length = (uint)bytes.Length;
        }

        /// <summary>The bytes of the buffer behind an IBuffer pointer, up to its Length.</summary>
        static internal byte[] Bytes(IntPtr buffer)
        {
            if (buffer == IntPtr.Zero)
            {
                throw new ArgumentException("No buffer was given.", nameof(buffer));
            }

            Buffer self = (Buffer)FromPointer(buffer);
            return self.m_bytes.AsSpan(0, (int)self.m_length).ToArray();
        }

        [UnmanagedCallersOnly]
        static private int GetCapacity(IntPtr pThis, uint* value)
        {
            return Invoke<Buffer>(pThis, buffer => *value = (uint)buffer.m_bytes.Length);
        }

        [UnmanagedCallersOnly]
        static private int GetLength(IntPtr pThis, uint* value)
        {
            return Invoke<Buffer>(pThis, buffer => *value = buffer.m_length);
        }

        [UnmanagedCallersOnly]
        static private int PutLength(IntPtr pThis, uint value)
        {
            return Invoke<Buffer>(pThis, buffer => buffer.m_length = value <= buffer.m_bytes.Length ? value : throw new ArgumentException("The length is above the capacity.", nameof(value)));
        }
    }
}
