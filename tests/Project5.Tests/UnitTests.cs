/*
 * Tests the unit page against the scripted serial device. Once the form's link worker identifies a
 * unit, the page with its LEDs, tabs and options must appear. When the device goes away, the
 * install page must return. Other tests cover firmware newer than newestbuilddate, FCU and EFIS
 * choices kept in Module1's shared fields across tab switches, and the commands sent by the reset
 * and close buttons, read back through Unit.Commands.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Project5.Tests
{
    public class UnitTests
    {
        private static Image Green(Window window)
        {
            // The GREEN label's image is the reference; LED images are compared to it as the same
            // object, not pixel by pixel.
            return window.Get<Label>("GREEN").Image;
        }

        private static void WaitForUnitPage(Window window)
        {
            // Ready only when HardwareLED is shown and lit green, which also covers waiting for it
            // to turn green again after a reset whitened it.
            Window.Wait(() => window.Get<Button>("HardwareLED").Visible && window.Get<Button>("HardwareLED").BackgroundImage == Green(window), "the unit page shows with its LEDs");
        }

        [Fact]
        public void LinkingShowsTheUnitPageAndLosingTheUnitBringsTheInstallPageBack()
        {
            using (Window window = new Window())
            {
                using (Unit unit = new Unit("withEFIS", Module1.newestbuilddate))
                {
                    WaitForUnitPage(window);
                    Assert.Equal("FCU Firmware build date: " + Module1.newestbuilddate, window.Get<Label>("firmwareversion").Text);
                    Assert.True(window.Get<Button>("FCU_tab").Visible && window.Get<Button>("EFIS_tab").Visible);
                    Assert.True(window.Get<RadioButton>("Default").Checked && window.Get<RadioButton>("LS").Visible);
                    Assert.False(window.Get<Button>("Install").Visible || window.Get<Label>("Newfirmware").Visible);
                    Assert.Equal(Green(window), window.Get<Button>("EFIS_LED").BackgroundImage);
                    Assert.Equal(window.Get<Label>("RED").Image, window.Get<Button>("AddonLED").BackgroundImage);
                    // The first non-identity command is the display reset in LINK mode, with 999
                    // because nothing has been sent since.
                    Assert.Equal("RESET DISPLAY LINK 999", unit.Commands.First());
                }
                // Leaving the using block kills the script and deletes the device, so the next
                // identify fails and linkFCU closes and drops the port.
                Window.Wait(() => window.Get<Button>("Install").Visible, "the install page comes back");
                Assert.True(window.Get<TextBox>("Path").Visible && window.Get<RadioButton>("Steam").Visible);
                Assert.False(window.Get<Button>("HardwareLED").Visible || window.Get<Button>("FCU_tab").Visible || window.Get<RadioButton>("Default").Visible);
                Assert.False(window.Get<Label>("firmwareversion").Visible);
            }
        }

        [Fact]
        public void ANewerFirmwareShowsTheNoticeInsteadOfTheTabs()
        {
            using (Window window = new Window())
            using (Unit unit = new Unit("withoutEFIS", Module1.newestbuilddate + 1))
            {
                WaitForUnitPage(window);
                Assert.True(window.Get<Label>("Newfirmware").Visible && window.Get<Label>("Downloadlink").Visible);
                Assert.False(window.Get<Button>("FCU_tab").Visible || window.Get<RadioButton>("Default").Visible);
                // The withoutEFIS model leaves the EFIS LED red.
                Assert.Equal(window.Get<Label>("RED").Image, window.Get<Button>("EFIS_LED").BackgroundImage);
            }
        }

        [Fact]
        public void AnFCUOptionIsKeptShownAndCheckedAgainOnReopeningItsTab()
        {
            using (Window window = new Window())
            using (Unit unit = new Unit("withEFIS", Module1.newestbuilddate))
            {
                WaitForUnitPage(window);
                window.Get<RadioButton>("to_conf").PerformClick();
                // The click writes Module1.fcumode; Window's constructor sets it back to standard
                // for each test, so this change comes from the click.
                Assert.Equal(Module1.FCU_Mode.to_conf, Module1.fcumode);
                Assert.Equal(Green(window), window.Get<RadioButton>("to_conf").BackgroundImage);
                Assert.NotEqual(Green(window), window.Get<RadioButton>("Default").BackgroundImage);
                window.Get<Button>("EFIS_tab").PerformClick();
                // The FCU options hide while the EFIS tab is open, and reopening the FCU tab must
                // show to_conf checked again.
                Assert.False(window.Get<RadioButton>("to_conf").Visible);
                window.Get<Button>("FCU_tab").PerformClick();
                Assert.True(window.Get<RadioButton>("to_conf").Checked);
            }
        }

        [Fact]
        public void EFISOptionsAreKeptTogetherAndRestoredButNotOfferedWithoutEFIS()
        {
            using (Window window = new Window())
            {
                using (Unit unit = new Unit("withEFIS", Module1.newestbuilddate))
                {
                    WaitForUnitPage(window);
                    window.Get<Button>("EFIS_tab").PerformClick();
                    window.Get<RadioButton>("efis_alt").PerformClick();
                    window.Get<RadioButton>("efis_capt").PerformClick();
                    // The two EFIS choices are kept apart: choosing the capt side leaves display
                    // model alternate in place.
                    Assert.Equal(Module1.DISPLAYMODEL.alternate, Module1.displaymodel);
                    Assert.Equal(Module1.EFISside.capt, Module1.efisside);
                    window.Get<Button>("FCU_tab").PerformClick();
                    window.Get<Button>("EFIS_tab").PerformClick();
                    Assert.True(window.Get<RadioButton>("efis_capt").Checked);
                    // After the tab round trip, only the chosen display option has the green
                    // background.
                    Assert.Equal(Green(window), window.Get<RadioButton>("efis_alt").BackgroundImage);
                    Assert.NotEqual(Green(window), window.Get<RadioButton>("efis_def").BackgroundImage);
                    Assert.NotEqual(Green(window), window.Get<RadioButton>("efis_both").BackgroundImage);
                }
                // The install page returning shows the first unit is gone before a second one
                // starts on the same device path.
                Window.Wait(() => window.Get<Button>("Install").Visible, "the install page comes back");
                using (Unit unit = new Unit("withoutEFIS", Module1.newestbuilddate))
                {
                    WaitForUnitPage(window);
                    // With the withoutEFIS model, opening the EFIS tab shows none of its five
                    // options.
                    window.Get<Button>("EFIS_tab").PerformClick();
                    foreach (string option in new[] { "efis_both", "efis_capt", "efis_fo", "efis_def", "efis_alt" })
                    {
                        Assert.False(window.Get<RadioButton>(option).Visible, option);
                    }
                }
            }
        }

        [Fact]
        public void ResetWhitensTheLEDsSendsTheManualResetAndTheLinkColoursThemAgain()
        {
            using (Window window = new Window())
            using (Unit unit = new Unit("withEFIS", Module1.newestbuilddate))
            {
                WaitForUnitPage(window);
                // Press and release are raised separately; right after them, HardwareLED shows a
                // white bitmap, read at pixel (0, 0).
                window.Mouse("Reset", "MouseDown");
                window.Mouse("Reset", "MouseUp");
                Assert.Equal(Color.FromArgb(255, 255, 255), ((Bitmap)window.Get<Button>("HardwareLED").BackgroundImage).GetPixel(0, 0));
                // The reset arrives as MANUAL with 999; the page then waits for HardwareLED to
                // turn green again after relinking.
                Window.Wait(() => unit.Commands.Contains("RESET DISPLAY MANUAL 999"), "the unit receives the reset");
                WaitForUnitPage(window);
            }
        }

        [Fact]
        public void CloseSwitchesTheUnitOffResetsItClosesThePortAndTheWindow()
        {
            using (Window window = new Window())
            using (Unit unit = new Unit("withEFIS", Module1.newestbuilddate))
            {
                WaitForUnitPage(window);
                window.Mouse("Close_button", "MouseDown");
                window.Mouse("Close_button", "MouseUp");
                // The order matches the send calls, from LCD OFF through RESET ALL.
                string[] off = { "LCD OFF", "AP1 OFF", "AP2 OFF", "LOC OFF", "APPR OFF", "EXPED OFF", "ATHR OFF", "RESET ALL" };
                // One earlier command is expected and skipped; the remaining eight must match in
                // order.
                Window.Wait(() => unit.Commands.Length >= off.Length + 1, "the unit receives the commands");
                Assert.Equal(off, unit.Commands.Skip(1));
                // Reads Module1's private serial field, which closeSerial leaves null.
                Assert.Null(typeof(Module1).GetField("serial", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                Assert.True(window.Form.IsDisposed);
            }
        }
    }
}
