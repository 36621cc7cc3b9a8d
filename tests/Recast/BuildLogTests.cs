/*
 * Checks that a failing Recast build step reports its error through RecastContextManagedWrapper's
 * OnLogMessage. It also checks that steps still run with no subscriber and after the wrapper is
 * disposed. BuildBroken rasterizes the floor, sets an invalid Height, asks for a compact
 * heightfield and returns whether that build succeeded. The steps take no context argument, and
 * the tests expect entries to reach the wrapper they have open.
 */
using System.Collections.Generic;
using Lorreria.RecastManaged.Recast;
using RecastExample;
using Xunit;
using Steps = Lorreria.RecastManaged.Recast.Recast;

namespace Tests.RecastManaged
{
    public class BuildLogTests
    {
        /// <summary>
        /// Runs BuildCompactHeightfield on the floor's heightfield with its Height set to -1, which
        /// the library rejects with an error entry.
        /// </summary>
        private static bool BuildBroken(out int width)
        {
            using (Heightfield broken = Floor.Rasterize(2.0f))
            {
                // Width is read before Height is broken, because the test builds its expected cell
                // count from it.
                width = broken.Width;
                broken.Height = -1;
                bool built = Steps.BuildCompactHeightfield(Floor.WalkableHeight, Floor.WalkableClimb, broken, out CompactHeightfield chf);
                // On failure chf may be null, hence the null-conditional dispose.
                chf?.Dispose();
                return built;
            }
        }

        [Fact]
        public void FailingStepLogsItsErrorToTheSubscriber()
        {
            List<RecastContextLogEventArgs> entries = new List<RecastContextLogEventArgs>();
            using (RecastContextManagedWrapper log = new RecastContextManagedWrapper())
            {
                log.OnLogMessage += (sender, e) =>
                {
                    // The sender passed to the handler is the wrapper itself.
                    Assert.Same(log, sender);
                    entries.Add(e);
                };
                Assert.False(BuildBroken(out int width));
                // Exactly one entry is expected: the error, with no other messages around it.
                RecastContextLogEventArgs entry = Assert.Single(entries);
                Assert.Equal(RecastContextLogCategory.RC_LOG_ERROR, entry.Category);
                // The cell count is width times the height of -1.
                Assert.Equal($"rcBuildCompactHeightfield: Out of memory 'chf.cells' ({-width})", entry.Message);
            }
        }

        [Fact]
        public void StepsRunWithoutSubscriberAndAfterDispose()
        {
            using (RecastContextManagedWrapper silent = new RecastContextManagedWrapper())
            {
                bool built = true;
                // Record.Exception returns null when the lambda throws nothing, so the step must
                // not throw when nobody subscribes.
                Assert.Null(Record.Exception(() => built = BuildBroken(out _)));
                Assert.False(built);
            }

            int received = 0;
            RecastContextManagedWrapper log = new RecastContextManagedWrapper();
            log.OnLogMessage += (sender, e) => received++;
            // Disposed before any build, so received must still be 0 at the end: the handler of a
            // disposed wrapper is no longer called.
            log.Dispose();

            Assert.False(BuildBroken(out _));
            // A step that succeeds still runs on the plain context.
            using (Heightfield solid = Floor.Rasterize(2.0f))
            {
                Assert.True(Steps.BuildCompactHeightfield(Floor.WalkableHeight, Floor.WalkableClimb, solid, out CompactHeightfield chf));
                using (chf)
                {
                    Assert.True(chf.Width > 0);
                }
            }
            Assert.Equal(0, received);
        }
    }
}
