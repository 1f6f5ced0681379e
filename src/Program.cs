/*
 * Program entry point that runs the main form only for an administrator. It stores the
 * command-line arguments in ConstObject. It then checks whether the current Windows user holds the
 * Administrator role. If so, Form1 runs. Otherwise the same executable is relaunched through the
 * shell with the "runas" verb and the re-quoted arguments, and this instance ends. Any exception
 * escaping this path is shown in a message box.
 */
using System;
using System.Windows.Forms;

namespace GarroTix
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            try
            {
                // Saved first so code started later can read the original arguments.
                ConstObject.strStartArgs = args;
                Application.EnableVisualStyles();
                // This must run before any window is created, so it comes before Application.Run.
                Application.SetCompatibleTextRenderingDefault(false);
               
                System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
                // Under UAC a non-elevated token of an admin account usually fails this check,
                // which sends it down the relaunch path.
                if (principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator))   // 判断当前登录用户是否为管理员  
                {
                    Application.Run(new Form1());
                }
                else
                {
                    String strArgs = String.Empty;
                    if (args != null && args.Length != 0)
                    {
                        foreach (String str in args)
                        {
                            // Each argument is wrapped in quotes with inner quotes and the backslashes
                            // before them or at its end escaped, so arguments with spaces or a
                            // trailing backslash survive the relaunch; the result keeps a trailing space.
                            strArgs = strArgs + StaticFunction.QuoteArgument(str) + " ";
                        }

                    }

                    System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                    processStartInfo.Arguments = strArgs;
                    // The "runas" verb only takes effect through shell execution, so this must
                    // stay true.
                    processStartInfo.UseShellExecute = true;
                    processStartInfo.WorkingDirectory = Environment.CurrentDirectory;
                    processStartInfo.FileName = Application.ExecutablePath;
                    processStartInfo.Verb = "runas";
                    try
                    {
                        System.Diagnostics.Process.Start(processStartInfo);     // 以管理员身份重新启动程序  
                    }
                    catch
                    {
                        // Process.Start throws if elevation is refused or fails; this instance
                        // then just returns without starting the form.
                        return;
                    }
                    // The elevated copy is a separate process, so this instance ends here.
                    Application.Exit();         // 推出本程序  
                }
           
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message); 
            }
        }
    }
}
