// Stand-in for Microsoft Excel's COM interop assembly (Microsoft.Office.Interop.Excel). Excel is a
// host program that cannot run here: creating the Application fails as it does on a machine
// without Office, so callers take their error path. Only the members 001 uses are declared.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }

    public class Application
    {
        public Application()
        {
            throw new COMException("Microsoft Excel no está instalado en este equipo.");
        }

        public Workbooks Workbooks { get; private set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string ruta)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public void SaveAs(string ruta, XlFileFormat formato)
        {
        }

        public void Close()
        {
        }
    }
}
