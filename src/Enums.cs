/*
 * Named command and option sets. Device.SendModule maps each ModuleCommand to a module text
 * command, and Device.SendController switches on ControllerCommand.
 */
namespace RN171
{
    public enum ControllerCommand {
        ToggleLED,
        ToggleRelay1,
        ToggleRelay2,
        ToggleRelay3,
        GetStatus,
        AdhocMode, 
        NormalMode
    }

    public enum Peripheral {
        LED, 
        Relay1,
        Relay2,
        Relay3
    }

    public enum ModuleCommand
    {
        CommandMode,
        DataMode,
        SetDeviceName,
        SetSSID,
        SetPassword,
        Save,
        Reboot,
        Scan,
        Join
    }

    public enum SecurityAlgorithm
    {
        Open,
        WEP,
        WPA,
        WPA2
    }
}
