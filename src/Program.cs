using System;
using System.Windows.Forms;

namespace MouseHTS
{
  internal static class Program
  {
    [STAThread]
    private static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      FormHTS formHts = new FormHTS();
      // With no mouse the constructor has already closed, and so disposed, the form.
      if (formHts.IsDisposed)
        return;
      Application.Run(formHts);
    }
  }
}
