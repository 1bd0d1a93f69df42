/*
 * Reads Visual FoxPro free-table (DBF) data over ODBC. doConexionFoxPro opens a connection to a
 * folder of tables and reports failure with a message box and a null result. Each of the three
 * query helpers gets its own connection from clsFuncionesConexionFoxPro and builds a SELECT by
 * joining the given fields, table and condition text. They return one integer, a DataTable or one
 * string, falling back to 0, null or an empty string.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    class clsConexionFox
    {
        /// <summary>
        /// sRutaEmpresa goes straight into Sourcedb, and with SourceType=DBF it names the directory
        /// holding the tables. The caller owns the returned open connection and can close it with
        /// doCerrarConexionFoxPro.
        /// </summary>
        public OdbcConnection doConexionFoxPro(string sRutaEmpresa)
        {
            try
            {
                OdbcConnection conn;
                conn = new OdbcConnection();
                conn.ConnectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;Sourcedb=" + sRutaEmpresa + ";OLEDB Services=-4";
                conn.Open();
                return conn;
            }
            catch (Exception)
            {
                MessageBox.Show("Error al leer la empresa seleccionada", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        public void doCerrarConexionFoxPro(OdbcConnection conn){
            conn.Close();
        }

        /// <summary>
        /// Appends +1 to the fields expression, so recibeCampos MAX(id) with a largest value of 41
        /// yields 42. WHERE is always added, so recibeWhere must hold a condition. Returns 0 when
        /// no row is read, or when the value fails to convert to Int32, after showing the error.
        /// </summary>
        public int getSelectQueryInteger(string recibeTabla, string recibeCampos, string recibeWhere,String adminRuta)
        {
            clsFuncionesConexionFoxPro objConecta = new clsFuncionesConexionFoxPro();
            using OdbcConnection connLocal = objConecta.doConexionFoxPro(adminRuta);
            if (connLocal == null)
                return 0;
            OdbcCommand selectLocal = new OdbcCommand("SELECT " + recibeCampos + "+1 FROM " + recibeTabla + " WHERE " + recibeWhere, connLocal);
            // Errors from executing the query are outside the try and reach the caller.
            OdbcDataReader recordsLocal = selectLocal.ExecuteReader();
            int res = 0;
            try
            {
                if (recordsLocal.Read())
                {
                    if (recordsLocal.HasRows)
                        res = recordsLocal.GetInt32(0);
                }
            }
            catch (Exception c)
            {
                MessageBox.Show(c.Message);
            }
            recordsLocal.Close();
            return res;
        }

        public DataTable getSelectQueryTabla(string recibeTabla, string recibeCampos, string recibeWhere,String adminRuta)
        {
            clsFuncionesConexionFoxPro objConecta = new clsFuncionesConexionFoxPro();
            using OdbcConnection connLocal = objConecta.doConexionFoxPro(adminRuta);
            if (connLocal == null)
                return null;
            DataTable res = new DataTable();
            // An empty or blank recibeWhere drops the WHERE clause and reads the whole table.
            String xSql = "SELECT " + recibeCampos + " FROM " + recibeTabla + (recibeWhere.Trim() == "" ? "" : " WHERE " + recibeWhere);
            OdbcCommand selectLocal = new OdbcCommand(xSql, connLocal);
            OdbcDataReader recordsLocal = selectLocal.ExecuteReader();
            try
            {
                // Null stands for both no rows and a failure, so callers cannot tell the two
                // apart.
                if (recordsLocal.HasRows)
                    res.Load(recordsLocal);
                else
                    res = null;
                recordsLocal.Close();
                connLocal.Close();
                return res;
            }
            catch (Exception)
            {
                recordsLocal.Close();
                connLocal.Close();
                res = null;
                return res;
            }
        }

        public string getSelectQueryString(string recibeTabla, string recibeCampos, string recibeWhere, String adminRuta)
        {
            clsFuncionesConexionFoxPro objConecta = new clsFuncionesConexionFoxPro();
            using OdbcConnection connLocal = objConecta.doConexionFoxPro(adminRuta);
            if (connLocal == null)
                return "";
            string res = "";
            string xSql = "SELECT " + recibeCampos + " FROM " + recibeTabla + (recibeWhere.Trim() == "" ? "" : " WHERE " + recibeWhere);
            OdbcCommand selectLocal = new OdbcCommand(xSql, connLocal);
            OdbcDataReader recordsLocal = selectLocal.ExecuteReader();
            try
            {
                // Returns the first column of the first row as text. A NULL value gives an empty
                // string through DBNull.ToString.
                if (recordsLocal.HasRows && recordsLocal.Read())
                    res = recordsLocal[0].ToString();
                else
                    res = "";
                recordsLocal.Close();
                connLocal.Close();
                return res;
            }
            catch (Exception)
            {
                recordsLocal.Close();
                connLocal.Close();
                res = "";
                return res;
            }
        }
    }
}
