/*
 * Starts the batch uploader: it reads command-line switches into shared CloudConsts flags, quits
 * if another instance already created the named mutex, and then runs a login form set to open
 * MainForm next.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using CSharpUtils;
using CSharpCloudUtils;
using CSharpCloudUploader;

namespace CSharpBatchUploader {    
    static class Program {
        private static Mutex m_mutex;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args) {
            // The switches are read only when this build-wide flag allows them; otherwise
            // any-server use is forced off whatever the arguments say.
            if (CloudConsts.USING_ANY_SERVER_ENABLED) { 
                for (int i = 0; i < args.Length; i++) {
                    if (args[i] == "--anyserver") {
                        CloudConsts.CAN_USE_ANY_SERVER = true;
                    }
                    if (args[i] == "--showOptions") {
                        CloudConsts.SHOW_OTHER_OPTIONS_PANEL = true;
                    }
                }
            } else {
                CloudConsts.CAN_USE_ANY_SERVER = false;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // ok is false when this named mutex already existed, so a second instance returns here
            // before showing any window.
            m_mutex = new Mutex(true, "CSharpCloudBatchUploaderUniqueMutex", out bool ok);
            if (!ok) {
                return;
            }

            GC.KeepAlive(m_mutex);

            LoginForm loginForm = new LoginForm();
            loginForm.SetNextFormType(typeof(MainForm));
            loginForm.MissLoginFormIfLoggedIn(true);
            // Application.Run returns, and Main ends, when the login form closes.
            Application.Run(loginForm);
        }
    }
}
