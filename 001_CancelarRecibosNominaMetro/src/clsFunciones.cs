/*
 * Wraps SQL Server access for the rest of the program. Most methods build a SELECT, INSERT,
 * UPDATE, DELETE or TRUNCATE statement from table, column and condition fragments given by the
 * caller, run it on a connection the caller has already opened, read the first row or every row,
 * and close the reader so the connection can take the next command. SELECT_Licencia ties several
 * parts together: it fills the shared StringBuilders, passes them to getSelectQueryDataTable, then
 * decrypts and checks each stored licence line. Depending on the method, errors reach the caller
 * through the public mensajeError and estatusError fields, through a message box, or as an
 * exception. The class also holds Triple DES text encryption, mail sending through Outlook, a
 * Spanish month-name lookup and a check of the local network adapters for a MAC address.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;


namespace CancelarRecibosNominaMetro
{
    class clsFunciones
    {
        System.Data.DataTable dtBases = null;
        //metodos para SQL Server
        private string sqlQuery;
        /// <summary>
        /// Shared command and reader. getSelectQueryDataTable overwrites them on every call, and
        /// QueryConsultasBD resets them to null, so their values last only for one call.
        /// </summary>
        private SqlCommand Command = null;
        private SqlDataReader Reader = null;
        private SqlDataAdapter Adapter;


        private string parametrosConexion = "";
        private SqlConnection SQLConexion;
        private SqlConnection con;
        /// <summary>
        /// Holds the message of the last exception caught by SELECT_Licencia,
        /// getSelectQueryDataTable or QueryConsultasBD. It is cleared only at the start of
        /// SELECT_Licencia, so after other calls it can still hold an older message.
        /// </summary>
        public string mensajeError = "";

        // Clase de Triple DES para encriptar y desencriptar NIPs
        System.Security.Cryptography.TripleDESCryptoServiceProvider des = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
        /// <summary>
        /// Encriptar and Desencriptar use these two providers: the MD5 hash of myKey becomes the
        /// Triple DES key, so both methods must see the same myKey for ciphertext to round-trip.
        /// </summary>
        System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        /// <summary>
        /// Key material for Encriptar and Desencriptar. It is never used directly as a key. Its
        /// UTF-16 bytes are hashed to 16 bytes first.
        /// </summary>
        private string myKey = "<CLAVE_CIFRADO>";
        /// <summary>
        /// Holds the rows read by the last SELECT_Licencia call, or an empty table if that call
        /// never reached the query.
        /// </summary>
        public DataTable dtLicencias;
        /// <summary>
        /// Set true by SELECT_Licencia and getSelectQueryDataTable when they catch an exception.
        /// Both reset it to false when they start or succeed.
        /// </summary>
        public Boolean estatusError = false;

        /// <summary>
        /// Scratch builders for SELECT_Licencia's query parts. They are fields, so each use must
        /// clear them first or earlier text would carry over.
        /// </summary>
        StringBuilder tabla = new StringBuilder();
        StringBuilder campos = new StringBuilder();
        StringBuilder where = new StringBuilder();
        StringBuilder contenido = new StringBuilder();

        /// <summary>
        /// Returns true when a stored licence line matches RFCEmpresa, carries the fixed tag in its
        /// second field, and has an expiry date no earlier than today. A connection that is null or
        /// not open gives false without setting estatusError. Any exception, such as a line with
        /// fewer than seven fields or a date that won't parse, sets estatusError and mensajeError
        /// and returns false.
        /// </summary>
        public Boolean SELECT_Licencia(string RFCEmpresa, SqlConnection con)
        {
            // Today's date as a short date string with no time part. Converting it back below
            // means the comparison works on whole days, so a licence that expires today still
            // passes.
            string fecha = DateTime.Now.ToShortDateString();
            string fechaBD = "";
            Boolean flag = false;
            string lineaLicencias = "";
            dtLicencias = new System.Data.DataTable();
            this.estatusError = false;
            mensajeError = "";

            string[] datosLicencia;


            try
            {
                // Clears all four builders because they are shared fields; otherwise text from an
                // earlier call would be added to this query.
                tabla.Clear(); campos.Clear(); contenido.Clear(); 
                where.Clear();

                if (con != null && con.State == ConnectionState.Open)
                {
                    // AppendLine adds a trailing newline, which SQL treats as whitespace, so
                    // "SELECT Licencia\n FROM Licencias\n" is still valid.
                    campos.AppendLine("Licencia");
                    tabla.AppendLine("Licencias");

                    // The where builder stays empty, so every licence row is read. Note that
                    // getSelectQueryDataTable closes con before returning, so the caller must
                    // reopen it before issuing more commands on it.
                    dtLicencias = getSelectQueryDataTable(tabla.ToString(), campos.ToString(), where.ToString(), con);
                    if (dtLicencias != null && dtLicencias.Rows.Count>0)
                    {
                        foreach (DataRow dr in dtLicencias.Rows)
                        {
                            // Each Licencia value is an encrypted line whose fields are separated
                            // by '|'. Field 0 is compared with RFCEmpresa, field 1 with a fixed
                            // tag, and field 6 is read as the expiry date.
                            lineaLicencias = ClsStringCipher.Decrypt(dr["Licencia"].ToString(), "<CLAVE_LICENCIA>");
                            datosLicencia = lineaLicencias.Split('|');
                            fechaBD = datosLicencia[6];
                            // Equals is case-sensitive and ordinal. Convert.ToDateTime parses
                            // field 6 with the current culture, so the stored date must be in a
                            // format that culture accepts.
                            if (datosLicencia[0].Equals(RFCEmpresa) && datosLicencia[1].Equals("DATAPAQ") && Convert.ToDateTime(fechaBD) >= Convert.ToDateTime(fecha))
                            {
                                flag = true;
                                // Stops at the first valid licence; the rows after it are not
                                // decrypted.
                                break;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                estatusError = true;
                mensajeError = ex.Message ?? "";
            }
            return flag;
        }

        /// <summary>
        /// Runs a SELECT built from the three fragments and returns the rows in a new DataTable. If
        /// recibeWhere is blank or only whitespace, the WHERE clause is left out. On failure it
        /// returns an empty table with estatusError set. In both cases the passed connection is
        /// closed when the method returns.
        /// </summary>
        private DataTable getSelectQueryDataTable(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            System.Data.DataTable dtTable = new System.Data.DataTable();
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + (recibeWhere.Trim() == "" ? "" : " WHERE " + recibeWhere);
            try
            {
                Command = new SqlCommand(sql, recibeConexion);
                // The reader is opened and closed at once. The adapter below runs the same command
                // again to fill the table.
                Reader = Command.ExecuteReader();
                Reader.Close();
                // SqlDataAdapter.Fill opens a closed connection itself and leaves it as it found
                // it, so the connection is still open here and the explicit Close below is what
                // shuts it.
                SqlDataAdapter adapter = new SqlDataAdapter(Command); 
                adapter.Fill(dtTable);
                this.estatusError = false;

                if (recibeConexion != null)
                {
                    if (recibeConexion.State == ConnectionState.Open)
                    {
                        recibeConexion.Close();
                    }
                    
                }

                return dtTable;
            }
            catch (Exception e)
            {
                mensajeError = e.Message;
                this.estatusError = true;
                return dtTable;
            }
            finally
            {

                // Runs after both the success and the error path, so the connection is closed even
                // when Fill throws.
                if (recibeConexion != null)
                {
                    if (recibeConexion.State == ConnectionState.Open)
                    {
                        recibeConexion.Close();
                    }
                   
                }
            }
        }

        //metodos para SQL Server
        public bool QueryConsultasBD(string password, string usuario, string instancia)
        {
            bool bConexion = false;
            if (password.Trim().Length > 0 && usuario.Trim().Length > 0 && instancia.Trim() != "")
            {
                SQLConexion = new SqlConnection();
                sqlQuery = "Server=";
                parametrosConexion = sqlQuery + "; Password=" + password + "; User ID=" + usuario + "; Connect Timeout= 150;Database=" + instancia;

                SQLConexion.ConnectionString = parametrosConexion;
                Command = null;
                Reader = null;
                try
                {
                    SQLConexion.Open();
                    bConexion = true;
                }
                catch (Exception e)
                {
                    bConexion = false;
                    mensajeError = e.Message;
                }
                finally
                {
                    SQLConexion.Close();
                }
            }
            return bConexion;
        }

        /// <summary>
        /// Returns MAX(campoID) from the table, or 0 when the table is empty, since MAX then yields
        /// NULL. GetInt32 requires the column to be an int.
        /// </summary>
        public int doObtenerMaximo(string tabla, string campoID, SqlConnection conexion)
        {
            string informacion = "SELECT MAX(" + campoID + ") AS 'ID' FROM " + tabla;
            int id = 0;
            SqlCommand consulta = new SqlCommand(informacion, conexion);
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
                if (registro[0] != DBNull.Value)
                    id = registro.GetInt32(0);
                else
                    id = 0;
            else
                id = 0;
            registro.Close();
            return id;
        }

        /// <summary>
        /// True when the query returns at least one row. The column values are not read.
        /// </summary>
        public Boolean exitenRegistros(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            Boolean band = false;
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
                band = true;
            else
                band = false;
            registro.Close();
            return band;
        }

        //obtiene el ID del usuario en base al nombre de usuario y la contraseña
        public int doObtenerUsuario(string usuario, string password, SqlConnection conexion)
        {
            string informacion = "SELECT ID FROM administracionUsuarios WHERE usuario = @usuario AND password = @password";
            int id = 0;
            SqlCommand consulta = new SqlCommand(informacion, conexion);
            consulta.Parameters.AddWithValue("@usuario", usuario ?? "");
            consulta.Parameters.AddWithValue("@password", password ?? "");
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
                id = registro.GetInt32(0);
            else
                id = 0;
            registro.Close();
            return id;
        }

        /// <summary>
        /// Returns the roles string for the user ID, or "" when no row exists. GetString throws if
        /// roles is NULL.
        /// </summary>
        public string doObtenerPermisos(int idUsuario, SqlConnection conexion)
        {
            string informacion = "SELECT roles FROM administracionUsuarios WHERE ID = " + idUsuario.ToString();
            string roles = "";
            SqlCommand consulta = new SqlCommand(informacion, conexion);
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
                roles = registro.GetString(0);
            else
                roles = "";
            registro.Close();
            return roles;
        }

        /// <summary>
        /// Looks up the exchange rate for one date and returns 0 when no row exists. GetDouble
        /// requires the column to be a SQL float.
        /// </summary>
        public double doGetTipoCambioDia(SqlConnection conexion, DateTime fecha)
        {
            double tipoCambio = 0;

            // The date literal uses the format that matches the server session's date order, so
            // the server reads day and month the right way round. Under dmy, the fifth of March is
            // written as 05/03 followed by the four-digit year. doObtenerFormatoFecha closes its
            // reader before this command runs, which matters because the connection can have only
            // one open reader.
            string sql = "SELECT tipoCambio FROM tipoCambioDia WHERE fecha = '" + fecha.ToString(doObtenerFormatoFecha(conexion)) + "'";
            SqlCommand consulta = new SqlCommand(sql, conexion);
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
            {
                tipoCambio = registro.GetDouble(0);
            }
            registro.Close();

            return tipoCambio;
        }

        /// <summary>
        /// Returns the user name for the ID, or "" when no row exists. idUsuario is sent as a
        /// parameter, and a null value is sent as "".
        /// </summary>
        public string doGetNombreUsuario(string idUsuario, SqlConnection conexion)
        {
            string nombre = "";

            string sql = "SELECT usuario FROM administracionUsuarios WHERE ID = @idUsuario";
            SqlCommand consulta = new SqlCommand(sql, conexion);
            consulta.Parameters.AddWithValue("@idUsuario", idUsuario ?? "");
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
            {
                nombre = registro.GetString(0);
            }
            registro.Close();
            return nombre;
        }

        /// <summary>
        /// recibeCampos is a comma-separated column list and recibeContenido the matching values,
        /// already written as SQL literals, for example "'abc', 5". Any error is shown in a message
        /// box and not rethrown, so the caller cannot tell whether the insert happened.
        /// </summary>
        public void setInsertQuery(string recibeTabla, string recibeCampos, string recibeContenido, SqlConnection recibeConexion)
        {
            string sql = "INSERT INTO " + recibeTabla + " (" + recibeCampos + ") VALUES (" + recibeContenido + ")";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);

            try
            {
                SqlDataReader registro = consulta.ExecuteReader();
                registro.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Ocurrió un error al intentar guardar la información: " + e.ToString(), "Atención 503", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same statement as setInsertQuery, but it reports the outcome: true when it ran, false
        /// when any exception was caught. Nothing is shown to the user.
        /// </summary>
        public bool setInsertQuery2(string recibeTabla, string recibeCampos, string recibeContenido, SqlConnection recibeConexion)
        {
            string sql = "INSERT INTO " + recibeTabla + " (" + recibeCampos + ") VALUES (" + recibeContenido + ")";
          
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);

            try
            {
                SqlDataReader registro = consulta.ExecuteReader();
                registro.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The exception is not caught, so failures reach the caller. recibeWhere is required; the
        /// statement always contains WHERE.
        /// </summary>
        public void setDeleteQuery(string recibeTabla, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "DELETE " + recibeTabla + " WHERE " + recibeWhere;
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            registro.Close();
        }

        /// <summary>
        /// recibeCampos is the SET list, such as "nombre = 'x', activo = 1". Errors are shown in a
        /// message box and swallowed.
        /// </summary>
        public void setUpdateQuery(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "UPDATE " + recibeTabla + " SET " + recibeCampos + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            try
            {
                SqlDataReader registro = consulta.ExecuteReader();
                registro.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Ocurrió un error al intentar guardar: " + e.ToString(), "Atención 503", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// When the query returns rows, they are shown in a modal results form and the ID chosen
        /// there is returned. With no rows it shows a message and returns 0.
        /// </summary>
        public int getSelectQueryBusqueda(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            int id = 0;
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
            {
                // The probe reader must be closed before the adapter runs the same command again
                // on this connection.
                registro.Close();
                SqlDataAdapter adapter = new SqlDataAdapter(consulta);
                System.Data.DataTable dtTable = new System.Data.DataTable();
                adapter.Fill(dtTable);

                frmResultadoConsulta ventanaResultados = new frmResultadoConsulta();
                // The only table name that gets a readable title for the form; any other table
                // name is passed through as the title unchanged.
                if (recibeTabla == "claveSATRegimenFiscal")
                    recibeTabla = "Regimen Fiscal";

                ventanaResultados.setActualziarGrid(dtTable, recibeTabla);
                ventanaResultados.ShowDialog();
                id = ventanaResultados.getIdBusqueda();
            }
            else
                MessageBox.Show("No se encontraron Registros que Mostrar", "Atención 160", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return id;
        }

        /// <summary>
        /// Returns null when the query has no rows, and otherwise a table filled by running the
        /// same command a second time. Callers must check for null before reading Rows.
        /// </summary>
        public DataTable getSelectQueryBusquedaGrid(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            System.Data.DataTable dtTable = new System.Data.DataTable();

            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            try
            {
                if (registro.Read())
                {
                    registro.Close();
                    SqlDataAdapter adapter = new SqlDataAdapter(consulta);
                    adapter.Fill(dtTable);
                }
                else
                {
                    dtTable = null;
                    registro.Close();
                }
                return dtTable;
            }
            catch (Exception e)
            {
                // On error the table is returned, possibly half-filled or null, depending on where
                // the exception happened.
                registro.Close();
                return dtTable;
            }
        }

        /// <summary>
        /// Joins the first row's int column 0 and string columns 1 to 3 with no separator. For
        /// example, 5, "ana", "x", "y" gives "5anaxy". No row gives "". A NULL in any of these
        /// columns throws.
        /// </summary>
        public string getSelectQueryUsuario(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            string contenido = "";
            if (registro.Read())
            {
                contenido = "" + registro.GetInt32(0).ToString() + "" + registro.GetString(1) + "" + registro.GetString(2) + "" + registro.GetString(3);
            }

            registro.Close();
            return contenido;
        }

        /// <summary>
        /// Returns column 0 of the first row as text. A missing row or a NULL gives "". An error
        /// while reading is shown in a message box.
        /// </summary>
        public string getSelectQueryString(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            string contenido = "";

            try
            {
                if (registro.Read())
                {
                    if (registro[0] != DBNull.Value)
                        contenido += registro[0].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            registro.Close();
            return contenido;
        }

        /// <summary>
        /// Returns column 0 of the first row as an int. A missing row or a NULL gives 0, so a
        /// result of 0 can't be told apart from a real ID 0.
        /// </summary>
        public int getSelectQueryId(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            int id = 0;
            if (registro.Read())
            {
                if (registro[0] != DBNull.Value)
                    id = registro.GetInt32(0);
            }
            registro.Close();
            return id;
        }

        /// <summary>
        /// Returns the warehouse code for the ID, or "" when there is no row or the code is NULL.
        /// </summary>
        public string getCodigoAlmacen(int idAlmacen, SqlConnection recibeConexion)
        {
            string sql = "SELECT codigo FROM almacenes WHERE ID = " + idAlmacen.ToString();
            string codigo = "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
            {
                if (registro[0] != DBNull.Value)
                    codigo = registro.GetString(0);
            }
            registro.Close();
            return codigo;
        }

        /// <summary>
        /// Like getSelectQueryId but defaults to -1, so a missing row or a NULL can be told apart
        /// from a stored 0.
        /// </summary>
        public int getSelectQueryUnidad(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            int id = -1;
            if (registro.Read())
            {
                if (registro[0] != DBNull.Value)
                    id = registro.GetInt32(0);
            }
            registro.Close();
            return id;
        }

        /// <summary>
        /// Returns column 0 of the first row as a double. GetDouble requires a SQL float column. A
        /// missing row or a NULL gives 0.
        /// </summary>
        public double getSelectQueryDouble(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            double dato = 0;
            if (registro.Read())
            {
                if (registro[0] != DBNull.Value)
                    dato = registro.GetDouble(0);
            }
            registro.Close();
            return dato;
        }

        public int getSelectQueryIdentity(SqlConnection recibeConexion)
        {
            string sql = "SELECT @@IDENTITY";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            int id = 0;
            if (registro.Read())
            {
                if (registro[0] != DBNull.Value)
                    id = Convert.ToInt32(registro.GetDecimal(0));
            }
            registro.Close();
            return id;
        }

        /// <summary>
        /// Reads a SQL float and turns it into a float through its text form. A value that TryParse
        /// rejects, a NULL or a missing row all give 0.
        /// </summary>
        public float getSelectQueryFloat(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            float dato = 0;
            if (registro.Read())
            {

                if (!registro.IsDBNull(0))
                {
                    if (!float.TryParse(registro.GetDouble(0).ToString(), out dato))
                        dato = 0;
                }
                else
                    dato = 0;
            }
            registro.Close();
            return dato;
        }

        /// <summary>
        /// Sums column 0 times column 1 over all rows, skipping rows where either is NULL. Column 1
        /// must be a string that parses as a number in the current culture. For example, rows (100,
        /// "0.5") and (20, "2") give 50 + 40 = 90.
        /// </summary>
        public float getSelectQueryTotal(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            float dato = 0;
            float importe = 0;
            float descuento = 0;
            while (registro.Read())
            {
                if (registro[0] != DBNull.Value && registro[1] != DBNull.Value)
                {
                    importe = float.Parse(registro.GetDouble(0).ToString());
                    descuento = float.Parse(registro.GetString(1));
                    dato += (importe * descuento);
                }
                else
                    continue;
            }
            registro.Close();

            return dato;
        }

        /// <summary>
        /// True only if at least one row exists and every row read has a non-NULL column 0. The
        /// first NULL stops the loop and returns false. For example, values 3, 7 give true; 3,
        /// NULL, 7 gives false; no rows gives false.
        /// </summary>
        public Boolean getSelectQueryReporte(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            bool dato = false;
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            while (registro.Read())
            {
                if (registro[0] != DBNull.Value)
                    dato = true;
                else
                {
                    dato = false;
                    break;
                }
            }
            registro.Close();
            return dato;
        }

        /// <summary>
        /// Returns the first row's column 0 as a bit. A missing row or a NULL gives false.
        /// </summary>
        public Boolean getSelectQueryBoolean(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            Boolean dato = false;
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            if (registro.Read())
            {
                if (registro[0] != DBNull.Value)
                    dato = registro.GetBoolean(0);
            }
            registro.Close();
            return dato;
        }

        /// <summary>
        /// True as soon as any row's column 0 reads as true. The value goes through its text form,
        /// so a bit column gives "True" or "False". Text that Convert.ToBoolean can't parse throws,
        /// the error is shown in a message box, and the result stays false.
        /// </summary>
        public Boolean getSelectQueryPermiso(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            bool dato = false;
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = null;
            try
            {
                registro = consulta.ExecuteReader();
                while (registro.Read())
                {
                    if (registro[0] != DBNull.Value)
                    {
                        if (Convert.ToBoolean(registro[0].ToString()))
                        {
                            dato = true;
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("Ocurrió un error al intentar guardar la información: " + ex.ToString(), "Atención 503", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // registro is null when ExecuteReader itself threw, so it is only closed if it was
            // opened.
            if (registro != null)
                registro.Close();
            return dato;
        }

        /// <summary>
        /// Removes every row from the table. Exceptions reach the caller.
        /// </summary>
        public void setTruncateQuery(string recibeTabla, SqlConnection recibeConexion)
        {
            string sql = "TRUNCATE TABLE " + recibeTabla;
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            registro.Close();
        }

        /// <summary>
        /// Encrypts text with Triple DES in ECB mode and returns Base64. Blank or whitespace-only
        /// text gives "". A null argument throws on Trim. Characters outside ASCII become '?'
        /// before encryption, so they do not survive a round trip.
        /// </summary>
        public string Encriptar(string texto)
        {
            string retorno = null;
            if (string.IsNullOrEmpty(texto.Trim()))
            {
                retorno = "";
            }
            else
            {

                // Rebuilding the key on every call means a change to myKey takes effect at the
                // next call. ECB with the default padding means equal plaintexts always give equal
                // ciphertexts.
                des.Key = hashmd5.ComputeHash(new UnicodeEncoding().GetBytes(myKey));
                des.Mode = System.Security.Cryptography.CipherMode.ECB;
                System.Security.Cryptography.ICryptoTransform desencriptar =
                des.CreateEncryptor();
                byte[] buff = ASCIIEncoding.ASCII.GetBytes(texto);
                retorno = Convert.ToBase64String(desencriptar.TransformFinalBlock(buff, 0, buff.Length));

            }
            return retorno;
        }
        /// <summary>
        /// Reverses Encriptar: Base64-decodes, decrypts with the same key derived from myKey, and
        /// reads the bytes as ASCII. Input that isn't valid Base64 or wasn't made with this key
        /// throws.
        /// </summary>
        public string Desencriptar(string texto)
        {

            string retorno = null;
            if (string.IsNullOrEmpty(texto.Trim()))
            {
                retorno = "";

            }
            else
            {
                des.Key = hashmd5.ComputeHash(new UnicodeEncoding().GetBytes(myKey));
                des.Mode = System.Security.Cryptography.CipherMode.ECB;
                System.Security.Cryptography.ICryptoTransform desencriptar =
                des.CreateDecryptor();
                byte[] buff = Convert.FromBase64String(texto);
                retorno = ASCIIEncoding.ASCII.GetString(desencriptar.TransformFinalBlock(buff, 0, buff.Length));
            }
            return retorno;
        }

        /// <summary>
        /// Adds up column 0 over all rows. Every value must be a non-NULL SQL float, because
        /// GetDouble throws on NULL. No rows gives 0.
        /// </summary>
        public float getSelectQueryFloat2(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            float dato = 0;
            while (registro.Read())
            {
                dato += float.Parse(registro.GetDouble(0).ToString());
            }
            registro.Close();
            return dato;
        }

        /// <summary>
        /// Only the image bytes are a parameter, so recibeCampos must name exactly one varbinary
        /// column. Exceptions reach the caller.
        /// </summary>
        public void setInsertImageQuery(string recibeTabla, string recibeCampos, string recibeContenido, byte[] pic, SqlConnection recibeConexion)
        {
            string sql = "INSERT INTO " + recibeTabla + " (" + recibeCampos + ") VALUES (@pic)";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            consulta.Parameters.Add("@pic", SqlDbType.VarBinary).Value = pic;
            consulta.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns column 0 of the first row as a date. A missing row gives default(DateTime). A
        /// NULL or non-date value throws inside the try, is shown in a message box, and leaves the
        /// default.
        /// </summary>
        public DateTime getSelectQueryDate(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            DateTime dato = new DateTime();

            try
            {
                if (registro.Read())
                {
                    dato = registro.GetDateTime(0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocurrió un error al intentar guardar la información: " + ex.ToString(), "Atención 503", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            registro.Close();
            return dato;
        }

        /// <summary>
        /// Reads the date order of the session's language (dmy, mdy or ymd) and maps it to a .NET
        /// format string. Any other value gives "", and DateTime.ToString("") falls back to the
        /// general format.
        /// </summary>
        public string doObtenerFormatoFecha(SqlConnection conexion)
        {
            string formato = "";

            string recibeTabla = "[sys].[syslanguages]";
            string recibeCampos = "convert(nvarchar(30), dateformat)";
            string recibeWhere = "langid=@@LANGID";

            string resultado = getSelectQueryString(recibeTabla, recibeCampos, recibeWhere, conexion);

            if (resultado == "dmy")
                formato = "dd/MM/yyyy";
            if (resultado == "mdy")
                formato = "MM/dd/yyyy";
            if (resultado == "ymd")
                formato = "yyyy-MM-dd";

            return formato;
        }

        /// <summary>
        /// Same as getSelectQueryBusquedaGrid, but the caller passes the whole SQL text, which
        /// allows UNIONs or joins. It returns null when there are no rows.
        /// </summary>
        public System.Data.DataTable getSelectQueryBusquedaUnion(string sql, SqlConnection recibeConexion)
        {
            System.Data.DataTable dtTable = new System.Data.DataTable();

            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            try
            {
                if (registro.Read())
                {
                    registro.Close();
                    SqlDataAdapter adapter = new SqlDataAdapter(consulta);
                    adapter.Fill(dtTable);
                }
                else
                {
                    dtTable = null;
                    registro.Close();
                }
                return dtTable;
            }
            catch (Exception e)
            {
                registro.Close();
                return dtTable;
            }
        }

        /// <summary>
        /// Sends the file as an attachment with a fixed HTML body through Outlook, putting the
        /// priority in the subject. An empty address returns false without starting Outlook.
        /// Otherwise the result is whatever SendEmailWithOutlook returns.
        /// </summary>
        public Boolean doEnviarCorreoCotizacion(string prioridad, string correo, string archivo)
        {
            string mailDirection = correo;
            string mailAsunto = "Mensaje de Distribuidora Ejemplo. Prioridad: " + prioridad;

            bool band = false;

            string mailContenido = "<html><body>";
            mailContenido += "<img src=\"http://www.firma-correo.example/firma.png\">";
            mailContenido += "<br><br><p align=\"center\">No responda a este correo. Esto es un mensaje automático.</p></body></html>";

            if (mailDirection != "")
            {
                band = SendEmailWithOutlook(mailDirection, mailAsunto, mailContenido, prioridad, archivo);

                if (band)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Differs from doEnviarCorreoCotizacion only in the subject text. The body, the attachment
        /// handling and the empty-address rule are the same.
        /// </summary>
        public Boolean doEnviarCorreoOrdenCompra(string prioridad, string correo, string archivo)
        {
            string mailDirection = correo;
            string mailAsunto = "Mensaje de Distribuidora Ejemplo Inicio de sesión. Prioridad: " + prioridad;

            bool band = false;

            string mailContenido = "<html><body>";
            mailContenido += "<img src=\"http://www.firma-correo.example/firma.png\">";
            mailContenido += "<br><br><p align=\"center\">No responda a este correo. Esto es un mensaje automático.</p></body></html>";

            if (mailDirection != "")
            {
                band = SendEmailWithOutlook(mailDirection, mailAsunto, mailContenido, prioridad, archivo);

                if (band)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Creates and sends an HTML mail through the local Outlook installation via COM interop
        /// and returns true once Send returns. Any exception, whether Outlook is missing, the
        /// attachment path is bad or the send fails, returns false.
        /// </summary>
        public static bool SendEmailWithOutlook(string mailDirection, string mailSubject, string mailContent, string prioridad, string archivo)
        {

            Microsoft.Office.Interop.Outlook.Application mailApp = null;
            Microsoft.Office.Interop.Outlook.NameSpace Session;
            Microsoft.Office.Interop.Outlook.MAPIFolder Inbox;
            Microsoft.Office.Interop.Outlook.MailItem mailItem;



            try
            {
                mailApp = new Microsoft.Office.Interop.Outlook.Application();
                // Getting the MAPI namespace and the default inbox makes Outlook load a profile
                // session. The one-second pause gives it time before an item is created.
                Session = mailApp.GetNamespace("MAPI");
                Inbox = Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);
                System.Threading.Thread.Sleep(1000);

                mailItem = (Microsoft.Office.Interop.Outlook.MailItem)mailApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                mailItem.Subject = mailSubject;
                mailItem.HTMLBody = mailContent;
                // olByValue attaches a copy of the file, so archivo must point to a file that
                // exists when the message is built.
                mailItem.Attachments.Add(archivo, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue);
                mailItem.To = mailDirection;

                // Only "Alta", "Normal" and "Baja" change the importance. Any other value leaves
                // Outlook's default.
                switch (prioridad)
                {
                    case "Alta":
                        mailItem.Importance = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceHigh;
                        break;
                    case "Normal":
                        mailItem.Importance = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceNormal;
                        break;
                    case "Baja":
                        mailItem.Importance = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceLow;
                        break;
                }

                mailItem.Send();
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {

            }
            return true;
        }

        /// <summary>
        /// Joins column 0 of every row with commas, for example "a", "b" gives "a,b". GetString
        /// throws on NULL or non-string values; the error is shown and the text read so far is
        /// returned.
        /// </summary>
        public string getSelectQueryStringFirma(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sql = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere + "";
            SqlCommand consulta = new SqlCommand(sql, recibeConexion);
            SqlDataReader registro = consulta.ExecuteReader();
            string contenido = "";

            try
            {
                while (registro.Read())
                {
                    if (contenido != "")
                        contenido += ",";
                    contenido += registro.GetString(0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocurrió un error al intentar guardar la información: " + ex.ToString(), "Atención 503", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            registro.Close();
            return contenido;

        }

        /// <summary>
        /// Maps 1 to 12 to Spanish month names. Any other number gives "".
        /// </summary>
        public string getMes(int mes)
        {
            string nombreMes = "";
            switch (mes)
            {
                case 1:
                    nombreMes = "Enero";
                    break;
                case 2:
                    nombreMes = "Febrero";
                    break;
                case 3:
                    nombreMes = "Marzo";
                    break;
                case 4:
                    nombreMes = "Abril";
                    break;
                case 5:
                    nombreMes = "Mayo";
                    break;
                case 6:
                    nombreMes = "Junio";
                    break;
                case 7:
                    nombreMes = "Julio";
                    break;
                case 8:
                    nombreMes = "Agosto";
                    break;
                case 9:
                    nombreMes = "Septiembre";
                    break;
                case 10:
                    nombreMes = "Octubre";
                    break;
                case 11:
                    nombreMes = "Noviembre";
                    break;
                case 12:
                    nombreMes = "Diciembre";
                    break;
            }


            return nombreMes;
        }

        // Retorna verdadero si encuentra la direccion MAC en el PC donde se ejecuta el Programa

        public Boolean validaPC(string MAC)
        {
            Boolean flag = false;

            // Doubles backslashes and escapes single quotes so the value can't end the WQL string
            // literal early. Null is treated as "".
            string macSegura = (MAC ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            // Queries WMI for adapter configurations whose MACAddress equals the given text
            // exactly as WMI reports it, so the caller must pass the same format.
            System.Management.ManagementObjectSearcher objMOS = new System.Management.ManagementObjectSearcher("SELECT MACAddress FROM Win32_NetworkAdapterConfiguration WHERE MACAddress='" + macSegura + "'");
            foreach (System.Management.ManagementObject objMO in objMOS.Get())
            {
                // Any match is enough; the loop only finds out whether the result set is empty.
                flag = true;
            }

            return flag;
        }

    }
}
