/*
 * Drives the main window the way a user does. Each test builds a temporary folder tree, sets
 * controls by name, runs a search and compares the result list, counts, status and progress bar
 * with expected values. A modal dialog is answered by a callback registered before the click that
 * opens it. Because a search runs while clicks return, tests wait for the finished status before
 * reading results.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using de_rentarix_find2bix;
using Xunit;

public class MainWindowTests
{
  /// <summary>
  /// Program.Main blocks inside Application.Run, so the window is inspected from an Idle handler
  /// that fires while the loop is pumping.
  /// </summary>
  [Fact]
  public void Start_OpensTheMainWindowAndExitEndsTheProgram()
  {
    string[] seen = null;
    EventHandler onIdle = null;
    onIdle = (s, e) =>
    {
      Form window = Application.OpenForms.Cast<Form>().LastOrDefault(f => f is Form_Hauptformular && f.Visible);
      // Idle can fire before the window is visible. The handler waits until the window is shown,
      // then unsubscribes so it runs only once.
      if (window == null) return;
      Application.Idle -= onIdle;
      seen = new[] { window.Text, Ui.Get<Label>(window, "label_RootDirectory").Text, Ui.Get<Label>(window, "label_FilterRules").Text,
        Ui.Get<Button>(window, "button_chooseBaseDirectory").Text, Ui.Get<Button>(window, "button_Search").Enabled.ToString(),
        string.Join(" ", Ui.Get<ComboBox>(window, "comboBox_FileSize_Rel").Items.Cast<string>()),
        string.Join(" ", Ui.Get<ComboBox>(window, "comboBox_Unit_FilterFileSize").Items.Cast<string>()),
        Ui.Get<NumericUpDown>(window, "numericUpDown_Value_FilterPathLength").Value.ToString(),
        string.Join(" ", Ui.Get<ListView>(window, "listView_Results").Columns.Cast<ColumnHeader>().Select(c => c.Text)),
        string.Join(" ", window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text)) };
      // Clicking Exit ends the message loop, which lets Program.Main return so the asserts run;
      // without it the test would hang.
      Ui.Click(window.MainMenuStrip, "MenuItem_Exit");
    };
    Application.Idle += onIdle;

    Program.Main();

    // An empty base folder leaves Search disabled, and 200 matches the path-length default in the
    // settings.
    Assert.Equal(new[] { "find2bix", "Base folder:", "Filter:", "...", "False", "≥ = ≤", "Bytes KB MB GB", "200", "Path Size", "Program Help Settings" }, seen);
    Assert.Empty(Application.OpenForms.Cast<Form>().OfType<Form_Hauptformular>());
  }

  [Fact]
  public void BaseFolder_TypingEnablesSearchAndTheDialogFillsTheBox()
  {
    Form_Hauptformular form = Ui.Open();
    TextBox box = Ui.Get<TextBox>(form, "textBox_BaseDir");
    Button search = Ui.Get<Button>(form, "button_Search");
    box.Text = "/tmp";
    Assert.True(search.Enabled);
    box.Text = "";
    Assert.False(search.Enabled);

    // The dialog opens on this folder, as if the user had browsed to it.
    string chosen = Ui.MakeTree();
    // The folder browser is a private field, reached by reflection so that SelectedPath can be set
    // before it opens. Accepting the browser copies that path into the box.
    var dialog = (FolderBrowserDialog)typeof(Form_Hauptformular).GetField("Dialog_ChooseRootDir", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
    dialog.SelectedPath = chosen;
    Ui.OnNextDialog(d => d.AcceptButton.PerformClick());
    Ui.Get<Button>(form, "button_chooseBaseDirectory").PerformClick();
    Assert.Equal(chosen, box.Text);

    box.Text = "/typed";
    Ui.OnNextDialog(d => d.CancelButton.PerformClick());
    Ui.Get<Button>(form, "button_chooseBaseDirectory").PerformClick();
    Assert.Equal("/typed", box.Text);
    form.Close();
  }

  [Fact]
  public void SearchBySize_ListsMatchesWithSizesAndCounts()
  {
    // With the rule ≥ 2 KB (2048 bytes), a.bin (2000) and b.txt fail while c.dat passes. 5000/1024
    // shows as 4.88 KB, deeper sums the same, and sub sums 5100 = 4.98 KB.
    string root = Ui.MakeTree(("a.bin", 2000), ("sub/b.txt", 100), ("sub/deeper/c.dat", 5000));
    Form_Hauptformular form = Ui.Open();
    Ui.Get<TextBox>(form, "textBox_BaseDir").Text = root;
    Ui.Get<TextBox>(form, "textBox_Value_FilterFileSize").Text = "2";
    Ui.Get<ComboBox>(form, "comboBox_Unit_FilterFileSize").SelectedItem = "KB";

    Ui.Get<Button>(form, "button_Search").PerformClick();
    // The status reads searching right after the click, so the click returns while the walk still
    // runs.
    Assert.Equal(Ui.Messages.GetString("Lbl_Searching"), Ui.Status(form));
    // A second click while the search runs starts nothing and clears nothing.
    Ui.Get<Button>(form, "button_Search").PerformClick();
    Ui.WaitForEnd(form);

    // Here entries appear deepest first, each folder after its contents. The base folder is
    // neither counted nor listed, so the two folders searched are sub and deeper.
    Assert.Equal(new[] { root + "/sub/deeper/c.dat|4.88 KB ", root + "/sub/deeper|4.88 KB ", root + "/sub|4.98 KB " }, Ui.Listed(form));
    Assert.Equal("Files: 3 searched, 1 listed. Folders: 2 searched, 2 listed.", Ui.Get<TextBox>(form, "textBox_ResultsInfo").Text);
    ToolStripProgressBar bar = (ToolStripProgressBar)Ui.Get<StatusStrip>(form, "StatusLine").Items["StatusBar_ProgressBar"];
    Assert.Equal(3, bar.Value);
    form.Close();
  }

  [Fact]
  public void Search_RefusesAValueThatIsNoNumberAndAFolderThatDoesNotExist()
  {
    Form_Hauptformular form = Ui.Open();
    TextBox box = Ui.Get<TextBox>(form, "textBox_BaseDir");
    string message = null;
    string missing = Path.Combine(Path.GetTempPath(), "find2bix-missing");
    box.Text = missing;
    Ui.OnNextDialog(d => { message = Ui.MessageText(d); d.Close(); });
    Ui.Get<Button>(form, "button_Search").PerformClick();
    // The message is the error text, a blank line, then the rejected path. Focus returns to the
    // box, and the empty status shows that no search began.
    Assert.Equal(Ui.Messages.GetString("Err_InvalidBaseDir") + "\r\n\r\n" + missing, message);
    Assert.Same(box, form.ActiveControl);
    Assert.Equal("", Ui.Status(form));

    box.Text = Ui.MakeTree(("a.bin", 1));
    // With a valid folder, a size value that is not a number is refused with its own message.
    Ui.Get<TextBox>(form, "textBox_Value_FilterFileSize").Text = "ten";
    Ui.OnNextDialog(d => { message = Ui.MessageText(d); d.Close(); });
    Ui.Get<Button>(form, "button_Search").PerformClick();
    Assert.Equal(Ui.Messages.GetString("Err_InvalidSizeValue"), message);
    Assert.Equal("", Ui.Status(form));
    form.Close();
  }

  [Fact]
  public void SearchByPathLength_ListsEntriesWithThatManyCharacters()
  {
    string root = Ui.MakeTree(("a.bin", 1), ("sub/deeper/c.dat", 1));
    Form_Hauptformular form = Ui.Open();
    Ui.Get<RadioButton>(form, "radioButton_FilterPathLength").Checked = true;
    ComboBox relation = Ui.Get<ComboBox>(form, "comboBox_Operator_FilterPathLength");
    NumericUpDown length = Ui.Get<NumericUpDown>(form, "numericUpDown_Value_FilterPathLength");

    // Lengths past root are 4 for /sub, 11 for /sub/deeper and 6 for /a.bin. So = 4 lists only
    // sub, ≥ 11 lists deeper and its longer file, and ≤ 6 lists sub and a.bin.
    relation.SelectedItem = "=";
    length.Value = (root + "/sub").Length;
    Ui.Search(form, root);
    Assert.Equal(new[] { root + "/sub|1 Bytes " }, Ui.Listed(form));

    relation.SelectedItem = "≥";
    length.Value = (root + "/sub/deeper").Length;
    Ui.Search(form, root);
    Assert.Equal(new[] { root + "/sub/deeper/c.dat|1 Bytes ", root + "/sub/deeper|1 Bytes " }, Ui.Listed(form));

    relation.SelectedItem = "≤";
    length.Value = (root + "/a.bin").Length;
    Ui.Search(form, root);
    Assert.Equal(new[] { root + "/sub|1 Bytes ", root + "/a.bin|1 Bytes " }, Ui.Listed(form));
    form.Close();
  }

  [Fact]
  public void ShowBoxes_LeaveOutFilesOrFolders()
  {
    string root = Ui.MakeTree(("sub/b.txt", 20));
    Form_Hauptformular form = Ui.Open();
    // Hidden files still count toward sizes: the folder shows the 20 bytes of b.txt.
    Ui.Get<CheckBox>(form, "checkBox_ShowFiles").Checked = false;
    Ui.Search(form, root);
    Assert.Equal(new[] { root + "/sub|20 Bytes " }, Ui.Listed(form));

    Ui.Get<CheckBox>(form, "checkBox_ShowFiles").Checked = true;
    Ui.Get<CheckBox>(form, "checkBox_ShowDirs").Checked = false;
    Ui.Search(form, root);
    Assert.Equal(new[] { root + "/sub/b.txt|20 Bytes " }, Ui.Listed(form));
    form.Close();
  }

  [Fact]
  public void Stop_EndsTheWalkAndListsWhatWasFound()
  {
    string root = Ui.MakeTree();
    // 20 folders of 100 empty files make 2000 files, so a Stop clicked right after Search lands
    // before the walk ends.
    for (int folder = 0; folder < 20; folder++)
    {
      Directory.CreateDirectory(root + "/" + folder);
      for (int file = 0; file < 100; file++)
        File.Create(root + "/" + folder + "/" + file).Dispose();
    }
    Form_Hauptformular form = Ui.Open();
    Ui.Get<TextBox>(form, "textBox_BaseDir").Text = root;
    Ui.Get<Button>(form, "button_Search").PerformClick();
    Ui.Get<Button>(form, "button_Stop").PerformClick();
    Ui.WaitForEnd(form);

    Assert.True(form.TotalFiles < 2000, form.TotalFiles + " files searched");
    // The default rule of ≥ 0 Bytes matches every entry, so the list length equals processed files
    // plus folders; what was found before Stop is kept.
    Assert.Equal(form.ProcessedFiles + form.ProcessedFolders, Ui.Listed(form).Length);
    form.Close();
  }

  [Fact]
  public void Results_CheckingColoursEntriesAndTheMenuChecksAndCopies()
  {
    string root = Ui.MakeTree(("sub/a.bin", 2000));
    Form_Hauptformular form = Ui.Open();
    Ui.Search(form, root);
    ListView list = Ui.Get<ListView>(form, "listView_Results");
    list.Items[0].Checked = true;
    Assert.Equal(Color.LightGreen, list.Items[0].BackColor);
    list.Items[0].Checked = false;
    Assert.Equal(Color.White, list.Items[0].BackColor);

    // Select all checks and colours every item. The copy items then write each checked path
    // followed by CRLF, and the second one adds the size in brackets.
    Ui.Click(list.ContextMenuStrip, "selectAllToolStripMenuItem");
    Assert.True(list.Items.Cast<ListViewItem>().All(item => item.Checked && item.BackColor == Color.LightGreen));
    Ui.Click(list.ContextMenuStrip, "copySelectedPathesToClipboardToolStripMenuItem");
    Assert.Equal(root + "/sub/a.bin\r\n" + root + "/sub\r\n", Clipboard.GetText());
    Ui.Click(list.ContextMenuStrip, "copySelectedToClipboardToolStripMenuItem");
    // 2000 bytes show as 2000/1024 = 1.95 KB, and the trailing space of the size text stays inside
    // the brackets.
    Assert.Equal(root + "/sub/a.bin [1.95 KB ]\r\n" + root + "/sub [1.95 KB ]\r\n", Clipboard.GetText());

    Ui.Click(list.ContextMenuStrip, "unselectAllToolStripMenuItem");
    Assert.True(list.Items.Cast<ListViewItem>().All(item => !item.Checked && item.BackColor == Color.White));
    form.Close();
  }

  [Fact]
  public void SizeRule_AppliesEachRelationInEachUnit()
  {
    string root = Ui.MakeTree(("small.txt", 100), ("big/c.dat", 3 * 1048576));
    Form_Hauptformular form = Ui.Open();
    // Units are powers of 1024. 0.1 KB is 102.4 bytes, so only the 100-byte file passes ≤. c.dat,
    // at exactly 3 × 1048576 bytes, passes ≥ 3 MB along with its folder.
    var cases = new[]
    {
      new { Relation = "=", Value = "100", Unit = "Bytes", Listed = new[] { "small.txt" } },
      new { Relation = "≤", Value = "0.1", Unit = "KB", Listed = new[] { "small.txt" } },
      new { Relation = "≥", Value = "3", Unit = "MB", Listed = new[] { "big/c.dat", "big" } },
      new { Relation = "≤", Value = "1", Unit = "GB", Listed = new[] { "big/c.dat", "big", "small.txt" } },
    };
    foreach (var rule in cases)
    {
      Ui.Get<ComboBox>(form, "comboBox_FileSize_Rel").SelectedItem = rule.Relation;
      Ui.Get<TextBox>(form, "textBox_Value_FilterFileSize").Text = rule.Value;
      Ui.Get<ComboBox>(form, "comboBox_Unit_FilterFileSize").SelectedItem = rule.Unit;
      Ui.Search(form, root);
      // Only the path part of each line is compared, so the walk's order matters but sizes do not.
      Assert.Equal(rule.Listed.Select(path => root + "/" + path), Ui.Listed(form).Select(line => line.Split('|')[0]));
    }
    form.Close();
  }

  [Fact]
  public void Sizes_AreShownInBestFitUnitsAndFoldersSumTheirContents()
  {
    string root = Ui.MakeTree(("s/a", 500), ("s/t/b", 600), ("k/1024", 1024), ("k/1536", 1536), ("m/3M", 3 * 1048576), ("g/2G", 2L * 1073741824));
    Form_Hauptformular form = Ui.Open();
    Ui.Search(form, root);
    string[] listed = Ui.Listed(form);
    // Here 1024 bytes still show as Bytes and 1536 as 1.50 KB, so the switch to KB comes above
    // 1024. s sums 500 + 600 = 1100 bytes, shown as 1.07 KB.
    foreach (string expected in new[] { "/s|1.07 KB ", "/s/t|600 Bytes ", "/k/1024|1024 Bytes ", "/k/1536|1.50 KB ", "/m/3M|3.00 MB ", "/g/2G|2.00 GB " })
      Assert.Contains(root + expected, listed);
    form.Close();
  }
}
