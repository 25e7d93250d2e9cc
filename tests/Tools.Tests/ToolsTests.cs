/*
 * Exercises two unrelated pieces. One is the install and uninstall lifecycle of the mouse and
 * message hooks. The other is the view-state round trip of a button's client-side event names.
 */
using System.Web.UI;
using Infragistics.WebUI.WebControls.Buttons;
using MeldeTra.Tools.ExcelHooks;
using Xunit;

namespace Tools.Tests
{
    public class ToolsTests
    {
        // As 006 does: a mouse hook and a message hook installed and removed on the UI thread
        // (under Mono the user32 stand-in answers).
        [Fact]
        public void HooksInstallAndUninstall()
        {
            MouseHook mouse = new MouseHook();
            GetMessageHook messages = new GetMessageHook();
            mouse.Install();
            messages.Install();
            // Installed is checked after both Install calls and again after both Uninstall calls,
            // so each hook's flag must follow its own calls.
            Assert.True(mouse.Installed && messages.Installed);

            mouse.Uninstall();
            messages.Uninstall();
            Assert.False(mouse.Installed || messages.Installed);
        }

        [Fact]
        public void ButtonClientSideEventsViewStateRoundTrip()
        {
            ButtonClientSideEvents events = new ButtonClientSideEvents();
            ((IStateManager)events).TrackViewState();
            events.Click = "button_click";
            events.MouseOver = "button_over";
            object state = ((IStateManager)events).SaveViewState();

            ButtonClientSideEvents loaded = new ButtonClientSideEvents();
            ((IStateManager)loaded).LoadViewState(state);

            Assert.Equal("button_click", loaded.Click);
            Assert.Equal("button_over", loaded.MouseOver);
            // KeyDown was never set, so it reads back as an empty string rather than null.
            // ToString returns a fixed label, not the event names.
            Assert.Equal(string.Empty, loaded.KeyDown);
            Assert.Equal("(Client-side events)", loaded.ToString());
        }
    }
}
