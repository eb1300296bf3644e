// Plain stand-in for the panel device itself: it keeps the panel's state in memory, carries out the
// panel's actions on it and announces every change to the callbacks added. No hardware is driven.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORVIMEXLib
{
	public class TerminalLCD6x4PanelDevice : IService
	{
		private IServiceCallback callbacks;
		private Dictionary<string, object> variables = new Dictionary<string, object>
		{
			{ "LLDisplay", "" }, { "LMDisplay", "" }, { "LRDisplay", "" },
			{ "ULDisplay", "" }, { "UMDisplay", "" }, { "URDisplay", "" },
			{ "BlinkState", false },
			// The first group holds the mode LEDs; the number of groups is this stand-in's choice.
			{ "LEDGroups", new byte[4] },
			// The bytes of the keys held down.
			{ "KeyState", new byte[0] },
			{ "BuzzerTime", (byte)0 }
		};
		// Settings that actions store and read back but no state variable shows.
		private Dictionary<string, object> settings = new Dictionary<string, object>
		{
			{ "DistanceUnit", (byte)0 }, { "GradeUnit", (byte)0 }, { "SpeedUnit", (byte)0 }, { "KeyLock", false }
		};

		public TerminalLCD6x4PanelDevice(string id, string serviceTypeIdentifier)
		{
			Id = id;
			ServiceTypeIdentifier = serviceTypeIdentifier;
		}

		public string ServiceTypeIdentifier { get; }
		public string Id { get; }
		public bool ServiceLoaded { get; private set; }
		public event ILoadServiceCallback ServiceLoading;

		public void LoadService()
		{
			ServiceLoading?.Invoke(Id, true);
			ServiceLoaded = true;
			ServiceLoading?.Invoke(Id, false);
		}

		public void AddCallback(IServiceCallback callback)
		{
			callbacks += callback;
		}

		public void RemoveCallback(IServiceCallback callback)
		{
			callbacks -= callback;
		}

		public object QueryVariable(string varName)
		{
			return variables[varName];
		}

		/// <summary>
		/// The device side sets a variable and announces it; this is how text reaches the displays.
		/// </summary>
		public void SetVariable(string varName, object value)
		{
			variables[varName] = value;
			callbacks?.Invoke("VariableChanged", this, varName, value);
		}

		public object InvokeAction(string actionName, Dictionary<string, object> inputs, out Dictionary<string, object> outputs)
		{
			outputs = new Dictionary<string, object>();
			byte[] keys = (byte[])variables["KeyState"];
			switch(actionName)
			{
				case "KeyDown":
					SetVariable("KeyState", keys.Append((byte)(char)inputs["key"]).Distinct().ToArray());
					return null;
				case "KeyUp":
					SetVariable("KeyState", keys.Where(k => k != (byte)(char)inputs["key"]).ToArray());
					return null;
				case "SetModeLED":
					byte[] groups = (byte[])((byte[])variables["LEDGroups"]).Clone();
					groups[0] = (byte)inputs["mode"];
					SetVariable("LEDGroups", groups);
					SetVariable("BlinkState", inputs["blink"]);
					return null;
				case "Beep":
					SetVariable("BuzzerTime", inputs["duration"]);
					return null;
				case "SetDistanceUnit":
				case "SetGradeUnit":
				case "SetSpeedUnit":
					settings[actionName.Substring(3)] = inputs["unit"];
					return null;
				case "GetDistanceUnit":
				case "GetGradeUnit":
				case "GetSpeedUnit":
					outputs.Add("unit", settings[actionName.Substring(3)]);
					return settings[actionName.Substring(3)];
				case "SetKeyLock":
					settings["KeyLock"] = inputs["lock"];
					return null;
				case "GetKeyLock":
					outputs.Add("lock", settings["KeyLock"]);
					return null;
				default:
					throw new ArgumentException("Unknown action: " + actionName);
			}
		}
	}
}
