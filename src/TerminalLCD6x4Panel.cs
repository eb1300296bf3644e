/*
 * Wraps a remote TORVIMEXLib service of the TerminalLCD6x4Panel type in a typed object. Actions
 * such as Beep or SetSpeedUnit are packed into name-keyed input dictionaries and sent through
 * InvokeAction, and the read-only properties query each state variable from the service on every
 * read. The constructor checks the service type and version before keeping the service, and it
 * forwards the service's loading progress to the ServiceLoading event. For change notifications,
 * the first handler added to any of the ten Changed events attaches one shared service callback,
 * which caches the latest value per variable and raises the matching event. When the last handler
 * of all ten events is removed, that callback is detached again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TORVIMEX.schemas_galdevia_org.service
{
/// <summary>
/// Every member except the static CodeGeneratorServiceType needs the service passed to the
/// constructor, because they all read or call MyService.
/// </summary>
public class TerminalLCD6x4Panel : ISTerminalLCD6x4Panel, CodeGenerator.IServiceObject
{
	/// <summary>
	/// The wrapped service is set once by the constructor, after the type and version checks pass.
	/// All actions, variable queries and callback registration go through it.
	/// </summary>
	private TORVIMEXLib.IService MyService; 
	#region Callback functions
	/// <summary>
	/// Backing delegate for ServiceLoading. It is changed only through the synchronized accessors
	/// below and read once per call by MyLoadServiceCallback.
	/// </summary>
	private TORVIMEXLib.ILoadServiceCallback _serviceLoading;
	public event TORVIMEXLib.ILoadServiceCallback ServiceLoading
	{
		// Synchronized on an instance accessor locks the instance itself, so adds and removes from
		// different threads cannot lose updates to the delegate.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add{_serviceLoading += value;}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove{_serviceLoading -= value;}
	}
	/// <summary>
	/// This is registered with the service in the constructor and forwards loading progress to any
	/// subscribers. The listener list is read once, so a handler removed meanwhile cannot leave it null.
	/// </summary>
	private void MyLoadServiceCallback(string serviceId, bool startLoading)
	{
		_serviceLoading?.Invoke(serviceId, startLoading);
	}
	#endregion
	public static string CodeGeneratorServiceType
	{
		// Full type identifier including the version suffix 1. Unlike ServiceType it needs no
		// instance, so it can be read before any service is wrapped.
		get{ return "urn:schemas-galdevia-org:service:TerminalLCD6x4Panel:1"; }
	}
	public String ServiceType
	{
		// Reports the wrapped service's own identifier. Its version can be higher than 1, because
		// the constructor accepts any version at or above MajorVersion.
		get{ return MyService.ServiceTypeIdentifier; }
	}
	public String ServiceId
	{
		get{ return MyService.Id; }
	}
	public bool IsServiceOfType(string serviceType)
	{
		// Compares types while ignoring the version. The argument is cut at its last colon, and
		// the wrapped identifier must start with what remains. For example,
		// "urn:schemas-galdevia-org:service:TerminalLCD6x4Panel:7" leaves the part ending in
		// TerminalLCD6x4Panel, which matches a version 1 service. An empty string or a string with
		// no colon returns false.
		if(serviceType.Length < 1) return false;
		int index = serviceType.LastIndexOf(":");
		if(index < 0) return false;
		string type = serviceType.Substring(0, index);
		return MyService.ServiceTypeIdentifier.StartsWith(type);
	}
	public void LoadService()
	{
		// Loading is handed to the service. Progress comes back through MyLoadServiceCallback and
		// the ServiceLoading event registered in the constructor.
		if(MyService == null) throw new NullReferenceException("You must first connect to a device!");
		MyService.LoadService();
	}
	public bool ServiceLoaded
	{
		get{
			if(MyService == null) throw new NullReferenceException("You must first connect to a device!");
			// The flag is read from the service on each access; this class keeps no copy of it.
			return MyService.ServiceLoaded;
		 }
	}
	public int MajorVersion
	{
		// The constructor uses this as the lowest service version it accepts.
		get{return 1;}
	}
	public int MinorVersion
	{
		// Fixed at 1, like MajorVersion.
		get{return 1;}
	}
	/// <summary>
	/// Attaches the shared service callback without adding any handler, and only if the service has
	/// already loaded. The flag test under the shared lock stops the callback from being attached a
	/// second time, whether that would come from here or from an event add accessor. The lock
	/// statement is the body of the unbraced if.
	/// </summary>
	private void AddEventCallback()
	{
		if(MyService.ServiceLoaded)
		lock(LockSubscribedToServiceEvents)
		{
			if(!SubscribedToServiceEvents)
			{
				SubscribedToServiceEvents = true;
				MyService.AddCallback(this.TORVIMEXServiceCallback);
			}
		}
	}
	/// <summary>
	/// Guards SubscribedToServiceEvents and the MyVariableValues cache. Every event accessor and
	/// TORVIMEXServiceCallback take it.
	/// </summary>
	private object LockSubscribedToServiceEvents = new object();
	/// <summary>
	/// True while TORVIMEXServiceCallback is registered with the service. The first add on any
	/// event sets it, and a remove clears it once every event storage is empty again.
	/// </summary>
	private bool SubscribedToServiceEvents = false;
	/// <summary>
	/// One handler list per state variable. TORVIMEXServiceCallback picks the list by variable
	/// name, and each remove accessor tests all ten lists before it detaches the service callback.
	/// </summary>
	private OnChangeTerminalLCD6x4PanelBlinkState EventStorageBlinkState;
	private OnChangeTerminalLCD6x4PanelBuzzerTime EventStorageBuzzerTime;
	private OnChangeTerminalLCD6x4PanelKeyState EventStorageKeyState;
	private OnChangeTerminalLCD6x4PanelLEDGroups EventStorageLEDGroups;
	private OnChangeTerminalLCD6x4PanelLLDisplay EventStorageLLDisplay;
	private OnChangeTerminalLCD6x4PanelLMDisplay EventStorageLMDisplay;
	private OnChangeTerminalLCD6x4PanelLRDisplay EventStorageLRDisplay;
	private OnChangeTerminalLCD6x4PanelULDisplay EventStorageULDisplay;
	private OnChangeTerminalLCD6x4PanelUMDisplay EventStorageUMDisplay;
	private OnChangeTerminalLCD6x4PanelURDisplay EventStorageURDisplay;
	/// <summary>
	/// Last value received for each variable name. Only TORVIMEXServiceCallback writes it, and the
	/// add accessors read it to replay a value to a newly added handler.
	/// </summary>
	private Dictionary<string, object> MyVariableValues = new Dictionary<string, object>();
	/// <summary>
	/// Per-event locks. Each one serializes the add and remove accessors of a single event and is
	/// taken before LockSubscribedToServiceEvents, so every accessor acquires the two locks in the
	/// same order.
	/// </summary>
	private object lockBlinkState = new object();
	private object lockBuzzerTime = new object();
	private object lockKeyState = new object();
	private object lockLEDGroups = new object();
	private object lockLLDisplay = new object();
	private object lockLMDisplay = new object();
	private object lockLRDisplay = new object();
	private object lockULDisplay = new object();
	private object lockUMDisplay = new object();
	private object lockURDisplay = new object();

	/// <summary>
	/// The service is rejected with CONFLICTING_TYPES when its type part differs, its version
	/// suffix is not an integer, or its version is below MajorVersion. For example, a suffix of "0"
	/// or "x" fails, while "1" or "3" passes.
	/// </summary>
	public TerminalLCD6x4Panel(TORVIMEXLib.IService service)
	{
		int version;
		// The identifier is split at its last colon into a type and a version. For example,
		// "urn:schemas-galdevia-org:service:TerminalLCD6x4Panel:1" splits into the type prefix and
		// "1".
		string serviceType = service.ServiceTypeIdentifier.Substring(0, service.ServiceTypeIdentifier.LastIndexOf(":"));
		if(!serviceType.Equals("urn:schemas-galdevia-org:service:TerminalLCD6x4Panel"))
		{
			throw new XDOPAPIException(TORVIMEXError.CONFLICTING_TYPES);
		}
		if(!int.TryParse(service.ServiceTypeIdentifier.Substring(service.ServiceTypeIdentifier.LastIndexOf(":") + 1), out version))
		{
			throw new XDOPAPIException(TORVIMEXError.CONFLICTING_TYPES);
		}
		if(version < MajorVersion)
		{
			throw new XDOPAPIException(TORVIMEXError.CONFLICTING_TYPES);
		}
		// The service is stored and hooked only after all three checks pass, so a rejected service
		// is never kept.
		MyService = service;
		//Register default callback
		MyService.ServiceLoading += MyLoadServiceCallback;
	}

	/// <summary>
	/// Receives every variable change from the service once the callback is attached. Notifications
	/// from any other service object are dropped before the cache is touched.
	/// </summary>
	private void TORVIMEXServiceCallback(string reason, TORVIMEXLib.IService service, string varName, object value)
	{
		if(!service.Equals(MyService))
		{
			return;
		}
		// The cache keeps only the latest value per variable name. Removing the old entry before
		// Add avoids the duplicate-key exception Add would throw on a repeated name. The cache is
		// written under the lock its readers in the event accessors hold.
		lock(LockSubscribedToServiceEvents)
		{
			if(MyVariableValues.ContainsKey(varName))
			{
				MyVariableValues.Remove(varName);
			}
			MyVariableValues.Add(varName, value);
		}
		// Handlers run after the shared lock is released, and ?. reads each storage once, so a
		// handler removed meanwhile cannot cause a call on null. Each cast must match the boxed
		// type the service sends; a boxed int for BuzzerTime, say, would throw
		// InvalidCastException. A name outside this list is still cached but raises no event.
		if(varName.Equals("BlinkState")) EventStorageBlinkState?.Invoke((bool)value);
		if(varName.Equals("BuzzerTime")) EventStorageBuzzerTime?.Invoke((byte)value);
		if(varName.Equals("KeyState")) EventStorageKeyState?.Invoke((byte[])value);
		if(varName.Equals("LEDGroups")) EventStorageLEDGroups?.Invoke((byte[])value);
		if(varName.Equals("LLDisplay")) EventStorageLLDisplay?.Invoke((string)value);
		if(varName.Equals("LMDisplay")) EventStorageLMDisplay?.Invoke((string)value);
		if(varName.Equals("LRDisplay")) EventStorageLRDisplay?.Invoke((string)value);
		if(varName.Equals("ULDisplay")) EventStorageULDisplay?.Invoke((string)value);
		if(varName.Equals("UMDisplay")) EventStorageUMDisplay?.Invoke((string)value);
		if(varName.Equals("URDisplay")) EventStorageURDisplay?.Invoke((string)value);
	}

	/// <summary>
	/// Each action passes its arguments as a dictionary keyed by the argument names the service
	/// expects. Set-style actions discard the outputs with out _.
	/// </summary>
	public void Beep(byte duration)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("duration",duration); 
		MyService.InvokeAction("Beep", _inputs, out _);
	}
	/// <summary>
	/// Getters of this form read one named output and the action's return value. If the output is
	/// missing, an Exception naming the action and argument is thrown, and the ref argument is
	/// written only after that check passes. Both casts unbox, so each value must arrive as a boxed
	/// byte.
	/// </summary>
	public byte GetDistanceUnit(ref byte unit)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		Dictionary<string, object> _outputs;
		object returnValue__ = MyService.InvokeAction("GetDistanceUnit", _inputs, out _outputs);
		if(!(_outputs.ContainsKey("unit"))) 	throw new Exception("An out argument couldn't be mapped, action was: " + "GetDistanceUnit" + ", Argument: " + "unit"); 
		unit = (byte)_outputs["unit"]; 
		return (byte)returnValue__; 
	}
	/// <summary>
	/// Same steps as GetDistanceUnit, with the action GetGradeUnit.
	/// </summary>
	public byte GetGradeUnit(ref byte unit)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		Dictionary<string, object> _outputs;
		object returnValue__ = MyService.InvokeAction("GetGradeUnit", _inputs, out _outputs);
		if(!(_outputs.ContainsKey("unit"))) 	throw new Exception("An out argument couldn't be mapped, action was: " + "GetGradeUnit" + ", Argument: " + "unit"); 
		unit = (byte)_outputs["unit"]; 
		return (byte)returnValue__; 
	}
	/// <summary>
	/// The parameter is named _lock because lock is a C# keyword. The output key read is still
	/// "lock", while the error message names "_lock". The action's return value is not read.
	/// </summary>
	public void GetKeyLock(ref bool _lock)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		Dictionary<string, object> _outputs;
		MyService.InvokeAction("GetKeyLock", _inputs, out _outputs);
		if(!(_outputs.ContainsKey("lock"))) 	throw new Exception("An out argument couldn't be mapped, action was: " + "GetKeyLock" + ", Argument: " + "_lock"); 
		_lock = (bool)_outputs["lock"]; 
	}
	/// <summary>
	/// Same steps as GetDistanceUnit, with the action GetSpeedUnit.
	/// </summary>
	public byte GetSpeedUnit(ref byte unit)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		Dictionary<string, object> _outputs;
		object returnValue__ = MyService.InvokeAction("GetSpeedUnit", _inputs, out _outputs);
		if(!(_outputs.ContainsKey("unit"))) 	throw new Exception("An out argument couldn't be mapped, action was: " + "GetSpeedUnit" + ", Argument: " + "unit"); 
		unit = (byte)_outputs["unit"]; 
		return (byte)returnValue__; 
	}
	/// <summary>
	/// Sends the key as a boxed char under the input name "key". KeyUp below differs only in the
	/// action name.
	/// </summary>
	public void KeyDown(char key)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("key",key); 
		MyService.InvokeAction("KeyDown", _inputs, out _);
	}
	public void KeyUp(char key)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("key",key); 
		MyService.InvokeAction("KeyUp", _inputs, out _);
	}
	/// <summary>
	/// The unit byte is passed unchanged, and nothing here checks its range, so the service decides
	/// which values it accepts.
	/// </summary>
	public void SetDistanceUnit(byte unit)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("unit",unit); 
		MyService.InvokeAction("SetDistanceUnit", _inputs, out _);
	}
	public void SetGradeUnit(byte unit)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("unit",unit); 
		MyService.InvokeAction("SetGradeUnit", _inputs, out _);
	}
	/// <summary>
	/// The input key "lock" matches the output key that GetKeyLock reads.
	/// </summary>
	public void SetKeyLock(bool _lock)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("lock",_lock); 
		MyService.InvokeAction("SetKeyLock", _inputs, out _);
	}
	/// <summary>
	/// Both inputs go into one dictionary, so mode and blink reach the service in a single action
	/// call.
	/// </summary>
	public void SetModeLED(byte mode, bool blink)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("mode",mode); 
		_inputs.Add("blink",blink); 
		MyService.InvokeAction("SetModeLED", _inputs, out _);
	}
	public void SetSpeedUnit(byte unit)
	{
		Dictionary<string, object> _inputs = new Dictionary<string, object>();
		_inputs.Add("unit",unit); 
		MyService.InvokeAction("SetSpeedUnit", _inputs, out _);
	}
	public bool BlinkState {
		// Each read queries the service directly rather than the change cache, and the cast needs
		// a boxed bool.
		get { return (bool)MyService.QueryVariable("BlinkState"); }
	}
	/// <summary>
	/// This add and remove pattern is repeated for all ten Changed events, each using its own
	/// storage field and lock.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelBlinkState BlinkStateChanged
	{
		add
		{
			lock(lockBlinkState)
			{
				lock(LockSubscribedToServiceEvents)
				{
					// The first subscriber to any event attaches the service callback and gets no
					// replay. While the callback is attached, a new handler first receives the
					// cached value, if one has arrived, so it sees the current state without
					// waiting for the next change.
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("BlinkState"))
						{
							// The replay runs on the subscribing thread while both locks are held,
							// before the handler joins the list.
							value((bool)MyVariableValues["BlinkState"]);
						}
					}
					// Set in both branches, marking the shared callback as attached.
					SubscribedToServiceEvents = true;
				}
				EventStorageBlinkState += value;
			}
		}
		remove
		{
			lock(lockBlinkState)
			{
				// The handler is removed before the emptiness test, so its own removal counts
				// toward the test.
				EventStorageBlinkState -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// The nested ifs act as one AND: the service callback is detached only
						// when all ten storages are empty. A handler left on any other event keeps
						// notifications flowing for every variable.
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							// After detaching, the next add on any event attaches the callback
							// again and starts without a replay.
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public byte BuzzerTime {
		// Queried from the service on each read; the cast needs a boxed byte.
		get { return (byte)MyService.QueryVariable("BuzzerTime"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged, guarded by lockBuzzerTime.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelBuzzerTime BuzzerTimeChanged
	{
		add
		{
			lock(lockBuzzerTime)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("BuzzerTime"))
						{
							value((byte)MyVariableValues["BuzzerTime"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageBuzzerTime += value;
			}
		}
		remove
		{
			lock(lockBuzzerTime)
			{
				EventStorageBuzzerTime -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when every event storage is empty, as in
						// BlinkStateChanged.
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public byte[] KeyState {
		// Returns the array object the service hands back; the cast accepts a byte[] or null.
		get { return (byte[])MyService.QueryVariable("KeyState"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged. On replay a new handler receives the very byte[] object
	/// held in the cache, the same one earlier handlers were given.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelKeyState KeyStateChanged
	{
		add
		{
			lock(lockKeyState)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("KeyState"))
						{
							value((byte[])MyVariableValues["KeyState"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageKeyState += value;
			}
		}
		remove
		{
			lock(lockKeyState)
			{
				EventStorageKeyState -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when all ten storages are empty.
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public byte[] LEDGroups {
		// Queried from the service on each read; the cast accepts a byte[] or null.
		get { return (byte[])MyService.QueryVariable("LEDGroups"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged, guarded by lockLEDGroups and replaying the cached byte[].
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelLEDGroups LEDGroupsChanged
	{
		add
		{
			lock(lockLEDGroups)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("LEDGroups"))
						{
							value((byte[])MyVariableValues["LEDGroups"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageLEDGroups += value;
			}
		}
		remove
		{
			lock(lockLEDGroups)
			{
				EventStorageLEDGroups -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when all ten storages are empty.
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public string LLDisplay {
		// One of six display strings, each queried from the service on every read; the cast
		// accepts null.
		get { return (string)MyService.QueryVariable("LLDisplay"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged for the LLDisplay string, guarded by lockLLDisplay.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelLLDisplay LLDisplayChanged
	{
		add
		{
			lock(lockLLDisplay)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("LLDisplay"))
						{
							value((string)MyVariableValues["LLDisplay"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageLLDisplay += value;
			}
		}
		remove
		{
			lock(lockLLDisplay)
			{
				EventStorageLLDisplay -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when all ten storages are empty.
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public string LMDisplay {
		// Queried from the service on each read; the cast accepts null.
		get { return (string)MyService.QueryVariable("LMDisplay"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged for LMDisplay, guarded by lockLMDisplay.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelLMDisplay LMDisplayChanged
	{
		add
		{
			lock(lockLMDisplay)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("LMDisplay"))
						{
							value((string)MyVariableValues["LMDisplay"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageLMDisplay += value;
			}
		}
		remove
		{
			lock(lockLMDisplay)
			{
				EventStorageLMDisplay -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when all ten storages are empty.
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public string LRDisplay {
		// Queried from the service on each read; the cast accepts null.
		get { return (string)MyService.QueryVariable("LRDisplay"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged for LRDisplay, guarded by lockLRDisplay.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelLRDisplay LRDisplayChanged
	{
		add
		{
			lock(lockLRDisplay)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("LRDisplay"))
						{
							value((string)MyVariableValues["LRDisplay"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageLRDisplay += value;
			}
		}
		remove
		{
			lock(lockLRDisplay)
			{
				EventStorageLRDisplay -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when all ten storages are empty.
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public string ULDisplay {
		// Queried from the service on each read; the cast accepts null.
		get { return (string)MyService.QueryVariable("ULDisplay"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged for ULDisplay, guarded by lockULDisplay.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelULDisplay ULDisplayChanged
	{
		add
		{
			lock(lockULDisplay)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("ULDisplay"))
						{
							value((string)MyVariableValues["ULDisplay"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageULDisplay += value;
			}
		}
		remove
		{
			lock(lockULDisplay)
			{
				EventStorageULDisplay -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when all ten storages are empty.
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public string UMDisplay {
		// Queried from the service on each read; the cast accepts null.
		get { return (string)MyService.QueryVariable("UMDisplay"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged for UMDisplay, guarded by lockUMDisplay.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelUMDisplay UMDisplayChanged
	{
		add
		{
			lock(lockUMDisplay)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("UMDisplay"))
						{
							value((string)MyVariableValues["UMDisplay"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageUMDisplay += value;
			}
		}
		remove
		{
			lock(lockUMDisplay)
			{
				EventStorageUMDisplay -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// Detaches only when all ten storages are empty.
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
	public string URDisplay {
		// Queried from the service on each read; the cast accepts null.
		get { return (string)MyService.QueryVariable("URDisplay"); }
	}
	/// <summary>
	/// Same pattern as BlinkStateChanged for URDisplay, guarded by lockURDisplay.
	/// </summary>
	public event OnChangeTerminalLCD6x4PanelURDisplay URDisplayChanged
	{
		add
		{
			lock(lockURDisplay)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if(!SubscribedToServiceEvents)
					{
						//Since we want to know if our variables where changed also outside our computer, we want a callback which checks
						//all of the events...
						MyService.AddCallback(this.TORVIMEXServiceCallback);
					}
					else
					{
						if(MyVariableValues.ContainsKey("URDisplay"))
						{
							value((string)MyVariableValues["URDisplay"]);
						}
					}
					SubscribedToServiceEvents = true;
				}
				EventStorageURDisplay += value;
			}
		}
		remove
		{
			lock(lockURDisplay)
			{
				EventStorageURDisplay -= value;
				lock(LockSubscribedToServiceEvents)
				{
					if(SubscribedToServiceEvents)
					{
						// As in the other nine remove accessors, the callback is detached only
						// when every storage, this one included, is empty.
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						if(EventStorageBlinkState == null || EventStorageBlinkState.GetInvocationList().Length == 0)
						if(EventStorageBuzzerTime == null || EventStorageBuzzerTime.GetInvocationList().Length == 0)
						if(EventStorageKeyState == null || EventStorageKeyState.GetInvocationList().Length == 0)
						if(EventStorageLEDGroups == null || EventStorageLEDGroups.GetInvocationList().Length == 0)
						if(EventStorageLLDisplay == null || EventStorageLLDisplay.GetInvocationList().Length == 0)
						if(EventStorageLMDisplay == null || EventStorageLMDisplay.GetInvocationList().Length == 0)
						if(EventStorageLRDisplay == null || EventStorageLRDisplay.GetInvocationList().Length == 0)
						if(EventStorageULDisplay == null || EventStorageULDisplay.GetInvocationList().Length == 0)
						if(EventStorageUMDisplay == null || EventStorageUMDisplay.GetInvocationList().Length == 0)
						if(EventStorageURDisplay == null || EventStorageURDisplay.GetInvocationList().Length == 0)
						{
							MyService.RemoveCallback(this.TORVIMEXServiceCallback);
							SubscribedToServiceEvents = false;
						}
					}
				}
			}
		}
	}
}
}
