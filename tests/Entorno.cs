/*
 * Helpers shared by the test classes: a SQL server started on first use, temporary folders, one UI
 * thread and reflection access to private members. Test parallelization is turned off for the
 * assembly because the helpers keep static state: the handler map, the set of handled forms and
 * Mensajes. Work with forms must go through Ui. On that thread a 50 ms timer calls
 * AtenderVentanas, which answers message boxes and runs the handlers registered with AlMostrar. Ui
 * then clears those handlers and disposes the forms left open.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What every test shares: the SQL stand-in (started once per run on a free port with a fresh
    /// data folder and the programs' scripts), fresh folders, and a UI thread on which message
    /// boxes are answered at once and modal forms can be handled.
    /// </summary>
    public static class Entorno
    {
        /// <summary>
        /// Walks up from the test binary folder to the first folder that holds Programas.slnx. The
        /// server start takes its script folders and server program from there.
        /// </summary>
        public static readonly string Raiz = BuscarRaiz();
        /// <summary>
        /// The text of each message box answered, in the order shown. It is appended under candado
        /// from the UI thread. Tests clear it before acting and compare it afterwards.
        /// </summary>
        public static readonly List<string> Mensajes = new List<string>();
        static readonly Dictionary<Type, Action<Form>> manejadores = new Dictionary<Type, Action<Form>>();
        /// <summary>
        /// Forms already answered or dispatched. It stops the next 50 ms tick from handling a form
        /// that is still closing. It is only touched on the UI thread or under candado.
        /// </summary>
        static readonly HashSet<Form> atendidas = new HashSet<Form>();
        static readonly object candado = new object();
        static string servidorSql;
        static Process servidor;

        public static string ServidorSql
        {
            get
            {
                // The lock makes the first caller start the server and wait for it. Later callers
                // get the cached address.
                lock (candado)
                {
                    if (servidorSql == null)
                        IniciarServidorSql();
                    return servidorSql;
                }
            }
        }

        public static SqlConnection Conexion(string baseDatos)
        {
            // Every connection logs in as sa/sa and is opened here, so connection failures surface
            // at this call. The caller must dispose it.
            var conexion = new SqlConnection("Data Source=" + ServidorSql + ";Initial Catalog=" + baseDatos + ";User ID=sa;Password=sa");
            conexion.Open();
            return conexion;
        }

        public static string CarpetaNueva(string nombre)
        {
            // Each folder sits under the temp folder in a directory named after the process id,
            // plus the given name and eight hex characters of a new GUID. Repeated names within a
            // run therefore get distinct folders.
            string carpeta = Path.Combine(Path.GetTempPath(), "pruebas-" + Process.GetCurrentProcess().Id, nombre + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        static Control hiloUi;

        /// <summary>
        /// Runs the action on the one STA UI thread of the run (Mono's WinForms synchronization
        /// context posts through a control of the first UI thread, so every test uses that thread),
        /// then disposes the forms it left open.
        /// </summary>
        public static void Ui(Action accion)
        {
            lock (candado)
                if (hiloUi == null)
                    IniciarHiloUi();
            Exception error = null;
            // Invoke blocks the test thread until the action and the cleanup have finished. The
            // exception is stored and rethrown only after cleanup, so a failing test still leaves
            // no open forms or handlers behind.
            hiloUi.Invoke((Action)(() =>
            {
                try
                {
                    accion();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    // The list is copied first because disposing a form removes it from OpenForms
                    // while the loop runs.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                    lock (candado)
                    {
                        manejadores.Clear();
                        atendidas.Clear();
                    }
                }
            }));
            // Rethrowing through ExceptionDispatchInfo keeps the stack trace captured on the UI
            // thread.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void IniciarHiloUi()
        {
            // The caller waits on this event until hiloUi exists and has a handle. Without it, Ui
            // could call Invoke on a null control or on one with no window.
            var listo = new ManualResetEvent(false);
            var hilo = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                hiloUi = new Control();
                // Reading Handle creates the window on this thread, so Invoke on hiloUi runs
                // delegates here.
                IntPtr manija = hiloUi.Handle;
                // This timer ticks from this thread's message loop, including inside modal loops
                // and during DoEvents in Esperar. Modal forms are therefore seen while they block
                // the code that opened them.
                var reloj = new System.Windows.Forms.Timer { Interval = 50 };
                reloj.Tick += (s, e) => AtenderVentanas();
                reloj.Start();
                listo.Set();
                // Application.Run with no form pumps messages until the process ends. IsBackground
                // keeps the thread from holding the process open.
                Application.Run();
            }) { IsBackground = true };
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            listo.WaitOne();
        }

        /// <summary>Calls alMostrar when a form of type T is shown modally, then closes it.</summary>
        public static void AlMostrar<T>(Action<T> alMostrar) where T : Form
        {
            lock (candado)
                manejadores[typeof(T)] = form => alMostrar((T)form);
        }

        /// <summary>
        /// Polls every 20 ms and calls DoEvents between checks, so timer ticks and form events keep
        /// running when it is called on the UI thread. After the timeout (30 s by default) it fails
        /// the test.
        /// </summary>
        public static void Esperar(Func<bool> condicion, int segundos = 30)
        {
            DateTime limite = DateTime.Now.AddSeconds(segundos);
            while (!condicion())
            {
                if (DateTime.Now > limite)
                    throw new Xunit.Sdk.XunitException("La condición no se cumplió en " + segundos + " s");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Campo<T>(object objeto, string nombre)
        {
            // The walk goes up through base types because GetField on a derived type does not
            // return private fields declared in its bases.
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                FieldInfo campo = tipo.GetField(nombre, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (campo != null)
                    return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nombre);
        }

        public static object Invocar(object objeto, string metodo, params object[] argumentos)
        {
            // The method is chosen by name and argument count only. When several overloads share
            // that count, the first one returned wins. When none matches, First throws.
            MethodInfo info = objeto.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == metodo && m.GetParameters().Length == argumentos.Length);
            try
            {
                return info.Invoke(objeto, argumentos);
            }
            catch (TargetInvocationException ex)
            {
                // The exception thrown by the invoked method is rethrown in place of the
                // reflection wrapper. The throw that follows is never reached; it only ends this
                // path without a return value.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        static void AtenderVentanas()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only visible modal forms that have not yet been handled are processed.
                if (!form.Visible || !form.Modal || atendidas.Contains(form))
                    continue;
                Action<Form> manejador;
                lock (candado)
                    manejadores.TryGetValue(form.GetType(), out manejador);
                // Message boxes are recognised by type name, and their text is read from the
                // private field msgbox_text. If that field is missing, Convert.ToString records an
                // empty string. Setting DialogResult ends the modal loop with OK.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    atendidas.Add(form);
                    lock (candado)
                        Mensajes.Add(Convert.ToString(form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form)));
                    form.DialogResult = DialogResult.OK;
                }
                else if (manejador != null)
                {
                    // The form is marked before BeginInvoke so that later ticks do not queue the
                    // handler again before it runs.
                    atendidas.Add(form);
                    // Outside the tick, so that message boxes the handler opens are answered too.
                    form.BeginInvoke((Action)(() =>
                    {
                        manejador(form);
                        form.Close();
                    }));
                }
            }
        }

        static void IniciarServidorSql()
        {
            // Binding port 0 makes the OS pick a free port, which is read and then released for
            // the server process to use.
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            // Collects every sql folder under the root's subfolders whose names begin with "0".
            // Within each folder the .sql files are sorted by path, and each path is quoted for
            // the command line.
            string scripts = string.Join(" ", Directory.GetDirectories(Raiz, "0*")
                .Select(d => Path.Combine(d, "sql")).Where(Directory.Exists)
                .SelectMany(d => Directory.GetFiles(d, "*.sql").OrderBy(f => f))
                .Select(f => "\"" + f + "\""));
            // The server receives its port, a new data folder and the scripts as command-line
            // arguments, in that order.
            var inicio = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Raiz, "stubs", "SqlServer", "bin", "Debug", "SqlServer.dll") + "\" " + puerto + " \"" + CarpetaNueva("sqlserver") + "\" " + scripts)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            servidor = Process.Start(inicio);
            var errores = new System.Text.StringBuilder();
            servidor.ErrorDataReceived += (s, e) => { lock (errores) errores.AppendLine(e.Data); };
            servidor.BeginErrorReadLine();
            string linea;
            // Reads standard output until a line contains "listening". A null line means the
            // process closed its output before that, and the collected standard error goes into
            // the exception.
            while ((linea = servidor.StandardOutput.ReadLine()) != null && !linea.Contains("listening"))
            {
            }
            if (linea == null)
                throw new InvalidOperationException("El servidor SQL no arrancó: " + errores);
            // Standard output keeps being drained so the server never blocks writing to a full
            // pipe.
            new Thread(() => { while (servidor.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
            // Killing a process that has already exited throws InvalidOperationException, which is
            // ignored here.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { servidor.Kill(); } catch (InvalidOperationException) { } };
            // "host,port" is the SqlClient form for a Data Source with an explicit TCP port.
            servidorSql = "127.0.0.1," + puerto;
        }

        static string BuscarRaiz()
        {
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(carpeta, "Programas.slnx")))
                carpeta = Path.GetDirectoryName(carpeta.TrimEnd(Path.DirectorySeparatorChar));
            return carpeta;
        }
    }
}
