namespace BRIVIRIO.Common.Config.Data;

/// <summary>
/// Display In Apps options for Hiding Add-Remove Programs entries
/// </summary>
public enum DisplayInAppsOptions
{
    /// <summary>
    /// Zero is the value an unset field gets.
    /// </summary>
    Default = 0,
    Yes,
    No,
}
