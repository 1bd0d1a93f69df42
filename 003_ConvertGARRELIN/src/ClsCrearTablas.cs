/*
 * Builds the T-SQL scripts that set up one application database on SQL Server and runs them in a
 * fixed order. CREATE_BASEDATOS drives the whole setup through one Metodos_Conexion instance. It
 * first creates the database while connected to master, then adds the encryption objects, picks a
 * compatibility level, creates the tables, seeds them, and defines the stored procedures. Each
 * static method only returns script text and touches no server. Most scripts check whether an
 * object exists first or use create or alter, so a second run mostly skips objects that already
 * exist. The document tables are the exception: they are emptied and seeded again on every run.
 */
using ConvertGARRELIN;
using MetroFramework;
using MetroFramework.Controls;
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using MetroFramework.Forms;
using System.Windows.Forms;
using System.Management;

namespace ConvertGARRELIN
{
    /// <summary>
    /// Has no state of its own apart from the connection helper and the result message. All script
    /// builders are static and internal, so other code in the assembly can take a script and run it
    /// without an instance.
    /// </summary>
    class ClsCrearTablas
    {
        /// <summary>
        /// CREATE_BASEDATOS replaces this on every call, and every step of that call uses the same
        /// instance. The compatibility-level fallback depends on reading messageErrorA from this
        /// same object right after each attempt.
        /// </summary>
        Metodos_Conexion conexion;
        /// <summary>
        /// Holds the outcome of the last CREATE_BASEDATOS call. It is an empty string unless an
        /// exception escaped one of the steps, in which case it holds "ERROR: " followed by the
        /// exception message. Errors that the connection helper reports through its own flags
        /// without throwing never reach this field.
        /// </summary>
        public string mensaje;
        /// <summary>
        /// Runs the complete setup against server servidor with the given SQL login. The order
        /// matters. The database has to exist before anything can connect to it. The master key has
        /// to exist before the certificate, and the certificate before the symmetric key. The
        /// tables have to exist before the seed inserts run. A step that throws skips every step
        /// after it, because one try block covers them all.
        /// </summary>
        public void CREATE_BASEDATOS(string servidor, string baseDatosConexion, string usuario, string passw)
        {
            // Cleared first so that an error message from an earlier call on the same instance
            // does not survive a run that succeeds.
            this.mensaje = "";
            try
            {
                
                // A new helper for each run, so messageErrorA starts out in whatever state a fresh
                // Metodos_Conexion has, not left over from an earlier setup.
                this.conexion = new Metodos_Conexion();
                // This step connects to master and not to baseDatosConexion, because the target
                // database does not exist until this script has run.
                conexion.CREATE(servidor, "master", usuario, passw, CREATE_DATABASE_XmlXpressAYA(baseDatosConexion));
                // From here on, every call connects to the new database by name, so the master
                // key, the certificate and the tables are created inside it.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, CREATE_MASTERKEYENCRYPTION_BaseDatos());
                // Runs after the master key because the certificate script gives no password. SQL
                // Server then protects the certificate's private key with the database master key,
                // and it cannot do that before the key exists.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, CREATE_CERTIFICATE_BaseDatos());
                // Tries compatibility levels from lowest to highest and stops at the first attempt
                // that does not leave messageErrorA set. For example, if 100 is flagged and 110 is
                // not, the database ends at 110 and 120 and 130 are never tried. If all four are
                // flagged, the ladder simply ends, and the later steps still run.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_DATABASE_XmlXpressAYA(baseDatosConexion, "100"));
                // Each nested check runs only when the attempt just before it set the flag, so at
                // most one more level is tried per failure.
                if (conexion.messageErrorA)
                {
                    conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_DATABASE_XmlXpressAYA(baseDatosConexion, "110"));
                    if (conexion.messageErrorA)
                    {
                        conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_DATABASE_XmlXpressAYA(baseDatosConexion, "120"));
                        if (conexion.messageErrorA)
                        {
                            // The last level tried. The value of messageErrorA after this call is
                            // not checked, and the method moves on to the tables no matter what it
                            // holds.
                            conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_DATABASE_XmlXpressAYA(baseDatosConexion, "130"));
                        }
                    }
                }

                // All table definitions go to the server as one script. Each table has its own
                // existence check, so on a rerun only the missing tables are created, and changes
                // to the columns of a table that already exists are not applied.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, CREATE_TablasAYA());
                // Must follow the table step because the seed script inserts into those tables and
                // also deletes from them.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, INSERT_TablasAYA());
                // Each stored procedure has to be the first statement in its own batch, so the
                // script is cut into pieces wherever a line holds exactly GO. The separator is
                // NewLine + "GO" + NewLine, and AppendLine ends lines with Environment.NewLine, so
                // only a line that reads just "GO" counts as a separator. The procedure lines all
                // start with a space and can never match. RemoveEmptyEntries drops any empty piece
                // at the ends. The current text gives 17 batches, one per procedure.
                foreach (string lote in CREATE_ProcedimientosAYA().Split(new[] { Environment.NewLine + "GO" + Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                    conexion.CREATE(servidor, baseDatosConexion, usuario, passw, lote);
                // Each of these scripts holds one create or alter statement and is sent as its own
                // call, so none of them needs GO. Several of them redefine procedures that the
                // batch loop above just created. Because these calls come later, their definitions
                // are the ones left in the database.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_ConsultarExisteModuloBDD());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_ConsultarRegimenFiscal());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_ConsultarTipoJornada());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_ConsultarTipoPeriodo());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_GetEmail());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_GetReferencia());
                // This call and the ALTER_Procedimientos_SELECTRutaXML call below both define
                // spXPC_XPress_SelectRutaXML with the same body, so after both run the procedure
                // holds that same single select.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_GetRutaXmlModulo());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_InsertarCorreo());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_InsertarTimbradoNomina());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimiento_INSERTRutaXML());
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, ALTER_Procedimientos_SELECTRutaXML());
                // Runs last. It needs MyCertificate from the certificate step, because the key is
                // encrypted by that certificate.
                conexion.CREATE(servidor, baseDatosConexion, usuario, passw, CREATE_SYMMETRIC_BaseDatos(baseDatosConexion));
            }
            catch (Exception ex)
            {
                // Only the first exception is kept. Any steps after the one that threw never run,
                // so the database can be left partly set up: for example, tables exist but have no
                // seed rows or procedures.
                mensaje = "ERROR: " + ex.Message;
            }
        }
        /// <summary>
        /// Wraps a database name in square brackets so that it can go directly into DDL text. Any
        /// closing bracket inside the name is doubled so it stays part of the name and does not end
        /// the identifier. For example, my]db becomes [my]]db], and a null name becomes [].
        /// </summary>
        private static string EncerrarNombre(string nombre)
        {
            return "[" + (nombre ?? "").Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Builds the create database script for name bd. The caller runs it while connected to
        /// master. The script sets a case-insensitive, accent-sensitive Spanish collation for the
        /// new database. It also turns ANSI_NULLS on as the database default.
        /// </summary>
        internal static string CREATE_DATABASE_XmlXpressAYA(string bd)
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            // The name goes through EncerrarNombre, so names with spaces or brackets still form a
            // valid identifier.
            sqlStrXpress.AppendLine(" create database " + EncerrarNombre(bd));
            // The collation here becomes the database default, so every char and nvarchar column
            // created later without its own COLLATE clause uses it. Comparisons such as the module
            // key lookup in the procedures below are therefore case-insensitive.
            sqlStrXpress.AppendLine(" COLLATE " + "Modern_Spanish_CI_AS");
            sqlStrXpress.AppendLine(" alter database " + EncerrarNombre(bd) + " set ansi_nulls on");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Only one database master key can exist per database. The guard checks the fixed system
        /// name so that running this again does nothing. The password is the PasswordLlaveMaestra
        /// setting, so each installation can give its own.
        /// </summary>
        internal static string CREATE_MASTERKEYENCRYPTION_BaseDatos()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" if not exists (select * from sys.symmetric_keys where name = '##MS_DatabaseMasterKey##')   ");
            // Single quotes in the configured password are doubled so the value stays inside the
            // string literal. For example, a setting of ab'c is sent as 'ab''c'. The password is
            // read from the settings each time the script is built, so changing the setting
            // affects only databases set up later.
            sqlStrXpress.AppendLine(" create master key encryption by password = '" + Properties.Settings.Default.PasswordLlaveMaestra.Replace("'", "''") + "'      ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Builds the script for the certificate named MyCertificate in the current database. The
        /// symmetric key script refers to this certificate by that exact name, so renaming it here
        /// means renaming it there as well.
        /// </summary>
        internal static string CREATE_CERTIFICATE_BaseDatos()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" if not exists (select name from master.sys.certificates where name = 'MyCertificate')   ");
            // With no ENCRYPTION BY PASSWORD clause, SQL Server encrypts the certificate's private
            // key with the database master key. This is why CREATE_BASEDATOS runs the master key
            // script before this one.
            sqlStrXpress.AppendLine(" create certificate MyCertificate    ");
            sqlStrXpress.AppendLine(" with subject = 'My certificate for xml'      ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Builds the script for the AES-128 symmetric key SimetricoXPress, which is protected by
        /// MyCertificate. Data encrypted under this key can only be decrypted after the key is
        /// opened through that certificate, and the certificate in turn depends on the database
        /// master key.
        /// </summary>
        internal static string CREATE_SYMMETRIC_BaseDatos(string baseDatos)
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            // The use statement switches the session to the target database, so the key is created
            // there whichever database the connection opened in. The database name is bracketed
            // the same way as in the other scripts.
            sqlStrXpress.AppendLine(" use " + EncerrarNombre(baseDatos));
            sqlStrXpress.AppendLine(" ");
            // The key name is checked first, so a rerun leaves an existing key as it is and does
            // not fail trying to create it again.
            sqlStrXpress.AppendLine(" if not exists (select * from sys.symmetric_keys where name = 'SimetricoXPress')   ");
            sqlStrXpress.AppendLine(" create symmetric key SimetricoXPress   ");
            sqlStrXpress.AppendLine(" With Algorithm = AES_128,   ");
            sqlStrXpress.AppendLine(" IDENTITY_VALUE = '<KEY_IDENTITY_VALUE>',   ");
            sqlStrXpress.AppendLine(" Encryption by certificate MyCertificate    ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Builds a script that sets the database compatibility level to nivelConpatibilidad. The
        /// value is placed in the text as given, so the caller must pass a bare number such as
        /// "110". CREATE_BASEDATOS passes only the four values of its fallback ladder.
        /// </summary>
        internal static string ALTER_DATABASE_XmlXpressAYA(string baseDatos, string nivelConpatibilidad)
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" alter database " + EncerrarNombre(baseDatos));
            sqlStrXpress.AppendLine(" set compatibility_level = " + nivelConpatibilidad);
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Returns one script that creates every application table that is not there yet. The
        /// tables fall into groups: third-party and tax data, invoice documents, payroll documents,
        /// catalogs of fiscal codes and payroll types, module and company configuration, and users.
        /// None of the tables declares a key or constraint, so nothing in this script forbids
        /// duplicate rows.
        /// </summary>
        internal static string CREATE_TablasAYA()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            // Each table is checked in sysobjects by name and by xtype 'U', the code for a user
            // table. Only a user table with that name skips the create; a view or another kind of
            // object with the same name does not.
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_Log' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_Log(   ");
            sqlStrXpress.AppendLine(" 		Id bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Tipo int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		MensajeE nvarchar(max) NULL,   ");
            sqlStrXpress.AppendLine(" 		MensajeC nvarchar(2000) NULL,   ");
            sqlStrXpress.AppendLine(" 		UserId bigint NOT NULL)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_Tercero' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_Tercero(   ");
            sqlStrXpress.AppendLine(" 		TerceroId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroDesc nvarchar(200) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroNombre1 nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroNombre2 nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroClave nvarchar(10) NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_TerceroFiscal' and xtype = 'U')    ");
            sqlStrXpress.AppendLine("  begin   ");
            sqlStrXpress.AppendLine("  	CREATE TABLE XPC_ERP_TerceroFiscal(   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalRazon nvarchar(200) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalRFC nvarchar(13) NOT NULL,   ");
            // ROWGUIDCOL only marks the column as the table's row GUID and gives it no default
            // value. Every insert must therefore supply a value, which is why the seed script and
            // the e-mail procedure pass newid().
            sqlStrXpress.AppendLine(" 		TerceroFiscalRFCId uniqueidentifier ROWGUIDCOL NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalRegimenFiscalId varchar(3) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalRegimenFiscalNombre nvarchar(100) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalTipoComprobanteId int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalTipoComprobanteNombre varchar(30) NOT NULL   ");
            sqlStrXpress.AppendLine("  	)   ");
            sqlStrXpress.AppendLine("  end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_TerceroEmail' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_TerceroEmail(   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroEmailId uniqueidentifier ROWGUIDCOL NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroEmail nvarchar(50) NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine("  end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_TerceroFiscalPais' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_TerceroFiscalPais(   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisCalle nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisEntreCalle nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisEntreCalle2 nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisYCalle nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisYCalle2 nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisNoExt nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisNoInt nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisColonia nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisColniaId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisLocalidad nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisMunicipio nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisEstado nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisEstadoId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisPais nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisCP nvarchar(5) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalPaisReferencia nvarchar(50) NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_DocumentoGFactura' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_DocumentoGFactura(   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaClaveRef nvarchar(30) NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_DocumentoGFacturaDet' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_DocumentoGFacturaDet(   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaDescr nvarchar(200) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaUnitario decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaImporte decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaCantidad decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaDescuento decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaImpuesto decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaIEPS decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaISR decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaIVARetenido decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaGuardaNo nvarchar(10) NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_DocumentoGFacturaDetImpuesto' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_DocumentoGFacturaDetImpuesto(   ");
            sqlStrXpress.AppendLine(" 		DocumentoGFacturaId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Importe decimal(25, 6) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Impuesto decimal(25, 2) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Tipo int NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_DocumentoNomina' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_DocumentoNomina(   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaClaveRef nvarchar(30) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaRef nvarchar(30) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaEstatus int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaEstatus2 int NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_DocumentoNomina_UUID' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_DocumentoNomina_UUID(   ");
            // This table holds its ids as numeric(16,0) and allows nulls, while the other document
            // tables use bigint NOT NULL. The procedures that write here declare TerceroFiscalId
            // as numeric(16,0) to match. The bigint @DocumentoId they take is converted to
            // numeric(16,0) when stored.
            sqlStrXpress.AppendLine(" 		DocumentoNominaId numeric(16, 0) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroFiscalId numeric(16, 0) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaFechaEjercicio datetime NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaPeriodoPago int NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaFechaInicialPago datetime NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaFechaFinalPago datetime NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaFechaPago datetime NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaNumDiasPagados numeric(16, 0) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaTotalPercepciones numeric(16, 2) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaTotalDeducciones numeric(16, 2) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaTotalOtrosPagos numeric(16, 2) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaMonedaId nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaEstatus int NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaEstatusCancelado int NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaProcesar int NULL,   ");
            sqlStrXpress.AppendLine(" 		Numero nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroNombre nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		TerceroRFC nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		UUID nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		NumCertificadoSAT nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		SelloCFD nvarchar(4000) NULL,   ");
            sqlStrXpress.AppendLine(" 		SelloSAT nvarchar(4000) NULL,   ");
            sqlStrXpress.AppendLine(" 		FechaTimbrado nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		CadenaOriginalSAT nvarchar(4000) NULL,   ");
            sqlStrXpress.AppendLine(" 		RutaXMLFactura nvarchar(MAX) NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_DocumentoNominaEmpleado' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_DocumentoNominaEmpleado(   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaId bigint NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaTipoContrato int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaTipoJornada int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaTipoRegimen int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaNumEmpleado nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaDepartamento nvarchar(200) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaClabe nvarchar(18) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaBanco int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaReferencia nvarchar(20) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaFechaInicio datetime NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaAntiguedad int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaPuesto nvarchar(100) NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaTipoSalario int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaSueldoDiario decimal(25, 2) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaSueldoIntegrado decimal(25, 2) NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_FacturaRegimenFiscal' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_FacturaRegimenFiscal(   ");
            sqlStrXpress.AppendLine(" 		Clave nvarchar(3) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Descripcion nvarchar(100) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		PFisica int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		PMoral int NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)    ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_FacturaTipoContrato' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_FacturaTipoContrato(   ");
            sqlStrXpress.AppendLine(" 		Clave int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Descripcion nvarchar(100) NULL   ");
            sqlStrXpress.AppendLine(" 	)    ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_FacturaTipoJornada' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_FacturaTipoJornada(   ");
            sqlStrXpress.AppendLine(" 		Clave int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Descripcion nvarchar(100) NULL   ");
            sqlStrXpress.AppendLine(" 	)    ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_ERP_FacturaTipoPeriodo' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_ERP_FacturaTipoPeriodo(   ");
            sqlStrXpress.AppendLine(" 		Clave int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Descripcion nvarchar(100) NULL   ");
            sqlStrXpress.AppendLine(" 	)     ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_XPress_Modulo' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_XPress_Modulo(   ");
            sqlStrXpress.AppendLine(" 		ClaveModulo nvarchar(10) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		NombreModulo nvarchar(25) NULL,   ");
            sqlStrXpress.AppendLine(" 		ProcFacturar nvarchar(128) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		ProcEliminar nvarchar(128) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		ProcGreenMsg nvarchar(128) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		ProcRedMsg nvarchar(128) NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_XPress_RefEmpresa' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_XPress_RefEmpresa(   ");
            sqlStrXpress.AppendLine(" 		CveConfiguracion nvarchar(10) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		ConfigMultiEmpresa int NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Ref1 nvarchar(200) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Ref2 nvarchar(200) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Ref3 nvarchar(200) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Ref4 nvarchar(200) NOT NULL,   ");
            sqlStrXpress.AppendLine(" 		Ref5 nvarchar(200) NOT NULL   ");
            sqlStrXpress.AppendLine(" 	)   ");
            sqlStrXpress.AppendLine(" end    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists (select * from sysobjects where name = 'XPC_CM_Usuario' and xtype = 'U')    ");
            sqlStrXpress.AppendLine(" begin   ");
            // This table holds the login rows. The seed script adds one administrator row when the
            // table is empty.
            sqlStrXpress.AppendLine(" 	CREATE TABLE XPC_CM_Usuario(   ");
            sqlStrXpress.AppendLine(" 		Id uniqueidentifier ROWGUIDCOL NOT NULL,   ");
            sqlStrXpress.AppendLine("  		Nombre nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine("  		Email nvarchar(100) NULL,   ");
            sqlStrXpress.AppendLine("  		NombreUsuario nvarchar(50) NULL,   ");
            sqlStrXpress.AppendLine("  		Password nvarchar(30) NULL,   ");
            sqlStrXpress.AppendLine("  		Rol int NOT NULL,   ");
            sqlStrXpress.AppendLine("  		Activo int NOT NULL   ");
            sqlStrXpress.AppendLine("  	)   ");
            sqlStrXpress.AppendLine("  end    ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Returns the seed script. Configuration and catalog tables get their rows only when they
        /// are empty, so values already there are kept. The six document tables are emptied first,
        /// so after every run each of them holds exactly the one sample row given here. The script
        /// depends on the tables from CREATE_TablasAYA and must run after them.
        /// </summary>
        internal static string INSERT_TablasAYA()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            // Checking for any row with "select top 1 *" makes the insert happen only into an
            // empty table. A table that already has rows keeps them and gets nothing added, even
            // if those rows differ from the seed values.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_Log)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_Log(Id,Tipo,MensajeE,MensajeC,UserId) values (1,1,'Tabla XPC_ERP_Log en ingles','Tabla XPC_ERP_Log en espa  ol',-1)   ");
            sqlStrXpress.AppendLine("    ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_Tercero)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_Tercero(TerceroId,TerceroDesc,TerceroNombre1,TerceroNombre2,TerceroClave) values (1,'TerceroDesc','TerceroNombre1','TerceroNombre2','XoXWSNYY')   ");
            sqlStrXpress.AppendLine(" 	   ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_TerceroFiscal)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_TerceroFiscal(TerceroFiscalId, TerceroFiscalRazon, TerceroFiscalRFC, TerceroFiscalRFCId,    ");
            sqlStrXpress.AppendLine(" 							TerceroFiscalRegimenFiscalId, TerceroFiscalTipoComprobanteId, TerceroFiscalTipoComprobanteNombre, TerceroFiscalRegimenFiscalNombre)   ");
            // newid() fills the ROWGUIDCOL column, which has no default of its own. Id 1 here
            // matches the TerceroFiscalId of 1 used in the e-mail, address and payroll sample rows
            // below.
            sqlStrXpress.AppendLine(" 	values(1,'TerceroFiscalRazon', 'XEXX010101000', newid(),   ");
            sqlStrXpress.AppendLine(" 			'601', 1, 'FACTURA', 'Moral General de Ley Personas Morales')   ");
            sqlStrXpress.AppendLine(" 	   ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_TerceroEmail)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_TerceroEmail(TerceroFiscalId, TerceroEmailId, TerceroEmail)   ");
            sqlStrXpress.AppendLine(" 	values(1, newid(), 'pendiente_de_asignar@mail.example')   ");
            sqlStrXpress.AppendLine(" 	   ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_TerceroFiscalPais)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_TerceroFiscalPais(TerceroFiscalId, TerceroFiscalPaisCalle, TerceroFiscalPaisEntreCalle, TerceroFiscalPaisEntreCalle2   ");
            sqlStrXpress.AppendLine(" 		,TerceroFiscalPaisYCalle, TerceroFiscalPaisYCalle2, TerceroFiscalPaisNoExt, TerceroFiscalPaisNoInt   ");
            sqlStrXpress.AppendLine(" 		,TerceroFiscalPaisColonia, TerceroFiscalPaisColniaId, TerceroFiscalPaisLocalidad, TerceroFiscalPaisMunicipio   ");
            sqlStrXpress.AppendLine(" 		,TerceroFiscalPaisEstado, TerceroFiscalPaisEstadoId, TerceroFiscalPaisPais, TerceroFiscalPaisCP, TerceroFiscalPaisReferencia)   ");
            sqlStrXpress.AppendLine(" 	values(1, '', '', '', '', '', '', '', '', 1, '', '', '', 1, '', '28997', 'REFERENCIA')   ");
            sqlStrXpress.AppendLine("  ");
            // The six document tables are emptied on every run, including a rerun against a
            // database that is already in use. Any documents stored in them are lost each time
            // this seed script runs.
            sqlStrXpress.AppendLine(" Delete from XPC_ERP_DocumentoGFactura;  ");
            sqlStrXpress.AppendLine(" Delete from XPC_ERP_DocumentoGFacturaDet;  ");
            sqlStrXpress.AppendLine(" Delete from XPC_ERP_DocumentoGFacturaDetImpuesto;  ");
            sqlStrXpress.AppendLine(" Delete from XPC_ERP_DocumentoNomina;  ");
            sqlStrXpress.AppendLine(" Delete from XPC_ERP_DocumentoNomina_UUID;  ");
            sqlStrXpress.AppendLine(" Delete from XPC_ERP_DocumentoNominaEmpleado;  ");
            sqlStrXpress.AppendLine(" ");
            // This check always passes because the table was just emptied, so the sample row is
            // inserted on every run. The same holds for the next five document tables.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_DocumentoGFactura)   ");
            sqlStrXpress.AppendLine("  Insert into XPC_ERP_DocumentoGFactura(DocumentoGFacturaId, DocumentoGFacturaClaveRef)     ");
            sqlStrXpress.AppendLine("  values(1, 'XPP1234');    ");
            sqlStrXpress.AppendLine(" ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_DocumentoGFacturaDet)   ");
            sqlStrXpress.AppendLine("  Insert into XPC_ERP_DocumentoGFacturaDet(DocumentoGFacturaId, DocumentoGFacturaDescr, DocumentoGFacturaUnitario, DocumentoGFacturaImporte   ");
            sqlStrXpress.AppendLine("   				, DocumentoGFacturaCantidad, DocumentoGFacturaDescuento, DocumentoGFacturaImpuesto, DocumentoGFacturaIEPS, DocumentoGFacturaISR   ");
            sqlStrXpress.AppendLine("   				, DocumentoGFacturaIVARetenido, DocumentoGFacturaGuardaNo)   ");
            // The sample values agree with each other: unit price 100 times quantity 1 gives the
            // amount of 100, with every discount and tax column at 0.
            sqlStrXpress.AppendLine("   	Values(1, 'Sin Descr', 100, 100, 1, 0, 0, 0, 0, 0, 0)   ");
            sqlStrXpress.AppendLine(" 	   ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_DocumentoGFacturaDetImpuesto)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_DocumentoGFacturaDetImpuesto(DocumentoGFacturaId, Importe, Impuesto, Tipo)   ");
            sqlStrXpress.AppendLine(" 	Values(1, 0, 0, 1)   ");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_DocumentoNomina)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_DocumentoNomina(DocumentoNominaId, DocumentoNominaClaveRef, DocumentoNominaRef, DocumentoNominaEstatus, DocumentoNominaEstatus2)   ");
            sqlStrXpress.AppendLine(" 	Values(1, 'XPP123456', '123456',1, 1)   ");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_DocumentoNomina_UUID)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_DocumentoNomina_UUID(DocumentoNominaId, TerceroFiscalId, DocumentoNominaFechaEjercicio, DocumentoNominaPeriodoPago   ");
            sqlStrXpress.AppendLine(" 		, DocumentoNominaFechaInicialPago, DocumentoNominaFechaFinalPago, DocumentoNominaFechaPago, DocumentoNominaNumDiasPagados   ");
            sqlStrXpress.AppendLine(" 		, DocumentoNominaTotalPercepciones, DocumentoNominaTotalDeducciones, DocumentoNominaTotalOtrosPagos, DocumentoNominaMonedaId   ");
            sqlStrXpress.AppendLine(" 		, DocumentoNominaEstatus, DocumentoNominaEstatusCancelado, DocumentoNominaProcesar, Numero, TerceroNombre, TerceroRFC, UUID   ");
            sqlStrXpress.AppendLine(" 		, NumCertificadoSAT, SelloCFD, SelloSAT, FechaTimbrado, CadenaOriginalSAT, RutaXMLFactura)   ");
            // The values are matched to columns by position. Several are converted implicitly:
            // newid() is stored as text in the nvarchar UUID column, the 36-character GUID text
            // fits in 50, and getdate() is converted to text for the nvarchar FechaTimbrado
            // column.
            sqlStrXpress.AppendLine(" 	Values(1, 1, getdate(), 4, getdate(), getdate(), getdate(), 0, 0, 0, 0, '000', 1, 1, 0, '123456', 'NOMBRE EMPLEADO', 'XEXX010101000'   ");
            sqlStrXpress.AppendLine(" 		, newid(), 'ADC-2009', 'PruebaxD', 'PruebaxD', getdate(), 'PruebaxD', 'C:/prueba.xml')   ");
            sqlStrXpress.AppendLine(" 	   ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_DocumentoNominaEmpleado)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_ERP_DocumentoNominaEmpleado(DocumentoNominaId, DocumentoNominaTipoContrato, DocumentoNominaTipoJornada   ");
            sqlStrXpress.AppendLine(" 		, DocumentoNominaTipoRegimen, DocumentoNominaNumEmpleado, DocumentoNominaDepartamento, DocumentoNominaClabe   ");
            sqlStrXpress.AppendLine(" 		, DocumentoNominaBanco, DocumentoNominaReferencia, DocumentoNominaFechaInicio, DocumentoNominaAntiguedad, DocumentoNominaPuesto   ");
            sqlStrXpress.AppendLine(" 		, DocumentoNominaTipoSalario, DocumentoNominaSueldoDiario, DocumentoNominaSueldoIntegrado)   ");
            sqlStrXpress.AppendLine(" 	Values(1, 1, 1, 1, '997', '', '123456789123456789', 1, '123456', getdate(), 0, 'Programador', 0, 1, 1)   ");
            sqlStrXpress.AppendLine("   ");
            // Fills the fiscal regime catalog with 21 rows in a single multi-row insert. PFisica
            // and PMoral hold 1 or 0 for each code, and the code keys are kept as text to fit the
            // nvarchar(3) Clave column. Like the other catalogs, it is filled only when the table
            // is empty.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_FacturaRegimenFiscal )   ");
            sqlStrXpress.AppendLine(" 	begin   ");
            sqlStrXpress.AppendLine(" 		Insert into XPC_ERP_FacturaRegimenFiscal(Clave, Descripcion, PFisica, PMoral) values   ");
            sqlStrXpress.AppendLine(" 			('601', 'General de Ley P  ersonas Morales', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('603', 'Personas Morales con Fines no Lucrativos', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('605', 'Sueldos y Salarios e Ingresos Asimilados a Salarios', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('606', 'Arrendamiento', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('608', 'Dem  s ingresos', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('610', 'Residentes en el Extranjero sin Establecimiento Permanente en M  xico', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('611', 'Ingresos por Dividendos (socios y accionistas)', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('612', 'Personas F  sicas con Actividades Empresariales y Profesionales', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('614', 'Ingresos por intereses', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('615', 'R  gimen de los ingresos por obtenci  n de premios', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('616', 'Sin obligaciones fiscales', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('620', 'Sociedades Cooperativas de Producci  n que optan por diferir sus ingresos', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('622', 'Actividades Agr  colas, Ganaderas, Silv  colas y Pesqueras', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('623', 'Opcional para Grupos de Sociedades', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('624', 'Coordinados', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('628', 'Hidrocarburos', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('607', 'R  gimen de Enajenaci  n o Adquisici  n de Bienes', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('629', 'De los Reg  menes Fiscales Preferentes y de las Empresas Multinacionales', 1, 1),   ");
            sqlStrXpress.AppendLine(" 			('630', 'Enajenaci  n de acciones en bolsa de valores', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('621', 'R  gimen de Incorporaci  n Fiscal', 1, 0),   ");
            sqlStrXpress.AppendLine(" 			('626', 'R  gimen Simplificado de Confianza', 1, 1);   ");
            sqlStrXpress.AppendLine(" 	end   ");
            sqlStrXpress.AppendLine(" ");
            // Fills the contract type catalog with keys 1 to 12 when it is empty. The seeded
            // payroll employee row uses key 1 of this catalog.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_FacturaTipoContrato )     ");
            sqlStrXpress.AppendLine(" 	begin   ");
            sqlStrXpress.AppendLine(" 		Insert into XPC_ERP_FacturaTipoContrato(Clave, Descripcion) values   ");
            sqlStrXpress.AppendLine(" 			(1, 'Contrato de trabajo por tiempo indeterminado'),   ");
            sqlStrXpress.AppendLine(" 			(2, 'Contrato de trabajo para obra determinada'),   ");
            sqlStrXpress.AppendLine(" 			(3, 'Contrato de trabajo por tiempo determinado'),   ");
            sqlStrXpress.AppendLine(" 			(4, 'Contrato de trabajo por temporada'),   ");
            sqlStrXpress.AppendLine(" 			(5, 'Contrato de trabajo sujeto a prueba'),   ");
            sqlStrXpress.AppendLine(" 			(6, 'Contrato de trabajo con capacitaci  n inicial'),   ");
            sqlStrXpress.AppendLine(" 			(7, 'Modalidad de contrataci  n por pago de hora  laborada'),   ");
            sqlStrXpress.AppendLine(" 			(8, 'Modalidad de trabajo por comisi  n laboral'),   ");
            sqlStrXpress.AppendLine(" 			(9, 'Modalidades de contrataci  n donde no existe relaci  n de trabajo'),   ");
            sqlStrXpress.AppendLine(" 			(10, 'Jubilaci  n'),   ");
            sqlStrXpress.AppendLine(" 			(11, 'Pensi  n'),   ");
            sqlStrXpress.AppendLine(" 			(12, 'Incapacidad');   ");
            sqlStrXpress.AppendLine(" 	end   ");
            sqlStrXpress.AppendLine(" ");
            // Fills the work shift catalog with keys 1 to 8 and 99. The key values are not
            // contiguous, so any code that shows this catalog should read the keys from the table
            // and not treat them as an index.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_FacturaTipoJornada )     ");
            sqlStrXpress.AppendLine(" 	begin   ");
            sqlStrXpress.AppendLine(" 		Insert into XPC_ERP_FacturaTipoJornada(Clave, Descripcion) values   ");
            sqlStrXpress.AppendLine(" 			(1, 'Diurna'),   ");
            sqlStrXpress.AppendLine(" 			(2, 'Nocturna'),   ");
            sqlStrXpress.AppendLine(" 			(3, 'Mixta'),   ");
            sqlStrXpress.AppendLine(" 			(4, 'Por hora'),   ");
            sqlStrXpress.AppendLine(" 			(5, 'Reducida'),   ");
            sqlStrXpress.AppendLine(" 			(6, 'Continuada'),   ");
            sqlStrXpress.AppendLine(" 			(7, 'Partida'),   ");
            sqlStrXpress.AppendLine(" 			(8, 'Por  turnos'),   ");
            sqlStrXpress.AppendLine(" 			(99, 'Otra jornada');   ");
            sqlStrXpress.AppendLine(" 	end   ");
            sqlStrXpress.AppendLine(" ");
            // Fills the payment period catalog with keys 1 to 10 and 99. The payroll sample row
            // above uses period 4.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_ERP_FacturaTipoPeriodo )     ");
            sqlStrXpress.AppendLine(" 	begin   ");
            sqlStrXpress.AppendLine(" 		Insert into XPC_ERP_FacturaTipoPeriodo(Clave, Descripcion) values   ");
            sqlStrXpress.AppendLine(" 			(1, 'Diario'),   ");
            sqlStrXpress.AppendLine(" 			(2, 'Semanal'),   ");
            sqlStrXpress.AppendLine(" 			(3, 'Catorcenal'),   ");
            sqlStrXpress.AppendLine(" 			(4, 'Quincenal'),   ");
            sqlStrXpress.AppendLine(" 			(5, 'Mensual'),   ");
            sqlStrXpress.AppendLine(" 			(6, 'Bimestral'),   ");
            sqlStrXpress.AppendLine(" 			(7, 'Unidad obra'),   ");
            sqlStrXpress.AppendLine(" 			(8, 'Comisi  n'),   ");
            sqlStrXpress.AppendLine(" 			(9, 'Precio alzado'),   ");
            sqlStrXpress.AppendLine(" 			(10, 'Decenal'),   ");
            sqlStrXpress.AppendLine(" 			(99, 'Otra periodicidad');   ");
            sqlStrXpress.AppendLine(" 	end   ");
            sqlStrXpress.AppendLine(" ");
            // The company configuration row is written only when the table is empty. After that
            // the values are kept across reruns, so the placeholders set here can be replaced
            // without being reset later.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_XPress_RefEmpresa )   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_XPress_RefEmpresa(CveConfiguracion, ConfigMultiEmpresa, Ref1, Ref2, Ref3, Ref4, Ref5)   ");
            sqlStrXpress.AppendLine(" 	Values('0', 1, '#', '#', '#', '#', '#')   ");
            sqlStrXpress.AppendLine(" 	 ");
            // Records the module key and the names of the four procedures that the module row
            // points to. The existence procedure below compares against this ClaveModulo.
            sqlStrXpress.AppendLine(" if not exists ( select top 1 * from XPC_XPress_Modulo)   ");
            sqlStrXpress.AppendLine(" 	Insert into XPC_XPress_Modulo(ClaveModulo, NombreModulo, ProcFacturar, ProcEliminar, ProcGreenMsg, ProcRedMsg)   ");
            sqlStrXpress.AppendLine(" 	values('90C0E812','Versi  n 9.3','spXPC_XPress_90C0E812_PrOcEs','spXPC_XPress_90C0E812_EliminarXML','spXPC_XPress_90C0E812_GreenMessage','spXPC_XPress_90C0E812_RedMessage')   ");
            sqlStrXpress.AppendLine(" 	");
            sqlStrXpress.AppendLine(" 	   ");
            sqlStrXpress.AppendLine(" if not exists ( select top 1* from XPC_CM_Usuario)   ");
            // The admin password comes from the PasswordAdmin setting, with single quotes doubled.
            // Rol is given as the string '3', which SQL Server converts to the int column. The row
            // is added only when the users table is empty, so a later change to the setting does
            // not affect a database that already has users.
            sqlStrXpress.AppendLine(" 	insert into XPC_CM_Usuario (Id,Nombre,Email,NombreUsuario,Password,Rol,Activo) values (newid() ,'TEMP','soporte@mail.example','admin','" + Properties.Settings.Default.PasswordAdmin.Replace("'", "''") + "','3',1)   ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Every procedure uses "create or alter", which needs SQL Server 2016 SP1 or later.
        /// Running the script again replaces the definitions instead of failing. A procedure has to
        /// start its own batch, so GO lines separate them and CREATE_BASEDATOS runs each batch on
        /// its own.
        /// </summary>
        internal static string CREATE_ProcedimientosAYA()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter Procedure [dbo].[spGetConvertXEC_SELECT_Tercero]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_Tercero;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_TerceroFiscal]    ");
            sqlStrXpress.AppendLine(" as     ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_TerceroFiscal;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_TerceroFiscalEmail]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_TerceroEmail;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_TerceroFiscalPais]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_TerceroFiscalPais;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_DocumentoG_Factura]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoGFactura   ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_DocumentoG_FacturaDet]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoGFacturaDet   ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_DocumentoG_FacturaDetImpuesto]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoGFacturaDetImpuesto   ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_DocumentoNomina]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoNomina;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_DocumentoNomina_UUID]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoNomina_UUID;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_DocumentoNominaEmpleado]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoNominaEmpleado;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_FacturaRegimenFiscal]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_FacturaRegimenFiscal    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_FacturaTipoContrato]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_FacturaTipoContrato   ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_FacturaTipoJornada]    ");
            sqlStrXpress.AppendLine(" as    ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_FacturaTipoJornada    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_FacturaTipoPeriodo]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_FacturaTipoPeriodo    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_Modulo]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_XPress_Modulo;    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_ReferenciasEmpresa]    ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" select * from XPC_XPress_RefEmpresa    ");
            sqlStrXpress.AppendLine("GO");
            sqlStrXpress.AppendLine(" create or alter procedure dbo.spGetConvertXEC_UpdErrolog   ");
            sqlStrXpress.AppendLine(" @Id bigint, @Descr varchar(300)   ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine(" Delete from XPC_ERP_Log where Id = @Id;       ");
            sqlStrXpress.AppendLine(" INSERT INTO XPC_ERP_Log(Id, Tipo, MensajeE, UserId,MensajeC)   ");
            sqlStrXpress.AppendLine(" VALUES (@Id, 0, @Descr, 1,'Error al generar Factura')   ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Defines a procedure that returns two result sets. The first is a single value, 1 when
        /// the given key matches a module row and 0 otherwise. The second is the first row of the
        /// company configuration table. A caller reading the results has to move past the first set
        /// to reach the configuration row.
        /// </summary>
        internal static string ALTER_Procedimiento_ConsultarExisteModuloBDD()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spXPC_XPress_SelectValExisteModuloBaseDatos]  ");
            sqlStrXpress.AppendLine(" @Clave varchar(20)  ");
            sqlStrXpress.AppendLine(" as   ");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine(" declare @valor int  ");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine(" -- %'' '' ''' '%''' '' '''%''  '%''%'  '''%'''  ");
            sqlStrXpress.AppendLine(" --set @Clave = REPLACE (@Clave,' ','~')  ");
            // Both sides have single quotes replaced by _ and % replaced by * before comparing, so
            // those characters compare equal to their replacements. For example, a key of A'B
            // matches a stored key of A_B. Because of the database collation, the comparison also
            // ignores case.
            sqlStrXpress.AppendLine(" Select @valor = count(ClaveModulo) from XPC_XPress_Modulo where replace(replace(ClaveModulo,'''','_'),'%','*') = replace(replace(@Clave,'''','_'),'%','*')   ");
            sqlStrXpress.AppendLine(" if @valor > 0  ");
            sqlStrXpress.AppendLine(" 	select 1  ");
            sqlStrXpress.AppendLine(" else  ");
            sqlStrXpress.AppendLine(" 	begin  ");
            sqlStrXpress.AppendLine(" 		select 0  ");
            // Only when no module matches, the procedure drops spXPC_XPress_InsertaModulo if it
            // exists. Calling this with an unknown key therefore changes the schema and does not
            // only read.
            sqlStrXpress.AppendLine(" 		if object_id('spXPC_XPress_InsertaModulo') is not null  ");
            sqlStrXpress.AppendLine(" 			drop procedure spXPC_XPress_InsertaModulo  ");
            sqlStrXpress.AppendLine(" 	end  ");
            // This select runs in both branches, so the configuration row is returned whether or
            // not the module exists.
            sqlStrXpress.AppendLine(" select top 1 * From XPC_XPress_RefEmpresa  ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Redefines the fiscal regime select procedure with the same body as its batch in
        /// CREATE_ProcedimientosAYA. CREATE_BASEDATOS runs this after that batch, so this is the
        /// definition that stays.
        /// </summary>
        internal static string ALTER_Procedimiento_ConsultarRegimenFiscal()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_FacturaRegimenFiscal]	  ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_FacturaRegimenFiscal");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// The empty first line only adds a newline before the statement. That leaves create or
        /// alter as the first statement of the batch, so the batch is still valid.
        /// </summary>
        internal static string ALTER_Procedimiento_ConsultarTipoJornada()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine("");
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_FacturaTipoJornada]	 ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_FacturaTipoJornada ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Redefines the payment period select. The trailing blank lines have no effect on the
        /// procedure body.
        /// </summary>
        internal static string ALTER_Procedimiento_ConsultarTipoPeriodo()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_FacturaTipoPeriodo]	 ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_FacturaTipoPeriodo 	");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine("");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Redefines the e-mail select. It reads the table XPC_ERP_TerceroEmail, even though the
        /// procedure name ends in TerceroFiscalEmail.
        /// </summary>
        internal static string ALTER_Procedimiento_GetEmail()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_TerceroFiscalEmail]	 ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_TerceroEmail");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Redefines the company configuration select with the same single-statement body as its
        /// earlier batch.
        /// </summary>
        internal static string ALTER_Procedimiento_GetReferencia()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spGetConvertXEC_SELECT_ReferenciasEmpresa]	 ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" select * from XPC_XPress_RefEmpresa");
            sqlStrXpress.AppendLine("  ");
            sqlStrXpress.AppendLine("");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Returns every row of the payroll UUID table under the name spXPC_XPress_SelectRutaXML.
        /// </summary>
        internal static string ALTER_Procedimiento_GetRutaXmlModulo()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spXPC_XPress_SelectRutaXML]	 ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoNomina_UUID");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Defines an upsert of the e-mail address for a tax entity. It updates every row with that
        /// TerceroFiscalId if any exist, or inserts one row with a new GUID if none do.
        /// </summary>
        internal static string ALTER_Procedimiento_InsertarCorreo()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure dbo.[spGetConvertXEC_InsertarCorreo]	   ");
            sqlStrXpress.AppendLine(" @TerceroFiscalId numeric(16,0),@TerceroEmail varchar (50)	   ");
            sqlStrXpress.AppendLine(" as  ");
            // The existence check and the write that follows are separate statements with no
            // transaction around them. If two callers insert the same id at the same moment, both
            // can take the insert branch.
            sqlStrXpress.AppendLine(" if exists (select TerceroFiscalId from XPC_ERP_TerceroEmail where TerceroFiscalId=@TerceroFiscalId)	 ");
            sqlStrXpress.AppendLine(" UPDATE XPC_ERP_TerceroEmail set TerceroEmail=@TerceroEmail where TerceroFiscalId= @TerceroFiscalId ");
            sqlStrXpress.AppendLine(" else  ");
            // newid() supplies the ROWGUIDCOL value because the column has no default.
            sqlStrXpress.AppendLine(" INSERT INTO XPC_ERP_TerceroEmail (TerceroFiscalId,TerceroEmailId,TerceroEmail) VALUES (@TerceroFiscalId,newid(),@TerceroEmail) ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Defines the procedure that sets DocumentoNominaEstatus to 1 for one payroll document. If
        /// the id has no row, the update changes nothing and raises no error.
        /// </summary>
        internal static string ALTER_Procedimiento_InsertarTimbradoNomina()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spNOM_XPress_ProcesarPostTimbrado]	 ");
            sqlStrXpress.AppendLine(" @DocumentoId bigint	 ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" update XPC_ERP_DocumentoNomina set DocumentoNominaEstatus = 1 where DocumentoNominaId = @DocumentoId");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Defines an upsert of a payroll stamping record keyed by DocumentoNominaId. It takes 25
        /// parameters, one for each column of XPC_ERP_DocumentoNomina_UUID. When a row for the
        /// document exists, the other 24 columns are overwritten; otherwise a new row is inserted
        /// with all 25 values.
        /// </summary>
        internal static string ALTER_Procedimiento_INSERTRutaXML()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spXPC_XPress_InsertarTerceroXML]	 ");
            sqlStrXpress.AppendLine(" @DocumentoId bigint,   ");
            sqlStrXpress.AppendLine(" @TerceroFiscalId numeric(16,0), 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaFechaEjercicio datetime, 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaPeriodoPago int, 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaFechaInicialPago datetime, 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaFechaFinalPago datetime, 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaFechaPago datetime, 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaNumDiasPagados numeric(16,0), 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaTotalPercepciones numeric(16,2), 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaTotalDeducciones numeric(16,2),   ");
            sqlStrXpress.AppendLine(" @DocumentoNominaTotalOtrosPagos numeric(16,2), 	 ");
            sqlStrXpress.AppendLine(" @DocumentoNominaMonedaId nvarchar(50),    ");
            sqlStrXpress.AppendLine(" @DocumentoNominaEstatus int,   ");
            sqlStrXpress.AppendLine(" @DocumentoNominaEstatusCancelado int,    ");
            sqlStrXpress.AppendLine(" @DocumentoNominaProcesar int,    ");
            sqlStrXpress.AppendLine(" @Numero nvarchar(50), 	 ");
            sqlStrXpress.AppendLine(" @TerceroNombre nvarchar(50), 	 ");
            sqlStrXpress.AppendLine(" @TerceroRFC nvarchar(50), 	 ");
            sqlStrXpress.AppendLine(" @UUID nvarchar(50),   ");
            sqlStrXpress.AppendLine(" @NumCertificadoSAT nvarchar(50),    ");
            sqlStrXpress.AppendLine(" @SelloCFD nvarchar(4000),    ");
            sqlStrXpress.AppendLine(" @SelloSAT nvarchar(4000),    ");
            sqlStrXpress.AppendLine(" @FechaTimbrado nvarchar(50),    ");
            sqlStrXpress.AppendLine(" @CadenaOriginalSAT nvarchar(4000),    ");
            sqlStrXpress.AppendLine(" @RutaXMLFactura nvarchar(MAX)    ");
            sqlStrXpress.AppendLine(" As	   ");
            // When rows exist for @DocumentoId, every one of them is updated; nothing in the table
            // stops there from being more than one. The parameter and column lists further down
            // must stay in the same order, because the insert matches values to columns by
            // position.
            sqlStrXpress.AppendLine(" if exists (select DocumentoNominaId from XPC_ERP_DocumentoNomina_UUID where DocumentoNominaId= @DocumentoId)	 ");
            sqlStrXpress.AppendLine(" UPDATE XPC_ERP_DocumentoNomina_UUID set TerceroFiscalId = @TerceroFiscalId, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaFechaEjercicio = @DocumentoNominaFechaEjercicio, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaPeriodoPago = @DocumentoNominaPeriodoPago, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaFechaInicialPago = @DocumentoNominaFechaInicialPago, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaFechaFinalPago = @DocumentoNominaFechaFinalPago, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaFechaPago = @DocumentoNominaFechaPago, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaNumDiasPagados = @DocumentoNominaNumDiasPagados, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaTotalPercepciones = @DocumentoNominaTotalPercepciones, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaTotalDeducciones = @DocumentoNominaTotalDeducciones, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaTotalOtrosPagos = @DocumentoNominaTotalOtrosPagos, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaMonedaId = @DocumentoNominaMonedaId, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaEstatus = @DocumentoNominaEstatus, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaEstatusCancelado = @DocumentoNominaEstatusCancelado, 	 ");
            sqlStrXpress.AppendLine(" DocumentoNominaProcesar = @DocumentoNominaProcesar, 	 ");
            sqlStrXpress.AppendLine(" Numero = @Numero, 	 ");
            sqlStrXpress.AppendLine(" TerceroNombre = @TerceroNombre, 	 ");
            sqlStrXpress.AppendLine(" TerceroRFC = @TerceroRFC, 	 ");
            sqlStrXpress.AppendLine(" UUID = @UUID, 	 ");
            sqlStrXpress.AppendLine(" NumCertificadoSAT = @NumCertificadoSAT, 	 ");
            sqlStrXpress.AppendLine(" SelloCFD = @SelloCFD , 	 ");
            sqlStrXpress.AppendLine(" SelloSAT = @SelloSAT, 	 ");
            sqlStrXpress.AppendLine(" FechaTimbrado = @FechaTimbrado, 	 ");
            sqlStrXpress.AppendLine(" CadenaOriginalSAT = @CadenaOriginalSAT, 	 ");
            sqlStrXpress.AppendLine(" RutaXMLFactura = @RutaXMLFactura 	 ");
            sqlStrXpress.AppendLine(" where DocumentoNominaId = @DocumentoId 	 ");
            sqlStrXpress.AppendLine(" else 	 ");
            sqlStrXpress.AppendLine(" INSERT INTO XPC_ERP_DocumentoNomina_UUID (DocumentoNominaId , TerceroFiscalId , DocumentoNominaFechaEjercicio , 	 ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaPeriodoPago , DocumentoNominaFechaInicialPago , DocumentoNominaFechaFinalPago , DocumentoNominaFechaPago , 	 ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaNumDiasPagados , DocumentoNominaTotalPercepciones , DocumentoNominaTotalDeducciones , DocumentoNominaTotalOtrosPagos , 	 ");
            sqlStrXpress.AppendLine(" 		DocumentoNominaMonedaId , DocumentoNominaEstatus , DocumentoNominaEstatusCancelado , DocumentoNominaProcesar , 	 ");
            sqlStrXpress.AppendLine(" 		Numero , TerceroNombre , TerceroRFC , UUID, 	 ");
            sqlStrXpress.AppendLine(" 		NumCertificadoSAT, 	SelloCFD, 	SelloSAT, FechaTimbrado, 	 ");
            sqlStrXpress.AppendLine(" 		CadenaOriginalSAT, 	RutaXMLFactura 	 ");
            sqlStrXpress.AppendLine(" 		) VALUES ( @DocumentoId, @TerceroFiscalId, 	@DocumentoNominaFechaEjercicio, @DocumentoNominaPeriodoPago, 	 ");
            sqlStrXpress.AppendLine(" 		@DocumentoNominaFechaInicialPago, @DocumentoNominaFechaFinalPago, @DocumentoNominaFechaPago, @DocumentoNominaNumDiasPagados, 	 ");
            sqlStrXpress.AppendLine(" 		@DocumentoNominaTotalPercepciones, @DocumentoNominaTotalDeducciones, @DocumentoNominaTotalOtrosPagos, @DocumentoNominaMonedaId, 	 ");
            sqlStrXpress.AppendLine(" 		@DocumentoNominaEstatus, @DocumentoNominaEstatusCancelado, @DocumentoNominaProcesar,@Numero, 	@TerceroNombre, @TerceroRFC, 	 ");
            sqlStrXpress.AppendLine(" 		@UUID, @NumCertificadoSAT, @SelloCFD, @SelloSAT, @FechaTimbrado,	@CadenaOriginalSAT, @RutaXMLFactura 	 ");
            sqlStrXpress.AppendLine(" 		) ");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Defines spXPC_XPress_SelectRutaXML with the same text as
        /// ALTER_Procedimiento_GetRutaXmlModulo. Whichever of the two runs last sets the procedure,
        /// and since both bodies are identical the result is the same.
        /// </summary>
        internal static string ALTER_Procedimientos_SELECTRutaXML()
        {
            var sqlStrXpress = new System.Text.StringBuilder();
            sqlStrXpress.AppendLine(" create or alter procedure [dbo].[spXPC_XPress_SelectRutaXML]	 ");
            sqlStrXpress.AppendLine(" as  ");
            sqlStrXpress.AppendLine(" select * from XPC_ERP_DocumentoNomina_UUID");
            return sqlStrXpress.ToString();
        }
        /// <summary>
        /// Sets mensaje to an empty string at construction, so a caller that reads it before any
        /// setup run gets an empty string and not null.
        /// </summary>
        public ClsCrearTablas()
        {
            mensaje = "";
        }

    }
}
