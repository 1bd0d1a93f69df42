/*
 * Runs SELECT queries against the DBF tables in a company folder through the FoxPro ODBC driver
 * and returns one integer, double or string, or a whole DataTable. Each query method opens its own
 * connection with doConexionFoxPro and builds the statement by joining the fields, the table and
 * an optional where clause. It reads the first column of the first row, or loads every row, then
 * closes the reader and the connection before returning. Errors are shown in a message box and
 * replaced by a default result: 0, an empty string or null. No state is kept between calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;

namespace MenuTimbradoUltimate
{
    class clsFuncionesFoxPro
    {
        /// Establece la conexión a base de datos
        /// <summary>
        /// <param name="sRutaEmpresa">parámetro para recibir la ruta de la empresa</param> 
        /// </summary>
        public  OdbcConnection doConexionFoxPro(string sRutaEmpresa)
        {
            try
            {
                OdbcConnection cn = new OdbcConnection();
                // SourceType=DBF makes the driver treat the folder given in SourceDB as a set of
                // free tables, and Exclusive=No opens them in shared mode.
                cn.ConnectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;" + "SourceDB=" + sRutaEmpresa + @";Exclusive=No;";
                cn.Open();
                return cn;
            }
            catch
            {
                MessageBox.Show("Ocurrio un error al establecer la conexión a base de datos", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed open yields null after the message box, so every caller has to test the
                // connection before using it.
                return null;
            }
        }

        //<--------- Construccion de consulta para obtener un entero------------->
        public int getSelectQueryInteger(string recibeTabla, string recibeCampos, string recibeWhere, string adminRuta)
        {
            OdbcConnection conex = doConexionFoxPro(adminRuta);
            // A failed connection returns 0, which the caller cannot tell apart from a real zero
            // value.
            if (conex == null)
                return 0;
            // An empty where string leaves out the clause: fields "max(id)", table "t", where
            // "activo=1" give "Select max(id) from t where activo=1", and where "" gives "Select
            // max(id) from t".
            OdbcCommand query = new OdbcCommand("Select " + recibeCampos + " from " + recibeTabla + (recibeWhere.Equals("") ? "" : " where " + recibeWhere), conex);
            OdbcDataReader reader = null;
            int resultado = 0;
            try
            {
                reader = query.ExecuteReader();
                // Only the first column of the first row is read and any later rows are ignored;
                // when there are no rows, resultado stays 0.
                if (reader.Read())
                {
                    // GetInt32 throws when the column is not an integer or holds DBNull, and the
                    // catch below then leaves resultado at 0.
                    if (reader.HasRows)
                        resultado = reader.GetInt32(0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // reader is still null when ExecuteReader threw, so it is closed only if it was
            // created.
            if (reader != null)
                reader.Close();
            conex.Close();
            return resultado;
        }

        //<--------- Construccion de consulta para obtener un double------------->
        public double getSelectQueryDouble(string recibeTabla, string recibeCampos, string recibeWhere, string adminRuta)
        {
            OdbcConnection conex = doConexionFoxPro(adminRuta);
            if (conex == null)
                return 0;
            OdbcCommand query = new OdbcCommand(
                "Select " + recibeCampos + " from " + recibeTabla + (recibeWhere.Equals("") ? "" : " where " + recibeWhere), conex);
            OdbcDataReader reader = null;
            double resultado = 0;
            try
            {
                reader = query.ExecuteReader();
                // As in the integer version, no row or an unreadable value returns 0.
                if (reader.Read())
                {
                    if (reader.HasRows)
                        resultado = reader.GetDouble(0);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (reader != null)
                reader.Close();
            conex.Close();
            return resultado;
        }

       
        //<--------- Construccion de consulta para obtener un valor string---------->
        public string getSelectQueryString(string recibeTabla, string recibeCampos, string recibeWhere, string adminRuta)
        {
            OdbcConnection conex = doConexionFoxPro(adminRuta);
            OdbcCommand query = new OdbcCommand(
                "Select " + recibeCampos + " from " + recibeTabla + (recibeWhere.Equals("") ? "" : " where " + recibeWhere), conex);
            // ExecuteReader runs before the try, so an error from the query itself goes to the
            // caller instead of the message box.
            OdbcDataReader reader = query.ExecuteReader();
            string resultado = "";
            try
            {
                // With no row the method returns the empty string set just below.
                if (reader.Read())
                {
                    if (reader.HasRows)
                        resultado = reader.GetString(0);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            reader.Close();
            conex.Close();
            return resultado;
        }

        //<------------ Construccion de consulta para obtener tablas DataTable -------->
        public DataTable getSelectQueryTabla(string recibeTabla, string recibeCampos, string recibeWhere, string adminRuta)
        {
            OdbcConnection conex = doConexionFoxPro(adminRuta);
            if (conex == null)
                return null;
            DataTable tabla = new DataTable();
            string Query = "Select " + recibeCampos + " from " + recibeTabla + (recibeWhere.Equals("") ? "" : " where " + recibeWhere);
            OdbcCommand Command = new OdbcCommand(Query, conex);
            OdbcDataReader Reader = null;

            //Tenemos que llenar la tabla cn los registros.
            try
            {
                Reader = Command.ExecuteReader();
                // An empty result gives null rather than an empty DataTable, so null means either
                // no rows or an error.
                if (Reader.HasRows)
                    tabla.Load(Reader);
                else
                    tabla = null;
                // The success path closes the reader and the connection here; the catch block does
                // the same before returning null.
                Reader.Close();
                conex.Close();
                return tabla;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                if (Reader != null)
                    Reader.Close();
                conex.Close();
                return null;
            }
        }


    }
}
