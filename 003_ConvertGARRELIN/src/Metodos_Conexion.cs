/*
 * Gives the program one place for SQL Server access, string encryption, a local machine check and
 * an SMTP test. The Query_ methods build their connection from the saved application settings and
 * run a named stored procedure with typed parameters. They show failures in a message box instead
 * of throwing. CREATE takes explicit server credentials, while the getSelect methods run an
 * assembled SELECT on a connection the caller has already opened. Encriptar and Desencriptar share
 * the cipher and hasher held in fields, so text only round-trips between them under the same
 * myKey. Several methods return null for "no rows" and an empty result after an error, so callers
 * must check for both.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace ConvertGARRELIN
{
    /// <summary>
    /// Holds per-instance crypto objects and an error flag, so each form creating its own instance
    /// gets its own messageErrorA state.
    /// </summary>
    class Metodos_Conexion
    {
        /// <summary>
        /// Reused by both Encriptar and Desencriptar; its Key and Mode are set again on every call,
        /// so nothing depends on the order of those calls.
        /// </summary>
        private TripleDESCryptoServiceProvider des;
        private MD5CryptoServiceProvider hashmd5;
        /// <summary>
        /// Passphrase whose MD5 digest becomes the TripleDES key; changing it makes every
        /// previously encrypted value unreadable.
        /// </summary>
        private string myKey;
        /// <summary>
        /// Written only by CREATE: true after its query threw, false after it ran, whether or not
        /// rows came back.
        /// </summary>
        public bool messageErrorA = false;

        public Metodos_Conexion()
        {
            des = new TripleDESCryptoServiceProvider();
            hashmd5 = new MD5CryptoServiceProvider();
            myKey = "<ENCRYPTION_KEY>";
            messageErrorA = false;
        }

        /// <summary>
        /// Concatenates the four saved settings as they stand, with no quoting, so a value
        /// containing ';' would split into another connection-string keyword.
        /// </summary>
        public String getParamentrosConexion()
        {
            String cadena = "Data Source=" + Properties.Settings.Default.Server + ";Initial Catalog=" + Properties.Settings.Default.Catalog + ";User ID=" + Properties.Settings.Default.User + ";Password=" + Properties.Settings.Default.Password;
            return cadena;
        }

        #region Metodos de conexion estaticos

        /// <summary>
        /// Opens its own connection from the four given values; Open sits outside the try, so a
        /// connection failure propagates to the caller instead of setting messageErrorA.
        /// </summary>
        public DataTable CREATE(String servidor, String catalogo, String usuario, String passw, String QUERY)
        {
            String cadenaconexion = "";
            SqlDataReader Reader = null;
            cadenaconexion = "Data Source=" + servidor + ";Initial Catalog=" + catalogo + ";User ID=" + usuario + ";Password=" + passw;
            SqlConnection Conexion = new SqlConnection(cadenaconexion);
            Conexion.Open();
            DataTable dt = new DataTable();
            SqlCommand Cmd = new SqlCommand(QUERY, Conexion);

            try
            {
                // The reader is only a probe for whether any row exists; the data itself is loaded
                // below by running the same command again.
                Reader = Cmd.ExecuteReader();
                if (Reader.Read())
                {
                    // The reader and connection must be closed before Fill, because a connection
                    // cannot serve a second command while a reader is open; SqlDataAdapter.Fill
                    // reopens a closed connection and closes it again afterwards.
                    Reader.Close();
                    Conexion.Close();
                    SqlDataAdapter mAdapter = new SqlDataAdapter(Cmd);
                    mAdapter.Fill(dt);
                    messageErrorA = false;
                }
                else
                {
                    // Null, not an empty table, tells the caller the query matched no rows.
                    dt = null;
                    Reader.Close();
                    Conexion.Close();
                    messageErrorA = false;
                }

                return dt;
            }
            catch (Exception)
            {
                // The caller gets the empty table created above and must read messageErrorA to
                // tell an error from a successful load.
                messageErrorA = true;
                Conexion.Close();
                return dt;
            }
        }

        /// <summary>
        /// Expects recibeConexion to be open already; Fill then leaves it open, and the connection
        /// is never closed here. ExecuteReader is outside the try, so SQL errors in the assembled
        /// query propagate rather than reaching the message box.
        /// </summary>
        public DataTable getSelectQueryBusquedaGrid(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            DataTable dt = new DataTable();
            // For example, campos "ID, NOMBRE", tabla "CLIENTES", where "ACTIVO = 1" give SELECT
            // ID, NOMBRE FROM CLIENTES WHERE ACTIVO = 1; a where clause is always required.
            String mQuery = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere;
            SqlCommand cmd = new SqlCommand(mQuery, recibeConexion);

            SqlDataReader reader = cmd.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    reader.Close();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);
                }
                else
                {
                    dt = null;
                    reader.Close();
                }

                return dt;
            }
            catch (Exception ex)
            {
                reader.Close();
                MessageBox.Show(ex.Message);
                return dt;
            }
        }

        /// <summary>
        /// Same probe-then-fill pattern as getSelectQueryBusquedaGrid, but fills a DataSet, so the
        /// rows arrive as its first table; null again means no rows.
        /// </summary>
        public DataSet getSelect(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            DataSet ds = new DataSet();
            String mQuery = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere;
            SqlCommand cmd = new SqlCommand(mQuery, recibeConexion);

            SqlDataReader reader = cmd.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    reader.Close();
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(ds);
                }
                else
                {
                    ds = null;
                    reader.Close();
                }

                return ds;
            }
            catch (Exception ex)
            {
                reader.Close();
                MessageBox.Show(ex.Message);
                return ds;
            }
        }

        #endregion

        #region Conexion Base de datos

        /// <summary>
        /// Sends the user's XML path, SMTP settings and logo path as named parameters to the given
        /// procedure; whatever result sets the procedure returns become tables of the DataSet.
        /// </summary>
        public DataSet Query_RutaXML(String StoreProcedure, int IDUsuario, string usuario, string rutaXML, string servidor, string puerto, string correo, string password, string rutaLogo)
        {
            String cadenaconexion = getParamentrosConexion();
            SqlConnection conn = new SqlConnection(cadenaconexion);
            SqlCommand cmd = new SqlCommand(StoreProcedure, conn);
            cmd.Parameters.AddWithValue("@NUMUSUARIO", IDUsuario);
            cmd.Parameters.AddWithValue("@usuario", usuario);
            cmd.Parameters.AddWithValue("@rutaXML", rutaXML);
            cmd.Parameters.AddWithValue("@servidor", servidor);
            cmd.Parameters.AddWithValue("@puerto", puerto);
            cmd.Parameters.AddWithValue("@correo", correo);
            cmd.Parameters.AddWithValue("@password", password);
            cmd.Parameters.AddWithValue("@rutaLogo", rutaLogo);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();
            try
            {
                conn.Open();
                da.Fill(ds);
                // Close is repeated in the catch because an exception here skips it; Dispose in
                // finally releases the connection either way.
                conn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
            finally
            {
                da.Dispose();
                conn.Dispose();
                cmd.Dispose();
            }
            // After an error this is the empty DataSet, not null, so callers should check
            // Tables.Count before reading Tables[0].
            return ds;
        }

        /// <summary>
        /// Reads back the saved configuration for one user number; an error shows a Hand-icon box
        /// and returns an empty DataSet.
        /// </summary>
        public DataSet Query_SelectRutaXML(String StoreProcedure, int IDUsuario)
        {
            String cadenaconexion = getParamentrosConexion();
            SqlConnection conn = new SqlConnection(cadenaconexion);
            SqlCommand cmd = new SqlCommand(StoreProcedure, conn);
            cmd.Parameters.AddWithValue("@NUMUSUARIO", IDUsuario);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();
            try
            {
                conn.Open();
                da.Fill(ds);
                conn.Close();
            }
            catch (Exception ex)
            {
                if(conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                MessageBox.Show("Error: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                da.Dispose();
                conn.Dispose();
                cmd.Dispose();
            }
            return ds;
        }

        public DataSet Query_getCorreo(String StoreProcedure, String RFC)
        {
            String cadenaconexion = getParamentrosConexion();
            SqlConnection conn = new SqlConnection(cadenaconexion);
            SqlCommand cmd = new SqlCommand(StoreProcedure, conn);
            cmd.Parameters.AddWithValue("@pRfc", RFC);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();
            try
            {
                conn.Open();
                da.Fill(ds);
                conn.Close();
            }
            catch (Exception ex)
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                MessageBox.Show("Error: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                da.Dispose();
                conn.Dispose();
                cmd.Dispose();
            }
            return ds;
        }

        public DataSet Query_Consulta(String StoreProcedure, String Clave)
        {
            String cadenaconexion = getParamentrosConexion();
            SqlConnection conn = new SqlConnection(cadenaconexion);
            SqlCommand cmd = new SqlCommand(StoreProcedure, conn);
            cmd.Parameters.AddWithValue("@NUMCLAVE", Clave);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataSet ds = new DataSet();
            try
            {
                conn.Open();
                da.Fill(ds);
                conn.Close();
            }
            catch (Exception ex)
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                MessageBox.Show("Error: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                da.Dispose();
                conn.Dispose();
                cmd.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Runs the fixed procedure PA_INSERT_CORREO without reading a result; a failure is only
        /// shown to the user, so the caller cannot tell whether the row was written.
        /// </summary>
        public void Query_InsertCorreo(string RFC, string correo)
        {
            String cadenaconexion = getParamentrosConexion();
            SqlConnection conn = new SqlConnection(cadenaconexion);
            SqlCommand cmd = new SqlCommand("PA_INSERT_CORREO", conn);
            cmd.Parameters.AddWithValue("@pRfc", RFC);
            cmd.Parameters.AddWithValue("@pCorreo", correo);
            cmd.CommandType = CommandType.StoredProcedure;
            DataSet ds = new DataSet();
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                MessageBox.Show("Error: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                conn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Same fire-and-report pattern as Query_InsertCorreo, with PA_INSERT_NOMINA and one name
        /// parameter.
        /// </summary>
        public void Query_InsertNomina(string nombre)
        {
            String cadenaconexion = getParamentrosConexion();
            SqlConnection conn = new SqlConnection(cadenaconexion);
            SqlCommand cmd = new SqlCommand("PA_INSERT_NOMINA", conn);
            cmd.Parameters.AddWithValue("@pNombre", nombre);
            cmd.CommandType = CommandType.StoredProcedure;
            DataSet ds = new DataSet();
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                MessageBox.Show("Error: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                conn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Returns the first column of the first row as text, or "" when there is no row or that
        /// value is DBNull; the caller's connection must be open and stays open.
        /// </summary>
        public String getSelectQueryString(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            String mQuery = "SELECT " + recibeCampos + " FROM " + recibeTabla + " WHERE " + recibeWhere;
            SqlCommand cmd = new SqlCommand(mQuery, recibeConexion);

            SqlDataReader reader = cmd.ExecuteReader();
            String mData = "";
            try
            {
                if (reader.Read())
                {
                    if (reader[0] != System.DBNull.Value)
                        mData += reader[0].ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Closed after the catch so both paths release the reader; an exception from
            // ExecuteReader itself happens before the try and propagates.
            reader.Close();
            return mData;
        }

        #endregion
        
        #region Generales

        /// <summary>
        /// Returns true as soon as the WMI query yields any object, meaning the given MAC address
        /// matched on this machine; a null MAC is searched as an empty string.
        /// </summary>
        public bool validaPC(string MAC)
        {
            bool res = false;
            // Backslashes are doubled before quotes are escaped, so the escape added for a quote
            // is not doubled again; WQL string literals use these backslash escapes.
            string macSegura = (MAC ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            ManagementObjectSearcher myProcessorObject = new ManagementObjectSearcher("SELECT ATTRIBUTE FROM TABLE WHERE MACADDRESS = '" + macSegura + "'");
            foreach (ManagementObject obj in myProcessorObject.Get())
            {
                res = true;
            }
            return res;
        }

        public String Desencriptar(String texto)
        {
            String result = null;

            // A null argument throws here from Trim; whitespace-only input returns "" without
            // decrypting.
            if (string.IsNullOrEmpty(texto.Trim()))
            {
                result = "";
            }
            else
            {
                // The MD5 digest is 16 bytes, which TripleDES accepts as a two-part key;
                // UnicodeEncoding hashes the passphrase as UTF-16 little-endian, so Encriptar must
                // use the same encoding.
                des.Key = hashmd5.ComputeHash(new UnicodeEncoding().GetBytes(myKey));
                // ECB needs no IV, so the same plaintext always yields the same ciphertext and no
                // IV has to be stored with the value.
                des.Mode = CipherMode.ECB;
                ICryptoTransform cryptTransform = des.CreateDecryptor();
                // Expects Base64 as produced by Encriptar; other text raises FormatException, and
                // a wrong key or corrupted data raises CryptographicException on the padding
                // check. Neither is caught here.
                byte[] bytesencrypted = Convert.FromBase64String(texto);
                result = Encoding.ASCII.GetString(cryptTransform.TransformFinalBlock(bytesencrypted, 0, bytesencrypted.Length));
            }

            return result;
        }

        public String Encriptar(String texto)
        {
            String result = null;

            // Only the emptiness test uses the trimmed text; leading and trailing spaces are still
            // encrypted.
            if (string.IsNullOrEmpty(texto.Trim()))
            {
                result = "";
            }
            else
            {
                des.Key = hashmd5.ComputeHash(new UnicodeEncoding().GetBytes(myKey));
                des.Mode = CipherMode.ECB;
                ICryptoTransform cryptTransform = des.CreateEncryptor();
                // ASCII turns any non-ASCII character, such as an accented letter, into '?', so
                // such text does not survive the round trip.
                byte[] bytesentered = Encoding.ASCII.GetBytes(texto);
                // The default PKCS7 padding fills each 8-byte block: "abc" becomes 3 bytes plus 5
                // padding bytes, one block, which Base64 writes as 12 characters.
                result = Convert.ToBase64String(cryptTransform.TransformFinalBlock(bytesentered, 0, bytesentered.Length));
            }

            return result;
        }

        /// <summary>
        /// Sends a test message from the account to itself with the given server, port and SSL
        /// choice, and reports success or the error text in a message box.
        /// </summary>
        public void ProbarConfiguracionCorreo(String servidor, String correo, String password, int puerto, bool seguridad)
        {
            try
            {
                MailMessage msg = new MailMessage();
                msg.From = new MailAddress(correo);
                msg.To.Add(correo);
                msg.Subject = "Envío de Prueba de cuenta de correo";

                // The img tag points at cid:MyImage, which the LinkedResource named logo below
                // supplies, so the pac.png image shows inline.
                String cuerpo = "<img src=\"cid:MyImage\" align=\'right\' width=\'150\' height=\'80\'><div class=\"WordSection2\">" +
                                "<p class=\"MsoNormal\" align=\"center\" style='text-align:center'><b><span style='font-size:16.0pt'></span></b></p>" +
                                "<p class=\"MsoNormal\" align=\"center\" style='text-align:center'><b><span style='font-size:16.0pt'><br></span></b></p>" +
                                "<div align=\'left\'>Correo de Prueba xml express</div>";

                AlternateView avHtml = AlternateView.CreateAlternateViewFromString(cuerpo, Encoding.UTF8, "text/html");
                // Paths are built next to the executable; if either image file is missing, the
                // LinkedResource constructor throws and the outer catch reports it.
                string startupPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\imgs\pac.png";
                string startupPath1 = Path.GetDirectoryName(Application.ExecutablePath) + @"\imgs\xmlexpress.png";

                LinkedResource logo = new LinkedResource(startupPath, "image/png");
                LinkedResource img1 = new LinkedResource(startupPath1, "image/png");

                logo.ContentId = "MyImage";
                img1.ContentId = "MyImageS";
                avHtml.LinkedResources.Add(logo);
                avHtml.LinkedResources.Add(img1);
                msg.AlternateViews.Add(avHtml);
                msg.IsBodyHtml = true;

                SmtpClient smt = new SmtpClient(servidor, puerto);
                smt.UseDefaultCredentials = false;
                smt.Credentials = new NetworkCredential(correo, password);                
                smt.DeliveryMethod = SmtpDeliveryMethod.Network;
                smt.EnableSsl = seguridad;
                // Milliseconds, so a send may block the UI thread for up to five minutes.
                smt.Timeout = 300000;
                // This setting is process-wide and affects every later connection the program
                // makes, not just this client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                try
                {
                    smt.Send(msg);
                    MessageBox.Show("Correo Enviado con éxito, debe llegar un correo a la dirección antes mencionada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    // Send failures such as rejected credentials land here and show a plain box;
                    // errors from building the message fall through to the outer catch instead.
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
    }
}
