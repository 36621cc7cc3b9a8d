/*
 * Starts part 001 as a caller does: an add-on of its own in a PluginContainer, then the vendor
 * picker over the units that the game client stand-in reports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Levelbot.ProfileCreation.Forms;
using Lorreria.Tools.Math;
using Styx.CommonBot.Profiles;
using Styx.Plugins;
using Styx.WoWInternals;
using Styx.WoWInternals.WoWObjects;

namespace StyxExample
{
    /// <summary>
    /// Plugin whose members only write to the console, except Pulse, which can be made to throw.
    /// </summary>
    public class ExamplePlugin : HBPlugin
    {
        /// <summary>
        /// When set, Pulse throws InvalidOperationException instead of writing. Nothing in the
        /// plugin resets it, so every later Pulse throws too.
        /// </summary>
        public bool FailNextPulse;

        public override string Name => "Example";

        public override string Author => "Example author";

        public override Version Version => new Version(1, 0);

        public override bool WantButton => true;

        public override void OnButtonPress() => Console.WriteLine("Example: button pressed");

        public override void Initialize() => Console.WriteLine("Example: initialized");

        public override void Dispose() => Console.WriteLine("Example: disposed");

        public override void Pulse()
        {
            if (FailNextPulse)
            {
                throw new InvalidOperationException("the example pulse failed");
            }
            Console.WriteLine("Example: pulse");
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            ExamplePlugin plugin = new ExamplePlugin();
            PluginContainer container = new PluginContainer(plugin, false);
            // Prints the container's Name, Version, Author, ButtonText and WantButton.
            // ExamplePlugin overrides all of these except ButtonText.
            Console.WriteLine($"{container.Name} {container.Version} by {container.Author}, button '{container.ButtonText}' shown: {container.WantButton}");
            container.Enabled = true;
            container.Plugin.Pulse();
            container.Plugin.OnButtonPress();
            // Sets the flag on the plugin object itself, so the next ExamplePlugin.Pulse to run
            // takes its throwing branch.
            plugin.FailNextPulse = true;
            container.Plugin.Pulse();
            container.Enabled = false;

            // GameClient clears its list and keeps these five units under a lock. Each later read
            // gets its own copy of the list.
            GameClient.SetObjectsAroundPlayer(new object[]
            {
                new WoWUnit("Smith Argus", 1001, true, true, new Vector3(10, 20, 0)),
                new WoWUnit("Armorer Bel", 1002, true, true, new Vector3(15, 22, 0)),
                new WoWUnit("Raider Smith", 1003, false, true, new Vector3(40, 5, 0)),
                new WoWUnit("Guard Corin", 1004, true, false, new Vector3(12, 18, 0)),
                new WoWUnit("Tinker Dell", 1005, true, true, new Vector3(30, 30, 0)),
            });
            // Holds the unit with entry 1005 and the same location as the fifth unit above. The
            // list is given to the vendor form's constructor.
            List<ProfileVendorListViewItem> excluded = new List<ProfileVendorListViewItem>
            {
                new ProfileVendorListViewItem("Tinker Dell", 1005, Vendor.VendorType.Repair, new Vector3(30, 30, 0)),
            };

            // The using disposes the form once the dialog closes, whatever its result. Windows
            // Forms needs the [STAThread] on Main to show a modal dialog.
            using (FormFindVendors form = new FormFindVendors(excluded))
            {
                // ChosenVendor is read only after an OK result.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ProfileVendorListViewItem vendor = form.ChosenVendor;
                    Console.WriteLine($"Chosen vendor: {vendor.Text}, ID {vendor.Entry}, {vendor.Type} at {vendor.Location}");
                }
                else
                {
                    Console.WriteLine("No vendor chosen.");
                }
            }
        }
    }
}
