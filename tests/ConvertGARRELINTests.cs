/*
 * Drives the frmXML form through its controls against a SQL database and a loopback SMTP listener,
 * covering search, filtering, e-mail capture and import, preview, sending and Excel export, plus
 * two reader classes. The constructor resets the shared settings and writes three CFDI 3.3 payroll
 * receipts, one XML that is not a receipt and a logo into a new folder. It then rewrites the path
 * and e-mail tables, so each test starts from the same data. Test bodies run inside Entorno.Ui,
 * open the form with Abrir and reach its private controls by field name through Entorno.Campo.
 * Sent mail lands in the static correos list, which the listener thread fills.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ConvertGARRELIN;
using OfficeOpenXml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// frmXML of 003 on a folder with the CFDI 3.3 payroll receipts of three employees (two with a
    /// stored address) and one XML that is no receipt, against the SQL stand-in and an SMTP
    /// listener on 127.0.0.1.
    /// </summary>
    public class ConvertGARRELINTests
    {
        /// <summary>
        /// Holds the DATA section of each message the listener receives. The listener thread
        /// appends to it under a lock on the list itself.
        /// </summary>
        static readonly List<string> correos = new List<string>();
        /// <summary>
        /// A static initializer, so the listener starts once and every test and instance shares one
        /// port.
        /// </summary>
        static readonly int puertoSmtp = IniciarSmtp();
        /// <summary>
        /// xUnit builds a new instance for each test, so this field and the constructor run before
        /// every test.
        /// </summary>
        readonly string carpeta = Entorno.CarpetaNueva("xml003");
        /// <summary>
        /// The form under test. Abrir disposes the previous one before replacing it.
        /// </summary>
        frmXML frm;

        public ConvertGARRELINTests()
        {
            // Settings.Default is one shared object, so every value is set again here. The LeerXMl
            // test changes tipoXMLS, and the reset undoes that for the next test.
            var ajustes = ConvertGARRELIN.Properties.Settings.Default;
            ajustes.Server = Entorno.ServidorSql;
            ajustes.Catalog = "XmlXpress";
            ajustes.User = "sa";
            ajustes.Password = "sa";
            ajustes.tipoXMLS = "NOMINA12_Ver3";
            Recibo("ana.xml", "ANA LOPEZ RUIZ", "LORA800101AB1", "Contadora", "2024-03-15T10:00:00");
            Recibo("beto.xml", "ALBERTO DIAZ", "DIAA900202CD2", "Almacenista", "2024-03-31T18:30:00");
            Recibo("carla.xml", "CARLA SOTO", "SOCA850303EF3", "Gerente", "2024-04-02T09:00:00");
            // A well-formed XML that is not a Comprobante. The searches list only three rows, so
            // the form must leave this file out.
            File.WriteAllText(Path.Combine(carpeta, "otro.xml"), "<Configuracion><Valor>1</Valor></Configuracion>");
            string logo = Path.Combine(carpeta, "logo.png");
            // A blank 40x20 PNG whose path goes into rutaLogo. The preview test only checks that
            // an image was loaded from it.
            using (var imagen = new Bitmap(40, 20))
                imagen.Save(logo, ImageFormat.Png);
            using (SqlConnection cn = Entorno.Conexion("XmlXpress"))
            {
                // Empties both tables, then inserts one settings row that points the form at this
                // test's folder, the listener port and the logo. It also stores addresses for two
                // of the three RFCs, so the third receipt shows "Sin Correo".
                var cmd = new SqlCommand("DELETE FROM XPC_XPress_RutaXML; DELETE FROM XPC_XPress_Correo; " +
                    "INSERT INTO XPC_XPress_RutaXML (NUMUSUARIO, rutaXML, usuario, servidor, puerto, correo, password, rutaLogo) VALUES (1, @ruta, 'nomina', '127.0.0.1', @puerto, 'nomina@empresa.example', 'secreto', @logo); " +
                    "INSERT INTO XPC_XPress_Correo (RFC, Correo) VALUES ('LORA800101AB1', 'ana@empresa.example'), ('DIAA900202CD2', 'beto@empresa.example')", cn);
                cmd.Parameters.AddWithValue("@ruta", carpeta);
                cmd.Parameters.AddWithValue("@puerto", puertoSmtp.ToString());
                cmd.Parameters.AddWithValue("@logo", logo);
                cmd.ExecuteNonQuery();
            }
            // Drops mail captured by earlier tests. The lock matches the listener thread, which
            // can add to the list at any time.
            lock (correos)
                correos.Clear();
            // Clears the message texts that later assertions read, so counts start at zero.
            Entorno.Mensajes.Clear();
        }

        [Fact]
        public void Buscar_ListaLosRecibosConNombreRfcPuestoFechaYCorreo()
        {
            Entorno.Ui(() =>
            {
                Abrir();
                Clic("btnBuscar");
                // Filas sorts the rows, so the expected rows are in alphabetical order. The date
                // column is compared with DateTime.ToString, so it follows the culture of the test
                // run.
                Assert.Equal(new[] {
                    "ALBERTO DIAZ|DIAA900202CD2|Almacenista|" + new DateTime(2024, 3, 31, 18, 30, 0) + "|beto@empresa.example",
                    "ANA LOPEZ RUIZ|LORA800101AB1|Contadora|" + new DateTime(2024, 3, 15, 10, 0, 0) + "|ana@empresa.example",
                    "CARLA SOTO|SOCA850303EF3|Gerente|" + new DateTime(2024, 4, 2, 9, 0, 0) + "|Sin Correo" }, Filas());
                // Three rows, not four, confirms that the non-receipt XML was skipped.
                Assert.Equal("3", Entorno.Campo<Label>(frm, "lblCantidad").Text);
                // Every receipt carries the same Antigüedad value, so index 0 works whatever order
                // the list is loaded in.
                Assert.Equal("P219W", Entorno.Campo<List<CfdiXmlReader>>(frm, "xml")[0].Antiguedad);
            });
        }

        [Fact]
        public void Buscar_PorNombreRfcOFechasCargaSoloLosQueCoinciden()
        {
            Entorno.Ui(() =>
            {
                // Abrir runs before each criterion so that no earlier filter carries over into the
                // next search.
                Abrir();
                // The lowercase "carla" matches an uppercase name, so the name search ignores
                // case.
                Entorno.Campo<TextBox>(frm, "txtNombre").Text = "carla";
                Clic("btnBuscar");
                Assert.Equal(new[] { "CARLA SOTO" }, Filas().Select(f => f.Split('|')[0]));
                Abrir();
                // A lowercase fragment of an RFC is enough to match.
                Entorno.Campo<TextBox>(frm, "txtRFC").Text = "diaa";
                Clic("btnBuscar");
                Assert.Equal(new[] { "ALBERTO DIAZ" }, Filas().Select(f => f.Split('|')[0]));
                Abrir();
                // The receipt timed 18:30 on the last day of the range is still listed, so the end
                // bound covers that whole day.
                Fechas(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
                Clic("btnBuscar");
                Assert.Equal(new[] { "ALBERTO DIAZ", "ANA LOPEZ RUIZ" }, Filas().Select(f => f.Split('|')[0]));
            });
        }

        [Fact]
        public void Buscar_OtroCriterioTrasUnaBusquedaBuscaEnTodaLaCarpeta()
        {
            Entorno.Ui(() =>
            {
                Abrir();
                Entorno.Campo<TextBox>(frm, "txtNombre").Text = "carla";
                Clic("btnBuscar");
                // The first search left one row. A different name still finds another receipt, so
                // a changed criterion searches the whole folder, not the rows already shown.
                Entorno.Campo<TextBox>(frm, "txtNombre").Text = "ana";
                Clic("btnBuscar");
                Assert.Equal(new[] { "ANA LOPEZ RUIZ" }, Filas().Select(f => f.Split('|')[0]));
                // btnLimpiar brings back all three loaded receipts.
                Clic("btnLimpiar");
                Assert.Equal("3", Entorno.Campo<Label>(frm, "lblCantidad").Text);
                Abrir();
                Fechas(new DateTime(2024, 3, 16), new DateTime(2024, 3, 31));
                Clic("btnBuscar");
                // The date range is still set, yet an RFC that matches a receipt dated outside it
                // is found.
                Entorno.Campo<TextBox>(frm, "txtRFC").Text = "soca";
                Clic("btnBuscar");
                Assert.Equal(new[] { "CARLA SOTO" }, Filas().Select(f => f.Split('|')[0]));
            });
        }

        [Fact]
        public void Buscar_FiltraLoCargado_SeleccionarTodoMarcaLoVisible_LimpiarQuitaElFiltro()
        {
            Entorno.Ui(() =>
            {
                Abrir();
                // Here the first search has no criteria and loads all three. The date range that
                // follows narrows those loaded rows.
                Clic("btnBuscar");
                Fechas(new DateTime(2024, 3, 16), new DateTime(2024, 3, 31));
                Clic("btnBuscar");
                Assert.Equal(new[] { "ALBERTO DIAZ" }, Filas().Select(f => f.Split('|')[0]));
                Entorno.Campo<TextBox>(frm, "txtNombre").Text = "ana";
                // The name filter finds a receipt that lies outside the previous date range.
                Clic("btnBuscar");
                Assert.Equal(new[] { "ANA LOPEZ RUIZ" }, Filas().Select(f => f.Split('|')[0]));
                // Select-all marks only the row that is visible. After btnLimpiar, only that row
                // is checked among the three shown again.
                Entorno.Campo<CheckBox>(frm, "cbCheckAll").Checked = true;
                Clic("btnLimpiar");
                Assert.Equal("", Entorno.Campo<TextBox>(frm, "txtNombre").Text);
                Assert.Equal("3", Entorno.Campo<Label>(frm, "lblCantidad").Text);
                Assert.Equal(new[] { "ANA LOPEZ RUIZ" }, Grid().Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Check"].Value.ToString() == "True").Select(r => r.Cells["Nombre"].Value));
            });
        }

        [Fact]
        public void AgregarCorreo_LoGuardaYLaSiguienteBusquedaLoMuestra()
        {
            Entorno.Ui(() =>
            {
                Abrir();
                Clic("btnBuscar");
                // Clears the selection so that the toolbar button acts on the chosen row only.
                Grid().ClearSelection();
                Fila("CARLA SOTO").Selected = true;
                string nombre = null;
                // The handler is registered before the click that opens frmCorreo. It fills in the
                // address and saves from inside the dialog.
                Entorno.AlMostrar<frmCorreo>(f =>
                {
                    nombre = Entorno.Campo<Label>(f, "lblNombre").Text;
                    Entorno.Campo<TextBox>(f, "txtCorreo").Text = "carla@empresa.example";
                    Entorno.Campo<Button>(f, "btnGuardar").PerformClick();
                });
                Entorno.Campo<ToolStrip>(frm, "toolStrip1").Items["tsbCorreo"].PerformClick();
                Assert.Equal("CARLA SOTO", nombre);
                // A new search reads the stored address. Index 2 is the third row in alphabetical
                // order.
                Clic("btnBuscar");
                Assert.EndsWith("|carla@empresa.example", Filas()[2]);
            });
        }

        [Fact]
        public void ImportarCorreos_GuardaLosDelExcel()
        {
            string libro = Path.Combine(carpeta, "correos.xlsx");
            // Builds a workbook with a header row and two data rows. One RFC had no address
            // before, and the other replaces the address already stored.
            using (var paquete = new ExcelPackage(new FileInfo(libro)))
            {
                ExcelWorksheet hoja = paquete.Workbook.Worksheets.Add("Correos");
                hoja.Cells["A1"].Value = "RFC";
                hoja.Cells["B1"].Value = "Correo";
                hoja.Cells["A2"].Value = "SOCA850303EF3";
                hoja.Cells["B2"].Value = "csoto@empresa.example";
                hoja.Cells["A3"].Value = "LORA800101AB1";
                hoja.Cells["B3"].Value = "alopez@empresa.example";
                paquete.Save();
            }
            Entorno.Ui(() =>
            {
                Abrir();
                Clic("btnBuscar");
                // Calls the dialog's importarArchivo method directly with the workbook path as it
                // opens.
                Entorno.AlMostrar<frmImportarCorreos>(f => Entorno.Invocar(f, "importarArchivo", libro));
                Entorno.Campo<ToolStrip>(frm, "toolStrip1").Items["tsbImportar"].PerformClick();
                Clic("btnBuscar");
                // The RFC missing from the workbook keeps its old address. The other two take the
                // imported ones, in alphabetical order of name.
                Assert.Equal(new[] { "beto@empresa.example", "alopez@empresa.example", "csoto@empresa.example" }, Filas().Select(f => f.Split('|')[4]));
            });
            // Read after Entorno.Ui returns. Two rows were imported, so the message reports 2.
            Assert.Contains("Se guardaron 2 correos.", Entorno.Mensajes);
        }

        [Fact]
        public void VistaPrevia_MuestraLosRecibosMarcados()
        {
            string vista = null;
            Image logo = null;
            Entorno.Ui(() =>
            {
                Abrir();
                Clic("btnBuscar");
                // Checks two rows directly through the Check cell. Only these should appear in the
                // preview.
                Fila("ANA LOPEZ RUIZ").Cells["Check"].Value = true;
                Fila("CARLA SOTO").Cells["Check"].Value = true;
                // Captures the preview text and logo when frmReporteXML opens, because the test
                // reads them after the UI block ends.
                Entorno.AlMostrar<frmReporteXML>(f =>
                {
                    vista = Entorno.Campo<TextBox>(f, "txtVista").Text;
                    logo = Entorno.Campo<PictureBox>(f, "pbLogo").Image;
                });
                Clic("btnGenerar");
            });
            Assert.Contains("Empleado: ANA LOPEZ RUIZ  RFC: LORA800101AB1", vista);
            Assert.Contains("Empleado: CARLA SOTO  RFC: SOCA850303EF3", vista);
            Assert.DoesNotContain("ALBERTO", vista);
            Assert.Contains("Periodo: 2024-03-01 al 2024-03-15", vista);
            // Uses \s+ so that column padding doesn't matter. The net pay is the 12000.00 gross
            // less the 1500.00 ISR, which gives 10500.00.
            Assert.Matches(@"001\s+Sueldo\s+12000\.00\s+0\.00", vista);
            Assert.Matches(@"002\s+ISR\s+1500\.00", vista);
            Assert.Matches(@"Neto a pagar\s+10500\.00", vista);
            Assert.NotNull(logo);
        }

        [Fact]
        public void Enviar_MandaCadaReciboConCorreoConSuXmlAdjunto_SaltaElCorreoEnBlanco()
        {
            // Adds a fourth receipt whose stored address is an empty string. Four receipts are
            // marked, but only the two with real addresses are sent. The blank one and the one
            // with no address are skipped.
            Recibo("abel.xml", "ABEL CRUZ", "CUAA700404GH4", "Chofer", "2024-03-15T10:00:00");
            using (SqlConnection cn = Entorno.Conexion("XmlXpress"))
                new SqlCommand("INSERT INTO XPC_XPress_Correo (RFC, Correo) VALUES ('CUAA700404GH4', '')", cn).ExecuteNonQuery();
            Entorno.Ui(() =>
            {
                Abrir();
                Clic("btnBuscar");
                Entorno.Campo<CheckBox>(frm, "cbCheckAll").Checked = true;
                Clic("btnEnviar");
            });
            Assert.Equal("Se enviaron 2 correos.", Assert.Single(Entorno.Mensajes));
            // Takes each message's recipient from the text after "To: " up to the carriage return,
            // and sorts the results for a stable comparison.
            Assert.Equal(new[] { "ana@empresa.example", "beto@empresa.example" }, correos.Select(c => c.Split(new[] { "To: " }, StringSplitOptions.None)[1].Split('\r')[0]).OrderBy(c => c));
            string beto = correos.Single(c => c.Contains("To: beto@"));
            // The attachment body runs from the blank line after its filename header up to the
            // first '-'. Base64 has no '-', so the split stops at the MIME boundary, and
            // FromBase64String ignores the line breaks inside.
            string adjunto = beto.Split(new[] { "filename=beto.xml\r\n\r\n" }, StringSplitOptions.None)[1].Split('-')[0];
            Assert.Equal(File.ReadAllBytes(Path.Combine(carpeta, "beto.xml")), Convert.FromBase64String(adjunto));
        }

        [Fact]
        public void ExportarExcel_EscribeLasFilasListadas()
        {
            string reporte = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report");
            Entorno.Ui(() =>
            {
                Abrir();
                // "o" matches the two RFCs that contain an O in any case, but not the third. So
                // only two rows are exported.
                Entorno.Campo<TextBox>(frm, "txtRFC").Text = "o";
                Clic("btnBuscar");
                Clic("btnExcel");
            });
            // Takes the newest file ending in ReporteXML.xlsx in the Report folder under the base
            // directory.
            string libro = new DirectoryInfo(reporte).GetFiles("*ReporteXML.xlsx").OrderBy(f => f.LastWriteTime).Last().FullName;
            using (var paquete = new ExcelPackage(new FileInfo(libro)))
            {
                ExcelWorksheet hoja = paquete.Workbook.Worksheets[1];
                // The header text matches the grid's column names exactly, including
                // "Descripicion".
                Assert.Equal("Nombre|RFC|Descripicion|Fecha|Correo", string.Join("|", Enumerable.Range(1, 5).Select(c => hoja.Cells[1, c].Text)));
                Assert.Equal(new[] { "ANA LOPEZ RUIZ|LORA800101AB1|Contadora|" + new DateTime(2024, 3, 15, 10, 0, 0) + "|ana@empresa.example", "CARLA SOTO|SOCA850303EF3|Gerente|" + new DateTime(2024, 4, 2, 9, 0, 0) + "|Sin Correo" },
                    new[] { 2, 3 }.Select(f => string.Join("|", Enumerable.Range(1, 5).Select(c => hoja.Cells[f, c].Text))).OrderBy(f => f));
                // Row 4 is empty, which shows that only the listed rows were written.
                Assert.Null(hoja.Cells[4, 1].Value);
            }
            File.Delete(libro);
        }

        [Fact]
        public void LeerXMl_UnArchivoQueNoCargaNoTomaLosDatosDelAnterior()
        {
            string viejo = Path.Combine(carpeta, "viejo.xml"), roto = Path.Combine(carpeta, "roto.xml");
            // A CFDI 3.2 receipt with lowercase attribute names and a nomina 1.1 complement, read
            // with tipoXMLS set to NOMINA.
            File.WriteAllText(viejo,
                "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" xmlns:nomina=\"http://www.sat.gob.mx/nomina\" version=\"3.2\" fecha=\"2016-05-15T10:00:00\" total=\"5000.00\">\n" +
                " <cfdi:Emisor rfc=\"EPR010101AB1\" nombre=\"EMPRESA DE PRUEBA\"/>\n" +
                " <cfdi:Receptor rfc=\"LORA800101AB1\" nombre=\"ANA LOPEZ RUIZ\"/>\n" +
                " <cfdi:Conceptos><cfdi:Concepto cantidad=\"1\" descripcion=\"Pago de nómina\" importe=\"5000.00\"/></cfdi:Conceptos>\n" +
                " <cfdi:Impuestos totalImpuestosRetenidos=\"500.00\"><cfdi:Retenciones><cfdi:Retencion impuesto=\"ISR\" importe=\"500.00\"/></cfdi:Retenciones></cfdi:Impuestos>\n" +
                " <cfdi:Complemento><nomina:Nomina Version=\"1.1\" NumEmpleado=\"7\" Puesto=\"Contadora\" NumDiasPagados=\"15\"/></cfdi:Complemento>\n" +
                "</cfdi:Comprobante>\n");
            // A truncated document that cannot be parsed. Its Receptor carries a different RFC.
            File.WriteAllText(roto, "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" version=\"3.2\">\n <cfdi:Receptor rfc=\"DIAA900202CD2\"");
            var ajustes = ConvertGARRELIN.Properties.Settings.Default;
            ajustes.tipoXMLS = "NOMINA";
            var lector = new CfdiXmlReader();
            lector.LeerXMl(viejo);
            Assert.Equal("ANA LOPEZ RUIZ|5000.00|Contadora", lector.nNombre + "|" + lector.total + "|" + lector.Puesto);
            lector.LeerXMl(roto);
            // After the failed read, the reader still reports the earlier file's name and RFC, not
            // the RFC from the broken file.
            Assert.Equal("viejo.xml|LORA800101AB1", lector.fileNameShort + "|" + lector.nRFC);
        }

        [Fact]
        public void ValidadorXML_LeeUnPagoSinMetodoNiFormaDePago()
        {
            string pago = Path.Combine(carpeta, "pago.xml");
            // A payment receipt (type P) with no MetodoPago or FormaPago attribute.
            File.WriteAllText(pago,
                "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" Version=\"3.3\" Fecha=\"2024-04-10T12:00:00\" Sello=\"c2VsbG8=\" NoCertificado=\"00001000000400000001\" Certificado=\"Y2VydA==\" " +
                "SubTotal=\"0\" Moneda=\"XXX\" Total=\"0\" TipoDeComprobante=\"P\" LugarExpedicion=\"06600\">\n" +
                " <cfdi:Emisor Rfc=\"EPR010101AB1\" Nombre=\"EMPRESA DE PRUEBA\" RegimenFiscal=\"601\"/>\n" +
                " <cfdi:Receptor Rfc=\"LORA800101AB1\" UsoCFDI=\"P01\"/>\n" +
                "</cfdi:Comprobante>\n");
            var validador = new ValidadorXML();
            validador.validar(pago, 1, "", "");
            // Both missing fields join as empty segments. string.Join writes a null the same as an
            // empty string.
            Assert.Equal("P|0|0|XXX|||2024-04-10T12:00:00|06600|3.3", string.Join("|", validador.tipoDeComprobante, validador.total, validador.subTotal, validador.moneda,
                validador.metodoDePago, validador.formaDePago, validador.fecha, validador.LugarExpedicion, validador.version));
        }

        void Abrir()
        {
            // Disposes the previous form first, so each call starts with fresh controls. Show
            // returns at once, so the test keeps control.
            frm?.Dispose();
            frm = new frmXML();
            frm.Show();
        }

        void Clic(string boton) => Entorno.Campo<Button>(frm, boton).PerformClick();

        DataGridView Grid() => Entorno.Campo<DataGridView>(frm, "dgvDocumentoXML");

        /// <summary>
        /// First throws if no row has that name, which fails the test.
        /// </summary>
        DataGridViewRow Fila(string nombre) => Grid().Rows.Cast<DataGridViewRow>().First(r => r.Cells["Nombre"].Value.ToString() == nombre);

        /// <summary>
        /// Sorting the rows makes the assertions independent of the grid's row order.
        /// </summary>
        List<string> Filas() => Grid().Rows.Cast<DataGridViewRow>()
            .Select(r => string.Join("|", new[] { "Nombre", "RFC", "Descripicion", "Fecha", "Correo" }.Select(c => r.Cells[c].Value))).OrderBy(f => f).ToList();

        void Fechas(DateTime inicio, DateTime fin)
        {
            Entorno.Campo<DateTimePicker>(frm, "dtpFechaInicio").Value = inicio;
            Entorno.Campo<DateTimePicker>(frm, "dtpFechaFinal").Value = fin;
            // Checking the start picker's box is what switches the date filter on. The end
            // picker's Checked state is left as it is.
            Entorno.Campo<DateTimePicker>(frm, "dtpFechaInicio").Checked = true;
        }

        void Recibo(string archivo, string nombre, string rfc, string puesto, string fecha)
        {
            // Every receipt shares the same amounts, period and Antigüedad. Only name, RFC, job
            // title and issue date vary, and each file gets a new UUID with the stamping date
            // equal to the issue date.
            File.WriteAllText(Path.Combine(carpeta, archivo),
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" xmlns:nomina12=\"http://www.sat.gob.mx/nomina12\" xmlns:tfd=\"http://www.sat.gob.mx/TimbreFiscalDigital\" " +
                "Version=\"3.3\" Fecha=\"" + fecha + "\" SubTotal=\"12000.00\" Descuento=\"1500.00\" Moneda=\"MXN\" Total=\"10500.00\" TipoDeComprobante=\"N\" MetodoPago=\"PUE\" LugarExpedicion=\"06600\">\n" +
                " <cfdi:Emisor Rfc=\"EPR010101AB1\" Nombre=\"EMPRESA DE PRUEBA\" RegimenFiscal=\"601\"/>\n" +
                " <cfdi:Receptor Rfc=\"" + rfc + "\" Nombre=\"" + nombre + "\" UsoCFDI=\"P01\"/>\n" +
                " <cfdi:Conceptos><cfdi:Concepto ClaveProdServ=\"84111505\" Cantidad=\"1\" ClaveUnidad=\"ACT\" Descripcion=\"Pago de nómina\" ValorUnitario=\"12000.00\" Importe=\"12000.00\" Descuento=\"1500.00\"/></cfdi:Conceptos>\n" +
                " <cfdi:Complemento>\n" +
                "  <nomina12:Nomina Version=\"1.2\" TipoNomina=\"O\" FechaPago=\"2024-03-15\" FechaInicialPago=\"2024-03-01\" FechaFinalPago=\"2024-03-15\" NumDiasPagados=\"15\" TotalPercepciones=\"12000.00\" TotalDeducciones=\"1500.00\">\n" +
                "   <nomina12:Emisor RegistroPatronal=\"A1234567890\"/>\n" +
                "   <nomina12:Receptor Curp=\"XEXX010101HNEXXXA4\" FechaInicioRelLaboral=\"2020-01-01\" Antigüedad=\"P219W\" TipoContrato=\"01\" TipoRegimen=\"02\" NumEmpleado=\"7\" Puesto=\"" + puesto + "\" PeriodicidadPago=\"04\" ClaveEntFed=\"CMX\"/>\n" +
                "   <nomina12:Percepciones TotalSueldos=\"12000.00\" TotalGravado=\"12000.00\" TotalExento=\"0.00\"><nomina12:Percepcion TipoPercepcion=\"001\" Clave=\"001\" Concepto=\"Sueldo\" ImporteGravado=\"12000.00\" ImporteExento=\"0.00\"/></nomina12:Percepciones>\n" +
                "   <nomina12:Deducciones TotalImpuestosRetenidos=\"1500.00\"><nomina12:Deduccion TipoDeduccion=\"002\" Clave=\"002\" Concepto=\"ISR\" Importe=\"1500.00\"/></nomina12:Deducciones>\n" +
                "  </nomina12:Nomina>\n" +
                "  <tfd:TimbreFiscalDigital Version=\"1.1\" UUID=\"" + Guid.NewGuid().ToString().ToUpper() + "\" FechaTimbrado=\"" + fecha + "\"/>\n" +
                " </cfdi:Complemento>\n" +
                "</cfdi:Comprobante>\n");
        }

        /// <summary>An SMTP listener that accepts every command and keeps each message's DATA.</summary>
        static int IniciarSmtp()
        {
            // Port 0 lets the operating system choose a free port, which is read back at the end.
            var escucha = new TcpListener(IPAddress.Loopback, 0);
            escucha.Start();
            // A background thread, so it doesn't keep the test process alive. It serves one
            // connection at a time, forever.
            new Thread(() =>
            {
                while (true)
                {
                    using (TcpClient cliente = escucha.AcceptTcpClient())
                    using (var lector = new StreamReader(cliente.GetStream(), Encoding.ASCII))
                    using (var escritor = new StreamWriter(cliente.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        // The 220 greeting must come first, because the client waits for it before
                        // sending commands.
                        escritor.WriteLine("220 localhost");
                        string linea;
                        while ((linea = lector.ReadLine()) != null)
                        {
                            // Collects lines until a lone "." and rejoins each line with CRLF. It
                            // then answers 250 so the client goes on.
                            if (linea.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                            {
                                escritor.WriteLine("354 fin con .");
                                var datos = new StringBuilder();
                                while ((linea = lector.ReadLine()) != null && linea != ".")
                                    datos.Append(linea).Append("\r\n");
                                lock (correos)
                                    correos.Add(datos.ToString());
                                escritor.WriteLine("250 OK");
                            }
                            else if (linea.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                            {
                                escritor.WriteLine("221 adios");
                                break;
                            }
                            else
                                escritor.WriteLine("250 OK");
                        }
                    }
                }
            }) { IsBackground = true }.Start();
            // The listener is already started, so the port is bound when it is returned.
            return ((IPEndPoint)escucha.LocalEndpoint).Port;
        }
    }
}
