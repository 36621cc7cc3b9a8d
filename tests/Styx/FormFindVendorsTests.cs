/*
 * Drives the vendor picker dialog through its real modal loop. Each test fills GameClient with
 * units, shows FormFindVendors through ShowAndAct and acts on its controls from a timer tick,
 * because ShowDialog blocks the test until the dialog closes. Values read inside the tick are
 * stored in locals and asserted after ShowDialog returns. Controls are found by name, and the
 * list's rows are read back as entry numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Levelbot.ProfileCreation.Forms;
using Lorreria.Tools.Math;
using Styx.CommonBot.Profiles;
using Styx.WoWInternals;
using Styx.WoWInternals.WoWObjects;
using Xunit;

namespace Tests.Styx
{
    public class FormFindVendorsTests
    {
        /// <summary>
        /// Shows the form modally and runs <paramref name="user"/> once from a timer while it is
        /// open. A second timer closes every open form if the dialog is still up after a while.
        /// </summary>
        private static DialogResult ShowAndAct(Form form, Action user)
        {
            // Set by the user tick and rethrown only after ShowDialog has returned, so a failed
            // step ends the dialog instead of leaving it open until the safety timer fires.
            Exception failure = null;
            bool timedOut = false;
            // These are Windows Forms timers, whose ticks run on the UI thread inside the modal
            // message loop of ShowDialog; both are disposed when the dialog returns.
            using (Timer userTimer = new Timer { Interval = 100 })
            using (Timer safetyTimer = new Timer { Interval = 10000 })
            {
                userTimer.Tick += (s, e) =>
                {
                    // Stopping first makes the user's part run once, even if it pumps messages
                    // while it runs.
                    userTimer.Stop();
                    try
                    {
                        user();
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        form.Close();
                    }
                };
                safetyTimer.Tick += (s, e) =>
                {
                    safetyTimer.Stop();
                    timedOut = true;
                    // Copied into a list before closing, since closing a form changes
                    // Application.OpenForms; reversed so the forms opened last close first.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    {
                        open.Close();
                    }
                };
                userTimer.Start();
                safetyTimer.Start();
                DialogResult result = form.ShowDialog();
                if (failure != null)
                {
                    throw new Exception("The user's part failed.", failure);
                }
                // A failure of the user's part is reported ahead of a timeout, because it is
                // thrown first.
                Assert.False(timedOut, "The dialog was still open after the user's part.");
                return result;
            }
        }

        /// <summary>
        /// Looks only among the form's direct controls; a missing name gives null, and a control of
        /// another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls[name];

        private static uint[] ListedEntries(Form form) =>
            Find<ListView>(form, "_lvwVendors").Items.Cast<ProfileVendorListViewItem>().Select(i => i.Entry).ToArray();

        /// <summary>
        /// Both flags are set, which the first test shows the picker needs before it lists a unit;
        /// the x coordinate equals the entry, so each merchant has its own location.
        /// </summary>
        private static WoWUnit Merchant(string name, uint entry) =>
            new WoWUnit(name, entry, true, true, new Vector3(entry, 2, 3));

        [Fact]
        public void Picker_ListsFriendlyRepairMerchants_ShowsSelection_ReturnsChosenVendor()
        {
            // Of these four units only 1001 and 1002 have both flags set; 1003 and 1004 each lack
            // one and must be left out.
            GameClient.SetObjectsAroundPlayer(new object[]
            {
                new WoWUnit("Smith Argus", 1001, true, true, new Vector3(10, 20, 0)),
                new WoWUnit("Raider Smith", 1003, false, true, new Vector3(40, 5, 0)),
                new WoWUnit("Guard Corin", 1004, true, false, new Vector3(12, 18, 0)),
                new WoWUnit("Armorer Bel", 1002, true, true, new Vector3(15, 22, 0)),
            });
            string[] labels = null;
            uint[] listed = null;

            using (FormFindVendors form = new FormFindVendors(null))
            {
                DialogResult result = ShowAndAct(form, () =>
                {
                    listed = ListedEntries(form);
                    // Index 1 is the second listed row, entry 1002, so the labels read next must
                    // describe Armorer Bel.
                    Find<ListView>(form, "_lvwVendors").Items[1].Selected = true;
                    labels = new[] { "_lblVendorID", "_lblVendorLocation", "_lblVendorType" }
                        .Select(name => Find<Label>(form, name).Text).ToArray();
                    Find<Button>(form, "_btnOk").PerformClick();
                });

                Assert.Equal(new uint[] { 1001, 1002 }, listed);
                Assert.Equal(new[] { "ID: 1002", "Location: (15, 22, 0)", "Type: Repair" }, labels);
                Assert.Equal(DialogResult.OK, result);
                // OK hands back the selected row as ChosenVendor, with the unit's name, entry and
                // type.
                Assert.Equal("Armorer Bel", form.ChosenVendor.Text);
                Assert.Equal(1002u, form.ChosenVendor.Entry);
                Assert.Equal(Vendor.VendorType.Repair, form.ChosenVendor.Type);
            }
        }

        [Fact]
        public void Picker_SkipsUnitsEqualToAnExcludedItem_BySameEntryAndType()
        {
            GameClient.SetObjectsAroundPlayer(new object[]
            {
                Merchant("Smith Argus", 1001),
                Merchant("Smith Argus", 1006),
            });
            // The excluded item shares only entry 1001 and the Repair type with the first unit;
            // its name and position differ, yet that unit is still left out.
            List<ProfileVendorListViewItem> excluded = new List<ProfileVendorListViewItem>
            {
                new ProfileVendorListViewItem("Another name", 1001, Vendor.VendorType.Repair, new Vector3(99, 99, 99)),
            };
            uint[] listed = null;

            using (FormFindVendors form = new FormFindVendors(excluded))
            {
                ShowAndAct(form, () =>
                {
                    listed = ListedEntries(form);
                    Find<Button>(form, "_btnCancel").PerformClick();
                });
            }

            Assert.Equal(new uint[] { 1006 }, listed);
        }

        [Fact]
        public void UpdateList_RebuildsTheListFromTheCurrentUnits()
        {
            GameClient.SetObjectsAroundPlayer(new object[] { Merchant("Smith Argus", 1001) });
            uint[] before = null;
            uint[] after = null;

            using (FormFindVendors form = new FormFindVendors(new List<ProfileVendorListViewItem>()))
            {
                ShowAndAct(form, () =>
                {
                    before = ListedEntries(form);
                    GameClient.SetObjectsAroundPlayer(new object[]
                    {
                        Merchant("Armorer Bel", 1002),
                        Merchant("Tinker Dell", 1005),
                    });
                    Find<Button>(form, "_btnUpdateVendors").PerformClick();
                    after = ListedEntries(form);
                    Find<Button>(form, "_btnCancel").PerformClick();
                });
            }

            Assert.Equal(new uint[] { 1001 }, before);
            // 1001 is gone, so the update rebuilds the list rather than adding to it.
            Assert.Equal(new uint[] { 1002, 1005 }, after);
        }

        [Fact]
        public void Cancel_ReturnsCancelAndClearsAnEarlierChoice()
        {
            GameClient.SetObjectsAroundPlayer(new object[] { Merchant("Smith Argus", 1001) });

            // The same form is shown twice, so ChosenVendor must carry over the first OK until the
            // second run's Cancel clears it.
            using (FormFindVendors form = new FormFindVendors(null))
            {
                DialogResult first = ShowAndAct(form, () =>
                {
                    Find<ListView>(form, "_lvwVendors").Items[0].Selected = true;
                    Find<Button>(form, "_btnOk").PerformClick();
                });
                Assert.Equal(DialogResult.OK, first);
                Assert.NotNull(form.ChosenVendor);

                DialogResult second = ShowAndAct(form, () =>
                {
                    Find<ListView>(form, "_lvwVendors").Items[0].Selected = true;
                    Find<Button>(form, "_btnCancel").PerformClick();
                });

                Assert.Equal(DialogResult.Cancel, second);
                Assert.Null(form.ChosenVendor);
            }
        }

        [Fact]
        public void Ok_WithNothingSelected_ShowsErrorBoxAndKeepsTheDialogOpen()
        {
            GameClient.SetObjectsAroundPlayer(new object[] { Merchant("Smith Argus", 1001) });
            string errorBoxText = null;
            bool stillOpen = false;
            // Starts as Abort so that the later check for None fails unless the value was really
            // read from the form.
            DialogResult resultAfterOk = DialogResult.Abort;
            ProfileVendorListViewItem chosenAfterOk = null;

            using (FormFindVendors form = new FormFindVendors(null))
            using (Timer boxCloser = new Timer { Interval = 200 })
            {
                boxCloser.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FormFindVendors));
                    if (box != null)
                    {
                        boxCloser.Stop();
                        errorBoxText = box.Text;
                        box.Close();
                    }
                };

                DialogResult result = ShowAndAct(form, () =>
                {
                    // Started before the click, so the box is closed even if showing it blocks
                    // PerformClick until it goes away.
                    boxCloser.Start();
                    Find<Button>(form, "_btnOk").PerformClick();
                    // Read after the box has closed: the picker must still be visible, with no
                    // dialog result and no chosen vendor.
                    stillOpen = form.Visible;
                    resultAfterOk = form.DialogResult;
                    chosenAfterOk = form.ChosenVendor;
                    Find<Button>(form, "_btnCancel").PerformClick();
                });

                Assert.Equal("Error!", errorBoxText);
                Assert.True(stillOpen);
                Assert.Equal(DialogResult.None, resultAfterOk);
                Assert.Null(chosenAfterOk);
                Assert.Equal(DialogResult.Cancel, result);
            }
        }
    }
}
