using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorreria.RecastManaged.Detour
{
    public enum TileFlags { DT_TILE_FREE_DATA = 0x01 };

    /// <summary>
    /// Determines the 'usefulness' (or direction) of a portal.
    /// </summary>
    [Flags]
    public enum DirectionFlags
    {
        /// <summary>
        /// A portal flag which indicates that agents can only travel from the start position to the end portal.
        /// </summary>
        StartToEnd = 0x00,
        /// <summary>
        /// A portal flag which indicates that agents can travel between the start and end portals in both directions.
        /// </summary>
        Bidirectional = 0x01
    }

    /// <summary>
    /// Defines the various statuses which can be returned by navigation query functions.
    /// </summary>
    [Flags]
    public enum StatusDetailFlag : uint
    {
        /// <summary>
        /// The top three bits give the overall outcome, and the low bits add detail. Test them with
        /// a bitwise mask, not equality, because a result may carry Success together with detail
        /// bits such as PartialResult.
        /// </summary>
        Failure = 1u << 31,         //!< Operation failed.
        Success = 1u << 30,         //!< Operation succeed.
        InProgress = 1u << 29,      //!< Operation still in progress, continue calling.
        /// <summary>
        /// The detail bits use int literals. This works because the values fit below bit 31, which
        /// is the only bit that needs the uint form above.
        /// </summary>
        WrongMagic = 1 << 0,        //!< Input data is not recognized.
        WrongVersion = 1 << 1,      //!< Input data is in wrong version.
        OutOfMemory = 1 << 2,       //!< Operation ran out of memory.
        InvalidParam = 1 << 3,      //!< An input parameter was invalid.
        BufferTooSmall = 1 << 4,    //!< Result buffer is not large enough to store full results.
        OutOfNodes = 1 << 5,        //!< Query ran out of nodes during search.
        PartialResult = 1 << 6      //!< Query did not reach the end location, returning best guess.
    };

    /// <summary>
    /// Flags to indicate the status of a position along a path.
    /// </summary>
    [Flags]
    public enum StraightPathFlags : byte
    {
        /// <summary>
        /// A single path point may carry several of these flags at once.
        /// </summary>
        None = 0x00,
        Start = 0x01,
        End = 0x02,
        OffmeshConnection = 0x04
    };

    /// <summary>
    /// Defines the functions used to load tiles into the navigation mesh.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool LoadTileDelegate(int x, int y);
}
