/*
 * Starts the app as a single instance guarded by a named mutex. The process that gets ownership
 * asks internet.checkFileJump for a code and runs the form that code selects until that form
 * closes. Any later launch only shows a message.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace NORBEDOR
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // ret is true only when this call created the mutex and so owns it; a second launch
            // while the first is running gets false.
            using (Mutex mutex = new Mutex(true, "MyRunningApp", out bool ret))
            {
                if (ret)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    internet funcPro_online = new internet();

                    string result1 = funcPro_online.checkFileJump();
                    if (result1 != null)
                    {
                        // Codes "0", "1" and "999" pick market, restaurant and download; any other
                        // code, like a null result, opens Form1.
                        switch(result1)
                        {
                            case "0":
                                Application.Run(new market());
                                break;
                            case "1":
                                Application.Run(new restaurant());
                                break;
                            case "999":
                                Application.Run(new download());
                                break;
                            default:
                                Application.Run(new Form1());
                                break;
                        }
                    }
                    else
                    {
                        Application.Run(new Form1());
                    }

                    mutex.ReleaseMutex();
                }
                else
                {
                    MessageBox.Show("Application Instance is Already Running");
                }
            }
        }
    }
}
