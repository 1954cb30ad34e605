using System;
using System.Windows.Forms;

namespace dorriLia
{
  /// <summary>
  /// Command-line arguments are handed unchanged to the main form.
  /// </summary>
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      // Both calls must come before the first window is created, which Application.Run does.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormMain(args));
    }
  }
}
