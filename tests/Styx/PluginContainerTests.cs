/*
 * Checks how PluginContainer wraps an HBPlugin. It copies the plugin's details when built, turns
 * its Enabled setter into Initialize and Dispose calls on the plugin, and sorts containers by
 * name. CountingPlugin counts those calls and lets a test change its name afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Styx.Plugins;
using Xunit;

namespace Tests.Styx
{
    public class PluginContainerTests
    {
        private sealed class CountingPlugin : HBPlugin
        {
            /// <summary>
            /// Name, Author and Version all read this field, so changing it shows whether the
            /// container read them once or reads them live.
            /// </summary>
            public string CurrentName;
            public int Initialized;
            public int Disposed;

            public CountingPlugin(string name)
            {
                this.CurrentName = name;
            }

            public override string Name => this.CurrentName;

            public override string Author => "Author of " + this.CurrentName;

            /// <summary>
            /// The minor number is the name's length, so "Bravo" gives 2.5.
            /// </summary>
            public override Version Version => new Version(2, this.CurrentName.Length);

            public override string ButtonText => "Options";

            public override bool WantButton => true;

            public override void Pulse()
            {
            }

            public override void Initialize() => this.Initialized++;

            public override void Dispose() => this.Disposed++;
        }

        [Fact]
        public void Container_ShowsCachedDetailsAndButton_EnablesAndSortsByName()
        {
            CountingPlugin plugin = new CountingPlugin("Bravo");
            // Passing true enables the container at once, which calls Initialize.
            PluginContainer container = new PluginContainer(plugin, true);
            // Renamed after construction; the asserts below still see "Bravo", so the container
            // kept the values it read when built.
            plugin.CurrentName = "Renamed later";

            Assert.Equal("Bravo", container.Name);
            Assert.Equal(new Version(2, 5), container.Version);
            Assert.Equal("Author of Bravo", container.Author);
            Assert.Equal("Options", container.ButtonText);
            Assert.True(container.WantButton);
            Assert.True(container.Enabled);
            Assert.Equal(1, plugin.Initialized);

            container.Enabled = false;
            Assert.Equal(1, plugin.Disposed);

            // With no plugin the container falls back to "Settings" and no button.
            PluginContainer empty = new PluginContainer();
            Assert.Equal("Settings", empty.ButtonText);
            Assert.False(empty.WantButton);

            List<PluginContainer> containers = new List<PluginContainer>
            {
                container,
                new PluginContainer(new CountingPlugin("Charlie"), false),
                new PluginContainer(new CountingPlugin("Alpha"), false),
            };
            // Sort uses the containers' own comparison, which orders them by name.
            containers.Sort();
            Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, containers.Select(c => c.Name));
        }

        [Fact]
        public void Enabled_RunsInitializeAndDisposeOncePerRealChange()
        {
            CountingPlugin plugin = new CountingPlugin("Counter");
            PluginContainer container = new PluginContainer(plugin, false);
            Assert.Equal(0, plugin.Initialized);
            Assert.Equal(0, plugin.Disposed);

            // Disabling an already disabled container does not call Dispose.
            container.Enabled = false;
            Assert.Equal(0, plugin.Disposed);

            // Only the change from false to true calls Initialize; setting the same value again
            // does nothing.
            container.Enabled = true;
            container.Enabled = true;
            Assert.Equal(1, plugin.Initialized);

            container.Enabled = false;
            container.Enabled = false;
            Assert.Equal(1, plugin.Disposed);

            // Re-enabling calls Initialize a second time without another Dispose.
            container.Enabled = true;
            Assert.Equal(2, plugin.Initialized);
            Assert.Equal(1, plugin.Disposed);
        }
    }
}
