/*
 * Checks that PluginWrapper keeps a faulty HBPlugin from breaking its host. Failures in Pulse,
 * OnButtonPress and Initialize are written to the console and swallowed, failing getters give
 * fallback values, and Dispose failures are dropped silently. FaultyPlugin throws from every
 * member except Author and Version, and from Name only on request. Console output is captured and
 * split into lines, and the first lines of each log entry are compared.
 */
using System;
using System.IO;
using System.Threading;

using Styx.Plugins;
using Xunit;

namespace Tests.Styx
{
    public class PluginWrapperTests
    {
        private sealed class FaultyPlugin : HBPlugin
        {
            public bool NameFails;
            /// <summary>
            /// Throws by default; the last test swaps in a thread abort.
            /// </summary>
            public Action PulseAction = () => throw new InvalidOperationException("pulse failed");

            public override string Name => this.NameFails ? throw new InvalidOperationException("name failed") : "Faulty";

            public override string Author => "Tester";

            public override Version Version => new Version(1, 0);

            public override string ButtonText => throw new InvalidOperationException("button text failed");

            public override bool WantButton => throw new InvalidOperationException("want button failed");

            public override void OnButtonPress() => throw new InvalidOperationException("button press failed");

            public override void Initialize() => throw new InvalidOperationException("initialize failed");

            public override void Dispose() => throw new InvalidOperationException("dispose failed");

            public override void Pulse() => this.PulseAction();
        }

        /// <summary>
        /// Console.Out is process-wide, so output from any thread during the action is captured;
        /// the finally restores the writer even when the action throws.
        /// </summary>
        private static string CaptureConsole(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter captured = new StringWriter();
            Console.SetOut(captured);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return captured.ToString();
        }

        /// <summary>
        /// Splits on the platform newline and drops empty entries, so a trailing newline adds no
        /// empty line.
        /// </summary>
        private static string[] Lines(string text) =>
            text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        [Fact]
        public void Pulse_FailureIsLoggedAndSwallowed()
        {
            PluginContainer container = new PluginContainer(new FaultyPlugin(), false);

            string[] lines = Lines(CaptureConsole(() => container.Plugin.Pulse()));

            Assert.Equal("Plugin Faulty threw an exception in 'Pulse'! Exception:", lines[0]);
            // The second line starts the exception's text: its type and then its message.
            Assert.StartsWith("System.InvalidOperationException: pulse failed", lines[1]);
        }

        [Fact]
        public void ButtonPressAndInitialize_FailuresAreLoggedNamingTheAddOnThenTheException()
        {
            PluginContainer container = new PluginContainer(new FaultyPlugin(), false);

            string[] pressLines = Lines(CaptureConsole(() => container.Plugin.OnButtonPress()));
            string[] initLines = Lines(CaptureConsole(() => container.Enabled = true));

            Assert.Equal("Plugin Faulty threw an exception in 'OnButtonPress'! Exception:", pressLines[0]);
            Assert.StartsWith("System.InvalidOperationException: button press failed", pressLines[1]);
            // Initialize failures use a different header from Pulse and OnButtonPress, with no
            // quotes around the method name and no trailing "Exception:".
            Assert.Equal("Plugin Faulty threw an exception in Initialize", initLines[0]);
            Assert.StartsWith("System.InvalidOperationException: initialize failed", initLines[1]);
            // The container stays enabled even though Initialize threw.
            Assert.True(container.Enabled);
        }

        [Fact]
        public void Failures_OfAnAddOnWhoseNameAlsoFails_AreLoggedUnderTheFallbackName()
        {
            PluginWrapper wrapper = new FaultyPlugin { NameFails = true };

            string[] lines = Lines(CaptureConsole(() =>
            {
                wrapper.Pulse();
                wrapper.OnButtonPress();
                wrapper.Initialize();
            }));

            // When Name itself throws, each entry is logged under EXCEPTION THROWN. Contains is
            // used for the later entries because each exception's text can span several lines, so
            // their positions vary.
            Assert.Equal("Plugin EXCEPTION THROWN threw an exception in 'Pulse'! Exception:", lines[0]);
            Assert.Contains("Plugin EXCEPTION THROWN threw an exception in 'OnButtonPress'! Exception:", lines);
            Assert.Contains("Plugin EXCEPTION THROWN threw an exception in Initialize", lines);
        }

        [Fact]
        public void Getters_FallBack_DisposeSwallows_NullIsRefused()
        {
            PluginWrapper wrapper = new PluginWrapper(new FaultyPlugin { NameFails = true });

            Assert.Equal("EXCEPTION THROWN", wrapper.Name);
            Assert.Equal("EXCEPTION THROWN", wrapper.ButtonText);
            Assert.False(wrapper.WantButton);
            // Dispose throws inside the plugin, yet nothing is written and nothing escapes.
            Assert.Equal(string.Empty, CaptureConsole(() => wrapper.Dispose()));

            // A null plugin is refused at once, with the parameter named plugin.
            ArgumentNullException refused = Assert.Throws<ArgumentNullException>(() => new PluginWrapper(null));
            Assert.Equal("plugin", refused.ParamName);
        }

        [Fact]
        public void Pulse_ThreadAbortPassesOnUnlogged()
        {
            // Pulse aborts the very thread that runs it.
            PluginWrapper wrapper = new FaultyPlugin { PulseAction = () => Thread.CurrentThread.Abort() };
            bool abortReachedThreadBody = false;
            bool continuedAfterPulse = false;

            string output = CaptureConsole(() =>
            {
                // A separate thread is aborted so the test runner's thread is left alone.
                Thread worker = new Thread(() =>
                {
                    try
                    {
                        wrapper.Pulse();
                        continuedAfterPulse = true;
                    }
                    catch (ThreadAbortException)
                    {
                        abortReachedThreadBody = true;
                        // ResetAbort cancels the abort so the worker ends normally; without it
                        // ThreadAbortException is raised again at the end of this catch block.
                        Thread.ResetAbort();
                    }
                });
                worker.Start();
                // Waits at most ten seconds; a worker still running fails the test.
                Assert.True(worker.Join(TimeSpan.FromSeconds(10)));
            });

            Assert.True(abortReachedThreadBody);
            Assert.False(continuedAfterPulse);
            // Empty output shows the wrapper did not log the abort, and the flags show the abort
            // reached the thread body instead of being swallowed inside Pulse.
            Assert.Equal(string.Empty, output);
        }
    }
}
