/// <summary>
/// Platform names numbered from zero in declared order, from IPhone at 0 to WindowsPlayer at 7.
/// </summary>
public enum PlatformType
{
IPhone,

Android,

Linux,

OSXDashboardPlayer,

OSXEditor,

OSXPlayer,

WindowsEditor,

WindowsPlayer,
}
