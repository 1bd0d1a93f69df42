// Stand-in for Microsoft Outlook's COM interop assembly (Microsoft.Office.Interop.Outlook).
// Outlook is a host program that cannot run here: creating the Application fails as it does on
// a machine without Office, so callers take their error path. Only the members 001 uses are declared.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderInbox = 6 }
    public enum OlItemType { olMailItem = 0 }
    public enum OlAttachmentType { olByValue = 1 }
    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public class Application
    {
        public Application()
        {
            throw new COMException("Microsoft Outlook no está instalado en este equipo.");
        }

        public NameSpace GetNamespace(string tipo)
        {
            return new NameSpace();
        }

        public object CreateItem(OlItemType tipo)
        {
            return new MailItem();
        }
    }

    public class NameSpace
    {
        public MAPIFolder GetDefaultFolder(OlDefaultFolders carpeta)
        {
            return new MAPIFolder();
        }
    }

    public class MAPIFolder
    {
    }

    public class Attachments
    {
        public void Add(string archivo, OlAttachmentType tipo)
        {
        }
    }

    public class MailItem
    {
        public string Subject { get; set; }
        public string HTMLBody { get; set; }
        public string To { get; set; }
        public OlImportance Importance { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        public void Send()
        {
        }
    }
}
