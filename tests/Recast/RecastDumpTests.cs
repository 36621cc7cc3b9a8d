/*
 * Checks that RecastDump.DumpCompactHeightfield writes the shared floor's compact heightfield as a
 * header followed by cell and span data. It also checks that the call returns false when the
 * target cannot be opened as a file.
 */
using System;
using System.IO;
using System.Linq;
using Lorreria.RecastManaged.Debug;
using Lorreria.RecastManaged.Recast;
using RecastExample;
using Xunit;

namespace Tests.RecastManaged
{
    /// <summary>
    /// xUnit builds one FloorMesh for the whole class, so both tests read the same floor.
    /// </summary>
    public class RecastDumpTests : IClassFixture<FloorMesh>
    {
        private readonly Floor _floor;

        public RecastDumpTests(FloorMesh f)
        {
            _floor = f.Floor;
        }

        [Fact]
        public void DumpWritesTheCompactHeightfield()
        {
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(RecastDump.DumpCompactHeightfield(_floor.Compact, path));
                byte[] bytes = File.ReadAllBytes(path);
                int[] header = new int[5];
                // Copies the first 20 bytes into five ints in the machine's byte order; the second
                // int is never checked.
                Buffer.BlockCopy(bytes, 0, header, 0, header.Length * sizeof(int));
                Assert.Equal('r' << 24 | 'c' << 16 | 'h' << 8 | 'f', header[0]);
                CompactHeightfield chf = _floor.Compact;
                int spanCount = chf.GetAllSpans().Length;
                // Skip(2) leaves the third to fifth ints, which must be the width, the height and
                // the number of spans.
                Assert.Equal(new[] { chf.Width, chf.Height, spanCount }, header.Skip(2));
                // The cells and the spans follow the header.
                Assert.True(bytes.Length > 4 * chf.Width * chf.Height + 8 * spanCount);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DumpToAPathThatCannotBeOpenedReturnsFalse()
        {
            // A fresh GUID in the N format names a directory that does not exist yet.
            string missingDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Assert.False(RecastDump.DumpCompactHeightfield(_floor.Compact, Path.Combine(missingDirectory, "floor.chf")));
            // A failed dump must not create the missing directory either.
            Assert.False(Directory.Exists(missingDirectory));
            // An existing directory is no file to write.
            Assert.False(RecastDump.DumpCompactHeightfield(_floor.Compact, Path.GetTempPath()));
        }
    }
}
