namespace CancelarRecibosNominaMetro.Properties;

using System.Configuration;
using System.Diagnostics;

/// <summary>
/// The settings the accessors of Settings.Designer.cs reach through StringDecryptor.Decrypt(n),
/// which answers the key "Id" + n: one user setting per key, of the type and default of the
/// property whose accessor uses it.
/// </summary>
internal sealed partial class Settings
{
    /// <summary>Key of filtrarReciboN.</summary>
    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string Id30118
    {
        get { return (string)this["Id30118"]; }
        set { this["Id30118"] = value; }
    }

    /// <summary>Key of rutaArchivoE.</summary>
    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string Id30150
    {
        get { return (string)this["Id30150"]; }
        set { this["Id30150"] = value; }
    }

    /// <summary>Key of rutaEmpresa.</summary>
    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string Id20432
    {
        get { return (string)this["Id20432"]; }
        set { this["Id20432"] = value; }
    }

    /// <summary>Key of ClaveLicencia.</summary>
    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string Id30178
    {
        get { return (string)this["Id30178"]; }
        set { this["Id30178"] = value; }
    }

    /// <summary>Key of ProcesoCorriendo.</summary>
    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("False")]
    public bool Id30208
    {
        get { return (bool)this["Id30208"]; }
        set { this["Id30208"] = value; }
    }
}
