/*
 * Builds SQL Server connection strings from a DBConfigs.config text file beside the executable and
 * opens connections with them, and GuardarArchivoAcceso writes that file. The file holds lines of
 * the form key=(value). Each reader method parses the file again on every call, so a change to the
 * file takes effect on the next connection. The doConexion methods return null in two cases: when
 * the reader gives back an empty string because the file could not be read, and after showing a
 * message box when opening fails. Every caller must therefore test for null. The readers differ in
 * how they cut values out of a line and in which catalog they use.
 */
using System;
using System.Data.SqlClient;
using System.Text;

using System.Windows.Forms;
using System.IO;

namespace CancelarRecibosNominaMetro
{
    class clsFuncionesConexionSQL
    {

        /** Para liberar la conecion de la base de datos*/
        public void doCerrarConexionSQL(SqlConnection conn)
        {
            // With the SqlClient default of pooling on, Close returns the physical connection to
            // the pool rather than ending it.
            conn.Close();
        }

        /// <summary>
        /// Takes the server, catalog, user and password from the file. An empty string from
        /// getParamentrosConexion means the file could not be read, and in that case no attempt to
        /// open is made.
        /// </summary>
        public SqlConnection doConexionSQL()
        {
            SqlConnection conn = new SqlConnection();

            String sConec = getParamentrosConexion();
            if (sConec.CompareTo("") != 0)
            {
                try
                {
                    conn.ConnectionString = sConec;
                    conn.Open();
                    return conn;
                }
                catch (System.Exception ex)
                {
                    // The message concatenates ex itself rather than ex.Message, so the user sees
                    // the full exception text, including the stack trace.
                    MessageBox.Show("Error al conectarse a la base de datos. Contacte al administrador. Error: " + ex, "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Follows the same flow as doConexionSQL, but the string comes from
        /// getParamentrosConexionLicencia, which uses a fixed catalog instead of the file's
        /// database entry.
        /// </summary>
        public SqlConnection doConexionLicenciaSQL()
        {
            SqlConnection conn = new SqlConnection();
            String sConec = getParamentrosConexionLicencia();
            if (sConec.CompareTo("") != 0)
            {
                try
                {
                    conn.ConnectionString = sConec;
                    conn.Open();
                    return conn;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Error al conectarse a la base de datos. Contacte al administrador. Error: " + ex, "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Connects with the caller's credentials and catalog instead of the file. Unlike
        /// doConexionSQL, the failure message it shows leaves out the exception details.
        /// </summary>
        public SqlConnection doConexionSQLMaster(String pass, String usuario, String bd, String servidor)
        {
            SqlConnection conn = new SqlConnection();
            String sConec = new SqlConnectionStringBuilder { PersistSecurityInfo = false, UserID = usuario, Password = pass, InitialCatalog = bd, DataSource = servidor }.ConnectionString;
            if (sConec.CompareTo("") != 0)
            {
                try
                {
                    conn.ConnectionString = sConec;
                    conn.Open();
                    return conn;
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Error al conectarse a la base de datos. Contacte al administrador.", "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /**
         * Obtiene la conexion MASTER con el usuario actual para conectarse a SQL
         * 
         * @returns string
         */
        public String getParamentrosConexion()
        {
            String sConec = "";
            String sBDConexion = "";
            try
            {
                var sWorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);//Aqui obtengo mi directorio de trabajo de mi App
                using StreamReader file = new StreamReader(sWorkingDirectory + "\\DBConfigs.config", System.Text.Encoding.Default);//esta es la ruta del archivo
                Int32 indMarcador, indInicio, indFin;
                String sLinea = "", sParametro = "", sServidorSQL = "", sUsuario = "", sContrasenia = "";
                while (!file.EndOfStream)
                {
                    sLinea = file.ReadLine();
                    // The key is the text before the first '='. Math.Max turns a missing '='
                    // (IndexOf returns -1) into an empty key, so blank lines and lines without '='
                    // match nothing and are skipped.
                    indMarcador = sLinea.IndexOf("=");
                    sParametro = sLinea.Substring(0, Math.Max(indMarcador, 0));
                    // Keys must match exactly, including case. If a key appears twice, the later
                    // line wins, and a key the file lacks leaves its value empty.
                    if (sParametro.CompareTo("server") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        // The value runs from the first '(' to the last ')', so a ')' inside the
                        // value is kept: server=(a)b) gives a)b. A recognised line with no ')'
                        // produces a negative length, and Substring then throws
                        // ArgumentOutOfRangeException, which the IOException handler below does
                        // not catch.
                        sServidorSQL = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    if (sParametro.CompareTo("database") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sBDConexion = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }

                    if (sParametro.CompareTo("user") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sUsuario = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    if (sParametro.CompareTo("password") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sContrasenia = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                }
                file.Close();
                // The builder quotes any value that contains ';' or quotes, so such a password
                // stays a single key. Persist Security Info=False keeps the password out of
                // ConnectionString once the connection is open.
                sConec = new SqlConnectionStringBuilder { PersistSecurityInfo = false, UserID = sUsuario, Password = sContrasenia, InitialCatalog = sBDConexion, DataSource = sServidorSQL }.ConnectionString;

            }
            catch (IOException ex)
            {
                MessageBox.Show("Error al leer el archivo de conexión a base de datos. Error: " + ex, "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sConec;
        }




        /**
         * Obtiene la conexion MASTER con el usuario actual para conectarse a SQL
         * 
         * @returns string
         */
        public String getParamentrosConexionLicencia()
        {
            String sConec = "";
            String sBDConexion = "";
            try
            {
                var sWorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);//Aqui obtengo mi directorio de trabajo de mi App
                StreamReader file = new StreamReader(sWorkingDirectory + "\\DBConfigs.config", System.Text.Encoding.Default);//esta es la ruta del archivo
                Int32 indMarcador, indInicio, indFin;
                String sLinea = "", sParametro = "", sServidorSQL = "", sUsuario = "", sContrasenia = "";
                while (!file.EndOfStream)
                {
                    sLinea = file.ReadLine();
                    indMarcador = sLinea.IndexOf("=");
                    // This reader has no Math.Max, so a line without '=' passes -1 to Substring,
                    // which throws ArgumentOutOfRangeException; that exception is not caught here.
                    // Every line read by this method must therefore contain '='.
                    sParametro = sLinea.Substring(0, indMarcador);
                    if (sParametro.CompareTo("server") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        // The value ends at the first ')', not the last: server=(a)b) gives a here
                        // but a)b in getParamentrosConexion.
                        indFin = sLinea.IndexOf(")");
                        sServidorSQL = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }

                    if (sParametro.CompareTo("user") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.IndexOf(")");
                        sUsuario = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    if (sParametro.CompareTo("password") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.IndexOf(")");
                        sContrasenia = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    // The catalog is a fixed name and the file's database line is ignored. Because
                    // the name is assigned inside the loop, an empty file leaves the catalog
                    // empty.
                    sBDConexion = "SIONLicencias";
                }
                file.Close();
                // Values are concatenated with no quoting, unlike the builder used in the other
                // readers, so they must not contain ';' or '='.
                sConec = "Persist Security Info=False;User ID=" + sUsuario + ";Password=" + sContrasenia + ";Initial Catalog=" + sBDConexion + ";Data Source=" + sServidorSQL;

            }
            catch (IOException ex)
            {
                MessageBox.Show("Error al leer el archivo de conexión a base de datos. Error: " + ex, "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sConec;
        }


        ///////////////////////////////////////////
        //// Método para conectar con la
        //// base de datos de una empresa especifica
        ///////////////////////////////////////////
        public System.Data.SqlClient.SqlConnection doConexionSQL(String dB)
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection();


            // The catalog comes from dB, so the file's server and login can reach any database the
            // caller names.
            String sConec = getParamentrosConexion2(dB);
            if (sConec.CompareTo("") != 0)
            {
                try
                {
                    conn.ConnectionString = sConec;
                    conn.Open();
                    return conn;
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Error al conectarse a la base de datos. Contacte al administrador.", "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public String getParamentrosConexion2(String dB)
        {
            String sConec = "";
            String sBDConexion = "";
            try
            {
                var sWorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);//Aqui obtengo mi directorio de trabajo de mi App
                using StreamReader file = new StreamReader(sWorkingDirectory + "\\DBConfigs.config", System.Text.Encoding.Default);//esta es la ruta del archivo
                Int32 indMarcador, indInicio, indFin;
                String sLinea = "", sParametro = "", sServidorSQL = "", sUsuario = "", sContrasenia = "";
                while (!file.EndOfStream)
                {
                    sLinea = file.ReadLine();
                    indMarcador = sLinea.IndexOf("=");
                    sParametro = sLinea.Substring(0, Math.Max(indMarcador, 0));
                    if (sParametro.CompareTo("server") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sServidorSQL = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    if (sParametro.CompareTo("database") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sBDConexion = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }

                    if (sParametro.CompareTo("user") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sUsuario = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    if (sParametro.CompareTo("password") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sContrasenia = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }

                }
                file.Close();
                // InitialCatalog takes dB, so the database entry parsed above into sBDConexion has
                // no effect on the result.
                sConec = new SqlConnectionStringBuilder { PersistSecurityInfo = false, UserID = sUsuario, Password = sContrasenia, InitialCatalog = dB, DataSource = sServidorSQL }.ConnectionString;

            }
            catch (IOException)
            {
                // This message omits the exception details. sConec stays empty, so
                // doConexionSQL(dB) returns null.
                MessageBox.Show("Error al leer el archivo de conexión a base de datos.", "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sConec;
        }

        /**
         * Método para obtener el nombre de la base de datos
         * */
        public String getBaseDatos()
        {
            String sBaseDatos = "";
            // Only the database entry is read, and other lines are split for their key and then
            // ignored. Every exception is caught here, Substring errors included. sBaseDatos is
            // set only after the whole file has been read, so any failure returns an empty string.
            try
            {
                var sWorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);//Aqui obtengo mi directorio de trabajo de mi App
                using StreamReader file = new StreamReader(sWorkingDirectory + "\\DBConfigs.config", System.Text.Encoding.Default);//esta es la ruta del archivo
                Int32 indMarcador, indInicio, indFin;
                String sLinea = "", sParametro = "", sBD = "";
                while (!file.EndOfStream)
                {
                    sLinea = file.ReadLine();
                    indMarcador = sLinea.IndexOf("=");
                    sParametro = sLinea.Substring(0, Math.Max(indMarcador, 0));
                    if (sParametro.CompareTo("database") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sBD = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                }
                file.Close();
                sBaseDatos = sBD;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return sBaseDatos;
        }

        /**
         * Método que representa la edición de un archivo de segiridad en
         * formato nativo para almacenar el Servidor SQL
         * 
         * @param servidor, bd, usuario, pass
         */
        public void GuardarArchivoAcceso(String servidor, String bd, String usuario, String pass)
        {
            // The file is replaced as a whole, so any lines the old copy held beyond these four
            // are lost.
            String sPathFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\DBConfigs.config";
            if (File.Exists(sPathFile))
            {
                File.Delete(sPathFile);
            }

            if (!File.Exists(sPathFile))
            {
                StreamWriter file = File.CreateText(sPathFile);
                // Each value is wrapped in parentheses in the key=(value) form the readers parse.
                // A value containing a line break would split across lines and be cut short when
                // read back.
                file.WriteLine("server=(" + servidor + ")" );
                file.WriteLine("database=(" + bd + ")");
                file.WriteLine("user=(" + usuario + ")");
                file.WriteLine("password=(" + pass + ")");
                file.Close();
            }
        }

        public String[] getParamentrosConexionValores()
        {
            // The slots hold server, password, user and database in that order, so the password
            // comes before the user. On an IOException they stay null, with no message shown. Keys
            // the file lacks become empty strings.
            String[] credenciales = { null, null, null, null };
            String sBDConexion = "";
            try
            {
                var sWorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);//Aqui obtengo mi directorio de trabajo de mi App
                using StreamReader file = new StreamReader(sWorkingDirectory + "\\DBConfigs.config", System.Text.Encoding.Default);//esta es la ruta del archivo
                Int32 indMarcador, indInicio, indFin;
                String sLinea = "", sParametro = "", sServidorSQL = "", sUsuario = "", sContrasenia = "";
                while (!file.EndOfStream)
                {
                    sLinea = file.ReadLine();
                    indMarcador = sLinea.IndexOf("=");
                    sParametro = sLinea.Substring(0, Math.Max(indMarcador, 0));
                    if (sParametro.CompareTo("server") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sServidorSQL = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    if (sParametro.CompareTo("database") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sBDConexion = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }

                    if (sParametro.CompareTo("user") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sUsuario = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }
                    if (sParametro.CompareTo("password") == 0)
                    {
                        indInicio = sLinea.IndexOf("(");
                        indFin = sLinea.LastIndexOf(")");
                        sContrasenia = sLinea.Substring(indInicio + 1, indFin - indInicio - 1);
                    }

                }
                file.Close();
                credenciales[0] = sServidorSQL;
                credenciales[1] = sContrasenia;
                credenciales[2] = sUsuario;
                credenciales[3] = sBDConexion;

            }
            catch (IOException)
            {
            }
            return credenciales;
        }



    }
}
