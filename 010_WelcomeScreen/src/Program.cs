namespace WelcomeScreen
{
    using System;
    using System.Windows.Forms;

    /// <summary>Starts the program with its welcome window.</summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
