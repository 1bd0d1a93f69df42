/*
 * Wraps SQL Server access for the menu program: query helpers build SELECT, INSERT, UPDATE and
 * DELETE statements by joining caller-supplied table, column and condition fragments, and run them
 * on a connection the caller opens and keeps. ValidacionBaseDatos prepares storage by creating the
 * database if it is absent, then the licencia_farma, pagos, changeLog and temporal tables, or by
 * altering temporal when it already exists. ValidarLicencia loads stored license strings through
 * getSelectQueryDataTable and decrypts each with clsStringCipher and the key set in the
 * constructor. It matches each one against an RFC read through the FoxPro helper and reports
 * validity and expiry. The constructor builds the FoxPro, SQL and INI helpers and the key that
 * these methods share.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Globalization;

namespace MenuTimbradoUltimate
{
    class clsFunciones
    {
        /// <summary>
        /// Reads the RFC value in ValidarLicencia; its last argument is taken from the INI file.
        /// </summary>
        clsFuncionesFoxPro objFox;
        /// <summary>
        /// Supplies the admin and regular connections that ValidacionBaseDatos opens; the query
        /// helpers instead use whatever connection the caller passes.
        /// </summary>
        clsFuncionesSQL objSql;
        /// <summary>
        /// Reader of cfoFox.ini in the executable's folder; ValidarLicencia reads the RFC entry of
        /// its COM1 section.
        /// </summary>
        clsAdministradorINI objIni;

        public bool LicenciaValida;
        /// <summary>
        /// Set by ValidarLicencia to the expiry text of the matched license, after any swap of its
        /// first two parts and before the text is parsed.
        /// </summary>
        public string FechaVencimientoLicencia;

        /// <summary>
        /// Working copy of the expiry text; once a license matches, it holds the same value as
        /// FechaVencimientoLicencia.
        /// </summary>
        public string fechaVenLic;
        /// <summary>
        /// Passphrase handed to clsStringCipher.Decrypt for the stored license strings; set in the
        /// constructor.
        /// </summary>
        string key;
        /// <summary>
        /// License rows from the last ValidarLicencia call, or null when licencia_farma returned no
        /// rows.
        /// </summary>
        DataTable dtLicencias;

        /// <summary>
        /// Reads every row and returns true only when at least one row comes back and no row has a
        /// null first column; the first null stops the loop with false. Example: first-column
        /// values 5, 7 give true; 5, null, 7 give false; no rows give false. The fragments are
        /// concatenated as given, so literal values must arrive already quoted.
        /// </summary>
        public bool getSelectQueryExiste(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            bool estatus = false;
            // WITH(NOLOCK) reads without taking shared locks, so rows from uncommitted
            // transactions can be seen.
            string cadenaSQL = " SELECT " + recibeCampos + " FROM " + recibeTabla + " WITH(NOLOCK) WHERE " + recibeWhere;
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
            SqlDataReader dr = command.ExecuteReader();
            while (dr.Read())
            {
                if (dr[0] != DBNull.Value)
                {
                    estatus = true;
                }
                else
                {
                    estatus = false;
                    break;
                }
            }
            dr.Close();

            return estatus;
        }

        /// <summary>
        /// Returns the first column of the first row as an int, or 0 when there is no row or the
        /// value is null. GetInt32 needs a SQL int column. Any other type, like any query error,
        /// lands in the catch, which shows the message and also returns 0, so 0 cannot tell a
        /// missing row from a failure.
        /// </summary>
        public int getSelectQueryId(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            try
            {
                string cadenaSQL = " SELECT " + recibeCampos + " FROM " + recibeTabla + " WITH(NOLOCK) WHERE " + recibeWhere;
                SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
                SqlDataReader dr = command.ExecuteReader();

                int resultado = 0;
                if (dr.Read())
                {
                    if (dr[0] != DBNull.Value)
                    {
                        resultado = dr.GetInt32(0);
                    }
                }
                dr.Close();

                return resultado;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return 0;
            }
        }

        public double getSelectQueryDouble(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string cadenaSQL = " SELECT " + recibeCampos + " FROM " + recibeTabla + " WITH(NOLOCK) WHERE " + recibeWhere;
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
            SqlDataReader dr = command.ExecuteReader();
            double resultado = 0;
            if (dr.Read())
            {
                if (dr[0] != DBNull.Value)
                {
                    resultado = Convert.ToDouble(dr[0].ToString());
                }
            }
            dr.Close();

            return resultado;
        }

        /// <summary>
        /// Returns the first column of the first row as text, or an empty string for no row or
        /// null; later rows are ignored and errors reach the caller.
        /// </summary>
        public string getSelectQueryString(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string cadenaSQL = " SELECT " + recibeCampos + " FROM " + recibeTabla + " WITH(NOLOCK) WHERE " + recibeWhere;
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);

            SqlDataReader dr = command.ExecuteReader();

            string resultado = "";
            if (dr.Read())
            {
                if (dr[0] != DBNull.Value)
                {
                    resultado += dr[0].ToString();
                }
            }
            dr.Close();

            return resultado;
        }

        /// <summary>
        /// Returns all rows, or null when the query yields none, so callers must test for null
        /// before using Rows. An empty recibeWhere drops the WHERE clause. The command runs twice:
        /// the reader only probes for a first row, then the adapter reruns it to fill the table.
        /// </summary>
        public DataTable getSelectQueryDataTable(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            DataTable tabla = new DataTable();
            string cadenaSQL = " SELECT " + recibeCampos + " FROM " + recibeTabla + " WITH(NOLOCK)" + (recibeWhere.Equals("") ? "" : " WHERE " + recibeWhere);
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
            SqlDataReader dr = command.ExecuteReader();
            try
            {
                if (dr.Read())
                {
                    // The reader is closed before the adapter reruns the same command, because a
                    // connection without multiple active result sets allows only one open reader
                    // at a time.
                    dr.Close();
                    SqlDataAdapter adp = new SqlDataAdapter(command);
                    adp.Fill(tabla);
                }
                else
                {
                    tabla = null;
                    dr.Close();
                }
                return tabla;
            }
            catch
            {
                // A failure while filling returns the table as far as it got, which may be empty
                // but is not null.
                dr.Close();
                return tabla;
            }
        }

        /// <summary>
        /// Returns true when the insert failed, after showing the error; false means success.
        /// Example: campos "a, b" with contenido "1, 'x'" runs INSERT INTO t (a, b) VALUES(1, 'x').
        /// </summary>
        public bool setInsertQuery(string recibeTabla, string recibeCampos, string recibeContenido, SqlConnection recibeConexion)
        {
            bool Error = false;
            string cadenaSQL = " INSERT INTO " + recibeTabla + " (" + recibeCampos + ") VALUES(" + recibeContenido + ")";
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
                Error = true;
                MessageBox.Show(Ex.Message);
            }
            return Error;
        }

        /// <summary>
        /// Returns true on failure and false on success, without showing the error. The statement
        /// runs through ExecuteReader and the reader is closed at once. A condition that matches
        /// nothing still returns false.
        /// </summary>
        public bool setDeleteQuery(string recibeTabla, string recibeWhere, SqlConnection recibeConexion)
        {
            string cadenaSQL = " DELETE FROM " + recibeTabla + " WHERE " + recibeWhere;
            bool Error = false;
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
            try
            {
                SqlDataReader dr = command.ExecuteReader();

                dr.Close();
            }
            catch
            {
                Error = true;
            }
            return Error;
        }

        /// <summary>
        /// Same contract as setDeleteQuery: true means the update failed and errors stay silent.
        /// recibeCampos is the SET list as given, such as "a = 1, b = 'x'".
        /// </summary>
        public bool setUpdateQuery(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            bool Error = false;
            string cadenaSQL = " UPDATE " + recibeTabla + " SET " + recibeCampos + " WHERE " + recibeWhere;
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
            try
            {
                SqlDataReader dr = command.ExecuteReader();
                dr.Close();
            }
            catch
            {
                Error = true;
            }
            return Error;
        }

        /// <summary>
        /// Returns MAX of the column, or 0 for an empty table, since MAX yields NULL there; for
        /// example ids 3, 9, 4 give 9. GetInt32 needs an int column, no NOLOCK or WHERE is applied,
        /// and errors reach the caller.
        /// </summary>
        public int doObtenerMaximo(string tabla, string campoID, SqlConnection conexion)
        {
            string cadenaSQL = " Select max(" + campoID + ") FROM " + tabla;

            int maximo = 0;

            SqlCommand command = new SqlCommand(cadenaSQL, conexion);
            SqlDataReader dr = command.ExecuteReader();

            if (dr.Read())
            {
                if (dr[0] != DBNull.Value)
                {
                    maximo = dr.GetInt32(0);
                }
                else
                {
                    maximo = 0;
                }
            }
            else
            {
                maximo = 0;
            }
            dr.Close();

            return maximo;
        }

        /// <summary>
        /// Reads formato_fecha from the first temporal row and maps "one" to "ANGLO", "british" to
        /// "BRITISH" and "usa" to "USA". Matching is case-sensitive. Any other value passes through
        /// unchanged, and a missing row or a null gives an empty string.
        /// </summary>
        public string getFormatoFechaSql(SqlConnection recibeConexion)
        {
            string cadenaSQL = " SELECT formato_fecha FROM temporal WITH(NOLOCK)";
            SqlCommand command = new SqlCommand(cadenaSQL, recibeConexion);
            SqlDataReader dr = command.ExecuteReader();
            string resultado = "";
            if (dr.Read())
            {
                if (dr[0] != DBNull.Value)
                {
                    resultado += dr[0].ToString();
                }
            }
            dr.Close();
            if (resultado == "one")
                resultado = "ANGLO";
            if (resultado == "british")
                resultado = "BRITISH";
            if (resultado == "usa")
                resultado = "USA";
            return resultado;
        }

        /// <summary>
        /// Returns "2|clave" for a matching unexpired license, "1|clave" for a matching expired
        /// one, and "0" when no row matches, where clave is that row's licencia_clavetrad. Rows are
        /// tried in table order and the first match returns. Example: with clavetrad 3, a row whose
        /// eight fields match and whose date is not before today gives "2|3". Decrypt, date and
        /// number conversion errors are not caught here.
        /// </summary>
        public string ValidarLicencia(string empresa, SqlConnection conn)
        {
            int resultado = 0;
            int claveTrad = 0;
            string RFCEmpresaDesencriptado = "";
            DateTime fecha;

            string desencriptado = "", ClaveMaquina = "";

            string[] ArrlicFetchCF;

            // Holds the short date pattern text of the current culture; the check before the date
            // swap compares this text.
            string cultureName = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

            dtLicencias = null;
            // Null here when licencia_farma has no rows, which falls through to "0".
            dtLicencias = getSelectQueryDataTable("licencia_farma", "licencia_cadena, licencia_clavetrad", "", conn);

            // The RFC to match, read through the FoxPro helper using the COM1/RFC entry of
            // cfoFox.ini; it is trimmed because the decrypted fields are trimmed too.
            string rfc = objFox.getSelectQueryString("rfc", "rfc", "", objIni.IniReadValue("COM1", "RFC")).Trim();

            if (dtLicencias != null)
            {
                foreach (DataRow iRow in dtLicencias.Rows)
                {
                    desencriptado = clsStringCipher.Decrypt(iRow[0].ToString().Trim(), key);
                    ArrlicFetchCF = desencriptado.Split('|');
                    // Only strings with exactly eight '|' fields are considered, and the others
                    // are skipped; field 6 holds the expiry date.
                    if (ArrlicFetchCF.Length.Equals(8))
                    {
                        RFCEmpresaDesencriptado = ArrlicFetchCF[0].Trim(); // RFC del cliente desencriptado
                        ClaveMaquina = ArrlicFetchCF[1].Trim(); //Clave de la maquina Serie

                        // Field 1 and field 0 must both match; on any mismatch the loop moves on
                        // to the next row.
                        if (ClaveMaquina.Equals("001"))
                            if (rfc.Equals(RFCEmpresaDesencriptado))
                            {

                                // licencia_clavetrad is a varchar column, so non-numeric text
                                // throws here.
                                claveTrad = Convert.ToInt32(iRow["licencia_clavetrad"]);

                                // The matched RFC is saved to the user settings before the expiry
                                // check, so it is kept for expired licenses too.
                                Properties.Settings.Default.rfcLicencia = RFCEmpresaDesencriptado;

                                Properties.Settings.Default.Save();

                                fechaVenLic = ArrlicFetchCF[6].Trim();
                                // Unless the pattern text equals one of these two strings, the
                                // date is rebuilt with its first two parts swapped: aa/bb/cccc or
                                // aa-bb-cccc becomes bb/aa/cccc. The text needs at least three
                                // parts separated by '/' or '-'.
                                if (cultureName != "es-MX" &&  cultureName != "en-US") {
                                    fechaVenLic = fechaVenLic.Replace('/', '-');
                                    string[] ArrFecha = fechaVenLic.Split('-');
                                    fechaVenLic = ArrFecha[1] + "/" + ArrFecha[0] + "/" + ArrFecha[2];
                                }                                

                                FechaVencimientoLicencia = fechaVenLic;
                                // Convert.ToDateTime parses with the current culture; because only
                                // the date part of now is compared, the expiry day itself still
                                // counts as valid.
                                fecha = Convert.ToDateTime(fechaVenLic);
                                if (fecha >= DateTime.Now.Date)
                                {
                                    resultado = 2;
                                    return resultado + "|" + claveTrad;
                                }
                                else
                                {
                                    resultado = 1;
                                    return resultado + "|" + claveTrad;
                                }
                            }
                            else
                            {
                                resultado = 0;
                            }
                        else
                        {
                            resultado = 0;
                        }
                    }
                    else
                    {
                        resultado = 0;
                    }
                }
            }
            else
            {
                resultado = 0;
            }

            // No row matched, so claveTrad is still 0 and the result is "0" with no '|' part;
            // callers that split on '|' get a single element.
            return Convert.ToString(resultado + claveTrad);
        }

        /// <summary>
        /// Creates the helpers and the passphrase that ValidarLicencia uses; the INI path is
        /// cfoFox.ini beside the executable.
        /// </summary>
        public clsFunciones()
        {
            objFox = new clsFuncionesFoxPro();
            objSql = new clsFuncionesSQL();
            objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\cfoFox.ini");
            key = "MLVA22";
        }

        //---- Valida Conection SQL 
        public void ValidacionBaseDatos(string BD)
        {
            // Runs in two phases with separate connections: the admin connection creates database
            // BD when it is missing, then the regular connection adds any missing tables. A
            // failure in the first phase is shown but does not stop the second.
            SqlConnection conn = null;
            int resultado = 0;

            try
            {
                conn = objSql.doConexionSQLAdmin();

                // ValidacionBD returns 0 on error as well as when the database is absent, so a
                // failed check leads to a CREATE DATABASE attempt.
                resultado = ValidacionBD(conn, BD);
                if (resultado == 0)
                {
                    // Closing brackets are doubled so the name stays one bracketed identifier: a]b
                    // becomes [a]]b].
                    SqlCommand command = new SqlCommand("CREATE DATABASE [" + BD.Replace("]", "]]") + "]", conn);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message); }
            finally
            {
                if (conn != null)
                {
                    // The connection is closed and disposed only when it is still open.
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }

            // The same variable is reused for the regular connection.
            resultado = 0;
            try
            {
                conn = objSql.doConexionSQL();

                // Each check counts sysobjects entries of that name, so any object with the name,
                // not only a table, counts as present.
                resultado = ValidacionTablas("licencia_farma", conn);
                if (resultado == 0)
                {
                    QueryCreateTablas(1, conn);
                }
                resultado = ValidacionTablas("pagos", conn);
                if (resultado == 0)
                {
                    QueryCreateTablas(2, conn);
                }
                resultado = ValidacionTablas("changeLog", conn);
                if (resultado == 0)
                {
                    QueryCreateTablas(3, conn);
                }

                // A temporal table created in this call skips options 5 to 8; they run on a later
                // call once the table exists. For an existing table they run in the order 5, 6, 7,
                // 8.
                resultado = ValidacionTablas("temporal", conn);
                if (resultado == 0)
                {
                    QueryCreateTablas(4, conn);
                }
                else
                {
                    QueryCreateTablas(5, conn);
                    QueryCreateTablas(6, conn);
                    QueryCreateTablas(7, conn);
                    QueryCreateTablas(8, conn);
                }
            }
            catch (Exception) { }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Counts databases with the given name through a parameter; returns 1 when the database is
        /// present, and 0 when it is absent or on any error.
        /// </summary>
        private int ValidacionBD(SqlConnection conn, string BD)
        {
            int resultado = 0;
            SqlCommand command;
            SqlDataReader dr;

            string cadenaSQL = " SELECT COUNT(*) AS result FROM sys.databases WHERE name = @nombre ";
            try
            {
                command = new SqlCommand(cadenaSQL, conn);
                command.Parameters.AddWithValue("@nombre", BD);
                dr = command.ExecuteReader();

                if (dr.Read())
                {
                   resultado = int.Parse(dr[0].ToString());
                }
                dr.Close();
                return resultado;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Counts sysobjects rows named tabla in the connection's current database; returns 0 when
        /// none exist or on any error.
        /// </summary>
        private int ValidacionTablas(string tabla, SqlConnection conn)
        {
            int resultado = 0;
            SqlCommand command;
            SqlDataReader dr;

            string cadenaSQL = " SELECT COUNT(*)  as result FROM sysobjects WHERE  name = @tabla ";
            try
            {
                command = new SqlCommand(cadenaSQL, conn);
                command.Parameters.AddWithValue("@tabla", tabla);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    resultado = dr.GetInt32(0);
                }
                dr.Close();
                return resultado;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Runs one fixed DDL statement chosen by number: 1 to 4 create licencia_farma, pagos,
        /// changeLog and temporal, and 5 adds sel_serie_tick to temporal. Options 6 to 8 add
        /// defaults of 1 for its proveedores, conceptos and empresa columns. Any other number
        /// leaves the text empty, so ExecuteNonQuery throws, and errors go to the caller.
        /// </summary>
        private void QueryCreateTablas(int opcion, SqlConnection conn)
        {
            string cadenaSQL="";
            switch (opcion)
            {
                case 1:
                    // licencia_cadena stores the encrypted text that ValidarLicencia decrypts, and
                    // licencia_clavetrad stores the number it returns after the '|'.
                    cadenaSQL = "CREATE TABLE licencia_farma "
                       + " (licencia_id int IDENTITY (1,1) NOT NULL, "
                       + " licencia_cadena varchar (500) NULL, "
                       + " licencia_clavetrad varchar (50) NULL)";
                    break;
                case 2:
                    // Amounts are stored as text in varchar(max) columns.
                    cadenaSQL = "CREATE TABLE pagos "
                    +" ( pago_id int IDENTITY (1,1) NOT NULL, "
                    + " pago_uuid varchar (50) NULL, "
                    + "  pago_tipodocumento varchar(50) NULL, "
                    + "  pago_tipocomprobante varchar(10) NULL, "
                    + "  pago_subtotal varchar(max) NULL, "
                    + "  pago_iva varchar(max) NULL, "
                    + "  pago_total varchar(max) NULL, "
                    + "  pago_folio varchar(50) NULL, "
                    + "  pago_serie varchar(50) NULL, "
                    + "  pago_rfc varchar(50) NULL, "
                    + "  pago_docrelacionados varchar(MAX) NULL, "
                    + "  pago_ieps varchar(MAX) NULL, "
                    + "  pago_diot varchar(MAX) NULL, "
                    + "  pago_usosat varchar(50) NULL)";
                    break;
                case 3:
                    cadenaSQL = "CREATE TABLE changeLog(change_id INT IDENTITY(1, 1) NOT NULL,"
                    + "  update_id varchar(MAX) NOT NULL,"
                    + "  update_date date NULL,"
                    + "  time varchar(MAX) NULL,"
                    + "  info_update varchar(MAX) NULL)";
                    break;
                case 4:
                    // formato_fecha here is the value that getFormatoFechaSql reads and maps.
                    cadenaSQL = "CREATE TABLE temporal"
                    +"(id int IDENTITY (1,1) NOT NULL,"
                    +"proveedores bit NULL,"
                    +"conceptos bit NULL,"
                    +"empresa bit NULL,"
                    +"folio varchar (50) NULL,"
                    +"ano int NULL,"
                    +"mes int NULL,"
                    +"fech_inicio varchar (50) NULL,"
                    +"fech_fin varchar (50) NULL,"
                    +"serie varchar(50) NULL,"
                    +"gen_archivo bit NULL,"
                    +"aux_archivo bit NULL,"
                    +"ruta_aux varchar (500) NULL,"
                    +"f_no_reinicios varchar (50) NULL,"
                    +"cof_iva_16 varchar (50) NULL,"
                    +"prov_iva_16 varchar (50) NULL,"
                    +"cantidad_iva bit NULL,"
                    +"aux_flash bit NULL,"
                    +"ruta_flash varchar (500) NULL,"
                    +"ruta_xml varchar (500) NULL,"
                    +"no_certificado varchar (20) NULL,"
                    +"sel_idclie bit NULL,"
                    +"formato_fecha varchar (50) NULL,"
                    +"barra_progreso bit NULL,"
                    +"foliar_ticket bit NULL,"
                    +"RFC_encripta varchar (50),"
                    +"clave_ebmsb varchar (500) NULL,"
                    +"no_certificadoyear varchar (50) NULL,"
                    +"ren_fiscal varchar (50) NULL,"
                    +"pre_catalogo varchar (50))";
                    break;
                case 5:
                    cadenaSQL = " ALTER TABLE temporal ADD sel_serie_tick bit NULL";
                    break;
                case 6:
                    // Each default applies only to rows inserted later without a value for that
                    // column.
                    cadenaSQL = " ALTER TABLE temporal WITH CHECK ADD CONSTRAINT [DF_temporal_proveedores] DEFAULT ((1)) FOR [proveedores]";
                    break;
                case 7:
                    cadenaSQL = " ALTER TABLE temporal WITH CHECK ADD CONSTRAINT [DF_temporal_conceptos] DEFAULT ((1)) FOR [conceptos]";
                    break;
                case 8:
                    cadenaSQL = " ALTER TABLE temporal WITH CHECK ADD CONSTRAINT [DF_temporal_empresa] DEFAULT ((1)) FOR [empresa]";
                    break;
                
            }

            SqlCommand command = new SqlCommand(cadenaSQL, conn);
            command.ExecuteNonQuery();
        }
    }
}
