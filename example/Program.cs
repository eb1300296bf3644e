/*
 * Drives a panel proxy through each of its jobs against an in-memory panel device and prints the
 * results. Actions go out through the proxy and come back as change events and property values.
 * Display text goes the other way: it is set on the device and read from the proxy. The run ends
 * by showing the constructor refusing another service type.
 */
using System;
using TORVIMEXLib;

namespace TORVIMEX.schemas_galdevia_org.service.Example
{
	/// <summary>
	/// Binds a TerminalLCD6x4Panel to the stand-in panel device from stubs/ and runs each of its jobs.
	/// </summary>
	public class Program
	{
		public static void Main()
		{
			// The proxy's own type constant is passed so that its constructor accepts the device;
			// another type is refused, as shown at the end of Main.
			TerminalLCD6x4PanelDevice device = new TerminalLCD6x4PanelDevice("panel-1", TerminalLCD6x4Panel.CodeGeneratorServiceType);
			TerminalLCD6x4Panel panel = new TerminalLCD6x4Panel(device);
			Console.WriteLine("Bound to " + panel.ServiceId + " (" + panel.ServiceType + "), proxy version " + panel.MajorVersion + "." + panel.MinorVersion);

			// Subscribed before LoadService so that both notices are printed, true first and then
			// false.
			panel.ServiceLoading += (id, startLoading) => Console.WriteLine("Loading " + id + ": " + (startLoading ? "started" : "finished"));
			panel.LoadService();
			Console.WriteLine("ServiceLoaded: " + panel.ServiceLoaded);

			panel.BlinkStateChanged += value => Console.WriteLine("  changed BlinkState: " + value);
			panel.BuzzerTimeChanged += value => Console.WriteLine("  changed BuzzerTime: " + value);
			panel.KeyStateChanged += value => Console.WriteLine("  changed KeyState: " + Bytes(value));
			panel.LEDGroupsChanged += value => Console.WriteLine("  changed LEDGroups: " + Bytes(value));
			panel.LLDisplayChanged += value => Console.WriteLine("  changed LLDisplay: " + value);
			panel.LMDisplayChanged += value => Console.WriteLine("  changed LMDisplay: " + value);
			panel.LRDisplayChanged += value => Console.WriteLine("  changed LRDisplay: " + value);
			panel.ULDisplayChanged += value => Console.WriteLine("  changed ULDisplay: " + value);
			panel.UMDisplayChanged += value => Console.WriteLine("  changed UMDisplay: " + value);
			panel.URDisplayChanged += value => Console.WriteLine("  changed URDisplay: " + value);
			Console.WriteLine("Subscribed to the ten change events");

			Console.WriteLine("KeyDown('5')");
			// The device adds the key's byte without duplicates, so '5' prints as [53], and KeyUp
			// leaves [].
			panel.KeyDown('5');
			Console.WriteLine("KeyState: " + Bytes(panel.KeyState));
			Console.WriteLine("KeyUp('5')");
			panel.KeyUp('5');
			Console.WriteLine("KeyState: " + Bytes(panel.KeyState));

			Console.WriteLine("SetModeLED(2, blink)");
			// The device sets the first LEDGroups byte to 2, giving [2,0,0,0], and sets BlinkState
			// to True.
			panel.SetModeLED(2, true);
			Console.WriteLine("LEDGroups: " + Bytes(panel.LEDGroups) + ", BlinkState: " + panel.BlinkState);

			// ref arguments need a value before the call; the getters overwrite these zeros.
			byte distance = 0, grade = 0, speed = 0;
			bool locked = false;
			panel.SetDistanceUnit(1);
			panel.SetGradeUnit(2);
			panel.SetSpeedUnit(3);
			// Units and the key lock are device settings, not state variables, so no change events
			// fire.
			panel.SetKeyLock(true);
			Console.WriteLine("Set units 1, 2, 3 and the key lock");
			Console.WriteLine("GetDistanceUnit: " + panel.GetDistanceUnit(ref distance) + " (ref " + distance + ")");
			Console.WriteLine("GetGradeUnit: " + panel.GetGradeUnit(ref grade) + " (ref " + grade + ")");
			Console.WriteLine("GetSpeedUnit: " + panel.GetSpeedUnit(ref speed) + " (ref " + speed + ")");
			panel.GetKeyLock(ref locked);
			Console.WriteLine("GetKeyLock: " + locked);

			Console.WriteLine("Beep(5)");
			panel.Beep(5);
			Console.WriteLine("BuzzerTime: " + panel.BuzzerTime);

			Console.WriteLine("The device writes the six displays");
			foreach(string display in new[] { "LLDisplay", "LMDisplay", "LRDisplay", "ULDisplay", "UMDisplay", "URDisplay" })
			{
				// Substring(0, 2) keeps the position code, so LLDisplay receives "LL text".
				device.SetVariable(display, display.Substring(0, 2) + " text");
			}
			Console.WriteLine("Displays (upper L, M, R; lower L, M, R): " + string.Join(" | ", panel.ULDisplay, panel.UMDisplay, panel.URDisplay, panel.LLDisplay, panel.LMDisplay, panel.LRDisplay));

			try
			{
				new TerminalLCD6x4Panel(new TerminalLCD6x4PanelDevice("other-1", "urn:schemas-galdevia-org:service:OtherPanel:1"));
			}
			catch(XDOPAPIException refused)
			{
				Console.WriteLine("Binding a service of type OtherPanel was refused: " + refused.Error);
			}
		}

		/// <summary>
		/// Bytes print as decimals, so an empty array gives [].
		/// </summary>
		private static string Bytes(byte[] bytes)
		{
			return "[" + string.Join(",", bytes) + "]";
		}
	}
}
