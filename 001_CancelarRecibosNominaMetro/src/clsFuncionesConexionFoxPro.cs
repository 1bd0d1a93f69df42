/*
 * Opens ODBC connections to a folder of DBF tables through the Visual FoxPro driver and runs
 * SELECT statements against it. Each query method opens its own connection through
 * doConexionFoxPro with the folder path it is given. It returns early when that call gives null,
 * and the using declaration disposes the connection when the method ends. getSelectQueryInteger
 * reads a single integer and getSelectQueryTabla loads a whole result set into a DataTable. Both
 * signal a failed connection or a failed read by returning 0 or null.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    class clsFuncionesConexionFoxPro
    {
        public OdbcConnection doConexionFoxPro(String sRutaEmpresa)
        {
            try
            {
                OdbcConnection conn = new OdbcConnection();
                // SourceDB is the folder that holds the DBF tables, not a single file, and
                // Exclusive=NO opens those tables in shared mode.
                conn.ConnectionString = "Driver={Microsoft Visual FoxPro Driver};SourceType=DBF;SourceDB=" + sRutaEmpresa + ";Exclusive=NO;BackgroundFetch=NO;Collate=Machine;Null=NO";
                conn.Open();
                return conn;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("No se pudo conectar a la base de datos. Error: " + ex.Message, "ERP - SION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The error is shown to the user here and not rethrown, so every caller must test
                // the result for null.
                return null;
            }
        }

        public void doCerrarConexionFoxPro(OdbcConnection conn)
        {
            conn.Close();
        }

        /// <summary>
        /// Returns the first column of the first row as Int32, so recibeCampos must put an integer
        /// column first. The WHERE keyword is always added, so recibeWhere must not be empty. The
        /// result is 0 when the connection fails, when no row matches or when the read throws, and
        /// these cases look the same as a stored 0.
        /// </summary>
        public int getSelectQueryInteger(String recibeTabla, String recibeCampos, String recibeWhere, String adminRuta)
        {
            clsFuncionesConexionFoxPro cfconfoxpro = new clsFuncionesConexionFoxPro();
            using OdbcConnection conn = cfconfoxpro.doConexionFoxPro(adminRuta);
            if (conn == null)
                return 0;
            OdbcCommand command = new OdbcCommand("Select " + recibeCampos + " from " + recibeTabla + " where " + recibeWhere, conn);
            // Errors raised while executing the query happen before the try block, so they reach
            // the caller instead of the message box.
            OdbcDataReader myreader = command.ExecuteReader();

            int value = 0;
            try
            {
                if (myreader.Read())
                {
                    if (myreader.HasRows)//Encontro lo necesario
                        value = myreader.GetInt32(0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            myreader.Close();
            return value;
        }

        /**
         * Método que regresa una tabla con resultaod de un select con FOXPRO a traves del ODBC
         * 
         * @param recibeTabla, recibeCampos, recibeWhere, adminRuta (RUTA DEL ADMINPAQ QUE SELECCIONÓ EL USUARIO EN EL LOGIN)
         * @returns tabla
         */
        public DataTable getSelectQueryTabla(String recibeTabla, String recibeCampos, String recibeWhere, String adminRuta)
        {
            clsFuncionesConexionFoxPro cfconfoxpro = new clsFuncionesConexionFoxPro();
            using OdbcConnection conn = cfconfoxpro.doConexionFoxPro(adminRuta);
            if (conn == null)
                return null;
            DataTable dtValla = new DataTable();
            // An empty or blank recibeWhere drops the WHERE clause. For example, table "T", fields
            // "*" and where " " give "Select * from T".
            String querySelect = "Select " + recibeCampos + " from " + recibeTabla + (recibeWhere.Trim() == "" ? "" : " where " + recibeWhere);
            OdbcCommand command = new OdbcCommand(querySelect, conn);
            OdbcDataReader myreader = command.ExecuteReader();

            try
            {
                if (myreader.HasRows)
                    dtValla.Load(myreader);
                else
                    dtValla = null;
                myreader.Close();
                conn.Close();
                return dtValla;
            }
            catch (Exception)
            {
                myreader.Close();
                conn.Close();
                dtValla = null;
                return dtValla;
            }
        }

    }
}
