internal partial class Module1
{
    /// <summary>
    /// Tests bit 0 of the byte at offset 453 of the prototype; only that bit counts, so other bits
    /// in the same byte do not change the result.
    /// </summary>
    internal static unsafe bool GetPrototypeFlag(psc.ast.AstPrototype* prototype)
    {
        return (*((byte*)prototype + 453) & 1) != 0;
    }

    /// <summary>
    /// Reads the event pointer stored at offset 488 of the event prototype; a null stored there
    /// comes back as null.
    /// </summary>
    internal static unsafe psc.ast.AstEvent* GetEvent(psc.ast.AstEventPrototype* prototype)
    {
        return *(psc.ast.AstEvent**)((byte*)prototype + 488);
    }

    /// <summary>
    /// Reads the type pointer stored at offset 464 of the method; the read is unchecked, so method
    /// must be non-null.
    /// </summary>
    internal static unsafe psc.PSType* GetReturnType(psc.ast.AstMethod* method)
    {
        return *(psc.PSType**)((byte*)method + 464);
    }

    /// <summary>
    /// Tests bit 0 (value 1) of the byte at offset 500; GetEventSecondFlag reads bit 2 of the same
    /// byte, so both flags share storage. For a byte of 5 both return true; for 4 only the second
    /// does.
    /// </summary>
    internal static unsafe bool GetEventFlag(psc.ast.AstEvent* astEvent)
    {
        return (*((byte*)astEvent + 500) & 1) != 0;
    }

    /// <summary>
    /// Returns the address of the text object embedded at offset 468 rather than reading a pointer
    /// from there, so the result points into the event and is valid only while the event is.
    /// </summary>
    internal static unsafe std.et* GetEventText(psc.ast.AstEvent* astEvent)
    {
        return (std.et*)((byte*)astEvent + 468);
    }

    /// <summary>
    /// Reads the prototype pointer at offset 496, just below the flag byte at 500.
    /// </summary>
    internal static unsafe psc.ast.AstPrototype* GetPrototype(psc.ast.AstEvent* astEvent)
    {
        return *(psc.ast.AstPrototype**)((byte*)astEvent + 496);
    }

    /// <summary>
    /// Masks with 4 and shifts right by 2 to isolate bit 2; a byte of 6 gives (6 &amp; 4) &gt;&gt;
    /// 2 = 1, so the result is true.
    /// </summary>
    internal static unsafe bool GetEventSecondFlag(psc.ast.AstEvent* astEvent)
    {
        return ((*((byte*)astEvent + 500) & 4) >> 2) != 0;
    }

    /// <summary>
    /// Reads the signed 32-bit integer at offset 504 as it is, with no range check.
    /// </summary>
    internal static unsafe int GetEventNumber(psc.ast.AstEvent* astEvent)
    {
        return *(int*)((byte*)astEvent + 504);
    }

    internal static unsafe void ReleaseEmitter(pb2cs.ClassEmitter* emitter)
    {
    }

    internal static unsafe void ResetEmitter(pb2cs.ClassEmitter* emitter)
    {
    }

    /// <summary>
    /// Stores the generator pointer in the writer's first pointer-sized slot and returns the same
    /// writer, so the call can be chained.
    /// </summary>
    internal static unsafe pb2cs.WriteSubClass* InitWriteSubClass(pb2cs.WriteSubClass* writer, pb2cs.CodeGentor* gentor)
    {
        *(pb2cs.CodeGentor**)writer = gentor;
        return writer;
    }

    /// <summary>
    /// Walks the chain of prototypes linked through the pointer at offset 232, starting from the
    /// parent rather than from proto itself. It returns the first one whose byte at 452 has bit 0
    /// set, or null when the chain ends first. This checks byte 452, one below the byte
    /// GetPrototypeFlag tests.
    /// </summary>
    internal static unsafe psc.ast.AstPrototype* FindFlaggedAncestor(psc.ast.AstPrototype* proto)
    {
        psc.ast.AstPrototype* ancestor = *(psc.ast.AstPrototype**)((byte*)proto + 232);
        while (ancestor != null)
        {
            if ((*((byte*)ancestor + 452) & 1) != 0)
                return ancestor;
            ancestor = *(psc.ast.AstPrototype**)((byte*)ancestor + 232);
        }
        return null;
    }

    /// <summary>
    /// Stores the emitter in the writer's first slot and returns the writer, the same pattern as
    /// InitWriteSubClass.
    /// </summary>
    internal static unsafe pb2cs.WriteRegisterDelegate* InitWriteRegisterDelegate(pb2cs.WriteRegisterDelegate* writer, pb2cs.ClassEmitter* csc)
    {
        *(pb2cs.ClassEmitter**)writer = csc;
        return writer;
    }

    internal static unsafe void EmitDescriptors(pb2cs.ClassEmitter* emitter, psc.ast.HasDescriptors* has)
    {
    }

    internal static unsafe void EmitFunctionCall(pb2cs.ClassEmitter* emitter, psc.ast.HasFunctionCallSpec* spec, void* data)
    {
        // When the prototype pointer at offset 16 of the spec is non-null, it receives, at its
        // offset 432, a pointer 52 bytes into the call spec. This happens before any branch is
        // chosen, so every emit routine below sees that link already set.
        psc.ast.AstPrototype* prototype = *(psc.ast.AstPrototype**)((byte*)spec + 16);
        if (prototype != null)
        {
            psc.ast.FunctionCallSpec* callSpec = *(psc.ast.FunctionCallSpec**)((byte*)spec + 12);
            *(void**)((byte*)prototype + 432) = (byte*)callSpec + 52;
        }
        // Both tests are evaluated once, up front, and reused, so the order of the branches alone
        // decides which single routine runs.
        bool firstTest = aeoy(spec);
        bool secondTest = aeqk(spec);
        // Only bits 8 and 2 of this byte are consulted below.
        byte flags = *((byte*)spec + 24);

        // Branches are tried in order and exactly one runs. With flag 8 set and the second test
        // true, vyb runs whatever the first test says. With flags 0, first true, second false and
        // a null pointer at 16, vxt runs. The same case with a non-null pointer falls past the bit
        // 2 check to vxy, the only routine that receives data.
        if ((flags & 8) != 0 && secondTest)
            vyb(emitter, spec, secondTest);
        else if (firstTest && secondTest)
            vxu(emitter, spec);
        else if (firstTest && *(void**)((byte*)spec + 16) == null)
            vxt(emitter, spec);
        else if (!firstTest && secondTest)
            vxs(emitter, spec);
        else if ((flags & 2) != 0)
            vxr(emitter, spec);
        else
            vxy(emitter, spec, data);
    }

    internal static unsafe bool ScopeHasStatements(pb2cs.ClassEmitter* emitter, psc.ast.AstScope* scope)
    {
        // The two ints at offset 164 are read as begin and end addresses of a vector of 4-byte
        // entries. Their byte difference divided by 4 is the count, and only whether it is
        // non-zero matters.
        int* statements = (int*)((byte*)scope + 164);
        return ((statements[1] - statements[0]) >> 2) != 0;
    }

    /// <summary>
    /// Returns false for a null node as well as for a node whose int at offset 16 is zero, so
    /// callers need no separate null check.
    /// </summary>
    internal static unsafe bool NodeHasValue(pb2cs.ClassEmitter* emitter, psc.ast.AstBase* node)
    {
        return node != null && *(int*)((byte*)node + 16) != 0;
    }

    /// <summary>
    /// Measures the null-terminated pattern by scanning to its terminator, not counting it, and
    /// passes that length to syn with the text and offset; for the pattern "ab" the length is 2.
    /// </summary>
    internal static unsafe uint FindString(std.et* text, char* pattern, uint offset)
    {
        char* end = pattern;
        while (*end != '\0')
            end++;
        return syn(text, pattern, offset, (uint)(end - pattern));
    }

    /// <summary>
    /// Empty exactly when begin and end are equal, a test that needs no element size.
    /// </summary>
    internal static unsafe bool IsEmpty(std.ga* vector)
    {
        return ((int*)vector)[0] == ((int*)vector)[1];
    }

    /// <summary>
    /// The vector's first two ints are begin and end addresses. Their byte difference shifted right
    /// by 2 gives the count of 4-byte elements, so begin 1000 and end 1012 give 3. The later Size
    /// overloads with &gt;&gt; 2 read the same layout.
    /// </summary>
    internal static unsafe uint Size(std.gg* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[1] - fields[0]) >> 2);
    }

    /// <summary>
    /// Elements are 28 bytes apart, so position 2 lies 56 bytes past begin. Position must be below
    /// the size, as nothing here checks it.
    /// </summary>
    internal static unsafe std.et* ElementAt(std.ez* vector, uint position)
    {
        return (std.et*)(*(byte**)vector + position * 28u);
    }

    internal static unsafe uint Size(std.gm* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[1] - fields[0]) >> 2);
    }

    internal static unsafe uint Size(std.go* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[1] - fields[0]) >> 2);
    }

    internal static unsafe uint Size(std.gp* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[1] - fields[0]) >> 2);
    }

    /// <summary>
    /// Sets begin, end and capacity end to null, the empty state that Destroy and the
    /// begin-equals-end tests rely on.
    /// </summary>
    internal static unsafe std.gq* Construct(std.gq* vector)
    {
        void** fields = (void**)vector;
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        return vector;
    }

    /// <summary>
    /// Storage is released only when begin is non-null, with aemq given the container before the
    /// delete. All three pointers are then nulled, so a second Destroy frees nothing.
    /// </summary>
    internal static unsafe void Destroy(std.gq* vector)
    {
        void** fields = (void**)vector;
        if (fields[0] != null)
        {
            aemq((std._Container_base0*)vector);
            delete(fields[0]);
        }
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
    }

    /// <summary>
    /// Appends one int. If value points into the vector's own storage, its index is saved first,
    /// because growing through waj may move the storage; the source is then rebuilt from the new
    /// begin. For example, pushing the element at index 1 of a full vector reads it from index 1 of
    /// the new buffer.
    /// </summary>
    internal static unsafe void PushBack(std.gq* vector, int* value)
    {
        int** fields = (int**)vector;
        bool inside = Inside(vector, value);
        long index = inside ? value - fields[0] : 0;
        // End equal to capacity end means no free slot, which includes the all-null empty state,
        // so the first push always grows.
        if (fields[1] == fields[2])
            waj(vector, 1u);
        // A value from outside the vector is read through its original pointer.
        int* source = inside ? fields[0] + index : value;
        int* destination = fields[1];
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
        // End advances by one element only after the copy, so an interrupted copy leaves the size
        // unchanged.
        fields[1]++;
    }

    internal static unsafe uint Size(std.gs* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[1] - fields[0]) >> 2);
    }

    internal static unsafe uint Size(std.gx* vector)
    {
        int* fields = (int*)vector;
        // Elements here are 28 bytes, so a byte difference of 84 gives 3.
        return (uint)((fields[1] - fields[0]) / 28);
    }

    internal static unsafe bool IsEmpty(std.gx* vector)
    {
        // Same begin-equals-end test as the other IsEmpty, unaffected by the 28-byte element size.
        return ((int*)vector)[0] == ((int*)vector)[1];
    }

    /// <summary>
    /// Hands back the held call spec and clears the holder's slot, so the holder no longer refers
    /// to it; a holder whose slot is already null returns null.
    /// </summary>
    internal static unsafe psc.ast.FunctionCallSpec* Release(std.hb* holder)
    {
        psc.ast.FunctionCallSpec** slot = (psc.ast.FunctionCallSpec**)holder;
        psc.ast.FunctionCallSpec* spec = *slot;
        *slot = null;
        return spec;
    }

    internal static unsafe boost.ex* ElementAt(std.hc* vector, uint position)
    {
        // Elements are 8 bytes, so position 3 is at offset 24; no bounds check is made.
        return (boost.ex*)(*(byte**)vector + position * 8u);
    }

    internal static unsafe psc.ast.ArrayBounds* GetBounds(boost.ex* pointer)
    {
        // Reads the bounds pointer from the first slot of the 8-byte element.
        return *(psc.ast.ArrayBounds**)pointer;
    }

    internal static unsafe void PopFront(std.he* deque)
    {
        // The deque is read as uints: index 2 is the map size, 3 the front offset and 4 the
        // element count. Popping from an empty deque changes nothing.
        uint* fields = (uint*)deque;
        uint size = fields[4];
        if (size != 0u)
        {
            // The front offset advances and wraps to zero once it reaches four times the map size.
            // With map size 2 and offset 7, it becomes 8, which is not below 8, so it resets to 0
            // while the count drops from 3 to 2.
            fields[3]++;
            if (fields[2] << 2 <= fields[3])
                fields[3] = 0u;
            fields[4] = size - 1u;
            // Removing the last element also resets the offset to 0.
            if (size - 1u == 0u)
                fields[3] = 0u;
        }
    }

    internal static unsafe uint Size(std.hn* vector)
    {
        int* fields = (int*)vector;
        // ArgumentInfo elements are 76 bytes, so a byte span of 152 means 2 arguments; ElementAt
        // below uses the same stride.
        return (uint)((fields[1] - fields[0]) / 76);
    }

    internal static unsafe pb2cs.MethodWrapping.ArgumentInfo* ElementAt(std.hn* vector, uint position)
    {
        // Position must be below Size, since the address is computed without a check.
        return (pb2cs.MethodWrapping.ArgumentInfo*)(*(byte**)vector + position * 76u);
    }

    /// <summary>
    /// Same null-initialised empty state as the int vector, here for a vector of emitter pointers.
    /// </summary>
    internal static unsafe std.yp* Construct(std.yp* vector)
    {
        void** fields = (void**)vector;
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        return vector;
    }

    /// <summary>
    /// Does the same as Tidy for this vector type: frees storage only when allocated, then nulls
    /// all three pointers.
    /// </summary>
    internal static unsafe void Destroy(std.yp* vector)
    {
        void** fields = (void**)vector;
        if (fields[0] != null)
        {
            aemq((std._Container_base0*)vector);
            delete(fields[0]);
        }
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
    }

    /// <summary>
    /// The iterator holds only the begin pointer; End stores the end pointer, so stepping from
    /// Begin to End visits Size elements.
    /// </summary>
    internal static unsafe std.yc* Begin(std.yp* vector, std.yc* iterator)
    {
        *(void**)iterator = ((void**)vector)[0];
        return iterator;
    }

    internal static unsafe std.yc* End(std.yp* vector, std.yc* iterator)
    {
        *(void**)iterator = ((void**)vector)[1];
        return iterator;
    }

    /// <summary>
    /// Appends an emitter pointer with the same self-reference guard as the int version. The index
    /// of an inside value is saved before wap may move the buffer, and the source is recomputed
    /// from the new begin afterwards.
    /// </summary>
    internal static unsafe void PushBack(std.yp* vector, pb2cs.ClassEmitter** value)
    {
        pb2cs.ClassEmitter*** fields = (pb2cs.ClassEmitter***)vector;
        bool inside = Inside(vector, value);
        long index = inside ? value - fields[0] : 0;
        if (fields[1] == fields[2])
            wap(vector, 1u);
        pb2cs.ClassEmitter** source = inside ? fields[0] + index : value;
        pb2cs.ClassEmitter** destination = fields[1];
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
        fields[1]++;
    }

    /// <summary>
    /// Empty state for the vector of event pointers.
    /// </summary>
    internal static unsafe std.yq* Construct(std.yq* vector)
    {
        void** fields = (void**)vector;
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        return vector;
    }

    internal static unsafe void Destroy(std.yq* vector)
    {
        void** fields = (void**)vector;
        if (fields[0] != null)
        {
            aemq((std._Container_base0*)vector);
            delete(fields[0]);
        }
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
    }

    internal static unsafe std.yg* Begin(std.yq* vector, std.yg* iterator)
    {
        *(void**)iterator = ((void**)vector)[0];
        return iterator;
    }

    internal static unsafe std.yg* End(std.yq* vector, std.yg* iterator)
    {
        *(void**)iterator = ((void**)vector)[1];
        return iterator;
    }

    internal static unsafe uint Size(std.yq* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[1] - fields[0]) >> 2);
    }

    /// <summary>
    /// Appends an event pointer. Growth goes through waw when end meets capacity end, and an
    /// element taken from this vector is re-read at its saved index after growth.
    /// </summary>
    internal static unsafe void PushBack(std.yq* vector, psc.ast.AstEvent** value)
    {
        psc.ast.AstEvent*** fields = (psc.ast.AstEvent***)vector;
        bool inside = Inside(vector, value);
        long index = inside ? value - fields[0] : 0;
        if (fields[1] == fields[2])
            waw(vector, 1u);
        psc.ast.AstEvent** source = inside ? fields[0] + index : value;
        psc.ast.AstEvent** destination = fields[1];
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
        fields[1]++;
    }

    /// <summary>
    /// Counts slots up to capacity end rather than end, so it is never below Size; 3 elements in
    /// room for 4 report 4.
    /// </summary>
    internal static unsafe uint Capacity(std.gq* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[2] - fields[0]) >> 2);
    }

    internal static unsafe std.jb* Begin(std.gq* vector, std.jb* iterator)
    {
        *(void**)iterator = ((void**)vector)[0];
        return iterator;
    }

    internal static unsafe std.jb* End(std.gq* vector, std.jb* iterator)
    {
        *(void**)iterator = ((void**)vector)[1];
        return iterator;
    }

    /// <summary>
    /// Half-open test: begin counts as inside and end does not, so the one-past-the-end slot is
    /// outside. With null begin and end, no pointer is inside.
    /// </summary>
    internal static unsafe bool Inside(std.gq* vector, int* pointer)
    {
        int** fields = (int**)vector;
        return pointer < fields[1] && fields[0] <= pointer;
    }

    internal static unsafe void DestroyRange(std.gq* vector, int* first, int* last)
    {
    }

    internal static unsafe std.ij* GetAllocator(std.ij* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Reads the element count at offset 16, the same field PopFront decrements.
    /// </summary>
    internal static unsafe bool IsEmpty(std.he* deque)
    {
        return *(int*)((byte*)deque + 16) == 0;
    }

    internal static unsafe bool Inside(std.yp* vector, pb2cs.ClassEmitter** pointer)
    {
        pb2cs.ClassEmitter*** fields = (pb2cs.ClassEmitter***)vector;
        return pointer < fields[1] && fields[0] <= pointer;
    }

    /// <summary>
    /// Releases the buffer when present and leaves the vector in the all-null empty state.
    /// </summary>
    internal static unsafe void Tidy(std.yp* vector)
    {
        void** fields = (void**)vector;
        if (fields[0] != null)
        {
            aemq((std._Container_base0*)vector);
            delete(fields[0]);
        }
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
    }

    internal static unsafe void DestroyRange(std.yp* vector, pb2cs.ClassEmitter** first, pb2cs.ClassEmitter** last)
    {
    }

    /// <summary>
    /// The allocator argument is not read; only the three pointers are cleared.
    /// </summary>
    internal static unsafe std.yv* Construct(std.yv* values, std.yr* allocator)
    {
        void** fields = (void**)values;
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        return values;
    }

    internal static unsafe void Destroy(std.yv* values)
    {
    }

    internal static unsafe std.yr* ConstructAllocator(std.yr* allocator)
    {
        return allocator;
    }

    internal static unsafe std.yr* AssignAllocator(std.yr* allocator, std.yr* other)
    {
        return allocator;
    }

    internal static unsafe bool Inside(std.yq* vector, psc.ast.AstEvent** pointer)
    {
        psc.ast.AstEvent*** fields = (psc.ast.AstEvent***)vector;
        return pointer < fields[1] && fields[0] <= pointer;
    }

    internal static unsafe void Tidy(std.yq* vector)
    {
        void** fields = (void**)vector;
        if (fields[0] != null)
        {
            aemq((std._Container_base0*)vector);
            delete(fields[0]);
        }
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
    }

    internal static unsafe void DestroyRange(std.yq* vector, psc.ast.AstEvent** first, psc.ast.AstEvent** last)
    {
    }

    internal static unsafe std.yw* Construct(std.yw* values, std.yt* allocator)
    {
        void** fields = (void**)values;
        fields[0] = null;
        fields[1] = null;
        fields[2] = null;
        return values;
    }

    internal static unsafe void Destroy(std.yw* values)
    {
    }

    internal static unsafe std.yt* ConstructAllocator(std.yt* allocator)
    {
        return allocator;
    }

    internal static unsafe std.yt* AssignAllocator(std.yt* allocator, std.yt* other)
    {
        return allocator;
    }

    /// <summary>
    /// Only the element pointer is stored; the container argument is not read.
    /// </summary>
    internal static unsafe std.yc* Construct(std.yc* iterator, pb2cs.ClassEmitter** _Parg, std._Container_base0* _Pvector)
    {
        *(void**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe std.yg* Construct(std.yg* iterator, psc.ast.AstEvent** _Parg, std._Container_base0* _Pvector)
    {
        *(void**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Proposes 1.5 times the current capacity, but never less than count. Capacity 8 gives half 4
    /// and a proposal of 12 unless count is larger. If adding half would pass 1073741823, the value
    /// MaxSize returns, the proposal becomes 0 and count wins. An empty vector proposes 0, so count
    /// itself is used.
    /// </summary>
    internal static unsafe uint GrowTo(std.gq* vector, uint count)
    {
        uint capacity = Capacity(vector);
        uint half = capacity >> 1;
        uint grown = 1073741823u - half < capacity ? 0u : half + capacity;
        return grown < count ? count : grown;
    }

    internal static unsafe uint Capacity(std.yp* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[2] - fields[0]) >> 2);
    }

    internal static unsafe uint Size(std.yp* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[1] - fields[0]) >> 2);
    }

    /// <summary>
    /// A fixed limit on element slots, the same bound GrowTo uses to catch an overflowing proposal.
    /// </summary>
    internal static unsafe uint MaxSize(std.yp* vector)
    {
        return 1073741823u;
    }

    internal static unsafe void OrphanRange(std.yp* vector, pb2cs.ClassEmitter** first, pb2cs.ClassEmitter** last)
    {
    }

    /// <summary>
    /// Same 1.5-times rule as the int version. Capacity 2 proposes 3; capacity 1 proposes 1, so a
    /// count of 2 is returned.
    /// </summary>
    internal static unsafe uint GrowTo(std.yp* vector, uint count)
    {
        uint capacity = Capacity(vector);
        uint half = capacity >> 1;
        uint grown = 1073741823u - half < capacity ? 0u : half + capacity;
        return grown < count ? count : grown;
    }

    /// <summary>
    /// The count is not used; the whole block is freed through the pointer.
    /// </summary>
    internal static unsafe void Deallocate(std.yr* allocator, pb2cs.ClassEmitter** pointer, uint count)
    {
        delete(pointer);
    }

    internal static unsafe uint Capacity(std.yq* vector)
    {
        int* fields = (int*)vector;
        return (uint)((fields[2] - fields[0]) >> 2);
    }

    internal static unsafe uint MaxSize(std.yq* vector)
    {
        return 1073741823u;
    }

    internal static unsafe void OrphanRange(std.yq* vector, psc.ast.AstEvent** first, psc.ast.AstEvent** last)
    {
    }

    /// <summary>
    /// Same growth rule for the event vector; capacity 10 proposes 15.
    /// </summary>
    internal static unsafe uint GrowTo(std.yq* vector, uint count)
    {
        uint capacity = Capacity(vector);
        uint half = capacity >> 1;
        uint grown = 1073741823u - half < capacity ? 0u : half + capacity;
        return grown < count ? count : grown;
    }

    internal static unsafe void Deallocate(std.yt* allocator, psc.ast.AstEvent** pointer, uint count)
    {
        delete(pointer);
    }

    internal static unsafe std.yx* Construct(std.yx* iterator, pb2cs.ClassEmitter** _Parg, std._Container_base0* _Pvector)
    {
        *(void**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe std.yy* Construct(std.yy* iterator, psc.ast.AstEvent** _Parg, std._Container_base0* _Pvector)
    {
        *(void**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe std.jb* Construct(std.jb* iterator, int* _Parg, std._Container_base0* _Pvector)
    {
        *(void**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Requests room for count pointers from wdc, passing null as the second argument.
    /// </summary>
    internal static unsafe pb2cs.ClassEmitter** Allocate(std.yr* allocator, uint count)
    {
        return (pb2cs.ClassEmitter**)wdc(count, null);
    }

    internal static unsafe uint MaxSize(std.yr* allocator)
    {
        return 1073741823u;
    }

    internal static unsafe psc.ast.AstEvent** Allocate(std.yt* allocator, uint count)
    {
        return (psc.ast.AstEvent**)wdd(count, null);
    }

    internal static unsafe uint MaxSize(std.yt* allocator)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Returns its argument unchanged, like the other Forward, Move and Unwrap helpers here.
    /// </summary>
    internal static unsafe int* Forward(int* value)
    {
        return value;
    }

    /// <summary>
    /// Copies the source int only when destination is non-null. The constructed flag lets the
    /// finally block tell a finished copy from an interrupted one.
    /// </summary>
    internal static unsafe void ConstructElement(std.ij* allocator, int* destination, int* source)
    {
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
    }

    internal static unsafe void DestroyElement(std.ji* allocator, psc.ast.AstStatement** pointer)
    {
    }

    internal static unsafe pb2cs.ClassEmitter** Forward(pb2cs.ClassEmitter** value)
    {
        return value;
    }

    /// <summary>
    /// Same guarded copy for an emitter pointer; the allocator is not read.
    /// </summary>
    internal static unsafe void ConstructElement(std.yr* allocator, pb2cs.ClassEmitter** destination, pb2cs.ClassEmitter** source)
    {
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
    }

    /// <summary>
    /// Behaves exactly as ConstructElement for this allocator.
    /// </summary>
    internal static unsafe void ConstructElementCopy(std.yr* allocator, pb2cs.ClassEmitter** destination, pb2cs.ClassEmitter** source)
    {
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
    }

    internal static unsafe psc.ast.AstEvent** Forward(psc.ast.AstEvent** value)
    {
        return value;
    }

    /// <summary>
    /// Guarded copy of an event pointer into a slot the vector does not yet count.
    /// </summary>
    internal static unsafe void ConstructElement(std.yt* allocator, psc.ast.AstEvent** destination, psc.ast.AstEvent** source)
    {
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
    }

    internal static unsafe void ConstructElementCopy(std.yt* allocator, psc.ast.AstEvent** destination, psc.ast.AstEvent** source)
    {
        bool constructed = false;
        try
        {
            if (destination != null)
                *destination = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(destination, destination);
        }
    }

    /// <summary>
    /// Turns the element count into bytes at 4 per int and copies with memmove, so overlapping
    /// ranges are handled. Copying 3 ints moves 12 bytes and returns destination plus 12 bytes; an
    /// empty range copies nothing and returns destination.
    /// </summary>
    internal static unsafe int* CopyRange(int* first, int* last, int* destination)
    {
        uint byteCount = (uint)((last - first) * 4);
        memmove(destination, first, byteCount);
        return (int*)((byte*)destination + byteCount);
    }

    /// <summary>
    /// Same copy as CopyRange, but the returned end is built from memmove's return value, the
    /// destination; the vector argument is not read.
    /// </summary>
    internal static unsafe int* MoveRange(std.gq* vector, int* first, int* last, int* destination)
    {
        uint byteCount = (uint)((last - first) * 4);
        return (int*)((byte*)memmove(destination, first, byteCount) + byteCount);
    }

    /// <summary>
    /// Pointers are counted at 4 bytes each, matching the &gt;&gt; 2 in Size, so 5 emitter pointers
    /// move 20 bytes.
    /// </summary>
    internal static unsafe pb2cs.ClassEmitter** MoveRange(std.yp* vector, pb2cs.ClassEmitter** first, pb2cs.ClassEmitter** last, pb2cs.ClassEmitter** destination)
    {
        uint byteCount = (uint)((last - first) * 4);
        return (pb2cs.ClassEmitter**)((byte*)memmove(destination, first, byteCount) + byteCount);
    }

    internal static unsafe void DestroyRange(pb2cs.ClassEmitter** first, pb2cs.ClassEmitter** last, std.yr* allocator)
    {
    }

    /// <summary>
    /// Same 4-bytes-per-pointer move for event pointers.
    /// </summary>
    internal static unsafe psc.ast.AstEvent** MoveRange(std.yq* vector, psc.ast.AstEvent** first, psc.ast.AstEvent** last, psc.ast.AstEvent** destination)
    {
        uint byteCount = (uint)((last - first) * 4);
        return (psc.ast.AstEvent**)((byte*)memmove(destination, first, byteCount) + byteCount);
    }

    internal static unsafe void DestroyRange(psc.ast.AstEvent** first, psc.ast.AstEvent** last, std.yt* allocator)
    {
    }

    internal static unsafe void AllocatorDestroy(std.ji* allocator, psc.ast.AstStatement** pointer)
    {
    }

    /// <summary>
    /// Guarded copy used when an emitter pointer is constructed in place.
    /// </summary>
    internal static unsafe void AllocatorConstruct(std.yr* allocator, pb2cs.ClassEmitter** pointer, pb2cs.ClassEmitter** value)
    {
        bool constructed = false;
        try
        {
            if (pointer != null)
                *pointer = *value;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(pointer, pointer);
        }
    }

    internal static unsafe void AllocatorConstruct(std.yt* allocator, psc.ast.AstEvent** pointer, psc.ast.AstEvent** value)
    {
        bool constructed = false;
        try
        {
            if (pointer != null)
                *pointer = *value;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(pointer, pointer);
        }
    }

    internal static unsafe int* Move(int* value)
    {
        return value;
    }

    /// <summary>
    /// Moving an int is a plain copy, done only into a non-null slot.
    /// </summary>
    internal static unsafe void ConstructMoved(std.ij* allocator, int* pointer, int* value)
    {
        bool constructed = false;
        try
        {
            if (pointer != null)
                *pointer = *value;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(pointer, pointer);
        }
    }

    internal static unsafe pb2cs.ClassEmitter** Move(pb2cs.ClassEmitter** value)
    {
        return value;
    }

    internal static unsafe void ConstructMoved(std.yr* allocator, pb2cs.ClassEmitter** pointer, pb2cs.ClassEmitter** value)
    {
        bool constructed = false;
        try
        {
            if (pointer != null)
                *pointer = *value;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(pointer, pointer);
        }
    }

    /// <summary>
    /// Returns the pointer as given.
    /// </summary>
    internal static unsafe pb2cs.ClassEmitter** Unwrap(pb2cs.ClassEmitter** value)
    {
        return value;
    }

    internal static unsafe psc.ast.AstEvent** Move(psc.ast.AstEvent** value)
    {
        return value;
    }

    internal static unsafe void ConstructMoved(std.yt* allocator, psc.ast.AstEvent** pointer, psc.ast.AstEvent** value)
    {
        bool constructed = false;
        try
        {
            if (pointer != null)
                *pointer = *value;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(pointer, pointer);
        }
    }

    internal static unsafe psc.ast.AstEvent** Unwrap(psc.ast.AstEvent** value)
    {
        return value;
    }

    /// <summary>
    /// The tag only selects this overload; the work is the same memmove as the three-argument
    /// CopyRange.
    /// </summary>
    internal static unsafe int* CopyRange(int* first, int* last, int* destination, std._Scalar_ptr_iterator_tag tag)
    {
        uint byteCount = (uint)((last - first) * 4);
        memmove(destination, first, byteCount);
        return (int*)((byte*)destination + byteCount);
    }

    /// <summary>
    /// Copies into storage that holds no elements yet, with the same 4-byte arithmetic and memmove.
    /// </summary>
    internal static unsafe int* UninitializedCopy(int* first, int* last, int* destination, std.ij* allocator)
    {
        uint byteCount = (uint)((last - first) * 4);
        return (int*)((byte*)memmove(destination, first, byteCount) + byteCount);
    }

    /// <summary>
    /// Same raw byte copy for emitter pointers; 2 pointers become 8 bytes.
    /// </summary>
    internal static unsafe pb2cs.ClassEmitter** UninitializedCopy(pb2cs.ClassEmitter** first, pb2cs.ClassEmitter** last, pb2cs.ClassEmitter** destination, std.yr* allocator)
    {
        uint byteCount = (uint)((last - first) * 4);
        return (pb2cs.ClassEmitter**)((byte*)memmove(destination, first, byteCount) + byteCount);
    }
}
