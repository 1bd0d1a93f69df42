/*
 * Exercises the MenuTimbradoUltimate classes and forms against the shared SQL server and against
 * FoxPro DBF tables created through the Visual FoxPro ODBC driver. Configurar writes INI files
 * into the test host's executable folder, so each call overwrites what the previous test left
 * there. Form work runs inside Entorno.Ui, where message boxes are answered and their texts
 * collected in Entorno.Mensajes. Tests clear that list before acting and compare it afterwards.
 * The checks cover startup with no licence, query failures, licence rejection, the report filters
 * with Excel export, and INI lookup.
 */
using System;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MenuTimbradoUltimate;
using OfficeOpenXml;
using Xunit;

namespace Tests
{
    public class MenuTimbradoUltimateTests
    {
        /// <summary>
        /// The folder of the running test host, where Configurar writes the INI files.
        /// </summary>
        static readonly string Exe = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>Writes 002's INI files next to the exe for database bd, company 1, and a
        /// FoxPro company folder holding rfc and configuracion; returns the Excel folder.</summary>
        static string Configurar(string bd)
        {
            string fox = Entorno.CarpetaNueva("fox002"), excel = Entorno.CarpetaNueva("excel002");
            // The ODBC connection creates the rfc and configuracion tables as DBF files in the fox
            // folder, each holding one row with the same RFC.
            using (var cn = new OdbcConnection("Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + fox))
            {
                cn.Open();
                foreach (string sql in new[] { "CREATE TABLE rfc (rfc varchar(13))", "INSERT INTO rfc VALUES ('AAA010101AAA')",
                    "CREATE TABLE configuracion (RFCEMISOR varchar(13))", "INSERT INTO configuracion VALUES ('AAA010101AAA')" })
                    new OdbcCommand(sql, cn).ExecuteNonQuery();
            }
            Directory.CreateDirectory(Path.Combine(Exe, "INIs"));
            // The port key receives the database name, and BD and Root both receive sa.
            File.WriteAllText(Path.Combine(Exe, "INIs", "Config.ini"), "[servidor]\r\nServerName=" + Entorno.ServidorSql + "\r\nport=" + bd + "\r\nBD=sa\r\nRoot=sa\r\n");
            // cfoFox.ini and MenuTimbradoUltimate.ini both point at the FoxPro folder.
            // Menu-Timbrado.ini sets company 1 and the Excel folder that Configurar returns.
            File.WriteAllText(Path.Combine(Exe, "cfoFox.ini"), "[COM1]\r\nRFC=" + fox + "\r\n");
            File.WriteAllText(Path.Combine(Exe, "MenuTimbradoUltimate.ini"), "[Ubicacion]\r\npathempresa=" + fox + "\r\n");
            File.WriteAllText(Path.Combine(Exe, "Menu-Timbrado.ini"), "[Configuraciones]\r\nidEmpresa=1\r\nruta_excel=" + excel + "\r\n");
            return excel;
        }

        static object Escalar(string bd, string sql)
        {
            using (SqlConnection cn = Entorno.Conexion(bd))
                return new SqlCommand(sql, cn).ExecuteScalar();
        }

        [Fact]
        public void ElInicioCreaLaBaseYSinLicenciaAbreFrmLicenciaNoFrmExcel()
        {
            // A new random database name gives startup a database that does not exist yet.
            string bd = "MTU" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Configurar(bd);
            Entorno.Ui(() =>
            {
                var splash = new FrmSplash();
                splash.Show();
                // With no licence, startup opens FrmLicencia and no FrmExcel. After FrmLicencia
                // closes, the splash is disposed and still no FrmExcel appears.
                Entorno.Esperar(() => Application.OpenForms.OfType<FrmLicencia>().Any());
                Assert.Empty(Application.OpenForms.OfType<FrmExcel>());
                Application.OpenForms.OfType<FrmLicencia>().Single().Close();
                Entorno.Esperar(() => splash.IsDisposed);
                Assert.Empty(Application.OpenForms.OfType<FrmExcel>());
            });

            // All four objects in sysobjects show that startup created the database objects.
            Assert.Equal(4, Escalar(bd, "SELECT COUNT(*) FROM sysobjects WHERE name IN ('licencia_farma', 'pagos', 'changeLog', 'temporal')"));
        }

        [Fact]
        public void LasConsultasFoxProSinCarpetaOSinTablaAvisanYDevuelvenVacio()
        {
            // Two failure cases: a folder path that does not exist, and an existing folder with no
            // rfc table.
            string noExiste = Path.Combine(Entorno.CarpetaNueva("fox002"), "no-existe"), vacia = Entorno.CarpetaNueva("fox002");
            var fox = new clsFuncionesFoxPro();
            Entorno.Mensajes.Clear();
            Entorno.Ui(() =>
            {
                foreach (string carpeta in new[] { noExiste, vacia })
                {
                    Assert.Equal(0, fox.getSelectQueryInteger("rfc", "COUNT(*)", "", carpeta));
                    Assert.Equal(0, fox.getSelectQueryDouble("rfc", "COUNT(*)", "", carpeta));
                    Assert.Null(fox.getSelectQueryTabla("rfc", "rfc", "", carpeta));
                }
            });
            // Six messages are expected: one for each of the three queries in each of the two
            // folders. The first comes from the missing folder, and the last, from the empty
            // folder, names the rfc table.
            Assert.Equal(6, Entorno.Mensajes.Count);
            Assert.Equal("Ocurrio un error al establecer la conexión a base de datos", Entorno.Mensajes[0]);
            Assert.Contains("rfc", Entorno.Mensajes[5]);
        }

        [Fact]
        public void SinLaClaveDelSistemaEnElRegistroElDirectorioDeTrabajoAvisaSinFallar()
        {
            Entorno.Mensajes.Clear();
            // Any exception would be rethrown by Ui, so passing also shows the missing registry
            // key is reported without throwing.
            Entorno.Ui(() => new clsFuncionesSDK().setCurrentDirectory(2));
            Assert.Equal(new[] { "No se encontró la ruta de instalación del sistema en el registro" }, Entorno.Mensajes);
        }

        [Fact]
        public void LaActivacionRechazaUnaClaveVaciaYUnTextoQueNoEsLicenciaSinGuardarNada()
        {
            Configurar("MenuTimbrado");
            Entorno.Mensajes.Clear();
            Entorno.Ui(() =>
            {
                var f = new FrmLicencia();
                f.Show();
                // Both the empty key and the plain text give the same message, and the form stays
                // open after each.
                foreach (string clave in new[] { "", "esto no es una licencia" })
                {
                    Entorno.Campo<Control>(f, "txtLicencia").Text = clave;
                    Entorno.Campo<Button>(f, "btnAceptar").PerformClick();
                }
                Assert.False(f.IsDisposed);
            });

            Assert.Equal(new[] { "La licencia parece no ser válida!", "La licencia parece no ser válida!" }, Entorno.Mensajes);
            // configuracional stays empty, so neither attempt saved anything.
            Assert.Equal(0, Escalar("MenuTimbrado", "SELECT COUNT(*) FROM configuracional"));
        }

        [Fact]
        public void ElReporteFiltraLaEmpresaPorArchivoReferenciaYFechasYExporta()
        {
            string carpetaExcel = Configurar("MenuTimbrado");
            new clsFunciones().ValidacionBaseDatos("MenuTimbrado");
            using (SqlConnection cn = Entorno.Conexion("MenuTimbrado"))
            {
                new SqlCommand("DELETE FROM HTimbrado", cn).ExecuteNonQuery();
                // Company 2's row shares REF-A and a date inside the searched range. Its absence
                // from every result shows the company 1 filter from the INI file.
                foreach (object[] r in new[] {
                    new object[] { 1, "factura-001.xml", new DateTime(2024, 3, 5, 10, 0, 0), "REF-A" },
                    new object[] { 1, "factura-002.xml", new DateTime(2024, 3, 20, 18, 30, 0), "REF-B" },
                    new object[] { 1, "nomina-003.xml", new DateTime(2024, 4, 2, 9, 0, 0), "REF-A2" },
                    new object[] { 2, "factura-004.xml", new DateTime(2024, 3, 10, 12, 0, 0), "REF-A" } })
                {
                    var cmd = new SqlCommand("INSERT INTO HTimbrado (ID_Empresa, NombreArchivo, FechaRegistro, Estatus, Mensaje, Comprobante, Referencia) VALUES (@e, @n, @f, 'Timbrado', 'OK', 'UUID', @r)", cn);
                    cmd.Parameters.AddWithValue("@e", r[0]);
                    cmd.Parameters.AddWithValue("@n", r[1]);
                    cmd.Parameters.AddWithValue("@f", r[2]);
                    cmd.Parameters.AddWithValue("@r", r[3]);
                    cmd.ExecuteNonQuery();
                }
            }
            Entorno.Mensajes.Clear();
            Entorno.Ui(() =>
            {
                var f = new FrmExcel();
                f.Show();
                Func<string, Action, string[]> buscar = (radio, filtro) =>
                {
                    Entorno.Campo<RadioButton>(f, radio).Checked = true;
                    filtro();
                    Entorno.Campo<Button>(f, "btnBuscar").PerformClick();
                    return Entorno.Campo<DataGridView>(f, "dgvReporte").Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[0].Value).ToArray();
                };
                // A search on archive name "factura" finds the two factura rows of company 1 but
                // not nomina-003.
                Assert.Equal(new[] { "factura-001.xml", "factura-002.xml" }, buscar("rbArchivo", () => Entorno.Campo<Control>(f, "txtArchivo").Text = "factura"));
                // REF-A matches REF-A and REF-A2 but not REF-B, so the reference filter matches by
                // the text it starts with or contains.
                Assert.Equal(new[] { "factura-001.xml", "nomina-003.xml" }, buscar("rbReferencia", () => Entorno.Campo<Control>(f, "txtReferencia").Text = "REF-A"));
                // An empty name returns no rows and shows "Escriba el nombre del archivo.".
                Assert.Empty(buscar("rbArchivo", () => Entorno.Campo<Control>(f, "txtArchivo").Text = ""));
                var inicio = Entorno.Campo<DateTimePicker>(f, "dtpInicio");
                var fin = Entorno.Campo<DateTimePicker>(f, "dtpFinal");
                // A start date after the end date returns no rows and gives the second expected
                // message.
                Assert.Empty(buscar("rbFecha", () => { inicio.Value = new DateTime(2024, 3, 21); fin.Value = new DateTime(2024, 3, 20); }));
                // factura-002 is stamped 18:30 on the end day and is still included, so the end
                // date covers that whole day. The grid keeps these two rows for the export.
                Assert.Equal(new[] { "factura-001.xml", "factura-002.xml" }, buscar("rbFecha", () => { inicio.Value = new DateTime(2024, 3, 5); fin.Value = new DateTime(2024, 3, 20); }));

                // The save dialog is a form internal to WinForms: its own Save button is clicked.
                Type dialogo = typeof(Form).Assembly.GetTypes().First(t => t.Name == "DialogForm");
                // AlMostrar is called through reflection because the dialog's type is only found
                // at run time.
                typeof(Entorno).GetMethod("AlMostrar").MakeGenericMethod(dialogo).Invoke(null, new object[] { (Action<Form>)(d =>
                    Listar(d).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick()) });
                Entorno.Campo<Button>(f, "btnExportar").PerformClick();
            });

            // Only the first two messages are compared; any shown during the export are not
            // checked.
            Assert.Equal(new[] { "Escriba el nombre del archivo.", "La fecha de inicio no puede ser mayor que la fecha final." }, Entorno.Mensajes.Take(2));
            string archivo = Directory.GetFiles(carpetaExcel, "*.xlsx").Single();
            // The file name holds today's date and then three two-digit time parts.
            Assert.Matches(@"Menu-Timbrado " + DateTime.Now.ToString("dd-MM-yyyy") + @"-\d\d-\d\d-\d\d\.xlsx$", archivo);
            using (var excel = new ExcelPackage(new FileInfo(archivo)))
            {
                var hoja = excel.Workbook.Worksheets[1];
                // The exported rows start at sheet row 5. An empty row 7 shows that only the two
                // grid rows were written.
                Assert.Equal(new object[] { "factura-001.xml", "factura-002.xml", null }, new object[] { hoja.Cells[5, 1].Value, hoja.Cells[6, 1].Value, hoja.Cells[7, 1].Value });
                Assert.Equal("REF-B", hoja.Cells[6, 6].Value);
            }
        }

        static System.Collections.Generic.IEnumerable<Control> Listar(Control c)
        {
            // Flattens the control tree depth-first, each control before its children.
            return c.Controls.Cast<Control>().SelectMany(h => new[] { h }.Concat(Listar(h)));
        }

        [Fact]
        public void IniReadValueLeeElValorDeUnArchivoIni()
        {
            string ini = Path.Combine(Entorno.CarpetaNueva("ini002"), "Config.ini");
            // The same port key in section [otra] is there to show that the lookup is limited to
            // the named section.
            File.WriteAllText(ini, "[otra]\r\nport=no\r\n[servidor]\r\nServerName=127.0.0.1\r\nport=MenuTimbrado\r\n");
            Assert.Equal("MenuTimbrado", new clsAdministradorINI(ini).IniReadValue("servidor", "port"));
        }
    }
}
