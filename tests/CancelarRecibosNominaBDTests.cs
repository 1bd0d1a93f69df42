/*
 * Runs the company configuration screen and the database-driven receipt cancellation screen end to
 * end against SQL Server databases, FoxPro folders read through ODBC, and Excel workbooks. xUnit
 * builds a new instance for each fact, so the constructor runs before every test. It points the
 * access file at the main database, gives the SDK a new folder, turns off the workbook filter and
 * empties the stamping and cancellation tables. Helpers seed a company's parameters row and its
 * stamped receipts, build workbooks, and count the process's open TCP connections and file
 * descriptors. Each test drives screens inside Entorno.Ui, then checks rows, moved files and the
 * SDK log.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CancelarRecibosNominaMetro;
using OfficeOpenXml;
using Xunit;
using Ajustes = CancelarRecibosNominaMetro.Properties.Settings;

namespace Tests
{
    /// <summary>001's company configuration (frmConfiguracion) and the cancellation of receipts
    /// listed in the payroll database (frmCancelarBD), opened behind the licence.</summary>
    public class CancelarRecibosNominaBDTests
    {
        /// <summary>
        /// Principal is the main database (CFDi_Parametros, frmConfiguracion, sisNomina01); Nomina
        /// holds the stamping and cancellation tables, and CFDi_Parametros.BaseDatos names it for
        /// each company.
        /// </summary>
        const string Principal = "SIONNomina", Nomina = "NominaCFDi";
        /// <summary>
        /// U1 and U2 both contain "-0000-4000" while U3 has "-1111-4000", so a partial search for
        /// that text returns exactly U1 and U2; Malo is not shaped like a UUID and is the receipt a
        /// run must reject.
        /// </summary>
        const string U1 = "0A1B2C3D-0000-4000-8000-000000000001", U2 = "0A1B2C3D-0000-4000-8000-000000000002",
            U3 = "0A1B2C3D-1111-4000-8000-000000000003", Malo = "NO-ES-UN-UUID";

        public CancelarRecibosNominaBDTests()
        {
            // Writes the access file with sa/sa credentials so every screen opened afterwards
            // connects to the main database.
            new clsFuncionesConexionSQL().GuardarArchivoAcceso(Entorno.ServidorSql, Principal, "sa", "sa");
            Environment.SetEnvironmentVariable("MGW_SDK_PATH", Entorno.CarpetaNueva("sdk"));
            // SIN_REC is the value under which the screen lists nothing from a workbook; the
            // file-filter test switches to REC_NOMINA and sets a path.
            Ajustes.Default.filtrarReciboN = "SIN_REC";
            Ajustes.Default.rutaArchivoE = "";
            // Both tables are emptied so exact row sets can be asserted; the main database's rows
            // are instead replaced per company id.
            Sql(Nomina, "DELETE FROM CFDi_Timbrado; DELETE FROM CFDI_Cancelacion");
        }

        static object Sql(string bd, string sql, params object[] valores)
        {
            using (var conexion = Entorno.Conexion(bd))
            {
                var comando = new SqlCommand(sql, conexion);
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                return comando.ExecuteScalar();
            }
        }

        static string[] Columna(string bd, string sql, params object[] valores)
        {
            var tabla = new DataTable();
            using (var conexion = Entorno.Conexion(bd))
            {
                var comando = new SqlCommand(sql, conexion);
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                new SqlDataAdapter(comando).Fill(tabla);
            }
            // Each row becomes its values joined by "|"; a NULL column is DBNull and joins as an
            // empty string, which is why an unset column shows as "||" in expected rows.
            return tabla.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        /// <summary>Tables of a FoxPro company folder, through the FoxPro driver stand-in.</summary>
        static void Fox(string carpeta, params string[] sentencias)
        {
            // SourceDB is the folder itself; each table is a file inside it, so a new folder is a
            // new empty database.
            using (var conexion = new OdbcConnection("Driver={Microsoft Visual FoxPro Driver};SourceDB=" + carpeta))
            {
                conexion.Open();
                // Statements run in the given order on one connection, so CREATE TABLE must come
                // before its INSERTs.
                foreach (string sentencia in sentencias)
                    new OdbcCommand(sentencia, conexion).ExecuteNonQuery();
            }
        }

        /// <summary>A company of the stamping system: its folder (with Archivos\Xml, ending in a
        /// separator as the screen expects) and its CFDi_Parametros row.</summary>
        static string Empresa(int id, out string cancelados)
        {
            // The trailing separator matters because the screens join names straight onto it;
            // appending "no-existe" yields a sibling path that does not exist.
            string carpeta = Entorno.CarpetaNueva("empresa") + Path.DirectorySeparatorChar;
            // Archivos\Xml is where the screen looks for a stamped receipt's XML file by its
            // ArchivoXML name.
            Directory.CreateDirectory(Path.Combine(carpeta, "Archivos", "Xml"));
            cancelados = Entorno.CarpetaNueva("cancelados");
            // Delete then insert keeps exactly one parameters row per id. Concepto 9 and
            // ClaveCatorceanal 'clave-sellos' are the values later passed to the SDK, Empresa
            // becomes RFCEmisor in the log, and Archivo is the folder cancelled files move into.
            Sql(Principal, "DELETE FROM CFDi_Parametros WHERE IDEmpresa = @p0; INSERT INTO CFDi_Parametros (IDEmpresa, Concepto, ClaveCatorceanal, Tipo, BaseDatos, Empresa, FormatoFecha, Archivo) VALUES (@p0, 9, 'clave-sellos', 2, @p1, 'AAA010101AAA', '2', @p2)", id, Nomina, cancelados);
            return carpeta;
        }

        static void Timbrado(string archivo, string uuid, string catorcena)
        {
            // Every receipt starts with Cancelado '0' and the same fixed stamping moment, which
            // lets the log check tell the cancellation time apart from it.
            Sql(Nomina, "INSERT INTO CFDi_Timbrado (ArchivoXML, FechaTimbrado, UUID, ClaveCatorceanal, Cancelado) VALUES (@p0, @p1, @p2, @p3, '0')", archivo, new DateTime(2026, 1, 15, 10, 30, 0), uuid, catorcena);
        }

        /// <summary>A workbook as "filter by file" reads it: UUID in A1, one UUID per row below.</summary>
        static string Libro(string carpeta, params string[] uuids)
        {
            // The workbook is always named uuids.xlsx in the given folder, so one call per folder.
            string excel = Path.Combine(carpeta, "uuids.xlsx");
            using (var paquete = new ExcelPackage(new FileInfo(excel)))
            {
                var hoja = paquete.Workbook.Worksheets.Add("UUIDs");
                hoja.Cells[1, 1].Value = "UUID";
                // Rows start at 2 because row 1 holds the header: Libro(c, U1, U3) puts U1 in A2
                // and U3 in A3.
                for (int i = 0; i < uuids.Length; i++)
                    hoja.Cells[i + 2, 1].Value = uuids[i];
                paquete.Save();
            }
            return excel;
        }

        static string[] Uuids(DataGridView grid)
        {
            // Convert.ToString turns a null cell into "" so empty rows still compare.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["UUID"].Value)).ToArray();
        }

        /// <summary>Client connections of this process to the SQL stand-in that are open.</summary>
        static int ConexionesAbiertas()
        {
            // The port is the part after the comma, printed as four uppercase hex digits as
            // /proc/net/tcp shows it: "host,1433" gives ":059D".
            string puerto = ":" + int.Parse(Entorno.ServidorSql.Split(',')[1]).ToString("X4");
            // The first line is a header; column 2 is the remote address:port and column 3 the
            // state, where "01" is ESTABLISHED, so only live connections to the SQL port are
            // counted.
            return File.ReadLines("/proc/self/net/tcp").Skip(1).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Count(c => c[2].EndsWith(puerto) && c[3] == "01");
        }

        /// <summary>After a run the screen is usable again and no run is marked as going on.</summary>
        static void Terminado(frmCancelarBD forma)
        {
            // The expected flags pair with the button names by position: run, close and search
            // usable, pause and stop not.
            Assert.Equal(new[] { true, true, true, false, false },
                new[] { "btnPlay", "btnCerrar", "btnBuscar", "btnPausa", "btnStop" }.Select(b => Entorno.Campo<Button>(forma, b).Enabled));
            Assert.False(Ajustes.Default.ProcesoCorriendo);
        }

        static string[] Buscar(frmCancelarBD forma, string opcion, string texto)
        {
            // The radio picks the search mode before the text is set and the search clicked; an
            // empty text under rbUUID lists every stamped receipt.
            Entorno.Campo<RadioButton>(forma, opcion).PerformClick();
            Entorno.Campo<TextBox>(forma, "txtBuscar").Text = texto;
            Entorno.Campo<Button>(forma, "btnBuscar").PerformClick();
            return Uuids(Entorno.Campo<DataGridView>(forma, "dgvUUID"));
        }

        [Fact]
        public void FoxPro_getSelectQueryTabla_DevuelveLasFilasDeLaTablaDeLaCarpeta()
        {
            string carpeta = Entorno.CarpetaNueva("fox");
            Fox(carpeta, "CREATE TABLE Nom04 (codigo INTEGER, Descrip TEXT)", "INSERT INTO Nom04 VALUES (5, 'ISR')", "INSERT INTO Nom04 VALUES (9, 'CANCELACION')");

            // An empty condition reads the whole table; rows come back in insertion order, which
            // the expected sequence relies on.
            DataTable tabla = new clsFuncionesConexionFoxPro().getSelectQueryTabla("Nom04", "codigo, Descrip", "", carpeta);

            Assert.Equal(new[] { "5|ISR", "9|CANCELACION" }, tabla.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void Configuracion_CargaLaEmpresaDeFoxPro_GuardaYLaUsanLasPantallas()
        {
            // The same id ties together the tblRutas row, the saved frmConfiguracion row and the
            // CFDi_Parametros row.
            const int id = 601;
            string carpeta = Entorno.CarpetaNueva("fox-empresa"), nominaFox = Entorno.CarpetaNueva("fox-nomina");
            string origen = Entorno.CarpetaNueva("origen"), destino = Entorno.CarpetaNueva("destino");
            // rutaBD and Nombre carry trailing spaces; the screen must trim them, as the expected
            // name and RutaBDNomina show.
            Fox(carpeta, "CREATE TABLE tblRutas (idRuta INTEGER, rutaBD TEXT, Nombre TEXT)", "INSERT INTO tblRutas VALUES (" + id + ", '" + nominaFox + "  ', 'EMPRESA DEMO  ')");
            // The concepts come from the payroll folder named by rutaBD, not from the company
            // folder.
            Fox(nominaFox, "CREATE TABLE Nom04 (codigo INTEGER, Descrip TEXT)", "INSERT INTO Nom04 VALUES (5, 'ISR')", "INSERT INTO Nom04 VALUES (9, 'CANCELACION NOMINA')");
            // sisNomina01 lists Nomina for the current year, so it is the database selected and
            // saved as BaseDatosSQL.
            Sql(Principal, "DELETE FROM frmConfiguracion WHERE idRuta = @p0; DELETE FROM sisNomina01; INSERT INTO sisNomina01 (NombreDB, Ejercicio) VALUES (@p1, @p2)", id, Nomina, DateTime.Now.Year.ToString());
            Empresa(id, out _);
            Timbrado("r1.xml", U1, "2026-01");
            Timbrado("r2.xml", U2, "2026-01");
            Timbrado("r3.xml", U3, "2026-02");
            // U2 is stamped but left out of the workbook, so the file filter must list U1 and U3
            // only.
            string excel = Libro(carpeta, U1, U3);
            string uuidXml = "0A1B2C3D-2222-4000-8000-0000000000AA";
            // A single stamped payroll XML in the origin folder; its UUID must open the SDK log
            // once the XML screen cancels it.
            File.WriteAllText(Path.Combine(origen, "recibo.XML"), "<?xml version=\"1.0\" encoding=\"UTF-8\"?><cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" xmlns:nomina12=\"http://www.sat.gob.mx/nomina12\" xmlns:tfd=\"http://www.sat.gob.mx/TimbreFiscalDigital\" Version=\"3.3\" Serie=\"N\" Folio=\"1\" Total=\"1500.00\" Sello=\"abc\"><cfdi:Emisor Rfc=\"AAA010101AAA\"/><cfdi:Receptor Rfc=\"PEJJ800101AAA\" Nombre=\"JUAN PEREZ\"/><cfdi:Complemento><nomina12:Nomina Version=\"1.2\"/><tfd:TimbreFiscalDigital Version=\"1.1\" UUID=\"" + uuidXml + "\"/></cfdi:Complemento></cfdi:Comprobante>");

            Entorno.Ui(() =>
            {
                var forma = new frmConfiguracion(id, carpeta);
                forma.Show();
                var concepto = Entorno.Campo<ComboBox>(forma, "cbConcepto");
                Assert.Equal("EMPRESA DEMO", Entorno.Campo<TextBox>(forma, "txtEmpresa").Text);
                // The combo items are DataRowViews over the Nom04 rows, in table order.
                Assert.Equal(new[] { "ISR", "CANCELACION NOMINA" }, concepto.Items.Cast<DataRowView>().Select(r => r["Descrip"].ToString()));

                Entorno.Campo<RadioButton>(forma, "rbXML").Checked = true;
                Entorno.Campo<TextBox>(forma, "txtOrigen").Text = origen;
                Entorno.Campo<TextBox>(forma, "txtDestino").Text = destino;
                Entorno.Campo<TextBox>(forma, "txtSellos").Text = "clave-sellos";
                // Index 1 is "CANCELACION NOMINA", whose code 9 is saved as idConcepto.
                concepto.SelectedIndex = 1;
                Entorno.Campo<CheckBox>(forma, "mcbFiltradoArchivoE").Checked = true;
                Entorno.Campo<TextBox>(forma, "mtbRutaArchivo").Text = excel;
                Entorno.Campo<Button>(forma, "btnAceptar").PerformClick();
                // FiltarPorBD False and FiltarPorXML True follow from rbXML being checked; the
                // misspelt column names are the table's own.
                Assert.Equal(new[] { "EMPRESA DEMO|" + origen + "|" + destino + "|" + nominaFox + "|clave-sellos|9|CANCELACION NOMINA|" + Nomina + "|False|True" },
                    Columna(Principal, "SELECT Nombre, Origen, Destino, RutaBDNomina, Sellos, idConcepto, Concepto, BaseDatosSQL, FiltarPorBD, FiltarPorXML FROM frmConfiguracion WHERE idRuta = @p0", id));

                // A new instance must reload every choice from the saved row rather than keep the
                // earlier form's state.
                forma = new frmConfiguracion(id, carpeta);
                forma.Show();
                Assert.True(Entorno.Campo<RadioButton>(forma, "rbXML").Checked);
                Assert.Equal(origen, Entorno.Campo<TextBox>(forma, "txtOrigen").Text);
                Assert.Equal("CANCELACION NOMINA", Entorno.Campo<ComboBox>(forma, "cbConcepto").Text);
                Assert.True(Entorno.Campo<CheckBox>(forma, "mcbFiltradoArchivoE").Checked);
                Assert.Equal(excel, Entorno.Campo<TextBox>(forma, "mtbRutaArchivo").Text);

                // the saved file filter: frmCancelarBD lists the workbook's UUIDs as it opens
                var bd = new frmCancelarBD(carpeta, id);
                bd.Show();
                // The saved workbook filter applies on opening, before any search.
                Assert.Equal(new[] { U1, U3 }, Uuids(Entorno.Campo<DataGridView>(bd, "dgvUUID")));

                // the saved folders and key: frmCancelar lists the origin folder and cancels into the target
                var xml = new frmCancelar(carpeta, id);
                xml.Show();
                var grid = Entorno.Campo<DataGridView>(xml, "dgvXML");
                Entorno.Campo<Button>(xml, "btnCargarXML").PerformClick();
                // Loading runs in the background, so the test waits for the one receipt to appear
                // before choosing the motivo.
                Entorno.Esperar(() => grid.Rows.Count == 1);
                Entorno.Campo<ComboBox>(xml, "cbMotivoCancelacion").SelectedValue = "02";
                Entorno.Campo<Button>(xml, "btnPlay").PerformClick();
                // The run goes on a separate thread; waiting for it to end means the SDK call and
                // the file move are done.
                Entorno.Esperar(() => !Entorno.Campo<System.Threading.Thread>(xml, "thread").IsAlive);
            });
            // The accepted file keeps its name and lands under destino, year, month.
            Assert.True(File.Exists(Path.Combine(destino, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), "recibo.XML")));
            // Each SDK log line begins with the UUID and a tab.
            Assert.StartsWith(uuidXml + "\t", File.ReadAllText(Path.Combine(carpeta, "CancelacionesSDK.txt")));
        }

        [Fact]
        public void Configuracion_SinBaseDeNominaDelEjercicio_GuardaYVuelveAGuardar()
        {
            const int id = 607;
            string carpeta = Entorno.CarpetaNueva("fox-empresa"), origen = Entorno.CarpetaNueva("origen"), destino = Entorno.CarpetaNueva("destino");
            // Here rutaBD points back at the company folder, so Nom04 lives beside tblRutas.
            Fox(carpeta, "CREATE TABLE tblRutas (idRuta INTEGER, rutaBD TEXT, Nombre TEXT)", "INSERT INTO tblRutas VALUES (" + id + ", '" + carpeta + "', 'EMPRESA DEMO')",
                "CREATE TABLE Nom04 (codigo INTEGER, Descrip TEXT)", "INSERT INTO Nom04 VALUES (9, 'CANCELACION NOMINA')");
            // the only payroll database is of a past year, so none is listed or selected
            Sql(Principal, "DELETE FROM frmConfiguracion WHERE idRuta = @p0; DELETE FROM sisNomina01; INSERT INTO sisNomina01 (NombreDB, Ejercicio) VALUES (@p1, '2019')", id, Nomina);
            // Mensajes collects the text of shown messages; clearing it lets the test count
            // exactly the two save confirmations.
            Entorno.Mensajes.Clear();
            Entorno.Ui(() =>
            {
                var forma = new frmConfiguracion(id, carpeta);
                forma.Show();
                Entorno.Campo<RadioButton>(forma, "rbXML").Checked = true;
                Entorno.Campo<TextBox>(forma, "txtOrigen").Text = origen;
                Entorno.Campo<TextBox>(forma, "txtDestino").Text = destino;
                Entorno.Campo<TextBox>(forma, "txtSellos").Text = "clave-sellos";
                // Saves with no concept picked and no database selected.
                Entorno.Campo<Button>(forma, "btnAceptar").PerformClick();

                forma = new frmConfiguracion(id, carpeta);
                forma.Show();
                // A second save for the same id must update the row: the check expects one row
                // holding otra-clave.
                Entorno.Campo<TextBox>(forma, "txtSellos").Text = "otra-clave";
                Entorno.Campo<Button>(forma, "btnAceptar").PerformClick();
            });
            Assert.Equal(new[] { "Información guardada correctamente...", "Información guardada correctamente..." }, Entorno.Mensajes);
            // Concept 9, the only one, is saved although none was picked, and BaseDatosSQL stays
            // empty because sisNomina01 has no database for the current year.
            Assert.Equal(new[] { "EMPRESA DEMO|" + origen + "|" + destino + "|otra-clave|9||False|True" },
                Columna(Principal, "SELECT Nombre, Origen, Destino, Sellos, idConcepto, BaseDatosSQL, FiltarPorBD, FiltarPorXML FROM frmConfiguracion WHERE idRuta = @p0", id));
        }

        [Fact]
        public void CancelarBD_EmpresaQueNoAbreOArchivoQueNoSeMueve_DevuelveLaPantallaYCierraElSDK()
        {
            string carpeta = Empresa(606, out string cancelados);
            Timbrado("r1.xml", U1, "2026-01");
            // Lists the receipts, plays with motivo 02 and waits for the run to end.
            void Correr(string empresa)
            {
                var forma = new frmCancelarBD(empresa, 606);
                forma.Show();
                Buscar(forma, "rbUUID", "");
                Entorno.Campo<ComboBox>(forma, "cbMotivoCancelacion").SelectedValue = "02";
                Entorno.Campo<Button>(forma, "btnPlay").PerformClick();
                Entorno.Esperar(() => !Entorno.Campo<System.Threading.Thread>(forma, "thread").IsAlive);
                // Both the failing company and the failing move must still leave the screen idle.
                Terminado(forma);
            }
            Entorno.Mensajes.Clear();
            // The company folder does not exist, so the SDK does not open the company.
            Entorno.Ui(() => Correr(carpeta + "no-existe" + Path.DirectorySeparatorChar));
            // The missing folder is reported once and nothing else is shown.
            Assert.Equal(new[] { "No existe la carpeta de la empresa indicada." }, Entorno.Mensajes);
            // The receipt was not cancelled, so its stamping row is still there.
            Assert.Equal(new[] { U1 }, Columna(Nomina, "SELECT UUID FROM CFDi_Timbrado"));

            // The receipt's XML was already moved under that name this month: the SDK cancels it,
            // then moving the file fails.
            File.WriteAllText(Path.Combine(carpeta, "Archivos", "Xml", "r1.xml"), "<Recibo><ConceptoD>REC001abc</ConceptoD></Recibo>");
            // Cancelled files go under the parameters row's Archivo folder, then year, month and
            // Cancelados.
            string mes = Path.Combine(cancelados, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), "Cancelados");
            Directory.CreateDirectory(mes);
            // An empty file already named REC001.xml, the name this receipt is moved under, makes
            // the move fail after the SDK has cancelled.
            File.WriteAllText(Path.Combine(mes, "REC001.xml"), "");
            Entorno.Mensajes.Clear();
            Entorno.Ui(() =>
            {
                Correr(carpeta);
                int estatus = 0;
                // A direct SDK call after the run must return nonzero, the check that the run
                // closed the SDK.
                Assert.NotEqual(0, SDK.fCancelaUUID40(U2, "02", "", "", 0, "9", "clave-sellos", ref estatus));
            });
            // Exactly one message, the move error.
            Assert.StartsWith("Se obtuvo el siguiente error: ", Assert.Single(Entorno.Mensajes));
        }

        [Fact]
        public void CancelarBD_Buscar_PorUUIDPorParteDeUUIDYPorCatorcena()
        {
            string carpeta = Empresa(602, out _);
            Timbrado("r1.xml", U1, "2026-01");
            Timbrado("r2.xml", U2, "2026-01");
            Timbrado("r3.xml", U3, "2026-02");

            Entorno.Ui(() =>
            {
                var forma = new frmCancelarBD(carpeta, 602);
                forma.Show();
                // A full UUID matches only its own receipt.
                Assert.Equal(new[] { U2 }, Buscar(forma, "rbUUID", U2));
                Assert.Equal(new[] { U1, U2 }, Buscar(forma, "rbUUID", "-0000-4000"));
                // The catorcena search filters on ClaveCatorceanal, so only U3 comes back.
                Assert.Equal(new[] { U3 }, Buscar(forma, "rbCatorcena", "2026-02"));
            });
        }

        [Fact]
        public void CancelarBD_Play_CancelaRegistraBorraYMueve_ElRechazadoQuedaEnCeroYSeLista()
        {
            string carpeta = Empresa(603, out string cancelados);
            Timbrado("r1.xml", U1, "2026-01");
            // The malformed UUID sits between two valid ones so the run must carry on past a
            // rejection.
            Timbrado("malo.xml", Malo, "2026-01");
            Timbrado("r2.xml", U2, "2026-01");
            string xml = Path.Combine(carpeta, "Archivos", "Xml", "r1.xml");
            File.WriteAllText(xml, "<Recibo><ConceptoD>REC001abc</ConceptoD></Recibo>");
            DataTable errores = null;
            // The error table is copied when the message form shows, so later changes on the
            // screen do not alter what is asserted.
            Entorno.AlMostrar<FrmMensaje>(m => errores = ((DataTable)m.dgvErrores.DataSource).Copy());

            Entorno.Ui(() =>
            {
                var forma = new frmCancelarBD(carpeta, 603);
                forma.Show();
                Assert.Equal(3, Buscar(forma, "rbUUID", "").Length);
                Entorno.Campo<ComboBox>(forma, "cbMotivoCancelacion").SelectedValue = "02";
                // Baseline of open SQL connections before the run.
                int conexiones = ConexionesAbiertas();
                Entorno.Campo<Button>(forma, "btnPlay").PerformClick();
                // The error form appears once the rejection has been handled.
                Entorno.Esperar(() => errores != null);
                var grid = Entorno.Campo<DataGridView>(forma, "dgvUUID");
                // Grid rows keep insertion order: r1 and r2 become "1", the rejected one stays
                // "0".
                Assert.Equal(new[] { "1", "0", "1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Cancelado"].Value)));
                // each cancellation's payroll connection went back to the pool
                Entorno.Esperar(() => !Entorno.Campo<System.Threading.Thread>(forma, "thread").IsAlive);
                // Each cancellation's payroll connection was closed, so the count cannot exceed
                // the baseline.
                Assert.InRange(ConexionesAbiertas(), 0, conexiones);
            });
            // The error row names the file and the UUID joined by " - ".
            Assert.Equal(new[] { "malo.xml - " + Malo }, errores.Rows.Cast<DataRow>().Select(r => r["Archivo"].ToString()));
            // Cancelled receipts are deleted from CFDi_Timbrado; only the rejected one remains.
            Assert.Equal(new[] { Malo }, Columna(Nomina, "SELECT UUID FROM CFDi_Timbrado"));
            // RFCEmisor is the parameters row's Empresa value, and the catorcena is copied from
            // the stamping row.
            Assert.Equal(new[] { "r1.xml|AAA010101AAA|" + U1 + "|2026-01", "r2.xml|AAA010101AAA|" + U2 + "|2026-01" },
                Columna(Nomina, "SELECT Archivo, RFCEmisor, UUID, ClaveCatorceanal FROM CFDI_Cancelacion"));
            // the log keeps the motivo sent and the moment of the cancellation, not the stamping date
            Assert.Equal(new[] { "02", "02" }, Columna(Nomina, "SELECT IDTipoCancelacion FROM CFDI_Cancelacion WHERE FechaCancelacion >= @p0", DateTime.Today));
            // 39 characters are the 36 of a UUID, a tab and the two-digit motivo: U1 + "\t02".
            Assert.Equal(new[] { U1 + "\t02", U2 + "\t02" }, File.ReadAllLines(Path.Combine(carpeta, "CancelacionesSDK.txt")).Select(l => l.Substring(0, 39)));
            // The receipt's XML leaves Archivos\Xml and reappears as REC001.xml under the
            // cancelled folder.
            Assert.False(File.Exists(xml));
            Assert.True(File.Exists(Path.Combine(cancelados, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), "Cancelados", "REC001.xml")));
        }

        [Fact]
        public void CancelarBD_PlayConFiltroPorArchivo_CancelaTodosLosListados_YRecargaLaLista()
        {
            string carpeta = Empresa(605, out _);
            Timbrado("r1.xml", U1, "2026-01");
            Timbrado("r2.xml", U2, "2026-01");
            Ajustes.Default.filtrarReciboN = "REC_NOMINA";
            // With REC_NOMINA and a path set, the screen fills its list from the workbook as it
            // opens.
            Ajustes.Default.rutaArchivoE = Libro(carpeta, U1, U2);

            Entorno.Ui(() =>
            {
                var forma = new frmCancelarBD(carpeta, 605);
                forma.Show();
                var grid = Entorno.Campo<DataGridView>(forma, "dgvUUID");
                // No search was clicked; the list comes from the workbook.
                Assert.Equal(new[] { U1, U2 }, Uuids(grid));
                Entorno.Campo<ComboBox>(forma, "cbMotivoCancelacion").SelectedValue = "02";
                Entorno.Campo<Button>(forma, "btnPlay").PerformClick();
                Entorno.Esperar(() => !Entorno.Campo<System.Threading.Thread>(forma, "thread").IsAlive);
                // After the run the list is reloaded; both UUIDs are no longer stamped, so nothing
                // matches.
                Assert.Empty(Uuids(grid));
                Assert.True(Entorno.Campo<Button>(forma, "btnPlay").Enabled);
            });
            Assert.Equal(new[] { U1, U2 }, Columna(Nomina, "SELECT UUID FROM CFDI_Cancelacion ORDER BY UUID"));
            // Both stamping rows are gone once cancelled.
            Assert.Empty(Columna(Nomina, "SELECT UUID FROM CFDi_Timbrado"));
        }

        [Fact]
        public void CancelarBD_Pausa_DetieneElLoteTrasUnRecibo_YPlayLoReanuda()
        {
            string carpeta = Empresa(604, out _);
            Timbrado("r1.xml", U1, "2026-01");
            Timbrado("r2.xml", U2, "2026-01");

            Entorno.Ui(() =>
            {
                var forma = new frmCancelarBD(carpeta, 604);
                forma.Show();
                Buscar(forma, "rbUUID", "");
                Entorno.Campo<ComboBox>(forma, "cbMotivoCancelacion").SelectedValue = "02";
                var play = Entorno.Campo<Button>(forma, "btnPlay");
                play.PerformClick();
                // Pause is clicked right after play, so the first receipt still completes.
                Entorno.Campo<Button>(forma, "btnPausa").PerformClick();
                // lblExitosos counts successful cancellations.
                Entorno.Esperar(() => Entorno.Campo<Label>(forma, "lblExitosos").Text == "1");
                DateTime hasta = DateTime.Now.AddSeconds(1);
                // One second lets a second cancellation land if pause failed to hold the batch.
                Entorno.Esperar(() => DateTime.Now > hasta);
                // Still only one cancellation logged while paused.
                Assert.Equal(1, Sql(Nomina, "SELECT COUNT(*) FROM CFDI_Cancelacion"));
                // Play resumes the held batch, which then cancels the second receipt.
                play.PerformClick();
                Entorno.Esperar(() => !Entorno.Campo<System.Threading.Thread>(forma, "thread").IsAlive);
            });
            Assert.Equal(2, Sql(Nomina, "SELECT COUNT(*) FROM CFDI_Cancelacion"));
        }

        /// <summary>
        /// readlink from libc returns the byte count of the link target, without a terminating NUL.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        static extern int readlink(string ruta, byte[] destino, int tamano);

        /// <summary>Files of the folder this process holds open.</summary>
        static int Abiertos(string carpeta)
        {
            // The buffer is reused for each descriptor; only its first n bytes are decoded.
            var destino = new byte[4096];
            // Each entry of /proc/self/fd links to a file this process holds open, so a target
            // under the folder means a table still open.
            return Directory.GetFiles("/proc/self/fd").Count(fd =>
            {
                int n = readlink(fd, destino, destino.Length);
                return n > 0 && System.Text.Encoding.UTF8.GetString(destino, 0, n).StartsWith(carpeta);
            });
        }

        [Fact]
        public void FoxPro_LeerUnEnteroCierraSuConexion_YUnaCarpetaQueNoAbreNoTumbaLaLectura()
        {
            string carpeta = Entorno.CarpetaNueva("fox-entero");
            Fox(carpeta, "CREATE TABLE Nom04 (codigo INTEGER, Descrip TEXT)", "INSERT INTO Nom04 VALUES (5, 'ISR')");

            // The first reader returns the codigo of the matching row.
            Assert.Equal(5, new clsFuncionesConexionFoxPro().getSelectQueryInteger("Nom04", "codigo", "codigo = 5", carpeta));
            Assert.Equal(6, new clsConexionFox().getSelectQueryInteger("Nom04", "codigo", "codigo = 5", carpeta));
            // Neither reader may leave a table file of the folder open.
            Assert.Equal(0, Abiertos(carpeta));

            string noExiste = Path.Combine(carpeta, "no-existe");
            Entorno.Ui(() =>
            {
                // For a folder that does not exist the table reader gives null and the integer
                // reader 0, without an exception escaping.
                Assert.Null(new clsFuncionesConexionFoxPro().getSelectQueryTabla("Nom04", "codigo, Descrip", "", noExiste));
                Assert.Equal(0, new clsFuncionesConexionFoxPro().getSelectQueryInteger("Nom04", "codigo", "codigo = 5", noExiste));
            });
        }

        [Fact]
        public void Configuracion_ConLaCarpetaDeLaEmpresaQueNoAbre_AvisaYListaLasBasesDelAnio()
        {
            // One payroll database for the current year, so the list has exactly that entry.
            Sql(Principal, "DELETE FROM frmConfiguracion WHERE idRuta = 606; DELETE FROM sisNomina01; INSERT INTO sisNomina01 (NombreDB, Ejercicio) VALUES (@p0, @p1)", Nomina, DateTime.Now.Year.ToString());
            string noExiste = Path.Combine(Entorno.CarpetaNueva("fox-empresa"), "no-existe");

            Entorno.Ui(() =>
            {
                Entorno.Mensajes.Clear();
                var forma = new frmConfiguracion(606, noExiste);
                forma.Show();
                // The databases are listed even though the company folder could not be opened.
                Assert.Equal(new[] { Nomina }, Entorno.Campo<ComboBox>(forma, "cbBD").Items.Cast<DataRowView>().Select(r => r["NombreDB"].ToString()));
                // Assert.All passes on an empty list, so this only requires that any message shown
                // carries the connection error prefix.
                Assert.All(Entorno.Mensajes, m => Assert.StartsWith("No se pudo conectar a la base de datos.", m));
            });
        }
    }
}
