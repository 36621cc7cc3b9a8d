using System;
using System.IO;
using System.Runtime.InteropServices;
using Lorreria.Tools.Math;
using Lorreria.RecastManaged.Recast;

namespace Lorreria.RecastManaged.Debug
{
    /// <summary>
    /// Static methods to dump recast structures for debugging purposes.
    /// </summary>
    public class RecastDump
    {
        /// <summary>
        /// The served library writes through a duFileIO: its vtable, then the handle of the file.
        /// </summary>
        private static readonly unsafe void* FileIOVTable = NativeVTable.Create(
            new FileIOCall(FileIODestruct),
            new FileIOCall(FileIODestruct),
            new FileIOState(FileIOIsWriting),
            new FileIOState(FileIOIsReading),
            new FileIOTransfer(FileIOWrite),
            new FileIOTransfer(FileIORead));

        /// <summary>
        /// Writes a <c>CompactHeightfield</c> to a file for debugging purposes.
        /// </summary>
        /// <param name="chf">The <c>CompactHeightfield</c>.</param>
        /// <param name="filePath">The file path to write to.</param>
        public static bool DumpCompactHeightfield(CompactHeightfield chf, string filePath) {
            FileStream file;
            try {
                file = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            } catch (IOException) {
                return false;
            } catch (UnauthorizedAccessException) {
                return false;
            }
            GCHandle handle = GCHandle.Alloc(file);
            try {
                unsafe {
                    void** io = stackalloc void*[2];
                    io[0] = FileIOVTable;
                    io[1] = (void*)GCHandle.ToIntPtr(handle);
                    return Module1.duDumpCompactHeightfield(chf.GetPointer(), io);
                }
            } finally {
                handle.Free();
                file.Dispose();
            }
        }

        private static unsafe void FileIODestruct(void* io) {
        }

        private static unsafe bool FileIOIsWriting(void* io) {
            return true;
        }

        private static unsafe bool FileIOIsReading(void* io) {
            return false;
        }

        private static unsafe bool FileIOWrite(void* io, void* ptr, UIntPtr size) {
            FileStream file = (FileStream)GCHandle.FromIntPtr(((IntPtr*)io)[1]).Target;
            byte[] bytes = new byte[(long)size];
            Marshal.Copy((IntPtr)ptr, bytes, 0, bytes.Length);
            file.Write(bytes, 0, bytes.Length);
            return true;
        }

        private static unsafe bool FileIORead(void* io, void* ptr, UIntPtr size) {
            return false;
        }
    }
}
