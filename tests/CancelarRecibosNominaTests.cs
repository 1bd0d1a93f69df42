/*
 * Tests the start screen's licence and connection handling, the cancellation of a folder of XML
 * receipts, and the cancellation log screen. Tests call Conectar first to point the access file at
 * the main database and give the SDK a new folder; company rows are written straight into
 * frmConfiguracion and receipts as CFDI XML files into a new origin folder. Screens run inside
 * Entorno.Ui, where background loads and runs are awaited by polling the grid or the run thread.
 * Results are read from grid cells, Entorno.Mensajes, the files moved under destino/year/month and
 * the SDK's log in the company folder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CancelarRecibosNominaMetro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 001's start (frmAccesoSistema), the cancellation from an XML folder (frmCancelar) and its
    /// log (frmBitacora), against the SQL and SDK stand-ins. Screens behind the licence are opened
    /// directly.
    /// </summary>
    public class CancelarRecibosNominaTests
    {
        const string BaseDatos = "SIONNomina";

        /// <summary>DBConfigs.config pointing at the main database, and the SDK's install folder.</summary>
        static void Conectar()
        {
            // Also used to restore the access file after the test that saves a different database
            // name.
            new clsFuncionesConexionSQL().GuardarArchivoAcceso(Entorno.ServidorSql, BaseDatos, "sa", "sa");
            Environment.SetEnvironmentVariable("MGW_SDK_PATH", Entorno.CarpetaNueva("sdk"));
        }

        static void Sql(string baseDatos, string sql, params object[] valores)
        {
            using (SqlConnection conexion = Entorno.Conexion(baseDatos))
            using (var comando = new SqlCommand(sql, conexion))
            {
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                comando.ExecuteNonQuery();
            }
        }

        /// <summary>The company's row as frmConfiguracion saves it: origin, destination, concept, password, system.</summary>
        static void Empresa(int id, string origen, string destino)
        {
            // Delete first so the id keeps exactly one row.
            Sql(BaseDatos, "DELETE FROM frmConfiguracion WHERE idRuta = @p0", id);
            // idConcepto 7 and the password 'clave' are the values that reach the SDK, as the SDK
            // log check and the direct call show.
            Sql(BaseDatos, "INSERT INTO frmConfiguracion (idRuta, Nombre, Origen, Destino, Sellos, idConcepto, Concepto, idSistema) VALUES (@p0, 'Empresa', @p1, @p2, 'clave', 7, 'Nómina', 2)", id, origen, destino);
        }

        /// <summary>A stamped CFDI 3.3; without nomina it is an invoice, no payroll receipt; without
        /// timbre its Complemento has no TimbreFiscalDigital.</summary>
        static void Recibo(string carpeta, string archivo, string uuid, string nombre = "Ana López", string rfc = "LOAA800101AB1", bool nomina = true, bool timbre = true)
        {
            // By default a receipt has both the nomina complement and the stamp; Total 1500.50 is
            // what the grid shows as cSueldo.
            File.WriteAllText(Path.Combine(carpeta, archivo),
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" xmlns:nomina12=\"http://www.sat.gob.mx/nomina12\" xmlns:tfd=\"http://www.sat.gob.mx/TimbreFiscalDigital\" Version=\"3.3\" Serie=\"N\" Folio=\"1\" Total=\"1500.50\" Sello=\"abc\">" +
                "<cfdi:Emisor Rfc=\"EKU9003173C9\" Nombre=\"Empresa\"/><cfdi:Receptor Rfc=\"" + rfc + "\" Nombre=\"" + nombre + "\" UsoCFDI=\"CN01\"/><cfdi:Complemento>" +
                (nomina ? "<nomina12:Nomina Version=\"1.2\"><nomina12:Receptor Curp=\"LOAA800101MDFPNN09\" NumEmpleado=\"1\"/></nomina12:Nomina>" : "") +
                (timbre ? "<tfd:TimbreFiscalDigital Version=\"1.1\" UUID=\"" + uuid + "\"/>" : "") + "</cfdi:Complemento></cfdi:Comprobante>");
        }

        static string Uuid()
        {
            // Uppercase, to match how UUIDs are compared in the grid cells.
            return Guid.NewGuid().ToString().ToUpper();
        }

        static void Clic(Form form, string boton)
        {
            Entorno.Campo<Button>(form, boton).PerformClick();
        }

        static string[] Estados(DataGridView grid)
        {
            // cCancelados holds each receipt's status text and is empty until the run reaches it.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["cCancelados"].Value)).ToArray();
        }

        /// <summary>Loads the company's XML folder (btnCargarXML's BackgroundWorker) and chooses motivo 02.</summary>
        static DataGridView Cargar(frmCancelar cancelar, int filas)
        {
            var grid = Entorno.Campo<DataGridView>(cancelar, "dgvXML");
            Clic(cancelar, "btnCargarXML");
            // Waits for an exact count because only payroll receipts are listed; invoices are left
            // out.
            Entorno.Esperar(() => grid.Rows.Count == filas);
            // The motivo is chosen after loading; the SDK log shows it as the second field.
            Entorno.Campo<ComboBox>(cancelar, "cbMotivoCancelacion").SelectedValue = "02";
            return grid;
        }

        /// <summary>Play, then waits for the run's thread to end (its messages answered).</summary>
        static void Correr(frmCancelar cancelar)
        {
            Clic(cancelar, "btnPlay");
            // The run's thread is read from the screen's field, so the wait ends when the whole
            // batch and its messages are done.
            Entorno.Esperar(() => !Entorno.Campo<Thread>(cancelar, "thread").IsAlive);
        }

        /// <summary>After a run the screen is usable again and no run is marked as going on.</summary>
        static void Terminado(frmCancelar cancelar)
        {
            Assert.Equal(new[] { true, true, true, false, false },
                new[] { "btnPlay", "btnCerrar", "btnCargarXML", "btnPausa", "btnStop" }.Select(b => Entorno.Campo<Button>(cancelar, b).Enabled));
            Assert.False(CancelarRecibosNominaMetro.Properties.Settings.Default.ProcesoCorriendo);
        }

        static void Pausar(double segundos)
        {
            // Waits by polling the clock through Esperar until the deadline passes.
            DateTime fin = DateTime.Now.AddSeconds(segundos);
            Entorno.Esperar(() => DateTime.Now > fin);
        }

        [Fact]
        public void Inicio_SinLicenciaRechazaYNoAbreNingunaPantalla()
        {
            Conectar();
            // Set if any of the three screens is shown.
            bool abierta = false;
            Entorno.Mensajes.Clear();
            Entorno.Ui(() =>
            {
                Entorno.AlMostrar<frmConfiguracion>(f => abierta = true);
                Entorno.AlMostrar<frmCancelar>(f => abierta = true);
                Entorno.AlMostrar<frmCancelarBD>(f => abierta = true);
                var acceso = new frmAccesoSistema();
                acceso.Show();
                // No licence rows exist for this RFC.
                Entorno.Campo<TextBox>(acceso, "txtRFC").Text = "LOAA800101AB1";
                Clic(acceso, "btnConfiguracion");
                Clic(acceso, "btnCancelarXML");
                Clic(acceso, "btnCancelarBD");
            });
            Assert.False(abierta);
            // Each of the three buttons gives the same refusal and opens nothing.
            Assert.Equal(3, Entorno.Mensajes.Count(m => m == "No hay una licencia vigente para el RFC LOAA800101AB1."));
        }

        [Fact]
        public void Inicio_LicenciaIlegibleRechazaConElError()
        {
            Conectar();
            // An unreadable licence row; the finally removes it so other tests still see no
            // licence.
            Sql("SIONLicencias", "INSERT INTO Licencias (Licencia) VALUES (@p0)", "no-es-una-licencia");
            Entorno.Mensajes.Clear();
            try
            {
                Entorno.Ui(() =>
                {
                    var acceso = new frmAccesoSistema();
                    acceso.Show();
                    Entorno.Campo<TextBox>(acceso, "txtRFC").Text = "LOAA800101AB1";
                    Clic(acceso, "btnCancelarXML");
                });
            }
            finally
            {
                Sql("SIONLicencias", "DELETE FROM Licencias");
            }
            string mensaje = Assert.Single(Entorno.Mensajes);
            Assert.StartsWith("No hay una licencia vigente para el RFC LOAA800101AB1. ", mensaje);
            // The refusal carries the read error after the fixed prefix, so it is longer than the
            // prefix alone.
            Assert.True(mensaje.Length > "No hay una licencia vigente para el RFC LOAA800101AB1. ".Length);
        }

        [Fact]
        public void Inicio_GuardarConexionEscribeDBConfigsYCreaLaBase()
        {
            Conectar();
            // Eight hex characters of a new GUID give a database name not used before.
            string nueva = "Acceso" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Entorno.Ui(() =>
                {
                    var acceso = new frmAccesoSistema();
                    acceso.Show();
                    // The screen preloads the connection saved by Conectar.
                    Assert.Equal(BaseDatos, Entorno.Campo<TextBox>(acceso, "txtBaseDatos").Text);
                    Assert.Equal(Entorno.ServidorSql, Entorno.Campo<TextBox>(acceso, "txtServidor").Text);
                    Entorno.Campo<TextBox>(acceso, "txtBaseDatos").Text = nueva;
                    Clic(acceso, "btnGuardar");
                });
                // The saved file names the database as "database=(name)".
                Assert.Contains("database=(" + nueva + ")", File.ReadAllLines(Path.Combine(Application.StartupPath, "DBConfigs.config")));
                using (SqlConnection conexion = Entorno.Conexion("master"))
                using (var comando = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @n", conexion))
                {
                    comando.Parameters.AddWithValue("@n", nueva);
                    // Saving also created the database on the server.
                    Assert.Equal(1, Convert.ToInt32(comando.ExecuteScalar()));
                }
            }
            finally
            {
                // Puts back the access file for the tests that follow.
                Conectar();
            }
        }

        [Fact]
        public void Cancelar_ListaLosRecibosLosCancelaYMueveLosAceptados()
        {
            Conectar();
            string empresa = Entorno.CarpetaNueva("empresa"), origen = Entorno.CarpetaNueva("xml"), destino = Entorno.CarpetaNueva("cancelados");
            Empresa(501, origen, destino);
            string uuidA = Uuid(), uuidB = Uuid();
            Recibo(origen, "A.XML", uuidA);
            Recibo(origen, "B.XML", uuidB, "Beto Ruiz", "RUBB800101AB2");
            // C.XML has a UUID the SDK rejects; FACTURA.XML lacks the payroll complement and is
            // never listed.
            Recibo(origen, "C.XML", "SIN-UUID");
            Recibo(origen, "FACTURA.XML", Uuid(), nomina: false);
            DataTable errores = null;
            Entorno.Ui(() =>
            {
                Entorno.AlMostrar<FrmMensaje>(m => errores = (DataTable)m.dgvErrores.DataSource);
                var cancelar = new frmCancelar(empresa, 501);
                cancelar.Show();
                // Three rows: A, B and C; FACTURA is not loaded.
                DataGridView grid = Cargar(cancelar, 3);
                DataGridViewRow a = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["cUUID"].Value == uuidA);
                // The cells hold text exactly as written in the XML, so the total stays "1500.50".
                Assert.Equal(new object[] { "Ana López", "1500.50", "LOAA800101AB1", "A.XML" },
                    new[] { a.Cells["cNombre"].Value, a.Cells["cSueldo"].Value, a.Cells["cRFCReceptor"].Value, a.Cells["cArchivo"].Value });

                Clic(cancelar, "btnPlay");
                // The error form shows once the run has finished with a failure.
                Entorno.Esperar(() => errores != null);
                // Sorted by file name so the statuses compare regardless of grid order: A and B
                // accepted, C refused.
                Assert.Equal(new[] { "Cancelado Correctamente", "Cancelado Correctamente", "Cancelado Incorrectamente" },
                    grid.Rows.Cast<DataGridViewRow>().OrderBy(r => r.Cells["cArchivo"].Value).Select(r => r.Cells["cCancelados"].Value).ToArray());
            });
            string mes = Path.Combine(destino, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString());
            // Only the accepted receipts move into the month folder.
            Assert.Equal(new[] { "A.XML", "B.XML" }, Directory.GetFiles(mes).Select(Path.GetFileName).OrderBy(n => n));
            // The refused receipt and the unlisted invoice stay in the origin folder.
            Assert.Equal(new[] { "C.XML", "FACTURA.XML" }, Directory.GetFiles(origen).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("C.XML", Assert.Single(errores.Rows.Cast<DataRow>())["Archivo"]);
            // The SDK got the receiver's RFC, not the CURP, and the chosen motivo.
            Assert.Contains(uuidB + "\t02\t\tRUBB800101AB2\t1500.50\t7\t201", File.ReadAllText(Path.Combine(empresa, "CancelacionesSDK.txt")));
        }

        [Fact]
        public void Cancelar_PausaRetieneElLoteStopLoTerminaYPlayLoReanuda()
        {
            Conectar();
            string empresa = Entorno.CarpetaNueva("empresa"), origen = Entorno.CarpetaNueva("xml"), destino = Entorno.CarpetaNueva("cancelados");
            Empresa(502, origen, destino);
            foreach (string archivo in new[] { "R1.XML", "R2.XML", "R3.XML" })
                Recibo(origen, archivo, Uuid());
            Entorno.Ui(() =>
            {
                var cancelar = new frmCancelar(empresa, 502);
                cancelar.Show();
                DataGridView grid = Cargar(cancelar, 3);

                // Pause holds the batch after its first receipt; Stop ends it there.
                Clic(cancelar, "btnPlay");
                Clic(cancelar, "btnPausa");
                // Waits for the first receipt to finish after the pause.
                Entorno.Esperar(() => Estados(grid).Contains("Cancelado Correctamente"));
                Pausar(1);
                // One second later still just one status is set, so the pause held.
                Assert.Equal(1, Estados(grid).Count(s => s != ""));
                // The thread is taken before Stop so the wait watches the same object.
                Thread hilo = Entorno.Campo<Thread>(cancelar, "thread");
                Clic(cancelar, "btnStop");
                Entorno.Esperar(() => !hilo.IsAlive);
                // Stop ends the batch and clears the grid.
                Assert.Equal(0, grid.Rows.Count);
                // Two receipts were never processed and stay in origin.
                Assert.Equal(2, Directory.GetFiles(origen).Length);

                // Play resumes a held batch on the same thread.
                grid = Cargar(cancelar, 2);
                Clic(cancelar, "btnPlay");
                Clic(cancelar, "btnPausa");
                Entorno.Esperar(() => Estados(grid).Contains("Cancelado Correctamente"));
                Pausar(1);
                // One receipt done, one still held by the pause.
                Assert.Single(Directory.GetFiles(origen));
                hilo = Entorno.Campo<Thread>(cancelar, "thread");
                Clic(cancelar, "btnPlay");
                Entorno.Esperar(() => !hilo.IsAlive);
                // The same thread object finished the batch, so play resumed it instead of
                // starting a new run.
                Assert.Same(hilo, Entorno.Campo<Thread>(cancelar, "thread"));
                Assert.Equal(new[] { "Cancelado Correctamente", "Cancelado Correctamente" }, Estados(grid));
            });
            Assert.Empty(Directory.GetFiles(origen));
            // All three receipts, over both batches, reached the month folder.
            Assert.Equal(3, Directory.GetFiles(Path.Combine(destino, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString())).Length);
        }

        [Fact]
        public void Cargar_ReciboSinTimbre_NoTomaElUUIDDeOtroArchivo()
        {
            Conectar();
            string empresa = Entorno.CarpetaNueva("empresa"), origen = Entorno.CarpetaNueva("xml"), destino = Entorno.CarpetaNueva("cancelados");
            Empresa(504, origen, destino);
            // In whatever order the folder lists them, an unstamped receipt follows a stamped one
            // unless all three unstamped ones come first.
            foreach (string archivo in new[] { "SIN1.XML", "SIN2.XML", "SIN3.XML" })
                Recibo(origen, archivo, "", timbre: false);
            // Each stamped file gets its own UUID so a row showing another file's UUID is caught.
            var uuids = new[] { "T1.XML", "T2.XML", "T3.XML" }.ToDictionary(a => a, a => Uuid());
            foreach (var recibo in uuids)
                Recibo(origen, recibo.Key, recibo.Value);
            Entorno.Ui(() =>
            {
                var cancelar = new frmCancelar(empresa, 504);
                cancelar.Show();
                DataGridView grid = Cargar(cancelar, 6);
                foreach (DataGridViewRow fila in grid.Rows)
                {
                    string archivo = (string)fila.Cells["cArchivo"].Value;
                    // An unstamped receipt must show an empty UUID rather than one carried over
                    // from the file read before it.
                    Assert.Equal(archivo.StartsWith("SIN") ? "" : uuids[archivo], fila.Cells["cUUID"].Value);
                }
            });
        }

        [Fact]
        public void Cargar_XmlIlegible_LoAvisaDesdeElHiloDeLaPantalla()
        {
            Conectar();
            string empresa = Entorno.CarpetaNueva("empresa"), origen = Entorno.CarpetaNueva("xml"), destino = Entorno.CarpetaNueva("cancelados");
            Empresa(505, origen, destino);
            // A truncated XML that cannot be parsed.
            File.WriteAllText(Path.Combine(origen, "ROTO.XML"), "<cfdi:Comprobante");
            Entorno.Mensajes.Clear();
            // Keeps the current setting so the finally can put it back.
            bool revisar = Control.CheckForIllegalCrossThreadCalls;
            Entorno.Ui(() =>
            {
                // As on Windows under a debugger: a control used from another thread throws.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    // Closes the wait dialog should the load never hide it.
                    Entorno.AlMostrar<FrmProcesarA>(f => { });
                    var cancelar = new frmCancelar(empresa, 505);
                    cancelar.Show();
                    Clic(cancelar, "btnCargarXML");
                    // The load ends with the no-information message once the broken file is
                    // skipped.
                    Entorno.Esperar(() => Entorno.Mensajes.Contains("No se cargo informacion, verifique que exista un XML para cancelar"));
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = revisar;
                }
            });
            // The parse error itself was also reported, from the screen's own thread since
            // cross-thread use would have thrown.
            Assert.Contains(Entorno.Mensajes, m => m.StartsWith("Ocurrió lo siguiente: "));
        }

        [Fact]
        public void Cancelar_EmpresaQueNoAbreOArchivoQueNoSeMueve_DevuelveLaPantallaYCierraElSDK()
        {
            Conectar();
            string empresa = Entorno.CarpetaNueva("empresa"), origen = Entorno.CarpetaNueva("xml"), destino = Entorno.CarpetaNueva("cancelados");
            Empresa(506, origen, destino);
            Recibo(origen, "R1.XML", Uuid());
            string mes = Path.Combine(destino, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString());
            Entorno.Mensajes.Clear();
            Entorno.Ui(() =>
            {
                // The company folder does not exist, so the SDK does not open the company.
                var cancelar = new frmCancelar(empresa + "-no-existe", 506);
                cancelar.Show();
                Cargar(cancelar, 1);
                Correr(cancelar);
                Terminado(cancelar);

                // A receipt of that name was already cancelled this month: the SDK cancels it,
                // then moving the file fails.
                Directory.CreateDirectory(mes);
                // An empty file of the same name in the month folder makes the move fail after the
                // SDK has cancelled.
                File.WriteAllText(Path.Combine(mes, "R1.XML"), "");
                cancelar = new frmCancelar(empresa, 506);
                cancelar.Show();
                Cargar(cancelar, 1);
                Correr(cancelar);
                Terminado(cancelar);
                int estatus = 0;
                // A direct SDK call after the run must return nonzero, the check that the run
                // closed the SDK.
                Assert.NotEqual(0, SDK.fCancelaUUID40(Uuid(), "02", "", "LOAA800101AB1", 1, "7", "clave", ref estatus));
            });
            // The missing folder is reported first, then the move error.
            Assert.Equal("No existe la carpeta de la empresa indicada.", Entorno.Mensajes[0]);
            Assert.StartsWith("Ocurrio lo siguiente: ", Entorno.Mensajes[1]);
            // The receipt stays in origin because its move failed.
            Assert.True(File.Exists(Path.Combine(origen, "R1.XML")));
        }

        [Fact]
        public void Bitacora_ListaLasCancelacionesDelLog()
        {
            Conectar();
            string uuid = Uuid();
            Sql(BaseDatos, "DELETE FROM CFDi_Parametros WHERE IDEmpresa = @p0", 503);
            // A parameters row whose BaseDatos names the payroll database holding the log.
            Sql(BaseDatos, "INSERT INTO CFDi_Parametros (IDEmpresa, BaseDatos) VALUES (@p0, 'NominaCFDi')", 503);
            // The log row the screen must list.
            Sql("NominaCFDi", "INSERT INTO CFDI_Cancelacion (Archivo, UUID, ClaveCatorceanal) VALUES ('N1.XML', @p0, '2024-01')", uuid);
            Entorno.Ui(() =>
            {
                var bitacora = new frmBitacora();
                bitacora.Show();
                var grid = Entorno.Campo<DataGridView>(bitacora, "dgvBitacora");
                // Other rows may be present, so the test only requires this one to be listed with
                // its file.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["UUID"].Value) == uuid && Convert.ToString(r.Cells["Archivo"].Value) == "N1.XML");
            });
        }
    }
}
