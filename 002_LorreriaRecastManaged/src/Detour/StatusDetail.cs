/*
 * Wraps raw 32-bit native values in separate struct types so polygon references, tile references
 * and statuses stay apart by type. Status keeps failure, success and in-progress in its top three
 * bits, and the whole value can also be read as StatusDetailFlag.
 */
using System;
using System.Runtime.InteropServices;
using Lorreria.RecastManaged.Recast;

namespace Lorreria.RecastManaged.Detour
{
    /// <summary>
    /// Sequential layout with one uint field keeps the struct the size of a single uint, four
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PolygonReference
    {
        public uint Id;

        public PolygonReference(uint id) { Id = id; }
        public override string ToString() => Id.ToString();
    }

    public struct TileReference
    {
        public uint Id;

        public TileReference(uint id) { Id = id; }
        public override string ToString() => Id.ToString();
    }

    public struct Status
    {
        public uint Id;
        /// <summary>
        /// Failure sets bit 31 and Success sets bit 30; the getters below test each bit on its own,
        /// so one value could report both.
        /// </summary>
        public static readonly Status Failure = new(1u << 31);
        public static readonly Status Success = new(1 << 30);

        public Status(uint status) { Id = status; }
        public override string ToString() => ((StatusDetailFlag)Id).ToString();

        public bool Failed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => (Id >> 31) != 0;
        }

        public bool Succeeded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => (Id >> 30 & 1) != 0;
        }

        public bool InProgress
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => (Id >> 29 & 1) != 0;
        }

        public StatusDetailFlag Flags => (StatusDetailFlag)Id;

        /// <summary>
        /// True when any bit of flag is also set in Id, so a combined mask matches on just one
        /// shared bit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasFlag(StatusDetailFlag flag) => (Id & (uint)flag) != 0;
    }
}
