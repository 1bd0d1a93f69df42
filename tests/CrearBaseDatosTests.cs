/*
 * Checks that ClsCrearBD creates its database against the shared SQL server from Entorno. A second
 * creation under the same name must leave one database, its three tables and a single AYA user. A
 * semicolon in the password must not break creation. The master connection helper must carry the
 * given user name in its connection string.
 */
using System.Data.SqlClient;
using CancelarRecibosNominaMetro;
using Xunit;

namespace Tests
{
    public class CrearBaseDatosTests
    {
        /// <summary>
        /// Opens a new connection for each query and disposes it after reading one value. COUNT(*)
        /// comes back as a boxed int, so the expected values are int literals.
        /// </summary>
        static object Escalar(string baseDatos, string sql)
        {
            using (SqlConnection conexion = Entorno.Conexion(baseDatos))
                return new SqlCommand(sql, conexion).ExecuteScalar();
        }

        [Fact]
        public void CreaLaBaseSusTablasYElUsuarioUnaSolaVez()
        {
            // The second pass reruns creation on an existing database, so the counts show it adds
            // no second database, table or user row.
            for (int vez = 0; vez < 2; vez++)
            {
                new ClsCrearBD().CrearBaseDatos("sa", "sa", Entorno.ServidorSql, "NominaNueva");

                Assert.Equal(1, Escalar("master", "SELECT COUNT(*) FROM sys.databases WHERE name = 'NominaNueva'"));
                Assert.Equal(3, Escalar("NominaNueva", "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME IN ('ayacipherconfiguracion', 'ayacipherformatoimpresion', 'ayacipheruser')"));
                Assert.Equal(1, Escalar("NominaNueva", "SELECT COUNT(*) FROM ayacipheruser WHERE Logusuario = 'AYA'"));
            }
        }

        [Fact]
        public void ConPuntoYComaEnLaContrasenaCreaLaBase()
        {
            var crear = new ClsCrearBD();
            crear.CrearBaseDatos("cla;ve", "sa", Entorno.ServidorSql, "NominaClave");
            // An empty mensajeError means creation recorded no error, even with a semicolon in the
            // password.
            Assert.Equal("", crear.mensajeError);
            Assert.Equal(1, Escalar("NominaClave", "SELECT COUNT(*) FROM ayacipheruser WHERE Logusuario = 'AYA'"));
        }

        [Fact]
        public void LaConexionMasterEntraConElUsuarioYLaContrasenaDados()
        {
            // The user is read back from the connection string through SqlConnectionStringBuilder,
            // which parses the key/value pairs.
            using (SqlConnection conexion = new clsFuncionesConexionSQL().doConexionSQLMaster("clave", "usuario", "master", Entorno.ServidorSql))
                Assert.Equal("usuario", new SqlConnectionStringBuilder(conexion.ConnectionString).UserID);
        }
    }
}
