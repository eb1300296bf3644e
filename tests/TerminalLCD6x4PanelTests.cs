/*
 * Checks the panel proxy against an in-memory device: which service types it binds to, how it
 * forwards load progress, how actions show up in state variables and settings, device-set display
 * text, and change-event replay. xUnit builds a fresh instance for each test, so every test starts
 * with a new device and a proxy bound to it.
 */
using System.Collections.Generic;
using TORVIMEXLib;
using Xunit;

namespace TORVIMEX.schemas_galdevia_org.service.Tests
{
	public class TerminalLCD6x4PanelTests
	{
		private const string PanelType = "urn:schemas-galdevia-org:service:TerminalLCD6x4Panel";
		private TerminalLCD6x4PanelDevice device = new TerminalLCD6x4PanelDevice("panel-1", PanelType + ":1");
		private TerminalLCD6x4Panel panel;

		public TerminalLCD6x4PanelTests()
		{
			panel = new TerminalLCD6x4Panel(device);
		}

		/// <summary>
		/// Version 2 binds, while another service, a non-numeric version and version 0 are refused
		/// with CONFLICTING_TYPES. IsServiceOfType accepts a later version but not an empty or bare
		/// name.
		/// </summary>
		[Fact]
		public void BindsOnlyToPanelServicesOfVersionOneOrLater()
		{
			new TerminalLCD6x4Panel(new TerminalLCD6x4PanelDevice("v2", PanelType + ":2"));
			foreach(string type in new[] { "urn:schemas-galdevia-org:service:OtherPanel:1", PanelType + ":x", PanelType + ":0" })
			{
				XDOPAPIException refused = Assert.Throws<XDOPAPIException>(() => new TerminalLCD6x4Panel(new TerminalLCD6x4PanelDevice("other", type)));
				Assert.Equal(TORVIMEXError.CONFLICTING_TYPES, refused.Error);
			}
			Assert.True(panel.IsServiceOfType(PanelType + ":3"));
			Assert.False(panel.IsServiceOfType(""));
			Assert.False(panel.IsServiceOfType("TerminalLCD6x4Panel"));
			Assert.Equal(PanelType + ":1", panel.ServiceType);
			Assert.Equal("panel-1", panel.ServiceId);
		}

		[Fact]
		public void LoadServiceLoadsAndForwardsProgress()
		{
			List<string> progress = new List<string>();
			panel.ServiceLoading += (id, startLoading) => progress.Add(id + " " + startLoading);
			panel.LoadService();
			Assert.True(panel.ServiceLoaded);
			// Progress arrives in the device's order: start (True), then finish (False).
			Assert.Equal(new[] { "panel-1 True", "panel-1 False" }, progress);
		}

		[Fact]
		public void KeysShowInKeyState()
		{
			panel.KeyDown('5');
			// The key char is stored as its byte, which is 53 for '5'.
			Assert.Equal(new byte[] { (byte)'5' }, panel.KeyState);
			panel.KeyUp('5');
			Assert.Empty(panel.KeyState);
		}

		[Fact]
		public void ModeLEDShowsInLEDGroupsAndBlinkState()
		{
			panel.SetModeLED(3, true);
			// Mode 3 lands in the first byte of LEDGroups.
			Assert.Equal(3, panel.LEDGroups[0]);
			Assert.True(panel.BlinkState);
		}

		[Fact]
		public void UnitsAreReadBack()
		{
			panel.SetDistanceUnit(1);
			panel.SetGradeUnit(2);
			panel.SetSpeedUnit(3);
			byte distance = 0, grade = 0, speed = 0;
			Assert.Equal(1, panel.GetDistanceUnit(ref distance));
			Assert.Equal(2, panel.GetGradeUnit(ref grade));
			Assert.Equal(3, panel.GetSpeedUnit(ref speed));
			// Each getter returns the unit and also writes it through ref.
			Assert.Equal(new byte[] { 1, 2, 3 }, new[] { distance, grade, speed });
		}

		[Fact]
		public void KeyLockIsReadBack()
		{
			bool locked = false;
			panel.SetKeyLock(true);
			panel.GetKeyLock(ref locked);
			// GetKeyLock gives its result only through ref.
			Assert.True(locked);
		}

		[Fact]
		public void BeepShowsInBuzzerTime()
		{
			panel.Beep(7);
			Assert.Equal(7, panel.BuzzerTime);
		}

		[Fact]
		public void DisplaysShowTheDeviceText()
		{
			string[] names = { "LLDisplay", "LMDisplay", "LRDisplay", "ULDisplay", "UMDisplay", "URDisplay" };
			foreach(string name in names)
			{
				// Display text is written only on the device side, and the proxy properties must
				// reflect it.
				device.SetVariable(name, name + " text");
			}
			Assert.Equal(new[] { "LLDisplay text", "LMDisplay text", "LRDisplay text", "ULDisplay text", "UMDisplay text", "URDisplay text" },
				new[] { panel.LLDisplay, panel.LMDisplay, panel.LRDisplay, panel.ULDisplay, panel.UMDisplay, panel.URDisplay });
		}

		[Fact]
		public void ChangeEventsReachHandlersAndReplayTheCachedValue()
		{
			List<string> heard = new List<string>();
			panel.ULDisplayChanged += value => heard.Add("first " + value);
			device.SetVariable("ULDisplay", "hello");
			panel.ULDisplayChanged += value => heard.Add("later " + value);
			// Only one value was set, yet two entries are expected, because the handler added
			// after the change is called at once with the cached "hello".
			Assert.Equal(new[] { "first hello", "later hello" }, heard);
		}
	}
}
