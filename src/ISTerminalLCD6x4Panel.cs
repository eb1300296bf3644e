/*
 * Declares the contract for a panel service object: six read-only display strings plus blink, LED,
 * key and buzzer state, each with its own change event. It also has calls that press or release
 * keys, drive the mode LEDs, switch units and key lock, and sound the buzzer. Each event uses a
 * single-argument delegate that carries the new value of its matching property, so listeners can
 * mirror panel state without polling the getters.
 */
using CodeGenerator;

namespace TORVIMEX.schemas_galdevia_org.service
{
    public interface ISTerminalLCD6x4Panel : IServiceObject
    {
        #region Events
        /// <summary>
        /// There is one event per property below, named after the property it reports on.
        /// </summary>
        event OnChangeTerminalLCD6x4PanelBlinkState BlinkStateChanged;
        event OnChangeTerminalLCD6x4PanelBuzzerTime BuzzerTimeChanged;
        event OnChangeTerminalLCD6x4PanelKeyState KeyStateChanged;
        event OnChangeTerminalLCD6x4PanelLEDGroups LEDGroupsChanged;
        event OnChangeTerminalLCD6x4PanelLLDisplay LLDisplayChanged;
        event OnChangeTerminalLCD6x4PanelLMDisplay LMDisplayChanged;
        event OnChangeTerminalLCD6x4PanelLRDisplay LRDisplayChanged;
        event OnChangeTerminalLCD6x4PanelULDisplay ULDisplayChanged;
        event OnChangeTerminalLCD6x4PanelUMDisplay UMDisplayChanged;
        event OnChangeTerminalLCD6x4PanelURDisplay URDisplayChanged;
        #endregion

        #region Public Methods
        void KeyUp(char key);
        void KeyDown(char key);
        void SetModeLED(byte mode, bool blink);
        /// <summary>
        /// Each unit getter both returns a byte and writes through its ref parameter, and the
        /// contract does not say whether the two must agree.
        /// </summary>
        byte GetDistanceUnit(ref byte unit);
        void SetDistanceUnit(byte unit);
        byte GetGradeUnit(ref byte unit);
        void SetGradeUnit(byte unit);
        /// <summary>
        /// Unlike the unit getters, GetKeyLock reports only through its ref parameter.
        /// </summary>
        void GetKeyLock(ref bool _lock);
        void SetKeyLock(bool _lock);
        byte GetSpeedUnit(ref byte unit);
        void SetSpeedUnit(byte unit);
        void Beep(byte duration);
        #endregion

        #region Public Properties
        string LLDisplay { get;}
        string LMDisplay { get;}
        string LRDisplay { get;}
        string ULDisplay { get;}
        string UMDisplay { get;}
        string URDisplay { get;}
        bool BlinkState { get;}
        /// <summary>
        /// The interface fixes no array length for LEDGroups or KeyState.
        /// </summary>
        byte[] LEDGroups { get;}
        byte[] KeyState { get;}
        byte BuzzerTime { get;}
        #endregion
    }

    /// <summary>
    /// Each delegate passes only the new value, with no sender argument, so a handler shared
    /// between panels cannot tell which one raised it.
    /// </summary>
    public delegate void OnChangeTerminalLCD6x4PanelBlinkState(bool newValue);
    public delegate void OnChangeTerminalLCD6x4PanelBuzzerTime(byte newValue);
    public delegate void OnChangeTerminalLCD6x4PanelKeyState(byte[] newValue);
    public delegate void OnChangeTerminalLCD6x4PanelLEDGroups(byte[] newValue);
    public delegate void OnChangeTerminalLCD6x4PanelLLDisplay(string newValue);
    public delegate void OnChangeTerminalLCD6x4PanelLMDisplay(string newValue);
    public delegate void OnChangeTerminalLCD6x4PanelLRDisplay(string newValue);
    public delegate void OnChangeTerminalLCD6x4PanelULDisplay(string newValue);
    public delegate void OnChangeTerminalLCD6x4PanelUMDisplay(string newValue);
    public delegate void OnChangeTerminalLCD6x4PanelURDisplay(string newValue);

}
