/*
 * Loads a comprobante XML file and copies the attributes of its root into the public string fields
 * of a ValidadorXML instance, where callers read them afterwards. The constructor sets most fields
 * to empty strings. validar opens the file with a forward-only reader and finds the first element
 * named cfdi:Comprobante. It turns that element into an XElement and looks up its attributes by
 * local name. Fields are overwritten in place, so if the same instance reads a second file and
 * that read stops early, the fields keep the first file's values.
 */
using ConvertGARRELIN;
using MetroFramework;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ConvertGARRELIN
{
    /// <summary>
    /// Acts as a mutable record: validar fills the fields, and nothing in the class resets them
    /// between calls.
    /// </summary>
    class ValidadorXML
    {
        //Crear Objeto Documento xml
        System.Xml.XmlDocument xDoc;

        //Constructor
        public ValidadorXML()
        {
            // Only the fields assigned here start as empty strings; fileName, fileNameShort,
            // correo and the three arrays are never assigned in the constructor and start as null.
            xDoc = new System.Xml.XmlDocument();
            this.nNombre = "";
            this.nRFC = "";
            this.nImporte = "";
            this.nValorUnitario = "";
            this.nDescripcion = "";
            this.nUnidad = "";
            this.nCantidad = "";
            this.tipoDeComprobante = "";
            this.metodoDePago = "";
            this.total = "";
            this.moneda = "";
            this.descuento = "";
            this.subTotal = "";
            this.certificado = "";
            this.noCertificado = "";
            this.formaDePago = "";
            this.sello = "";
            this.fecha = "";
            this.LugarExpedicion = "";
            this.version = "";
            this.emisorNombre = "";
            this.emisorRfc = "";
            this.emisorRegimenFiscal = "";
            this.selloSat = "";
            this.noCertificadoSAT = "";
            this.selloCFD = "";
            this.FechaTimbrado = "";
            this.UUID = "";
            this.timbreVersion = "";
            this.TotalOtrosPagos = "";
            this.TotalDeducciones = "";
            this.TotalPercepciones = "";
            this.NumDiasPagados = "";
            this.FechaFinalPago = "";
            this.FechaInicialPago = "";
            this.FechaPago = "";
            this.TipoNomina = "";
            this.nominaVersion = "";
            this.nominaEmisorRegPat = "";
            this.ClaveEntFed = "";
            this.SalarioDiarioIntegrado = "";
            this.SalarioBaseCotApor = "";
            this.PeriodicidadPago = "";
            this.RiesgoPuesto = "";
            this.Puesto = "";
            this.Departamento = "";
            this.NumEmpleado = "";
            this.TipoRegimen = "";
            this.TipoJornada = "";
            this.Sindicalizado = "";
            this.TipoContrato = "";
            this.Antiguedad = "";
            this.FechaInicioRelLaboral = "";
            this.NumSeguridadSocial = "";
            this.Curp = "";
            this.TotalExento = "";
            this.TotalGravado = "";
            this.TotalSueldos = "";
            this.TotalOtrasDeducciones = "";
            this.TotalImpuestosRetenidos = "";
            this.tablaDatos = new DataTable();
        }

        //propiedades
        public string fileName;
        public string fileNameShort;
        public string correo;
        public string nNombre;
        public string nRFC;
        public string nImporte;
        public string nValorUnitario;
        public string nDescripcion;
        public string nUnidad;
        public string nCantidad;
        public string tipoDeComprobante;
        public string metodoDePago;
        public string total;
        public string moneda;
        public string descuento;
        public string subTotal;
        public string certificado;
        public string noCertificado;
        public string formaDePago;
        public string sello;
        public string fecha;
        public string LugarExpedicion;
        public string version;
        public string emisorNombre;
        public string emisorRfc;
        public string emisorRegimenFiscal;
        public string selloSat;
        public string noCertificadoSAT;
        public string selloCFD;
        public string FechaTimbrado;
        public string UUID;
        public string timbreVersion;
        public string TotalOtrosPagos;
        public string TotalDeducciones;
        public string TotalPercepciones;
        public string NumDiasPagados;
        public string FechaFinalPago;
        public string FechaInicialPago;
        public string FechaPago;
        public string TipoNomina;
        public string nominaVersion;
        public string nominaEmisorRegPat;
        public string ClaveEntFed;
        public string SalarioDiarioIntegrado;
        public string SalarioBaseCotApor;
        public string PeriodicidadPago;
        public string RiesgoPuesto;
        public string Puesto;
        public string Departamento;
        public string NumEmpleado;
        public string TipoRegimen;
        public string TipoJornada;
        public string Sindicalizado;
        public string TipoContrato;
        public string Antiguedad;
        public string FechaInicioRelLaboral;
        public string NumSeguridadSocial;
        public string Curp;
        public string TotalExento;
        public string TotalGravado;
        public string TotalSueldos;
        public string TotalOtrasDeducciones;
        public string TotalImpuestosRetenidos;
        /// <summary>
        /// These two-dimensional arrays stay null after construction, and the code here neither
        /// allocates nor fills them.
        /// </summary>
        public string[,] arrPercepcion;
        public string[,] arrDeduccion;
        public string[,] arrOtroPagos;
        /// <summary>
        /// Created in the constructor as an empty table with no columns.
        /// </summary>
        DataTable tablaDatos;



        /// <summary>
        /// Its only effect is the fields it assigns; it returns no result. Exceptions from opening
        /// or parsing the file, or from a missing required attribute, reach the caller unhandled.
        /// </summary>
        public void validar(string ruta, int tipo, string valor, string valor2)
        {
            System.Text.StringBuilder stbErrores = new System.Text.StringBuilder();
            // The using block disposes the reader, closing the file, on every exit, including the
            // early return and any thrown exception. XmlReader.Create throws if the path cannot be
            // opened.
            using (XmlReader reader = XmlReader.Create(ruta))
            {
                // ReadToFollowing matches the qualified name literally, so a root written with a
                // prefix other than "cfdi" is not found; then nothing is read and every field keeps
                // its value.
                if (!reader.ReadToFollowing("cfdi:Comprobante"))
                    return;
                // ReadFrom consumes the whole element, children included, so this single root
                // element is all that is taken from the file.
                XElement nodoComprobante = XNode.ReadFrom(reader) as XElement;
                IEnumerable<XAttribute> atributos = nodoComprobante.Attributes();
                // Matching on LocalName ignores the namespace, so any prefix on the attribute is
                // accepted, but the comparison is case-sensitive: a root carrying a lowercase
                // "version" fails this test and no field is assigned.
                XAttribute atributoVersion = atributos.FirstOrDefault(x => x.Name.LocalName == "Version");
                if (atributoVersion != null)
                {
                    //Attribtuos del xml
                    IEnumerable<XNode> nodos = nodoComprobante.Nodes();
                    // FirstOrDefault yields null when the attribute is missing, so a root without
                    // TipoDeComprobante throws here before any field has changed.
                    this.tipoDeComprobante = atributos.FirstOrDefault(x => x.Name.LocalName == "TipoDeComprobante").Value;
                    this.metodoDePago = atributos.FirstOrDefault(x => x.Name.LocalName == "MetodoPago")?.Value ?? "";
                    // Values are copied as raw text: Total="1500.00" is stored as the string
                    // "1500.00", with no numeric parsing, rounding or culture conversion.
                    this.total = atributos.FirstOrDefault(x => x.Name.LocalName == "Total").Value;
                    this.moneda = atributos.FirstOrDefault(x => x.Name.LocalName == "Moneda").Value;
                    // Descuento, MetodoPago and FormaPago are optional and read with a null check,
                    // so a file without them yields an empty string. Every other attribute read here
                    // is required and throws NullReferenceException when absent, leaving the fields
                    // set before it already overwritten.
                    this.descuento = atributos.FirstOrDefault(x => x.Name.LocalName == "Descuento")?.Value ?? "";
                    this.subTotal = atributos.FirstOrDefault(x => x.Name.LocalName == "SubTotal").Value;
                    this.certificado = atributos.FirstOrDefault(x => x.Name.LocalName == "Certificado").Value;
                    this.noCertificado = atributos.FirstOrDefault(x => x.Name.LocalName == "NoCertificado").Value;
                    this.formaDePago = atributos.FirstOrDefault(x => x.Name.LocalName == "FormaPago")?.Value ?? "";
                    this.sello = atributos.FirstOrDefault(x => x.Name.LocalName == "Sello").Value;
                    this.fecha = atributos.FirstOrDefault(x => x.Name.LocalName == "Fecha").Value;
                    this.LugarExpedicion = atributos.FirstOrDefault(x => x.Name.LocalName == "LugarExpedicion").Value;
                    // Version is assigned last even though its presence was checked above, so a
                    // throw on any earlier required attribute leaves version at its previous
                    // value.
                    this.version = atributos.FirstOrDefault(x => x.Name.LocalName == "Version").Value;
                }
            }
        }
    }
}
