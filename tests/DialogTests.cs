using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using de_rentarix_find2bix;
using de_rentarix_find2bix.Properties;
using Xunit;

public class DialogTests
{
  [Fact]
  public void ErrorsWindow_ShowsPathsTooLongAndTheErrorThatEndedTheWalk()
  {
    // Made level by level from inside its parent: the whole path is longer than Mono takes. The
    // folder above the deepest holds nine 1-byte files and one whose name makes its path too long.
    // The base folder's Latin-1 file name cannot be opened under the name Mono reads for it: the
    // walk ends with that error after the folders.
    string root = Ui.MakeTree(("a.bin", 1));
    string level = new string('d', 200), longName = new string('f', 100);
    Ui.Shell("cd " + root + " && touch $(printf 'caf\\351') && for i in $(seq 20); do mkdir " + level + " && cd " + level + " || exit 1; done"
      + " && mkdir " + level + " && touch " + longName + " && for f in $(seq 9); do printf x > $f; done");
    string above = root + string.Concat(Enumerable.Repeat("/" + level, 20));
    string deepest = above + "/" + level, tooLongFile = above + "/" + longName;
    string unreadable = Directory.GetFiles(root).Single(file => file.StartsWith(root + "/caf"));
    string notFound = Assert.Throws<FileNotFoundException>(() => new FileInfo(unreadable).Length).Message;
    Form_Hauptformular form = Ui.Open();
    for (int search = 0; search < 2; search++)
    {
      string shown = null;
      Ui.OnNextDialog(d => { shown = ((ErrorMessages)d).textBox_ErrorMessages.Text; d.Close(); });
      Ui.Search(form, root);
      Assert.Equal(string.Format(Ui.Messages.GetString("Err_DirPathTooLong"), deepest, deepest.Length) + "\r\n\r\n"
        + string.Format(Ui.Messages.GetString("Err_FilePathTooLong"), tooLongFile, tooLongFile.Length) + "\r\n\r\n"
        + notFound + "\r\n\r\n", shown);
      // The files after the one with the too-long path are still summed.
      Assert.Contains(above + "|9 Bytes ", Ui.Listed(form));
    }
    form.Close();
  }

  [Fact]
  public void Settings_ConserveLastSearchBringsTheFieldsBackOnTheNextStart()
  {
    string root = Ui.MakeTree(("a.bin", 1));
    Form_Hauptformular form = Ui.Open();
    try
    {
      SwitchConserveLastSearch(form, true, confirm: true);
      Assert.True(Settings.Default.ConserveLastSearch);
      Ui.Get<RadioButton>(form, "radioButton_FilterPathLength").Checked = true;
      Ui.Get<NumericUpDown>(form, "numericUpDown_Value_FilterPathLength").Value = 123;
      Ui.Search(form, root);
      form.Close();

      Settings.Default.Reload();
      form = Ui.Open();
      Assert.Equal(root, Ui.Get<TextBox>(form, "textBox_BaseDir").Text);
      Assert.True(Ui.Get<RadioButton>(form, "radioButton_FilterPathLength").Checked);
      Assert.Equal(123, Ui.Get<NumericUpDown>(form, "numericUpDown_Value_FilterPathLength").Value);

      SwitchConserveLastSearch(form, false, confirm: false);
      Assert.True(Settings.Default.ConserveLastSearch);
      SwitchConserveLastSearch(form, false, confirm: true);
      form.Close();

      Settings.Default.Reload();
      form = Ui.Open();
      Assert.Equal("", Ui.Get<TextBox>(form, "textBox_BaseDir").Text);
      Assert.True(Ui.Get<RadioButton>(form, "radioButton_FilterFileSize").Checked);
    }
    finally
    {
      form.Close();
      Settings.Default.ConserveLastSearch = false;
      Settings.Default.Save();
    }
  }

  static void SwitchConserveLastSearch(Form form, bool on, bool confirm)
  {
    Ui.OnNextDialog(d =>
    {
      Ui.Get<CheckBox>(d, "checkBox_ConserveLastSearch").Checked = on;
      (confirm ? d.AcceptButton : d.CancelButton).PerformClick();
    });
    Ui.Click(form.MainMenuStrip, "MenuItem_Settings");
  }

  [Fact]
  public void About_ShowsTheProgramNameAndVersion()
  {
    Form_Hauptformular form = Ui.Open();
    string shown = null;
    Ui.OnNextDialog(d => { shown = Ui.Get<Label>(d, "label_NameAndVersion").Text; d.Close(); });
    Ui.Click(form.MainMenuStrip, "MenuItem_AboutThisProgram");
    Assert.Equal("find2bix " + typeof(Form_Hauptformular).Assembly.GetName().Version, shown);
    form.Close();
  }

  [Fact]
  public void HelpItems_HandTheProductAddressToTheSystem()
  {
    // Mono 6.8 cannot open a web address: the hand-off through Process.Start ends in this error.
    Form_Hauptformular form = Ui.Open();
    foreach (string item in new[] { "MenuItem_OnlineHelp", "productWebsiteToolStripMenuItem" })
      Assert.Throws<Win32Exception>(() => Ui.Click(form.MainMenuStrip, item));
    form.Close();
  }
}
