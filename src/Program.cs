/*
 * Starts the program by running the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace de_rentarix_find2bix
{
  public static class Program
  {
    [STAThread]
    public static void Main()
    {
      Application.Run(new Form_Hauptformular());
    }
  }
}
