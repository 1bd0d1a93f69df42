/*
 * Creates a SQL Server database, adds a configuration table, a print-format table and a user
 * table, then seeds one user row, each as a separate T-SQL batch. CrearBaseDatos runs the batches
 * in order through QueryCrearTodo. The first batch runs against master because the target database
 * may not exist yet, and the rest run against the new database. Each static builder returns T-SQL
 * guarded by IF NOT EXISTS, so rerunning the sequence skips what already exists. QueryCrearTodo
 * keeps its connection, command and query in instance fields and reports failures through
 * mensajeError instead of throwing.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CancelarRecibosNominaMetro
{
    internal class ClsCrearBD
    {
        private System.Data.DataTable dtBases;
        private string sqlQuery;
        private System.Data.SqlClient.SqlCommand Command;
        private System.Data.SqlClient.SqlDataReader Reader;
        private System.Data.SqlClient.SqlDataAdapter Adapter;
        private string parametrosConexion;
        /// <summary>
        /// Holds the last exception message. QueryCrearTodo clears it on success but leaves it
        /// untouched when it skips a call for blank credentials.
        /// </summary>
        public System.String mensajeError;
        /// <summary>
        /// Replaced by a new connection on every QueryCrearTodo call and closed in that call's
        /// finally block.
        /// </summary>
        private System.Data.SqlClient.SqlConnection SQLConexion;

        public ClsCrearBD()
        {
            Command = null;
            Reader = null;
            parametrosConexion = "";
            mensajeError = "";
        }

        /// <summary>
        /// Steps run in dependency order: the database, then its three tables, then the seed row,
        /// which needs ayacipheruser to exist. Exceptions outside QueryCrearTodo's own try, such as
        /// a null argument reaching Trim, land in this catch and set mensajeError.
        /// </summary>
        public void CrearBaseDatos(String pass, String usuario, String servidor, String basedatos)
        {
            try
            {
                // A failed step stops the rest, so mensajeError keeps that failure.
                if (!QueryCrearTodo(pass, usuario, servidor, "master", CREATE_BASEDATOS(basedatos))) return;
                if (!QueryCrearTodo(pass, usuario, servidor, basedatos, CREATE_Tabla_configuracion())) return;
                if (!QueryCrearTodo(pass, usuario, servidor, basedatos, CREATE_Tabla_formato())) return;
                if (!QueryCrearTodo(pass, usuario, servidor, basedatos, CREATE_Tabla_usuarios())) return;
                // The result is not checked because nothing follows, and mensajeError still
                // reflects this step.
                QueryCrearTodo(pass, usuario, servidor, basedatos, INSERT_TABLE_AYAPermisos());
            }
            catch (System.Exception ex)
            {
                mensajeError = ex.Message;
            }
        }

        /// <summary>
        /// Runs one batch on a fresh connection to the given instance and catalog using SQL Server
        /// login credentials. It returns false without connecting when the password, user or
        /// instance is blank, for example a password of three spaces.
        /// </summary>
        public bool QueryCrearTodo(System.String password, System.String usuario, System.String instancia, System.String basedatos, System.String query)
        {
            bool exitoso = false;
            if (password.Trim().Length > 0 && usuario.Trim().Length > 0 && instancia.Trim() != "")
            {
                SQLConexion = new System.Data.SqlClient.SqlConnection();
                dtBases = new System.Data.DataTable();
                sqlQuery = query;
                // The builder quotes each value, so a password containing ';' stays part of the
                // password instead of starting a new keyword.
                parametrosConexion = new System.Data.SqlClient.SqlConnectionStringBuilder { DataSource = instancia, InitialCatalog = basedatos, PersistSecurityInfo = true, UserID = usuario, Password = password }.ConnectionString;
                SQLConexion.ConnectionString = parametrosConexion;
                Command = null;
                Reader = null;
                try
                {
                    SQLConexion.Open();
                    Command = new System.Data.SqlClient.SqlCommand(sqlQuery, SQLConexion);
                    // Only success matters here: an error in the batch, such as a failed CREATE,
                    // is raised by this call and goes to the catch.
                    Command.ExecuteReader();
                    exitoso = true;
                    mensajeError = "";
                }
                catch (System.Exception ex)
                {
                    exitoso = false;
                    mensajeError = ex.Message;
                }
                finally
                {
                    // Runs on success and failure alike, so every call leaves the connection
                    // closed.
                    SQLConexion.Close();
                }
            }
            return exitoso;
        }

        /// <summary>
        /// Escapes the name for two contexts: quotes are doubled inside the N'...' literal and ']'
        /// is doubled inside the bracketed identifier. For example, a]b'c becomes N'a]b''c' and
        /// [a]]b'c]. A null name is treated as empty.
        /// </summary>
        internal static String CREATE_BASEDATOS(string BASEDATOS)
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.AppendLine("/*Creacion base de datos*/");
            query.AppendLine("IF NOT EXISTS (SELECT  name FROM    master.sys.databases WHERE   name = N'" + (BASEDATOS ?? "").Replace("'", "''") + "') ");
            query.AppendLine("BEGIN");
            query.AppendLine("  CREATE DATABASE [" + (BASEDATOS ?? "").Replace("]", "]]") + "] COLLATE Modern_Spanish_CI_AS");
            query.AppendLine("END");
            return query.ToString();
        }


        /// <summary>
        /// Every column except the identity Id is NOT NULL with no default, so each insert must
        /// supply all of the path and value columns.
        /// </summary>
        internal static String CREATE_Tabla_configuracion()
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.AppendLine("");
            // The checked name AyacipherConfiguracion differs in case from the created
            // ayacipherconfiguracion, so the two match only under a case-insensitive collation
            // such as the one set in CREATE_BASEDATOS.
            query.AppendLine("/*Creacion tabla de configuracion*/ IF NOT EXISTS (SELECT *  FROM  INFORMATION_SCHEMA.TABLES  WHERE table_name = 'AyacipherConfiguracion' AND TABLE_TYPE = 'BASE TABLE') ");
            query.AppendLine("BEGIN");
            query.AppendLine("	CREATE TABLE ayacipherconfiguracion ( ");
            query.AppendLine(" 	[Id] [int] IDENTITY(1,1) NOT NULL, ");
            query.AppendLine("		[comflagcipherrutacertificado] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipheralfanumericocertificado] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipheralfanumericollave] [varchar](max) NOT NULL, 		[comflagcipheralfanumericollave2] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherrutapfx] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccioncfdi] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccionpdfcfdi] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccionxmlcfdi] [varchar](max) NOT NULL, 		[comflagcipherdireccionxmlpdfcfdi] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccioncancelacioncfdi] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccionpdfcancelacioncfdi] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccionxmlcancelacioncfdi] [varchar](max) NOT NULL, 		[comflagcipherdireccionxmlpdfcancelacioncfdi] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccionconsultacfdi] [varchar](max) NOT NULL, ");
            query.AppendLine("		[comflagcipherdireccioncontratoaccesocfdi] [varchar](max) NOT NULL, 		[comflagcipherdireccioncontratointegracioncfdi] [varchar](max) NOT NULL ");
            query.AppendLine("	 ) ");
            query.AppendLine("END");
            return query.ToString();
        }

        /// <summary>
        /// Declares no key, so several rows may share the same flagnomina value.
        /// </summary>
        internal static String CREATE_Tabla_formato()
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.AppendLine("");
            query.AppendLine("/*Creacion tabla de formatos de impresion*/ IF NOT EXISTS (SELECT *  FROM  INFORMATION_SCHEMA.TABLES  WHERE table_name = 'AyacipherFormatoimpresion' AND TABLE_TYPE = 'BASE TABLE') ");
            query.AppendLine("BEGIN");
            query.AppendLine("	CREATE TABLE ayacipherformatoimpresion ( ");
            query.AppendLine("		[flagnomina] [int] NOT NULL, ");
            query.AppendLine("		[plantillaimpresion] [varchar](255) NOT NULL, 		[namefile] [varchar](255) NOT NULL ");
            query.AppendLine("	 ) ");
            query.AppendLine("END");
            return query.ToString();
        }

        /// <summary>
        /// Logid has no default, so inserts must supply a uniqueidentifier, as the seed batch does
        /// with NEWID().
        /// </summary>
        internal static String CREATE_Tabla_usuarios()
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.AppendLine("");
            query.AppendLine("/*Creacion tabla de usuarios*/ IF NOT EXISTS (SELECT *  FROM  INFORMATION_SCHEMA.TABLES  WHERE table_name = 'AyacipherUser' AND TABLE_TYPE = 'BASE TABLE') ");
            query.AppendLine("BEGIN");
            query.AppendLine("	CREATE TABLE ayacipheruser ( ");
            query.AppendLine("		[Logid] [uniqueidentifier] NOT NULL, 		[Logusuario] [varchar](50) NOT NULL, ");
            query.AppendLine("		[Logpass] [varchar](50) NOT NULL, 		[Logfisico] [int] NOT NULL, ");
            query.AppendLine("		[Logbanner] [bit] NOT NULL, 		[Logfoto] [varchar](200) NULL, ");
            query.AppendLine("		[Logsatus] [int] NOT NULL, ");
            query.AppendLine("		[logRol] [int] NOT NULL 	 ) ");
            query.AppendLine("END");
            return query.ToString();
        }

        /// <summary>
        /// Seeds the user AYA only when no row with that Logusuario exists, so rerunning it adds no
        /// duplicate. Values pass through T-SQL variables declared and set in the same batch, and
        /// the Logpass string is stored exactly as written.
        /// </summary>
        internal static String INSERT_TABLE_AYAPermisos()
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            query.AppendLine("/*Datos base de datos de permisos*/");
            query.AppendLine("DECLARE @LogBanner AS INT DECLARE @LogStatus AS INT");
            query.AppendLine("DECLARE @logRol AS INT DECLARE @Logfisico AS INT");
            query.AppendLine("DECLARE @Password as VARCHAR(max)");
            query.AppendLine("SET @LogBanner = 0 SET @LogStatus = 1");
            query.AppendLine("SET @logRol = 1 SET @Logfisico = 64");
            query.AppendLine("IF NOT EXISTS (SELECT * FROM [ayacipheruser] WHERE [Logusuario] = 'AYA')");
            query.AppendLine("  BEGIN");
            query.AppendLine("    SET @Password = '1428258120140014239375865239726203991014512665108225180214520518125250';");
            // The doubled backslash in the C# literal becomes a single backslash in the SQL text.
            query.AppendLine("    INSERT INTO [dbo].[ayacipheruser] ([Logid],[Logusuario],[Logpass],[Logfisico],[Logbanner],[Logfoto],[Logsatus],[logRol]) VALUES (NEWID(),'AYA',@Password,@Logfisico,@LogBanner,'artworks\\image63.jpg',@LogStatus,@logRol)");
            query.AppendLine("  END");
            return query.ToString();
        }
    }
}
