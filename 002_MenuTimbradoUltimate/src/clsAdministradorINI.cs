using System.Text;
using System.Runtime.InteropServices;

namespace MenuTimbradoUltimate
{
    /// <summary>
    /// Thin wrapper over the Win32 profile calls. Every read and write goes to the file in path, so
    /// path must be set before either method is used.
    /// </summary>
    class clsAdministradorINI
    {
        /// Creamos una lista de variables(string: path)
        public string path;

        /// Importamos las dll necesarias de windows para la ruta del archivo
        /// <param name="section">la sección iniciará entre [].</param>
        /// <param name="key">La llave que vamos buscar.</param>
        /// <param name="val">el string para cambiar.</param>
        /// <param name="filePath">Es la ubicación a puntar.</param> 
        [DllImport("kernel32")]
        /// el valor que guardamos
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <param name="returnBuilder">Se incializará a string vacio</param>
        /// <param name="size">Tamaño del string builder</param>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        /// guarderemos la ruta del ini en el constructo principal
        public clsAdministradorINI(string INIPath)
        {
            path = INIPath;
        }

        /// <param name="Section">La sección que ya conocemos dentro del archivo ini</param>
        /// <param name="Key">La llave que ya conocemos para cambiar su valor</param>
        /// <param name="Value">El nuevo valor al que queremos cambiar</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // The return value of the Win32 call is discarded, so callers get no sign of whether
            // the write succeeded.
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// guardamos lo que encontramos en el catch de INI
        /// <param name="returnBuilder">Los valores a buscar se guardan aquí</param>
        /// <param name="size">Tamaño de caracteres a buscar</param>
        /// <param name="returnstring">Damos la ruta del archivo donde debe buscar</param> 
        public string IniReadValue(string Section, string Key)
        {
            // The buffer holds 255 characters including the terminating null, so values longer
            // than 254 characters come back cut short.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            // A missing section or key returns the default passed here.
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);

            return temp.ToString();
        }
    }
}
