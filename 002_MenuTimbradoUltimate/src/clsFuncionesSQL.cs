/*
 * Opens SQL Server connections using settings read from INIs\Config.ini next to the executable.
 * doConexionSQLAdmin builds its string with ParametrosConexionAdmin, which targets the master
 * database. doConexionSQL builds its string with ParametrosConexion. Each method returns an open
 * connection, or null when the string is empty or opening fails; opening failures also show a
 * message box. The caller owns the returned connection and must close it.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;

namespace MenuTimbradoUltimate
{
    class clsFuncionesSQL
    {
        clsAdministradorINI objIni;

        public clsFuncionesSQL()
        {
            objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\INIs\Config.ini");
        }

        /// <summary>
        /// Conexion a la Base de Datos.
        /// </summary>
        /// <returns></returns>
        public SqlConnection doConexionSQLAdmin()
        {
            SqlConnection cn = new SqlConnection();
            string cadena = ParametrosConexionAdmin();
            // An empty string counts as no configuration and returns null without any message.
            if (cadena.CompareTo("") != 0)
            {
                try
                {
                    cn.ConnectionString = cadena;
                    cn.Open();
                    return cn;
                }
                catch
                {
                    MessageBox.Show("Ocurrio un error al establecer la conexión a base de datos", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
                return null;
        }

        //<--------Método de conexión del Sql, con el Menu---------------->
        public SqlConnection doConexionSQL()
        {
            SqlConnection cn = new SqlConnection();
            string cadena = ParametrosConexion();

            // Here the string is empty only when Config.ini is missing, so a missing file gives
            // null silently.
            if (cadena.CompareTo("") != 0)
            {
                try
                {
                    cn.ConnectionString = cadena;
                    cn.Open();
                    return cn;
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Ocurrio un error al establecer la conexión a base de datos", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
                return null;
        }

        //<--------------Aqui se lee el .ini-------------->
        private string ParametrosConexionAdmin()
        {

            string ipServer = "";
            string port = "";
            string BD = "";
            string cadenaConexion = "";

            // IniReadValue returns an empty string for a missing key, so a missing ServerName
            // produces "server=;..." and fails at Open with the message box.
            ipServer = objIni.IniReadValue("servidor", "ServerName");
            port = objIni.IniReadValue("servidor", "port");
            BD = objIni.IniReadValue("servidor", "BD");

            // For example, ServerName "srv01" and BD "x" give
            // "server=srv01;database=master;uid=sa;password=x".
            cadenaConexion = @"server=" + ipServer + ";database=master;uid=sa;password=" + BD;

            return cadenaConexion;
        }


        /// // <summary>
        /// Los datos de la conexión a la BD se llena aquí
        /// </summary>// <returns></returns>
        private string ParametrosConexion()
        {
            // INI values are placed by position in the string: ServerName is the server, port is
            // the database, BD is the user id and Root is the password.
            string ipServer = "";
            string port = "";
            string BD = "";
            string Root = "";
            string cadenaConexion = "";

            // Only this method checks that the file exists; the admin version reads the INI
            // without checking.
            if (File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + @"\INIs\Config.ini"))
            {
                ipServer = objIni.IniReadValue("servidor", "ServerName");
                port = objIni.IniReadValue("servidor", "port");
                BD = objIni.IniReadValue("servidor", "BD");
                Root = objIni.IniReadValue("servidor", "Root");

                /// Sacamos la ruta de root dentro del archivo ini

                cadenaConexion = @"server=" + ipServer + ";database=" + port + ";uid=" + BD + ";password=" + Root;
            }
            else
            {
                cadenaConexion = "";
            }
            return cadenaConexion;
        }
    }
}
