namespace CancelarRecibosNominaMetro.Properties;

using RuntimeProtection;
using StringProtection;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
{
    private static Settings defaultInstance;

    public static Settings Default
    {
        get
        {
            return defaultInstance;
        }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string filtrarReciboN
    {
        get
        {
            return (string)this[StringDecryptor.Decrypt(30118)];
        }
        set
        {
            base[StringDecryptor.Decrypt(30118)] = value;
        }
    }

    [UserScopedSetting]
    [DefaultSettingValue("")]
    [DebuggerNonUserCode]
    public string rutaArchivoE
    {
        get
        {
            return (string)this[StringDecryptor.Decrypt(30150)];
        }
        set
        {
            base[StringDecryptor.Decrypt(30150)] = value;
        }
    }

    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    [UserScopedSetting]
    public string rutaEmpresa
    {
        get
        {
            return (string)this[StringDecryptor.Decrypt(20432)];
        }
        set
        {
            base[StringDecryptor.Decrypt(20432)] = value;
        }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string ClaveLicencia
    {
        get
        {
            return (string)this[StringDecryptor.Decrypt(30178)];
        }
        set
        {
            base[StringDecryptor.Decrypt(30178)] = value;
        }
    }

    [DefaultSettingValue("False")]
    [UserScopedSetting]
    [DebuggerNonUserCode]
    public bool ProcesoCorriendo
    {
        get
        {
            return (bool)this[StringDecryptor.Decrypt(30208)];
        }
        set
        {
            base[StringDecryptor.Decrypt(30208)] = value;
        }
    }

    static Settings()
    {
        RuntimeInitializer.Initialize();
        defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
    }

    public Settings()
    {
        RuntimeInitializer.Initialize();
    }
}
