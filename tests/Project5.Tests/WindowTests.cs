/*
 * Tests the window's own controls with no unit attached: the close and minimize buttons, and
 * dragging the window by its top strip.
 */
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Project5.Tests
{
    public class WindowTests
    {
        [Fact]
        public void CloseWithNoUnitJustClosesTheWindow()
        {
            using (Window window = new Window())
            {
                window.Mouse("Close_button", "MouseDown");
                window.Mouse("Close_button", "MouseUp");
                Assert.True(window.Form.IsDisposed);
            }
        }

        [Fact]
        public void MinimizeMinimizesTheWindow()
        {
            // Minimizing is the window manager's work: one runs for this test.
            Process manager = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false });
            try
            {
                using (Window window = new Window())
                {
                    // Gives the started window manager a second to take the window before the
                    // button is used.
                    Thread.Sleep(1000);
                    Button minimize = window.Get<Button>("Minimize_button");
                    // Focus must succeed first, so losing it on release is a real change.
                    Assert.True(minimize.Focus());
                    window.Mouse("Minimize_button", "MouseDown");
                    window.Mouse("Minimize_button", "MouseUp");
                    Assert.False(minimize.Focused, "the released button gives up focus");
                    // Minimizing is checked through WindowState, polled until the window manager
                    // has acted.
                    Window.Wait(() => window.Form.WindowState == FormWindowState.Minimized, "the window is minimized");
                }
            }
            finally
            {
                manager.Kill();
            }
        }

        [Fact]
        public void DraggingTheTopStripMovesTheWindowOnlyWhilePressed()
        {
            using (Window window = new Window())
            {
                // Worked trace: a press at (50, 10) then a move to (80, 30) shifts the window by
                // (30, 20), from (100, 100) to (130, 120). Moves before the press or after the
                // release leave it where it is.
                window.Form.Location = new Point(100, 100);
                window.Mouse("movedialog", "MouseMove", 80, 30);
                Assert.Equal(new Point(100, 100), window.Form.Location);
                window.Mouse("movedialog", "MouseDown", 50, 10);
                window.Mouse("movedialog", "MouseMove", 80, 30);
                Assert.Equal(new Point(130, 120), window.Form.Location);
                window.Mouse("movedialog", "MouseUp", 80, 30);
                window.Mouse("movedialog", "MouseMove", 90, 40);
                Assert.Equal(new Point(130, 120), window.Form.Location);
            }
        }
    }
}
