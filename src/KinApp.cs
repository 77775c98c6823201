/*
 * Starts the bundled pythonw.exe on app.py in the program's directory, passing on filtered
 * command-line options, then waits and returns the child's exit code, or shows a message box and
 * returns 1 on failure.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

internal static class KinApp
{
    [STAThread]
    private static int Main(string[] args)
    {
        string appDir = AppDomain.CurrentDomain.BaseDirectory;
        try
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = Path.Combine(appDir, "python-portable", "pythonw.exe");

            StringBuilder extras = new StringBuilder();
            foreach (string arg in args)
            {
                // Arguments are appended raw to one command string, so only "--" options without
                // quotes or spaces pass; "--debug" is kept, "-v" is dropped.
                if (arg.StartsWith("--") && arg.IndexOf('"') < 0 && arg.IndexOf(' ') < 0)
                {
                    extras.Append(" ");
                    extras.Append(arg);
                }
            }

            psi.Arguments = "-B -E -s -X utf8 app.py" + extras.ToString();
            psi.WorkingDirectory = appDir;
            // Must be false for the EnvironmentVariables changes below to reach the child.
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["PYTHONUTF8"] = "1";
            psi.EnvironmentVariables["PYTHONDONTWRITEBYTECODE"] = "1";
            psi.EnvironmentVariables.Remove("BUILD_TYPE");
            // Inherited PYTHONPATH or PYTHONHOME could point the bundled interpreter at another
            // installation.
            psi.EnvironmentVariables.Remove("PYTHONPATH");
            psi.EnvironmentVariables.Remove("PYTHONHOME");

            Process process = Process.Start(psi);
            process.WaitForExit();
            return process.ExitCode;
        }
        catch (Exception e)
        {
            MessageBox.Show(
                "Kinetics Agents could not start.\n\n" + e.Message,
                "Kinetics Agents");
            return 1;
        }
    }
}
