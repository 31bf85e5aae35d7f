using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using de_rentarix_find2bix;

// The windows share one display and one message loop: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's windows the way a user does: finds controls by name, clicks them, waits
/// for a search to end and answers the modal windows that open.
/// </summary>
static class Ui
{
  public static readonly ResourceManager Messages = new ResourceManager("de_rentarix_find2bix.Status_Messages", typeof(Form_Hauptformular).Assembly);
  static readonly string TreesFolder = Path.Combine(Path.GetTempPath(), "find2bix-tests");

  static Ui()
  {
    Shell("rm -rf '" + TreesFolder + "'");
  }

  public static Form_Hauptformular Open()
  {
    var form = new Form_Hauptformular();
    form.Show();
    Application.DoEvents();
    return form;
  }

  public static T Get<T>(Control parent, string name) where T : Control
  {
    return (T)parent.Controls.Find(name, true).Single();
  }

  public static void Click(ToolStrip strip, string name)
  {
    Find(strip.Items, name).PerformClick();
  }

  // Mono's ToolStripItemCollection.Find does not look into drop-down items.
  static ToolStripItem Find(ToolStripItemCollection items, string name)
  {
    return items.Cast<ToolStripItem>()
      .Select(item => item.Name == name ? item : item is ToolStripDropDownItem menu ? Find(menu.DropDownItems, name) : null)
      .FirstOrDefault(item => item != null);
  }

  public static string Status(Form form)
  {
    return Get<StatusStrip>(form, "StatusLine").Items["StatusBar_StatusLabel"].Text;
  }

  /// <summary>Pumps the message loop until the search has ended (status "finished").</summary>
  public static void WaitForEnd(Form form)
  {
    DateTime until = DateTime.Now.AddSeconds(60);
    while (Status(form) != Messages.GetString("Lbl_Finished") && DateTime.Now < until)
    {
      Application.DoEvents();
      Thread.Sleep(5);
    }
  }

  public static void Search(Form form, string baseDir)
  {
    Get<TextBox>(form, "textBox_BaseDir").Text = baseDir;
    Get<Button>(form, "button_Search").PerformClick();
    WaitForEnd(form);
  }

  /// <summary>The result list as "path|size" lines, in the order shown.</summary>
  public static string[] Listed(Form form)
  {
    return Get<ListView>(form, "listView_Results").Items.Cast<ListViewItem>()
      .Select(item => item.Text + "|" + item.SubItems[1].Text).ToArray();
  }

  /// <summary>The next modal window that opens is handed to answer, which closes it.</summary>
  public static void OnNextDialog(Action<Form> answer)
  {
    var timer = new System.Windows.Forms.Timer { Interval = 100 };
    timer.Tick += (s, e) =>
    {
      Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
      if (dialog == null) return;
      timer.Dispose();
      answer(dialog);
    };
    timer.Start();
  }

  /// <summary>The text of a message box (Mono keeps it in the box's msgbox_text field).</summary>
  public static string MessageText(Form box)
  {
    return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
  }

  /// <summary>Makes a new folder with files of the given sizes; large files are sparse.</summary>
  public static string MakeTree(params (string Path, long Size)[] files)
  {
    string root = Path.Combine(TreesFolder, Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(root);
    foreach (var file in files)
    {
      string path = Path.Combine(root, file.Path);
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      using (FileStream stream = File.Create(path))
        stream.SetLength(file.Size);
    }
    return root;
  }

  public static void Shell(string command)
  {
    using (Process shell = Process.Start(new ProcessStartInfo("/bin/sh") { Arguments = "-c \"" + command + "\"", UseShellExecute = false }))
      shell.WaitForExit();
  }
}
