namespace CancelarRecibosNominaMetro.Properties;

using RuntimeProtection;
using StringProtection;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal class Resources
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal Resources()
    {
        RuntimeInitializer.Initialize();
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            ResourceManager resourceManager;
            if (resourceMan == null)
            {
                resourceManager = new ResourceManager("CancelarRecibosNominaMetro.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = resourceManager;
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    internal static Bitmap accept
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28708), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap acceso
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28724), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap aceptar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28740), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Aceptar20
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28758), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap acercadeLogo
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28780), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap ActualizateYA
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28808), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap TALTETEC
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28838), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap taltetec_logo_sin_fondo
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28850), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap addnew
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28892), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap advertencia
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28908), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Bitacora
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(11960), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap bitacoraCancelado
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28934), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Borrar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28972), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap borrarA
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(28988), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Buscar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(17838), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap C_R_N_
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(24144), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap campoVacio
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29006), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Cancel20
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29030), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Cancelar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(12676), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap cancelarDoc
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29050), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap cancelarLogo
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29076), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap cancelarXML
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29104), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap cancelblanco
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29130), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap cerrar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29158), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap cerrarS
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29174), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap certificado
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29192), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap config
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29218), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap configAcceso
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29234), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap configlogo
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29262), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap configuracionblanco
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29286), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap delete
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29328), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap detener
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29344), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap edit
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29362), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Editar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(26722), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap empresa29
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29374), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap empresasazul
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29396), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Guardar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29424), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap imagen4
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29442), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Importar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29460), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap info
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29480), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap IniciarSesion
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29492), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap licenciaCaducada
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29522), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap licenciaVigente
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29558), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Limpiar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(16472), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap limpiarVentana
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29592), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap logoTALTETEC
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29624), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap logoTALTETEC1
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29644), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap logoazulblanco
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29666), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap logoCancelarXML
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29698), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap maximizar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29732), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap minimizar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29754), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Nuevo
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(26708), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap pass29
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29776), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap password
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29792), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap paste
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29812), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap pause
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29826), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap play
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29840), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap probarConexion
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29852), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap procesos
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29884), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap recibo
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29904), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap restaurar
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29920), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap salioMal
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29942), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap search
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29962), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap SeleccionarTodo
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(29978), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap sinLicencia
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(30012), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap stop
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(30038), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap subirXML
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(30050), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Usuario
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(9428), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap Usuario29
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(30070), resourceCulture);
            return (Bitmap)@object;
        }
    }

    internal static Bitmap usuarioazul
    {
        get
        {
            object @object = ResourceManager.GetObject(StringDecryptor.Decrypt(30092), resourceCulture);
            return (Bitmap)@object;
        }
    }
}
