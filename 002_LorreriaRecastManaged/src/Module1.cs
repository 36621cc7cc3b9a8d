/*
 * Provides module-wide runtime support and shared constants for a managed wrapper around native
 * navigation-mesh types. One group of unsafe helpers keeps a per-domain list of exit callbacks in
 * unmanaged memory: the list's begin and end pointers are stored encoded and decoded around every
 * change, and the list grows when full. Exception helpers read and write fields of the per-thread
 * block returned by _getptd, and the two of them share a counter at a fixed offset. Most methods
 * each assign one constant to a static field, and several numbered groups repeat the same values
 * into different fields. The remaining helpers read and write packed fields of dtPoly,
 * dtQueryFilter, dtNavMeshQuery and dtNavMesh through raw byte offsets, so they depend on those
 * native layouts staying fixed.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Drawing;
using Lorreria.RecastManaged;
using Lorreria.RecastManaged.Debug;
using Lorreria.RecastManaged.Detour;
using Lorreria.Tools.Math;
    internal partial class Module1
    {
        /// <summary>
        /// Lowers the shared counter ait by one. Only the decrement that lands exactly on zero
        /// calls ddg, so a counter that is already at zero or below does not trigger it again.
        /// </summary>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        internal static void DecrementLockCount()
        {
            Module1.ait = (Module1.ait - 1);
            if ((Module1.ait == 0))
            {
                Module1.ddg();
            }
        }
        
        /// <summary>
        /// Appends func to an exit-callback list given by an encoded begin pointer, an encoded end
        /// pointer and a capacity counted in entries. Each entry is treated as 4 bytes. Returns 0
        /// once func is stored. Returns -1 for a null func, when ddm does not return true, or when
        /// both the normal and the fallback reallocation throw OutOfMemoryException. ddn runs in
        /// the finally block whenever ddm returned true, even on failure.
        /// </summary>
        [SecurityCritical()]
        internal static unsafe int _atexit_helper(
            delegate*<void> func, 
            uint* __pexit_list_size, 
            delegate*<void>** __ponexitend_e, 
            delegate*<void>** __ponexitbegin_e)
        {
            bool b = true;
            delegate*<void> registered = null;
            // A null callback is rejected before ddm is called, so ddn is not called on this path.
            if ((func == null))
            {
                return -1;
            }
            // The list is only touched after ddm returns true. The matching ddn call sits in the
            // finally block below, so the two stay paired even if an exception escapes.
            if ((Module1.ddm() == b))
            {
                try
                {
                    try
                    {
                        // Both pointers are kept encoded in the caller's storage. They are decoded
                        // here for the pointer arithmetic and encoded again before being written
                        // back.
                        delegate*<void>* ptr = (delegate*<void>*)Module1.DecodePointer(*__ponexitbegin_e);
                        delegate*<void>* ptr2 = (delegate*<void>*)Module1.DecodePointer(*__ponexitend_e);
                        // num is the used length in bytes. Shifting it right by 2 gives the number
                        // of 4-byte entries already stored.
                        int num = (int)((long)ptr2 - (long)ptr);
                        // Grows the list when the used entry count is greater than capacity minus
                        // one, which means no slot is free. For example, with capacity 32 and 128
                        // used bytes, 32 entries are stored and 31 < 32, so the block grows.
                        if (((*__pexit_list_size - 1u) < (uint)(num >> 2)))
                        {
                            try
                            {
                                // num2 is the current block size in bytes. The extra size num3 is
                                // the smaller of num2 and 2048, so small lists double and large
                                // lists grow by at most 2048 bytes. With capacity 32 the block
                                // goes from 128 to 256 bytes. With capacity 1000 it goes from 4000
                                // to 6048 bytes.
                                uint num2 = *__pexit_list_size * 4u;
                                uint num3;
                                if ((num2 < 2048u))
                                {
                                    num3 = num2;
                                }
                                else
                                {
                                    num3 = 2048u;
                                }
                                // ReAllocHGlobal can move the block. The end pointer is therefore
                                // rebuilt from the new base plus the saved byte offset num, not
                                // taken from the old address.
                                IntPtr hGlobal = Marshal.ReAllocHGlobal(new IntPtr((void*)ptr), new IntPtr((int)(num2 + num3)));
                                ptr2 = (delegate*<void>*)((long)hGlobal.ToPointer() + num);
                                ptr = (delegate*<void>*)hGlobal.ToPointer();
                                // The capacity grows by the smaller of itself and 512 entries,
                                // which is 2048 bytes at 4 bytes per entry, so it matches the byte
                                // growth above. For example, 32 becomes 64, and 1000 becomes 1512,
                                // which is 6048 / 4.
                                uint num4 = *__pexit_list_size;
                                uint num5;
                                if ((512u < num4))
                                {
                                    num5 = 512u;
                                }
                                else
                                {
                                    num5 = num4;
                                }
                                *__pexit_list_size = (num4 + num5);
                            }
                            catch (OutOfMemoryException)
                            {
                                // Fallback when the larger growth fails: asks for only 16 more
                                // bytes, which is 4 entries. The end pointer is moved by the same
                                // distance the base moved. If this reallocation also throws, the
                                // outer catch swallows it, registered stays null and the method
                                // returns -1.
                                IntPtr hGlobal2 = Marshal.ReAllocHGlobal(new IntPtr((void*)ptr), new IntPtr((int)((*__pexit_list_size) * 4u + 16u)));
                                ptr2 = (delegate*<void>*)((long)hGlobal2.ToPointer() - (long)ptr + (long)ptr2);
                                ptr = (delegate*<void>*)hGlobal2.ToPointer();
                                *__pexit_list_size = (*__pexit_list_size + 4u);
                            }
                        }
                        *ptr2 = func;
                        // Steps the end pointer one 4-byte entry past the slot just written.
                        ptr2 = (delegate*<void>*)((byte*)ptr2 + 4);
                        // registered is set only after the store succeeds. Only this value decides
                        // whether the method returns 0.
                        registered = func;
                        *__ponexitbegin_e = (delegate*<void>*)Module1.EncodePointer(ptr);
                        *__ponexitend_e = (delegate*<void>*)Module1.EncodePointer(ptr2);
                    }
                    catch (OutOfMemoryException)
                    {
                    }
                }
                finally
                {
                    // Runs after every path that passed the ddm check, including the swallowed
                    // OutOfMemoryException.
                    Module1.ddn();
                }
                if ((registered != null))
                {
                    return 0;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// When ddo returns true, creates an empty exit list for the domain and registers
        /// __clean_type_info_names as its first entry through _atexit_m_appdomain. The method
        /// returns 1 whatever ddo returned.
        /// </summary>
        [DebuggerStepThrough()]
        [SecurityCritical()]
        internal static unsafe int _initatexit_app_domain()
        {
            bool b = true;
            if ((Module1.ddo() == b))
            {
                unsafe
                {
                    // 128 bytes hold 32 entries of 4 bytes, which matches the capacity of 32 set
                    // below.
                    IntPtr hGlobal = Marshal.AllocHGlobal(128);
                    Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(hGlobal.ToPointer());
                    // An end pointer equal to the begin pointer marks the list as empty. Both
                    // fields hold the same encoded value, so decoding them gives a used length of
                    // zero.
                    Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
                    Module1.__exit_list_size_app_domain = 32u;
                    Module1._atexit_m_appdomain(&Module1.__clean_type_info_names);
                }
            }
            return 1;
        }
        
        /// <summary>
        /// Each InitSa method stores a single vc_attributes member in its own static field. The
        /// numbered groups 1 to 11 repeat the same YesNoMaybe and AccessType values into distinct
        /// fields.
        /// </summary>
        internal static void InitSaYes1()
        {
            Module1.ajb = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo1()
        {
            Module1.ajg = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe1()
        {
            Module1.aje = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess1()
        {
            Module1.aix = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead1()
        {
            Module1.ajf = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite1()
        {
            Module1.aiw = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite1()
        {
            Module1.aiz = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Exchanges width bytes between a and b in place, one byte at a time. Nothing happens when
        /// a and b are the same address or width is zero. With width 3, a[0..2] and b[0..2] trade
        /// contents.
        /// </summary>
        [SecuritySafeCritical()]
        internal static unsafe void SwapBytes(sbyte* a, sbyte* b, uint width)
        {
            unsafe
            {
                if (a != b && width != 0)
                {
                    unsafe
                    {
                        // num is the byte distance from b to a. Only b is advanced, and b[num]
                        // reaches the matching byte of a, so one pointer and one offset cover both
                        // ranges.
                        long num = (long)((long)((void*)a) - (long)((void*)b));
                        do
                        {
                            width -= 1u;
                            sbyte b2 = *&b[num];
                            *&b[num] = *b;
                            *b = b2;
                            // Moves b forward one byte. The loop ends when the counter,
                            // decremented before each swap, reaches zero.
                            b = (sbyte*)((long)((void*)b) + (long)sizeof(sbyte));
                        }
                        while (width != 0);
                    }
                }
            }
        }
        
        /// <summary>
        /// Uses the same byte-by-byte swap as SwapBytes, with the same early exit for equal
        /// pointers or zero width, so an element of width bytes is exchanged one byte at a time.
        /// </summary>
        [SecuritySafeCritical()]
        internal static unsafe void SwapElements(sbyte* a, sbyte* b, uint width)
        {
            unsafe
            {
                if (a != b && width != 0)
                {
                    unsafe
                    {
                        long num = (long)((long)((void*)a) - (long)((void*)b));
                        do
                        {
                            width -= 1u;
                            sbyte b2 = *&b[num];
                            *&b[num] = *b;
                            *b = b2;
                            b = (sbyte*)((long)((void*)b) + (long)sizeof(sbyte));
                        }
                        while (width != 0);
                    }
                }
            }
        }
        
        /// <summary>
        /// Second group of InitSa assignments. The values match the first group, and each goes into
        /// a different field.
        /// </summary>
        internal static void InitSaYes2()
        {
            Module1.ajp = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo2()
        {
            Module1.aju = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe2()
        {
            Module1.ajs = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess2()
        {
            Module1.ajl = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead2()
        {
            Module1.ajt = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite2()
        {
            Module1.ajk = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite2()
        {
            Module1.ajn = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Gets the handle from the Module that defines the type m.ThisModule, so any token
        /// resolved with it is looked up in that module's metadata.
        /// </summary>
        [DebuggerStepThrough()]
        internal static ModuleHandle GetThisModuleHandle()
        {
            return typeof(m.ThisModule).Module.ModuleHandle;
        }
        
        /// <summary>
        /// Treats the value passed in as a metadata method token, not as a callable address. It
        /// casts the value to int, resolves the token in this module and returns the method's
        /// native entry point from GetFunctionPointer. ResolveMethodHandle throws if the token
        /// cannot be resolved in this module.
        /// </summary>
        [SecurityCritical()]
        [DebuggerStepThrough()]
        internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
        {
            ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
            RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
            IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
            return (delegate*<void*>)functionPointer.ToPointer();
        }
        
        /// <summary>
        /// Third InitSa group, with the same seven values stored into separate fields.
        /// </summary>
        internal static void InitSaYes3()
        {
            Module1.akd = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo3()
        {
            Module1.aki = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe3()
        {
            Module1.akg = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess3()
        {
            Module1.ajz = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead3()
        {
            Module1.akh = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite3()
        {
            Module1.ajy = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite3()
        {
            Module1.akb = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Registers the exception record reached through ppExcept as the current record in the
        /// per-thread block from _getptd. The previous values at offsets 136 and 140 are saved into
        /// pStorage at offsets 8 and 12. It then decrements the per-thread counter at offset 144,
        /// clamping it at zero. The method returns 1 on every path.
        /// </summary>
        [ReliabilityContractAttribute(Consistency.WillNotCorruptState, Cer.Success)]
        [SecurityCritical()]
        [SecurityPermission(SecurityAction.Assert, UnmanagedCode=true)]
        internal static unsafe int ___CxxRegisterExceptionObject(void* ppExcept, void* pStorage)
        {
            // registered decides whether pStorage receives the saved per-thread values or the -1
            // markers below.
            bool registered = false;
            // A null ppExcept, or a null record behind it, skips registration entirely. The
            // counter at offset 144 is still decremented.
            if (ppExcept != null)
            {
                EHExceptionRecord* ptr = *(EHExceptionRecord**)ppExcept;
                if (ptr != null)
                {
                    // The record is tested against the same fixed code and field values that
                    // ___CxxDetectRethrow uses. A record that fails the test is still registered
                    // as it is.
                    if (*(int*)ptr == -529697949 && *(int*)((byte*)ptr + 16) == 3)
                    {
                        if (*(int*)((byte*)ptr + 20) == 26820608 || *(int*)((byte*)ptr + 28) == 0)
                        {
                            if (*(int*)((byte*)ptr + 28) == 0)
                            {
                                // The replacement only happens when the field at offset 28 is
                                // zero, because the inner test requires it. In that case the
                                // record already stored at per-thread offset 136 is used in place
                                // of the one passed in.
                                ptr = *(EHExceptionRecord**)((byte*)(void*)Module1._getptd() + 136);
                            }
                        }
                    }
                    // Frame info is built from the pointer at offset 24 of the chosen record. The
                    // old per-thread values are saved into pStorage before offset 136 is
                    // overwritten, so a later step can restore them from storage.
                    Module1._CreateFrameInfo((FrameInfo*)pStorage, *(void**)((byte*)ptr + 24));
                    *(int*)((byte*)pStorage + 8) = *(int*)((byte*)(void*)Module1._getptd() + 136);
                    *(int*)((byte*)pStorage + 12) = *(int*)((byte*)(void*)Module1._getptd() + 140);
                    *(EHExceptionRecord**)((byte*)(void*)Module1._getptd() + 136) = ptr;
                    registered = true;
                }
            }
            // Without a record, both saved slots in pStorage are set to -1, so the storage never
            // holds stale values.
            if (!registered)
            {
                *(int*)((byte*)pStorage + 8) = -1;
                *(int*)((byte*)pStorage + 12) = -1;
            }
            // Decrements the counter that ___CxxDetectRethrow increments. The clamp below keeps an
            // unmatched call from driving it negative.
            int* ptr3 = (int*)((byte*)(void*)Module1._getptd() + 144);
            *ptr3 = *ptr3 - 1;
            if (*(int*)((byte*)(void*)Module1._getptd() + 144) < 0)
            {
                *(int*)((byte*)(void*)Module1._getptd() + 144) = 0;
            }
            return 1;
        }
        
        /// <summary>
        /// Returns 1 and increments the per-thread counter at offset 144 when the record behind
        /// ppExcept passes the fixed code test and its field at offset 28 is zero. Returns 0 for a
        /// null ppExcept or any other record. ___CxxRegisterExceptionObject later decrements the
        /// same counter.
        /// </summary>
        [SecurityCritical()]
        [ReliabilityContractAttribute(Consistency.WillNotCorruptState, Cer.Success)]
        internal static unsafe int ___CxxDetectRethrow(void* ppExcept)
        {
            if (ppExcept == null)
            {
                return 0;
            }
            EHExceptionRecord* ptr = *(EHExceptionRecord**)ppExcept;
            if (*(int*)ptr == -529697949 && *(int*)((byte*)ptr + 16) == 3)
            {
                if (*(int*)((byte*)ptr + 20) == 26820608 || *(int*)((byte*)ptr + 28) == 0)
                {
                    if (*(int*)((byte*)ptr + 28) == 0)
                    {
                        int* ptr2 = (int*)((byte*)(void*)Module1._getptd() + 144);
                        *ptr2 = *ptr2 + 1;
                        return 1;
                    }
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Returns a fixed 16. ___CxxRegisterExceptionObject writes 4-byte values at offsets 8 and
        /// 12 of pStorage, which end at byte 16.
        /// </summary>
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static int ___CxxQueryExceptionSize()
        {
            return 16;
        }
        
        /// <summary>
        /// Fourth InitSa group, with the same values in separate fields.
        /// </summary>
        internal static void InitSaYes4()
        {
            Module1.aks = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo4()
        {
            Module1.akx = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe4()
        {
            Module1.akv = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess4()
        {
            Module1.ako = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead4()
        {
            Module1.akw = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite4()
        {
            Module1.akm = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite4()
        {
            Module1.akq = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Fifth InitSa group, with the same values in separate fields.
        /// </summary>
        internal static void InitSaYes5()
        {
             Module1.alh = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo5()
        {
             Module1.alm = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe5()
        {
             Module1.alk = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess5()
        {
             Module1.ald = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead5()
        {
             Module1.all = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite5()
        {
             Module1.alc = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite5()
        {
             Module1.alf = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Passes p straight to NativeMethods.FreeNative, with no check of its own.
        /// </summary>
        internal static unsafe void DeletePointer(void* p)
        {
            NativeMethods.FreeNative(p);
        }
        
        /// <summary>
        /// The float literal 3.14159274f is the same single-precision value that (float)Math.PI
        /// gives in the other InitPi methods.
        /// </summary>
        internal static void InitPi1()
        {
             Module1.alv = 3.14159274f;
        }
        
        /// <summary>
        /// Sixth InitSa group, with the same values in separate fields.
        /// </summary>
        internal static void InitSaYes6()
        {
             Module1.ame = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo6()
        {
             Module1.amu = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe6()
        {
             Module1.ami = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess6()
        {
             Module1.ama = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead6()
        {
             Module1.amp = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite6()
        {
             Module1.alu = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite6()
        {
             Module1.amc = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Reads the first 4 bytes of the GcRoot as an int, turns it into a GCHandle and returns
        /// the handle's target as IDebugDraw. A zero value makes the GCHandle conversion throw
        /// InvalidOperationException. A target that is not an IDebugDraw makes the cast throw
        /// InvalidCastException.
        /// </summary>
        [SecuritySafeCritical()]
        internal static unsafe Lorreria.RecastManaged.Debug.IDebugDraw GcRootGet(GcRoot* a)
        {
            unsafe
            {
                IntPtr intPtr = new IntPtr(*(int*)a);
                GCHandle gCHandle = (GCHandle)intPtr;
                return (Lorreria.RecastManaged.Debug.IDebugDraw)gCHandle.Target;
            }
        }
        
        /// <summary>
        /// Second copy of pi, computed by narrowing Math.PI to float.
        /// </summary>
        internal static void InitPi2()
        {
             Module1.apn = (float) Math.PI;
        }
        
        /// <summary>
        /// First group of span, region, area and mesh constants. The height bit count of 13 matches
        /// the maximum height of 8191, which is 2^13 - 1, the largest value that fits in 13 bits.
        /// </summary>
        internal static void InitRcSpanHeightBits1()
        {
     Module1.anx = 13;
        }
        
        internal static void InitRcSpanMaxHeight1()
        {
     Module1.anw = 8191;
        }
        
        internal static void InitRcSpansPerPool1()
        {
     Module1.anq = 2048;
        }
        
        /// <summary>
        /// 32768, 65536 and 131072 are the single bits 0x8000, 0x10000 and 0x20000, so these three
        /// flags can be ORed together without colliding.
        /// </summary>
        internal static void InitRcBorderReg1()
        {
     Module1.app = 32768;
        }
        
        internal static void InitRcBorderVertex1()
        {
     Module1.aqh = 65536;
        }
        
        internal static void InitRcAreaBorder1()
        {
     Module1.aoj = 131072;
        }
        
        /// <summary>
        /// 65535 keeps the low 16 bits of a value. The mesh null index uses the same all-ones
        /// 16-bit value.
        /// </summary>
        internal static void InitRcContourRegMask1()
        {
     Module1.anv = 65535;
        }
        
        internal static void InitRcMeshNullIdx1()
        {
     Module1.aoa = 65535;
        }
        
        internal static void InitRcNullArea1()
        {
     Module1.ape = 0;
        }
        
        /// <summary>
        /// 63 is the largest 6-bit value, the same width that GetPolyArea and SetPolyArea keep in
        /// the packed byte. The not-connected constant below also uses 63.
        /// </summary>
        internal static void InitRcWalkableArea1()
        {
     Module1.anj = 63;
        }
        
        internal static void InitRcNotConnected1()
        {
     Module1.aoz = 63;
        }
        
        /// <summary>
        /// First group of navigation-mesh constants. The status values below are bit flags: failure
        /// is bit 31, success is bit 30 and in-progress is bit 29.
        /// </summary>
        internal static void InitDtVertsPerPolygon1()
        {
     Module1.apg = 6;
        }
        
        internal static void InitDtNavMeshMagic1()
        {
     Module1.aoe = 1145979222;
        }
        
        internal static void InitDtNavMeshVersion1()
        {
     Module1.apx = 6;
        }
        
        internal static void InitDtNavMeshStateMagic1()
        {
     Module1.anl = 1145982291;
        }
        
        internal static void InitDtNavMeshStateVersion1()
        {
     Module1.anr = 1;
        }
        
        /// <summary>
        /// 32768 sets only bit 15. The null link uses uint.MaxValue, with every bit set.
        /// </summary>
        internal static void InitDtExtLink1()
        {
     Module1.ant = 32768;
        }
        
        internal static void InitDtNullLink1()
        {
     Module1.aqd = uint.MaxValue;
        }
        
        internal static void InitDtOffMeshConBidir1()
        {
     Module1.ani = 1;
        }
        
        /// <summary>
        /// 64 areas matches the 64 floats of area costs that sit before the include flags at byte
        /// 256 in dtQueryFilter (256 / 4 = 64).
        /// </summary>
        internal static void InitDtMaxAreas1()
        {
     Module1.apr = 64;
        }
        
        internal static void InitDtFailure1()
        {
     Module1.aox = 2147483648;
        }
        
        internal static void InitDtSuccess1()
        {
     Module1.aon = 1073741824;
        }
        
        internal static void InitDtInProgress1()
        {
     Module1.aqk = 536870912;
        }
        
        /// <summary>
        /// 16777215 keeps the low 24 bits. The detail flags that follow, 1 through 64, are single
        /// bits inside that mask and well below the three high status bits.
        /// </summary>
        internal static void InitDtStatusDetailMask1()
        {
     Module1.ano = 16777215;
        }
        
        internal static void InitDtWrongMagic1()
        {
     Module1.aop = 1;
        }
        
        internal static void InitDtWrongVersion1()
        {
     Module1.aoi = 2;
        }
        
        internal static void InitDtOutOfMemory1()
        {
     Module1.aof = 4;
        }
        
        internal static void InitDtInvalidParam1()
        {
     Module1.aom = 8;
        }
        
        internal static void InitDtBufferTooSmall1()
        {
     Module1.aob = 16;
        }
        
        internal static void InitDtOutOfNodes1()
        {
     Module1.anp = 32;
        }
        
        internal static void InitDtPartialResult1()
        {
     Module1.aqb = 64;
        }
        
        /// <summary>
        /// Tests only bit 30, so the result ignores any failure, in-progress or detail bits. For
        /// example, 0x40000040 (success plus the 64 detail flag) gives true here, and
        /// dtStatusDetail(status, 64) also gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool dtStatusSucceed(uint status)
        {
            return ((status & 1073741824u) != 0);
        }
        
        /// <summary>
        /// Tests only bit 31. Success and failure are separate bits, so callers should check the
        /// one they mean. For example, 0x80000008 gives true here, and dtStatusDetail(status, 8)
        /// also gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool dtStatusFailed(uint status)
        {
            return ((status & 2147483648u) != 0);
        }
        
        /// <summary>
        /// Tests only bit 29, independently of the success and failure bits.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool dtStatusInProgress(uint status)
        {
            return ((status & 536870912u) != 0);
        }
        
        /// <summary>
        /// Returns true when status shares any bit with detail. With several bits in detail, one
        /// match is enough, and a detail of 0 always gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool dtStatusDetail(uint status, uint detail)
        {
            return ((status & detail) != 0);
        }
        
        /// <summary>
        /// The byte at offset 31 of dtPoly packs the area in its low 6 bits and the type in its top
        /// 2 bits. The XOR form takes the low 6 bits from area and keeps the old top 2 bits. For
        /// example, with an old byte of 0xC5 and area 10: 10 ^ 0xC5 = 0xCF, &amp; 63 = 0x0F, and
        /// 0x0F ^ 0xC5 = 0xCA, so the type stays 3 and the area becomes 10. Area bits above the
        /// sixth are dropped, so 70 is stored as 6.
        /// </summary>
        internal static unsafe void SetPolyArea(dtPoly* poly, byte area)
        {
            unsafe
            {
                byte* areaAndType = (byte*)poly + 31;
                *areaAndType = (byte)(((area ^ *areaAndType) & 63) ^ *areaAndType);
            }
        }
        
        /// <summary>
        /// Keeps the low 6 area bits and puts t in the top two. Narrowing to byte drops any higher
        /// bits, so t = 5 gives 320, which becomes 0x40 and is read back as type 1.
        /// </summary>
        internal static unsafe void SetPolyType(dtPoly* poly, byte t)
        {
            unsafe
            {
                byte* areaAndType = (byte*)poly + 31;
                *areaAndType = (byte)((*areaAndType & 63) | t << 6);
            }
        }
        
        /// <summary>
        /// Masks with 63 so the two type bits never leak into the area.
        /// </summary>
        internal static unsafe byte GetPolyArea(dtPoly* poly)
        {
            return (byte)(*((byte*)poly + 31) & 63);
        }
        
        /// <summary>
        /// Shifting the byte right by 6 leaves only the two type bits, giving a value from 0 to 3.
        /// </summary>
        internal static unsafe byte GetPolyType(dtPoly* poly)
        {
            return (byte)((uint)(*((byte*)poly + 31)) >> 6);
        }
        
        /// <summary>
        /// Area costs are floats starting at byte 0 of dtQueryFilter, at 4 bytes per index. Nothing
        /// checks i, so it must stay within the 64 slots that fit before the flags at byte 256.
        /// </summary>
        internal static unsafe float GetQueryFilterAreaCost(dtQueryFilter* a, int i)
        {
            return *(float*)((byte*)a + i * sizeof(float));
        }
        
        internal static unsafe void SetQueryFilterAreaCost(dtQueryFilter* a, int i, float cost)
        {
            unsafe
            {
                *(float*)((byte*)a + i * sizeof(float)) = cost;
            }
        }
        
        /// <summary>
        /// The include flags are the ushort at byte 256, just after the cost array.
        /// </summary>
        internal static unsafe ushort GetQueryFilterIncludeFlags(dtQueryFilter* a)
        {
            return *(ushort*)((ulong)a + 256);
        }
        
        /// <summary>
        /// Writes the same ushort that GetQueryFilterIncludeFlags reads.
        /// </summary>
        internal static unsafe void SetQueryFilterIncludeFlags(dtQueryFilter* a, ushort flags)
        {
            unsafe
            {
                *(ushort*)((ulong)a + 256) = flags;
            }
        }
        
        /// <summary>
        /// The exclude flags are the ushort at byte 258, directly after the include flags.
        /// </summary>
        internal static unsafe ushort GetQueryFilterExcludeFlags(dtQueryFilter* a)
        {
            return *(ushort*)((ulong)a + 258);
        }
        
        /// <summary>
        /// Writes the same ushort that GetQueryFilterExcludeFlags reads.
        /// </summary>
        internal static unsafe void SetQueryFilterExcludeFlags(dtQueryFilter* a, ushort flags)
        {
            unsafe
            {
                *(ushort*)((ulong)a + 258) = flags;
            }
        }
        
        /// <summary>
        /// Stores the tile-loader callback at byte 4 of dtNavMeshQuery and its user argument at
        /// byte 0. GetTileLoader reads the same two slots, so whatever is set here is what it
        /// returns.
        /// </summary>
        internal static unsafe void SetTileLoader(
                    dtNavMeshQuery* a, 
                    delegate*<int, int, void*, bool> tileLoaderFunc, 
                    void* userArg)
        {
            unsafe
            {
                *((delegate*<int, int, void*, bool>*)((ulong)a + 4)) = tileLoaderFunc;
                *(void**)a = userArg;
            }
        }
        
        /// <summary>
        /// Reads both values back from the same offsets that SetTileLoader writes: the callback
        /// from byte 4 and the argument from byte 0.
        /// </summary>
        internal static unsafe void GetTileLoader(
                        dtNavMeshQuery* a, 
                        delegate*<int, int, void*, bool>* tileLoaderFunc, 
                        void** userArg)
        {
            *tileLoaderFunc = *((delegate*<int, int, void*, bool>*)((ulong)a + 4));
            unsafe
            {
                *userArg = *((void**)a);
            }
        }
        
        /// <summary>
        /// Seventh InitSa group, with the same values in separate fields.
        /// </summary>
        internal static void InitSaYes7()
        {
     Module1.apb = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo7()
        {
     Module1.apv = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe7()
        {
     Module1.apl = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess7()
        {
     Module1.aot = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead7()
        {
     Module1.apt = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite7()
        {
     Module1.anz = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite7()
        {
     Module1.aov = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Second copy of the navigation-mesh constants. Every value matches the first group, and
        /// each goes into a different field.
        /// </summary>
        internal static void InitDtVertsPerPolygon2()
        {
            Module1.asn = 6;
        }
        
        internal static void InitDtNavMeshMagic2()
        {
            Module1.arq = 1145979222;
        }
        
        internal static void InitDtNavMeshVersion2()
        {
            Module1.atc = 6;
        }
        
        internal static void InitDtNavMeshStateMagic2()
        {
            Module1.aqx = 1145982291;
        }
        
        internal static void InitDtNavMeshStateVersion2()
        {
            Module1.arb = 1;
        }
        
        internal static void InitDtExtLink2()
        {
            Module1.ard = 32768;
        }
        
        internal static void InitDtNullLink2()
        {
            Module1.ati = uint.MaxValue;
        }
        
        internal static void InitDtOffMeshConBidir2()
        {
            Module1.aqu = 1;
        }
        
        internal static void InitDtMaxAreas2()
        {
            Module1.asx = 64;
        }
        
        /// <summary>
        /// The same three high status bits as the first group: bit 31, bit 30 and bit 29.
        /// </summary>
        internal static void InitDtFailure2()
        {
            Module1.ash = 2147483648;
        }
        
        internal static void InitDtSuccess2()
        {
            Module1.arx = 1073741824;
        }
        
        internal static void InitDtInProgress2()
        {
            Module1.atp = 536870912;
        }
        
        internal static void InitDtStatusDetailMask2()
        {
            Module1.aqy = 16777215;
        }
        
        internal static void InitDtWrongMagic2()
        {
            Module1.arz = 1;
        }
        
        internal static void InitDtWrongVersion2()
        {
            Module1.aru = 2;
        }
        
        internal static void InitDtOutOfMemory2()
        {
            Module1.ars = 4;
        }
        
        internal static void InitDtInvalidParam2()
        {
            Module1.arw = 8;
        }
        
        internal static void InitDtBufferTooSmall2()
        {
            Module1.arn = 16;
        }
        
        internal static void InitDtOutOfNodes2()
        {
            Module1.aqz = 32;
        }
        
        internal static void InitDtPartialResult2()
        {
            Module1.atg = 64;
        }
        
        /// <summary>
        /// Third copy of pi, from Math.PI narrowed to float.
        /// </summary>
        internal static void InitPi3()
        {
            Module1.arl = (float)Math.PI;
        }
        
        /// <summary>
        /// Packs four channels with r in the lowest byte, then g and b, and a in the highest byte.
        /// For example, r=255, g=128, b=0, a=255 gives 0xFF0080FF. Inputs are not masked, so a
        /// value above 255 spills into the next channel. Callers should keep each channel between 0
        /// and 255.
        /// </summary>
        internal static uint duRGBA(int r, int g, int b, int a)
        {
            return (uint)(((a << 8 | b) << 8 | g) << 8 | r);
        }
        
        /// <summary>
        /// Eighth InitSa group, with the same values in separate fields.
        /// </summary>
        internal static void InitSaYes8()
        {
            Module1.asj = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo8()
        {
            Module1.ata = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe8()
        {
            Module1.asr = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess8()
        {
            Module1.asb = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead8()
        {
            Module1.asz = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite8()
        {
            Module1.arj = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite8()
        {
            Module1.asd = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Fourth copy of pi, written as the float literal that equals (float)Math.PI.
        /// </summary>
        internal static void InitPi4()
        {
            Module1.ast = 3.14159274f;
        }
        
        /// <summary>
        /// Second copy of the span and region constants, with the same values as the first group in
        /// separate fields.
        /// </summary>
        internal static void InitRcSpanHeightBits2()
        {
            Module1.arh = 13;
        }
        
        internal static void InitRcSpanMaxHeight2()
        {
            Module1.arg = 8191;
        }
        
        internal static void InitRcSpansPerPool2()
        {
            Module1.ara = 2048;
        }
        
        internal static void InitRcBorderReg2()
        {
            Module1.asv = 32768;
        }
        
        internal static void InitRcBorderVertex2()
        {
            Module1.atm = 65536;
        }
        
        internal static void InitRcAreaBorder2()
        {
            Module1.arv = 131072;
        }
        
        internal static void InitRcContourRegMask2()
        {
            Module1.arf = 65535;
        }
        
        internal static void InitRcMeshNullIdx2()
        {
            Module1.ark = 65535;
        }
        
        internal static void InitRcNullArea2()
        {
            Module1.asl = 0;
        }
        
        internal static void InitRcWalkableArea2()
        {
            Module1.aqv = 63;
        }
        
        internal static void InitRcNotConnected2()
        {
            Module1.asf = 63;
        }
        
        /// <summary>
        /// Fifth copy of pi, from Math.PI narrowed to float.
        /// </summary>
        internal static void InitPi5()
        {
            Module1.avt = (float)Math.PI;
        }
        
        /// <summary>
        /// Third copy of the span and region constants, with unchanged values in separate fields.
        /// </summary>
        internal static void InitRcSpanHeightBits3()
        {
            Module1.auk = 13;
        }
        
        internal static void InitRcSpanMaxHeight3()
        {
            Module1.auj = 8191;
        }
        
        internal static void InitRcSpansPerPool3()
        {
            Module1.aud = 2048;
        }
        
        internal static void InitRcBorderReg3()
        {
            Module1.avv = 32768;
        }
        
        internal static void InitRcBorderVertex3()
        {
            Module1.awm = 65536;
        }
        
        internal static void InitRcAreaBorder3()
        {
            Module1.auv = 131072;
        }
        
        internal static void InitRcContourRegMask3()
        {
            Module1.aui = 65535;
        }
        
        internal static void InitRcMeshNullIdx3()
        {
            Module1.aun = 65535;
        }
        
        internal static void InitRcNullArea3()
        {
            Module1.avl = 0;
        }
        
        internal static void InitRcWalkableArea3()
        {
            Module1.aty = 63;
        }
        
        internal static void InitRcNotConnected3()
        {
            Module1.avh = 63;
        }
        
        /// <summary>
        /// Third copy of the navigation-mesh constants, matching the first two groups.
        /// </summary>
        internal static void InitDtVertsPerPolygon3()
        {
            Module1.avn = 6;
        }
        
        internal static void InitDtNavMeshMagic3()
        {
            Module1.aur = 1145979222;
        }
        
        internal static void InitDtNavMeshVersion3()
        {
            Module1.awc = 6;
        }
        
        internal static void InitDtNavMeshStateMagic3()
        {
            Module1.aua = 1145982291;
        }
        
        internal static void InitDtNavMeshStateVersion3()
        {
            Module1.aue = 1;
        }
        
        internal static void InitDtExtLink3()
        {
            Module1.aug = 32768;
        }
        
        internal static void InitDtNullLink3()
        {
            Module1.awi = uint.MaxValue;
        }
        
        internal static void InitDtOffMeshConBidir3()
        {
            Module1.atx = 1;
        }
        
        internal static void InitDtMaxAreas3()
        {
            Module1.avx = 64;
        }
        
        internal static void InitDtFailure3()
        {
            Module1.avf = 2147483648;
        }
        
        internal static void InitDtSuccess3()
        {
            Module1.aux = 1073741824;
        }
        
        internal static void InitDtInProgress3()
        {
            Module1.awp = 536870912;
        }
        
        internal static void InitDtStatusDetailMask3()
        {
            Module1.aub = 16777215;
        }
        
        internal static void InitDtWrongMagic3()
        {
            Module1.auz = 1;
        }
        
        internal static void InitDtWrongVersion3()
        {
            Module1.auu = 2;
        }
        
        internal static void InitDtOutOfMemory3()
        {
            Module1.aus = 4;
        }
        
        internal static void InitDtInvalidParam3()
        {
            Module1.auw = 8;
        }
        
        internal static void InitDtBufferTooSmall3()
        {
            Module1.auo = 16;
        }
        
        internal static void InitDtOutOfNodes3()
        {
            Module1.auc = 32;
        }
        
        internal static void InitDtPartialResult3()
        {
            Module1.awg = 64;
        }
        
        /// <summary>
        /// Builds a polygon reference from three fields of dtNavMesh: the tile bit width at byte 76
        /// and the polygon bit width at byte 80. The salt sits above both, the tile index in the
        /// middle and the polygon index in the lowest bits. For example, with tile width 10 and
        /// polygon width 12, salt 3, tile 5 and polygon 7 give (3&lt;&lt;22) | (5&lt;&lt;12) | 7 =
        /// 12603399. The inputs are not masked, so a tile index wider than its field runs into the
        /// salt bits.
        /// </summary>
        internal static unsafe uint EncodePolyId(dtNavMesh* a, uint salt, uint it, uint ip)
        {
            unsafe
            {
                uint polyBits = *(uint*)((byte*)a + 80);
                return salt << (*(int*)((byte*)a + 76) + (int)polyBits) | it << (int)polyBits | ip;
            }
        }
        
        /// <summary>
        /// Splits a reference back into salt, tile and polygon, using the same widths as
        /// EncodePolyId plus the salt width at byte 72. Decoding 12603399 with widths 10 and 12
        /// gives polygon 12603399 &amp; 4095 = 7, tile (ref &gt;&gt; 12) &amp; 1023 = 5 and salt
        /// ref &gt;&gt; 22 = 3. Each mask is built as (1 &lt;&lt; width) - 1, and C# reduces a
        /// shift count of 32 to 0, so every width must be below 32.
        /// </summary>
        internal static unsafe void DecodePolyId(dtNavMesh* a, uint @ref, uint* salt, uint* it, uint* ip)
        {
            unsafe
            {
                uint tileBits = *(uint*)((byte*)a + 76);
                uint tileMask = (1u << (int)tileBits) - 1u;
                uint polyBits = *(uint*)((byte*)a + 80);
                uint polyMask = (1u << (int)polyBits) - 1u;
                *salt = (@ref >> (int)(polyBits + tileBits)) & ((1u << *(int*)((byte*)a + 72)) - 1u);
                *it = (@ref >> *(int*)((byte*)a + 80)) & tileMask;
                *ip = polyMask & @ref;
            }
        }
        
        /// <summary>
        /// Returns only the salt: it shifts past the polygon and tile bits, then masks to the width
        /// stored at byte 72.
        /// </summary>
        internal static unsafe uint DecodePolyIdSalt(dtNavMesh* a, uint @ref)
        {
            unsafe
            {
                return @ref >> (*(int*)((byte*)a + 80) + *(int*)((byte*)a + 76)) & ((1u << *(int*)((byte*)a + 72)) - 1u);
            }
        }
        
        /// <summary>
        /// Returns only the tile index: it shifts past the polygon bits and masks to the width at
        /// byte 76.
        /// </summary>
        internal static unsafe uint DecodePolyIdTile(dtNavMesh* a, uint @ref)
        {
            unsafe
            {
                return @ref >> *(int*)((byte*)a + 80) & ((1u << *(int*)((byte*)a + 76)) - 1u);
            }
        }
        
        /// <summary>
        /// Returns only the polygon index: the low bits of the reference up to the width at byte
        /// 80. No shift is needed.
        /// </summary>
        internal static unsafe uint DecodePolyIdPoly(dtNavMesh* a, uint @ref)
        {
            unsafe
            {
                return ((1u << *(int*)((byte*)a + 80)) - 1u) & @ref;
            }
        }
        
        /// <summary>
        /// Ninth InitSa group, with the same values in separate fields.
        /// </summary>
        internal static void InitSaYes9()
        {
     Module1.avj = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo9()
        {
     Module1.awa = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe9()
        {
     Module1.avr = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess9()
        {
     Module1.avb = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead9()
        {
     Module1.avz = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite9()
        {
     Module1.aum = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite9()
        {
     Module1.avd = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Sixth copy of pi, from Math.PI narrowed to float.
        /// </summary>
        internal static void InitPi6()
        {
            Module1.axg = (float)Math.PI;
        }
        
        /// <summary>
        /// Tenth InitSa group, with the same values in separate fields.
        /// </summary>
        internal static void InitSaYes10()
        {
            Module1.axq = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo10()
        {
            Module1.ayc = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe10()
        {
            Module1.axv = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess10()
        {
            Module1.axk = vc_attributes.AccessType.NoAccess;
        }
        
        internal static void InitSaRead10()
        {
            Module1.ayb = vc_attributes.AccessType.Read;
        }
        
        internal static void InitSaWrite10()
        {
            Module1.axe = vc_attributes.AccessType.Write;
        }
        
        internal static void InitSaReadWrite10()
        {
            Module1.axm = vc_attributes.AccessType.ReadWrite;
        }
        
        /// <summary>
        /// Seventh copy of pi, from Math.PI narrowed to float.
        /// </summary>
        internal static void InitPi7()
        {
     Module1.axx = (float)Math.PI;
        }
        
        /// <summary>
        /// Fourth copy of the span and region constants. The 13 height bits and the maximum of 8191
        /// still agree.
        /// </summary>
        internal static void InitRcSpanHeightBits4()
        {
     Module1.axc = 13;
        }
        
        internal static void InitRcSpanMaxHeight4()
        {
     Module1.axb = 8191;
        }
        
        internal static void InitRcSpansPerPool4()
        {
     Module1.awz = 2048;
        }
        
        internal static void InitRcBorderReg4()
        {
     Module1.axz = 32768;
        }
        
        internal static void InitRcBorderVertex4()
        {
     Module1.aye = 65536;
        }
        
        internal static void InitRcAreaBorder4()
        {
     Module1.axj = 131072;
        }
        
        internal static void InitRcContourRegMask4()
        {
     Module1.axa = 65535;
        }
        
        internal static void InitRcMeshNullIdx4()
        {
     Module1.axf = 65535;
        }
        
        internal static void InitRcNullArea4()
        {
     Module1.axr = 0;
        }
        
        internal static void InitRcWalkableArea4()
        {
     Module1.awx = 63;
        }
        
        internal static void InitRcNotConnected4()
        {
     Module1.axo = 63;
        }
        
        /// <summary>
        /// Eighth copy of pi, from Math.PI narrowed to float.
        /// </summary>
        internal static void InitPi8()
        {
     Module1.aza = (float)Math.PI;
        }
        
        /// <summary>
        /// Fifth copy of the span and region constants, with the same values in separate fields.
        /// </summary>
        internal static void InitRcSpanHeightBits5()
        {
     Module1.ayq = 13;
        }
        
        internal static void InitRcSpanMaxHeight5()
        {
     Module1.ayp = 8191;
        }
        
        internal static void InitRcSpansPerPool5()
        {
     Module1.ayn = 2048;
        }
        
        internal static void InitRcBorderReg5()
        {
     Module1.azc = 32768;
        }
        
        internal static void InitRcBorderVertex5()
        {
     Module1.aze = 65536;
        }
        
        internal static void InitRcAreaBorder5()
        {
     Module1.ayu = 131072;
        }
        
        internal static void InitRcContourRegMask5()
        {
     Module1.ayo = 65535;
        }
        
        internal static void InitRcMeshNullIdx5()
        {
     Module1.ays = 65535;
        }
        
        internal static void InitRcNullArea5()
        {
     Module1.ayx = 0;
        }
        
        internal static void InitRcWalkableArea5()
        {
     Module1.ayl = 63;
        }
        
        internal static void InitRcNotConnected5()
        {
     Module1.ayv = 63;
        }
        
        /// <summary>
        /// Eleventh InitSa group. It sets the Yes, No and Maybe values and the NoAccess and Read
        /// values. No Write or ReadWrite assignment follows in this group.
        /// </summary>
        internal static void InitSaYes11()
        {
     Module1.baa = vc_attributes.YesNoMaybe.Yes;
        }
        
        internal static void InitSaNo11()
        {
     Module1.bam = vc_attributes.YesNoMaybe.No;
        }
        
        internal static void InitSaMaybe11()
        {
     Module1.baf = vc_attributes.YesNoMaybe.Maybe;
        }
        
        internal static void InitSaNoAccess11()
        {
     Module1.azu = vc_attributes.AccessType.NoAccess;
        }
        
        /// <summary>
        /// The last method of the group. It stores AccessType.Read into its own field, like the
        /// Read methods of the earlier groups.
        /// </summary>
        internal static void InitSaRead11()
        {
     Module1.bal = vc_attributes.AccessType.Read;
        }
    }
