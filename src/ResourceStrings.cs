using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static partial class ResourceStrings
{
    private static BinaryStreamReader reader;
    private static int state;
    private static int startupSeed;
    private static StringTable cache;
    private static byte[] publicKeyToken;
    private static byte[] sharedKey;
    private static ProtectionFlags callerFlags;
    private static short sharedKeyLength;
    private static int streamKey;

    /// <summary>
    /// No inlining, so the stack frames examined below belong to real callers and not to an inlined
    /// copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static ResourceStrings()
    {
        int baseA = 1722016219;
        int baseB = 1788765760 + baseA;
        cache = new StringTable(937831247 - baseA - baseB);
        int skip = 2;
        StackFrame frame;
        // Skipping two frames and then reading frame 0 inspects the method that triggered the type
        // initialiser. If that frame is missing, the full trace is used and frame 1 is taken
        // instead.
        StackTrace trace = new StackTrace(skip, false);
        skip -= 2;
        frame = trace.GetFrame(skip);
        int frameIndex = skip;
        if (frame == null)
        {
            trace = new StackTrace();
            frameIndex = 1;
            frame = trace.GetFrame(frameIndex);
        }
        int mask = -~~-(-~~-~-~(baseA + -1049966319 + baseB)) ^ -~~-(-~-~~(baseA ^ 1520700381 ^ baseB));
        MethodBase method = frame?.GetMethod();
        if (frame != null)
        {
            mask ^= ~-(-~~-~-~(-2102945347 - baseA + baseB));
        }
        // The caller's declaring type chooses which flag is set and which value is XORed into the
        // mask. The mask is added to startupSeed, so it changes the stream key derived later.
        Type declaringType = method?.DeclaringType;
        if (declaringType == typeof(RuntimeMethodHandle))
        {
            mask ^= (-1209947417 ^ baseA ^ baseB) + skip;
            callerFlags |= ProtectionFlags.InvokedViaReflection;
        }
        else if (declaringType == null)
        {
            if (IsTrustedCaller(trace, frameIndex))
            {
                callerFlags = ProtectionFlags.TrustedCaller | callerFlags;
                mask ^= -~-~-~~-~(-1788789795 - baseA + baseB) - skip;
            }
            else
            {
                callerFlags = ProtectionFlags.UnknownCaller | callerFlags;
                mask ^= ~-(-~-~~-~-~(baseA ^ 1209976456 ^ baseB));
            }
        }
        else
        {
            callerFlags |= ProtectionFlags.TrustedCaller;
            mask ^= -~-~~-~-~-~(-1788789798 - baseA + baseB) - skip;
        }
        startupSeed += mask;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int id)
    {
        // The whole lookup and decode runs under this lock, so the shared reader, its stream
        // position and the one-time key setup are never touched by two threads at once.
        lock (cache)
        {
            string cached = cache.Find(id);
            if (cached != null)
            {
                return cached;
            }

            return Decrypt(id, true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string Decrypt(int id, bool intern)
    {
        int value;
        StringBuilder builder;
        int baseA = -1745666449;
        int baseB = -1469700962 + baseA;
        string result = null;
        bool firstPass = true;

        while (true)
        {
            if (!firstPass)
            {
                result = cache.Find(id);
                if (result != null)
                {
                    return result;
                }
            }
            firstPass = false;

            int key;
            if (reader == null)
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                Assembly ownerAssembly = Assembly.GetCallingAssembly();
                state |= -667602946 - baseA ^ baseB;
                Assembly asm = executingAssembly;
                builder = new StringBuilder();
                value = -932559710 + baseA - baseB;
                builder.Append((char)value).Append((char)(value >> 16));
                value = (1214218906 ^ baseA) + baseB;
                builder.Append((char)value).Append((char)(value >> 16));
                value = -128597635 - baseA - baseB;
                builder.Append((char)value).Append((char)(value >> 16));
                value = baseA + -932510568 ^ baseB;
                builder.Append((char)value).Append((char)(value >> 16));
                value = (baseA ^ -141050505) - baseB;
                builder.Append((char)(value >> 16)).Append((char)value);
                value = -129203843 - baseA ^ baseB;
                builder.Append((char)(value >> 16)).Append((char)value);
                value = baseA + -1469692764 - baseB;
                builder.Append((char)value);
                Stream resource = asm.GetManifestResourceStream(builder.ToString());
                int skip = 2;
                StackTrace trace = new StackTrace(skip, false);
                state ^= -676707292 ^ baseA ^ baseB | skip;
                skip -= 2;
                StackFrame frame = trace.GetFrame(skip);
                int frameIndex = skip;
                if (frame == null)
                {
                    trace = new StackTrace();
                    frameIndex = 1;
                    frame = trace.GetFrame(frameIndex);
                }

                MethodBase method = frame?.GetMethod();
                state ^= skip + (-666066436 - baseA - baseB);
                Type declaringType = method?.DeclaringType;
                if (frame == null)
                {
                    state ^= 666285879 + baseA + baseB;
                }

                bool suspicious = declaringType == typeof(RuntimeMethodHandle);
                state ^= -666066404 - baseA - baseB;

                if (!suspicious)
                {
                    suspicious = declaringType == null;
                    if (suspicious)
                    {
                        if (IsTrustedCaller(trace, frameIndex))
                        {
                            suspicious = false;
                        }
                        else
                        {
                            state ^= (677039081 ^ baseA) + baseB;
                        }
                    }
                }

                if (suspicious == (trace != null))
                {
                    state = 32 ^ state;
                }

                state ^= -666060582 - baseA ^ baseB | 1 + skip;
                reader = new BinaryStreamReader(resource);
                // Header layout: a 16-bit size. Non-zero means one shared key of that many bytes
                // follows. Zero means a second 16-bit value follows, giving a fixed per-entry key
                // length, or -1 when each entry stores its own length.
                short keySize = (short)(reader.ReadInt16() ^ (short)~-(-~~-~-(-~~(666094285 + baseA + baseB))));
                if (keySize == 0)
                {
                    sharedKeyLength = (short)(reader.ReadInt16() ^ (short)(-~~-~-~-~((-676714596 ^ baseA) - baseB)));
                }
                else
                {
                    sharedKey = reader.ReadBytes(keySize);
                }

                ownerAssembly = executingAssembly;
                AssemblyName ownerName = GetAssemblyName(ownerAssembly);
                publicKeyToken = GetPublicKeyToken(ownerName);
                key = startupSeed;
                // The seed from the static constructor is used once, then zeroed. The stream key
                // therefore depends on the caller seen when the type was first initialised.
                startupSeed = 0;
                long integrityKey = IntegrityChecker.GetIntegrityKey();
                key ^= (int)(uint)integrityKey;
                key ^= baseA + -1818390960 ^ baseB;
                key ^= (baseA ^ 862687068) - baseB;
                int mixed = key;
                int sequenceInput = baseA + 250162042 ^ baseB ^ mixed;
                int carry = 0;
                int accumulator = sequenceInput * ((baseA ^ -676705835) - baseB) % (1497442639 - baseA + baseB);
                int sequenceSeed = accumulator;
                IntSequences.IntSequence sequence = new IntSequences.IntSequence((-676700828 ^ baseA) - baseB);
                sequence.seed = sequenceSeed;
                IEnumerator<int> values = ((IEnumerable<int>)sequence).GetEnumerator();
                // The finally block disposes the enumerator even if MoveNext or Current throws
                // partway through the fold.
                try
                {
                    while (values.MoveNext())
                    {
                        int item = values.Current;
                        accumulator ^= carry + item;
                        carry += accumulator >> 3;
                    }
                }
                finally
                {
                    if (values != null)
                    {
                        values.Dispose();
                    }
                }

                key ^= 1470416020 - baseA + baseB + ~-~-(-~~-~-~(676701096 ^ baseA ^ baseB));
                int sequenceResult = accumulator;
                key ^= -~~-(-~~-~-~(-2145260046 - baseA - baseB));
                key = sequenceResult + key;
                state = (state & (-665476592 ^ baseA ^ baseB)) ^ baseA + -1469694174 - baseB;
                streamKey = key;
                if (((int)callerFlags & -~~-~-~-~(1469700943 - baseA | baseB)) == 0)
                {
                    state = baseA ^ -676661544 ^ baseB;
                }
            }
            else
            {
                key = streamKey;
            }

            // At this state value a fixed three-character string is returned without reading the
            // resource. It is not added to the cache.
            if (state == -666022602 - baseA - baseB)
            {
                char[] fallback = new char[3];
                fallback[0] = (char)(-1469700890 + baseA ^ baseB);
                fallback[1] = '0';
                fallback[2] = (char)((676700964 ^ baseA) + baseB);
                result = new string(fallback);
                return result;
            }

            int offset = id ^ (1329970952 + baseA ^ baseB) ^ key;
            offset ^= -498338326 - baseA - baseB;
            // Every entry is located by seeking. The resource stream must therefore be seekable,
            // and each lookup moves the shared position.
            reader.GetBaseStream().Position = offset;

            byte[] entryKey;
            if (sharedKey != null)
            {
                entryKey = sharedKey;
            }
            else
            {
                short entryKeySize;
                if (sharedKeyLength == -1)
                {
                    entryKeySize = (short)(reader.ReadInt16() ^ (-676719199 ^ baseA ^ baseB) ^ offset);
                }
                else
                {
                    entryKeySize = sharedKeyLength;
                }

                if (entryKeySize == 0)
                {
                    entryKey = null;
                }
                else
                {
                    entryKey = reader.ReadBytes(entryKeySize);
                    // The per-entry key is unmasked with the four bytes of streamKey in turn,
                    // lowest byte first. For example, i = 5 uses bits 8..15.
                    for (int i = 0; i != entryKey.Length; i = 1 + i)
                    {
                        entryKey[i] ^= (byte)(streamKey >> ((i & 3) << 3));
                    }
                }
            }

            int length = reader.ReadInt32() ^ offset ^ ~-(-~-~~-~-~(-1964557159 + baseA + baseB)) ^ key;
            // This length value marks a redirect entry. Four bytes give another id, and the loop
            // restarts with it. The cache is checked first on each later pass, so a redirect to an
            // already decoded id costs no further reads.
            if (length == -666066566 - baseA - baseB)
            {
                byte[] redirect = reader.ReadBytes(4);
                id = baseA + -998277011 + baseB ^ key;
                id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
                continue;
            }

            // The top bits of the stored length are flags: one byte per character, compressed, and
            // do-not-intern. They are masked off before the length is used.
            bool isAscii = (length & (-129195652 - baseA ^ baseB)) != 0;
            bool isCompressed = (length & baseA + -395959138 - baseB) != 0;
            bool skipIntern = (length & (1481417084 - baseA ^ baseB)) != 0;
            length &= (baseA ^ -945136285) - baseB;
            byte[] cipherKey = entryKey;
            byte[] data = reader.ReadBytes(length);
            byte keyByte = cipherKey[1];
            int dataLength = data.Length;
            // The chaining byte starts from the data length and the second key byte. Each later
            // step uses the previous ciphertext byte, not the decoded one, so decoding byte i
            // needs only bytes i-1 and i.
            byte previous = (byte)(dataLength + 11 ^ keyByte + 7);
            uint generator = (cipherKey[0] | ((uint)cipherKey[2] << 8)) + ((uint)previous << 3);
            ushort pad = 0;
            for (int i = 0; i < dataLength; i = 1 + i)
            {
                // A new 16-bit pad is drawn every second byte. Its low byte serves the even index
                // and its high byte the following odd index.
                if ((i & 1) == 0)
                {
                    generator = generator * (uint)(666280577 + baseA + baseB) + (uint)((-680312897 ^ baseA) - baseB);
                    pad = (ushort)(generator >> 16);
                }

                byte padByte = (byte)pad;
                pad >>= 8;
                byte current = data[i];
                data[i] = (byte)(keyByte ^ current ^ (previous + 3) ^ padByte);
                previous = current;
            }

            if ((publicKeyToken != null) != !(state == 1471308776 - baseA + baseB))
            {
                for (int i = 0; i < length; i++)
                {
                    byte tokenByte = publicKeyToken[7 & i];
                    // Each byte of the 8-byte public key token, chosen by i & 7, is rotated left
                    // by 3 bits before the XOR. For example, 0x81 becomes 0x0C.
                    tokenByte = (byte)((tokenByte << 3) | (tokenByte >> 5));
                    data[i] = (byte)(data[i] ^ tokenByte);
                }
            }

            int check = state - 12;
            int plainLength;
            byte[] plain;
            if (!isCompressed)
            {
                plainLength = length;
                plain = data;
            }
            else
            {
                // A compressed block starts with a 4-byte output length in the byte order 2, 3, 0,
                // 1 from low to high. Decompression starts after it, at offset 4.
                plainLength = data[2] | (data[0] << 16) | (data[3] << 8) | (data[1] << 24);
                plain = new byte[plainLength];
                Decompress(data, 4, plain);
            }

            if (isAscii && check == (-1471238904 + baseA ^ baseB))
            {
                // Single-byte entries widen each byte straight to a char, so only code points
                // 0..255 can be stored this way.
                char[] chars = new char[plainLength];
                for (int i = 0; i < plainLength; i++)
                {
                    chars[i] = (char)plain[i];
                }

                result = new string(chars);
            }
            else
            {
                result = Encoding.Unicode.GetString(plain, 0, plain.Length);
            }

            // If the running check no longer matches, the decoded text is replaced by a number
            // built from id and length, formatted with a one-character format string.
            check += 1469701089 - baseA + baseB + (3 & check) << 5;
            if (check != (-676149768 ^ baseA ^ baseB))
            {
                int number = id + length ^ -665129996 - baseA - baseB ^ check & (-676702097 ^ baseA ^ baseB);
                builder = new StringBuilder();
                value = -1469700874 + baseA - baseB;
                builder.Append((char)(byte)value);
                result = number.ToString(builder.ToString());
            }

            // Only interned results are cached. Entries flagged not to intern, or calls with
            // intern false, are decoded again on every request.
            if (!skipIntern & intern)
            {
                result = string.Intern(result);
                cache.Add(id, result);
            }

            return result;
        }
    }

    private static AssemblyName GetAssemblyName(Assembly asm)
    {
        AssemblyName result;
        try
        {
            result = asm.GetName();
        }
        catch
        {
            result = new AssemblyName(asm.FullName);
        }

        return result;
    }

    private static byte[] GetPublicKeyToken(AssemblyName name)
    {
        // An empty token is turned into null, so later checks need only test for null on
        // assemblies without a strong name.
        byte[] bytes = name.GetPublicKeyToken();
        if (bytes != null)
        {
            if (bytes.Length == 0)
            {
                bytes = null;
            }
        }

        return bytes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsTrustedCaller(StackTrace trace, int frameIndex)
    {
        // Examines the frame above the given index, meaning the caller of the method whose
        // declaring type was null.
        StackFrame frame = trace.GetFrame(frameIndex + 1);
        Assembly asm = frame == null ? null : frame.GetMethod()?.DeclaringType?.Assembly;

        if (asm != null)
        {
            AssemblyName name = GetAssemblyName(asm);
            byte[] bytes = GetPublicKeyToken(name);
            // Returns true only for an 8-byte token whose first and last bytes have these exact
            // values. A missing or empty token returns false.
            if (bytes != null && bytes.Length == 8 && bytes[0] == 183 && bytes[7] == 137)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Back-reference decoder. Each control byte supplies eight flags, read from the lowest bit up.
    /// A set flag reads two bytes: the top 6 bits of the first give count - 3 (3..66), and the low
    /// 10 bits of the pair give the distance (0..1023). A clear flag copies one literal byte.
    /// </summary>
    private static void Decompress(byte[] source, int position, byte[] target)
    {
        int written = 0;
        int bit = 128;
        int control = 0;
        int total = target.Length;

        while (written < total)
        {
            if ((bit = bit << 1) == 256)
            {
                bit = 1;
                control = source[position++];
            }

            if ((control & bit) != 0)
            {
                int count = (source[position] >> 2) + 3;
                int distance = ((source[position] << 8) | source[position + 1]) & 1023;

                position += 2;
                int from = written - distance;
                // A distance reaching before the start of the output stops decoding. The rest of
                // the target is left zeroed.
                if (from < 0)
                {
                    return;
                }

                // Copying byte by byte allows overlapping runs. With distance 1 and count 5, one
                // byte is repeated five times.
                while ((count = count - 1) >= 0 && written < total)
                {
                    target[written++] = target[from++];
                }
            }
            else
            {
                target[written++] = source[position++];
            }
        }
    }

    private sealed class BinaryStreamReader
    {
        private Stream stream;
        private byte[] buffer;

        public BinaryStreamReader(Stream stream)
        {
            this.stream = stream;
            buffer = new byte[4];
        }

        public Stream GetBaseStream()
        {
            return stream;
        }

        public short ReadInt16()
        {
            FillBuffer(2);
            return (short)(buffer[0] | (buffer[1] << 8));
        }

        public int ReadInt32()
        {
            FillBuffer(4);
            return buffer[0] | (buffer[1] << 8) | (buffer[2] << 16) | (buffer[3] << 24);
        }

        private void ThrowEndOfStream()
        {
            throw new EndOfStreamException();
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than asked. Running out before count
        /// throws EndOfStreamException.
        /// </summary>
        private void FillBuffer(int count)
        {
            int offset = 0, read = 0;
            if (count == 1)
            {
                read = stream.ReadByte();
                if (read == -1)
                {
                    ThrowEndOfStream();
                }

                buffer[0] = (byte)read;
                return;
            }

            do
            {
                read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                {
                    ThrowEndOfStream();
                }

                offset += read;
            }
            while (offset < count);
        }

        public void Close()
        {
            Stream current = stream;
            stream = null;
            current?.Close();
            buffer = null;
        }

        /// <summary>
        /// Unlike FillBuffer, this stops quietly at end of stream and returns a shorter array.
        /// Callers see truncation only through the length.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException();
            byte[] result = new byte[count];
            int offset = 0, read;
            do
            {
                read = stream.Read(result, offset, count);
                if (read == 0)
                    break;
                offset += read;
                count -= read;
            }
            while (count > 0);
            if (offset != result.Length)
            {
                byte[] copy = new byte[offset];
                Buffer.BlockCopy(result, 0, copy, 0, offset);
                result = copy;
            }
            return result;
        }
    }

    internal sealed class StringTable
    {
        private StringEntry[] entries;
        private int count;

        public StringTable()
        {
            this.entries = new StringEntry[16];
        }

        /// <summary>
        /// Table size is the smallest power of two that is at least twice the capacity, minimum 16.
        /// For example, capacity 20 gives 40, so 64 slots. If the doubling overflows to negative,
        /// it falls back to 16.
        /// </summary>
        public StringTable(int capacity)
        {
            int size = 16;
            capacity <<= 1;
            for (; size < capacity && size > 0; size <<= 1) ;
            if (size < 0)
                size = 16;
            this.entries = new StringEntry[size];
        }

        public int GetCount()
        {
            return count;
        }

        /// <summary>
        /// Doubles the table and reinserts every occupied slot with linear probing. If doubling
        /// would overflow, the table is left as is.
        /// </summary>
        private void Resize()
        {
            int index, i, newSize;
            StringEntry[] newEntries;
            StringEntry[] oldEntries = this.entries;
            int newCount;
            int oldSize = oldEntries.Length;
            newSize = oldSize * 2;
            if (newSize <= 0)
                return;
            newEntries = new StringEntry[newSize];
            newCount = 0;
            for (i = 0; i < oldSize; i++)
            {
                string value = oldEntries[i].Value;
                if (value != null)
                {
                    int hash = oldEntries[i].HashCode;
                    index = hash & newSize - 1;
                    while (true)
                    {
                        if (newEntries[index].Value == null)
                        {
                            newEntries[index].Value = value;
                            newEntries[index].HashCode = hash;
                            newCount++;
                            break;
                        }
                        index++;
                        if (index >= newSize)
                            index = 0;
                    }
                }
            }

            this.entries = newEntries;
            this.count = newCount;
        }

        /// <summary>
        /// Linear probe from hash &amp; (size - 1). It stops at a matching hash or at the first
        /// empty slot. It relies on the table never filling, which Add keeps by resizing past half
        /// full.
        /// </summary>
        public string Find(int hash)
        {
            StringEntry[] table = this.entries;
            int size = table.Length;
            int index = hash & size - 1;
            string result = null;
            while (true)
            {
                if (table[index].HashCode == hash)
                {
                    result = table[index].Value;
                    break;
                }
                if (table[index].Value == null)
                    break;
                index++;
                if (index >= size)
                    index = 0;
            }

            return result;
        }

        public void Add(int hash, string value)
        {
            int index;
            StringEntry[] table = this.entries;
            int size = table.Length;
            bool isEmpty;
            int limit = size >> 1;
            index = hash & size - 1;
            while (true)
            {
                int existingHash = table[index].HashCode;
                isEmpty = table[index].Value == null;
                // A matching hash overwrites the stored value without changing count, so adding a
                // duplicate id replaces its string.
                if (existingHash == hash | isEmpty)
                {
                    table[index].Value = value;
                    if (isEmpty)
                    {
                        table[index].HashCode = hash;
                        count++;
                        // Keeps the load at or below one half, so probes always reach an empty
                        // slot.
                        if (count > limit)
                        {
                            Resize();
                        }
                        return;
                    }
                    return;
                }
                index++;
                if (index >= size)
                    index = 0;
            }
        }

        internal struct StringEntry
        {
            public int HashCode;
            public string Value;
        }
    }
}

internal static class IntSequences
{
    internal sealed class IntSequence
        : IEnumerable<int>
        , IEnumerable
        , IEnumerator<int>
        , IDisposable
        , IEnumerator
    {
        private int state;
        private int current;
        private int initialThreadId;
        private int mask;
        public int seed;

        [DebuggerHidden]
        public IntSequence(int state)
        {
            this.state = state;
            this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        [DebuggerHidden]
        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// Yields seven fixed values in order. The third and fifth are XORed with mask, which is
        /// the seed copied in GetEnumerator. After the seventh call it returns false and stays
        /// finished.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            switch (state)
            {
                default:
                    return false;
                case 0:
                    state = -1;
                    current = 558386041;
                    state = 1;
                    return true;
                case 1:
                    state = -1;
                    current = 1133844991;
                    state = 2;
                    return true;
                case 2:
                    state = -1;
                    current = mask ^ 289444273;
                    state = 3;
                    return true;
                case 3:
                    state = -1;
                    current = -773746881;
                    state = 4;
                    return true;
                case 4:
                    state = -1;
                    current = mask ^ 1763235731;
                    state = 5;
                    return true;
                case 5:
                    state = -1;
                    current = 491994498;
                    state = 6;
                    return true;
                case 6:
                    state = -1;
                    current = -611330683;
                    state = 7;
                    return true;
                case 7:
                    state = -1;
                    return false;
            }
        }

        int IEnumerator<int>.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            // Restarting is not supported. A new sequence must be created instead.
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            IntSequence sequence;
            // The same instance is reused only when it is in state -2 and still on the creating
            // thread. Otherwise a fresh sequence starting at state 0 is returned, so concurrent
            // enumerations never share position.
            if (state == -2 && initialThreadId == Thread.CurrentThread.ManagedThreadId)
            {
                state = 0;
                sequence = this;
            }
            else
            {
                sequence = new IntSequence(0);
            }

            sequence.mask = seed;
            return sequence;
        }

        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<int>)this).GetEnumerator();
        }
    }
}
