/*
 * Searches a chosen folder tree on a background thread for files and folders that match one
 * filter, either by size or by path length, and lists the matches with readable sizes. A search
 * click checks the inputs, resets the counters and ResultList, and starts the worker. The worker
 * walks the tree depth-first through ProcessDirectory and ProcessFile, adds matches to ResultList
 * and collects error text in searchErrors. RunWorkerCompleted then shows any errors, fills the
 * list view and prints the counts. The filter fields are copied from the controls by their event
 * handlers and read by the worker. The form values are saved to user settings and, when
 * ConserveLastSearch is set, restored at start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace de_rentarix_find2bix
{
  public class Form_Hauptformular : Form
  {

    #region Technisches

    private IContainer components = null;
    /// <summary>
    /// One errors window serves every search; its text box is overwritten when each search
    /// completes.
    /// </summary>
    public ErrorMessages ErrorMsgWin = new ErrorMessages();
    /// <summary>
    /// Set by the Stop button and reset at search start. ProcessFile and ProcessDirectory check it
    /// on entry and return 0, so the recursion unwinds quickly and the sizes summed so far stay
    /// partial.
    /// </summary>
    bool stopSearchNow = false;
    /// <summary>
    /// Collects the search's error messages on the worker's thread. The errors window gets them only
    /// in RunWorkerCompleted.
    /// </summary>
    string searchErrors = "";
    /// <summary>
    /// Holds FoDEntry items added by the worker during the walk. The list view reads it only after
    /// completion; 500 is just the starting capacity.
    /// </summary>
    private System.Collections.ArrayList ResultList = new System.Collections.ArrayList(500);

    /// <summary>
    /// Compared against "≥", "=" and "≤" in the size filter; any other text matches no case, so
    /// nothing is added while the size filter is active.
    /// </summary>
    public string FileSize_Rel = "≥";
    /// <summary>
    /// Same operators for the path-length filter; the too-long-path branches add entries only when
    /// this is "≥".
    /// </summary>
    public string PathLen_Rel  = "≥";
    /// <summary>
    /// Matched in convertToNumOfBytes against "Bytes", "KB", "MB" and "GB"; any other text counts
    /// as bytes.
    /// </summary>
    public string FilterFileSizeUnit  = "Bytes";
    public string FilterFileSize = "0";
    /// <summary>
    /// Filled by TryParse in the search click before the worker starts; the worker reads it through
    /// convertToNumOfBytes.
    /// </summary>
    public double  FilterFileSize_Value = 0;
    public bool doFilterFileSize = false;
    /// <summary>
    /// Looks up the localized status and error texts by key.
    /// </summary>
    System.Resources.ResourceManager rm = new System.Resources.ResourceManager("de_rentarix_find2bix.Status_Messages", System.Reflection.Assembly.GetExecutingAssembly());

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
      
    }


    #region Designer Dinge
    /// <summary>
    /// Builds and lays out the controls and wires their events. The path-length box accepts at most
    /// 255 and starts at 200, the result list shows check boxes, and the worker is set to report
    /// progress.
    /// </summary>
    private void InitializeComponent()
    {
      this.components            = new System.ComponentModel.Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Hauptformular));
      this.Dialog_ChooseRootDir  = new FolderBrowserDialog();
      this.label_RootDirectory   = new Label();
      this.textBox_BaseDir       = new TextBox();
      this.button_chooseBaseDirectory = new Button();
      this.label_FilterRules = new Label();
      this.comboBox_FileSize_Rel = new ComboBox();
      this.textBox_Value_FilterFileSize = new TextBox();
      this.comboBox_Unit_FilterFileSize = new ComboBox();
      this.listView_Results = new ListView();
      this.col_Path = new ColumnHeader();
      this.col_Size = new ColumnHeader();
      this.contextMenuStrip1 = new ContextMenuStrip(this.components);
      this.copySelectedPathesToClipboardToolStripMenuItem = new ToolStripMenuItem();
      this.copySelectedToClipboardToolStripMenuItem = new ToolStripMenuItem();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.selectAllToolStripMenuItem = new ToolStripMenuItem();
      this.unselectAllToolStripMenuItem = new ToolStripMenuItem();
      this.button_Search = new Button();
      this.checkBox_ShowFiles = new CheckBox();
      this.checkBox_ShowDirs = new CheckBox();
      this.textBox_ResultsInfo = new TextBox();
      this.radioButton_FilterFileSize = new RadioButton();
      this.radioButton_FilterPathLength = new RadioButton();
      this.comboBox_Operator_FilterPathLength = new ComboBox();
      this.numericUpDown_Value_FilterPathLength = new NumericUpDown();
      this.MainMenu = new MenuStrip();
      this.MenuItem_Program = new ToolStripMenuItem();
      this.MenuItem_Exit = new ToolStripMenuItem();
      this.helpToolStripMenuItem = new ToolStripMenuItem();
      this.MenuItem_OnlineHelp = new ToolStripMenuItem();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.MenuItem_AboutThisProgram = new ToolStripMenuItem();
      this.productWebsiteToolStripMenuItem = new ToolStripMenuItem();
      this.settingsToolStripMenuItem = new ToolStripMenuItem();
      this.MenuItem_Settings = new ToolStripMenuItem();
      this.StatusLine = new StatusStrip();
      this.StatusBar_ProgressBar = new ToolStripProgressBar();
      this.StatusBar_StatusLabel = new ToolStripStatusLabel();
      this.browseProductHomepage = new System.Diagnostics.Process();
      this.button_Stop = new Button();
      this.backgroundWorker_FileSearch = new BackgroundWorker();
      this.contextMenuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Value_FilterPathLength)).BeginInit();
      this.MainMenu.SuspendLayout();
      this.StatusLine.SuspendLayout();
      this.SuspendLayout();
      // 
      // Dialog_ChooseRootDir
      // 
      resources.ApplyResources(this.Dialog_ChooseRootDir, "Dialog_ChooseRootDir");
      // 
      // label_RootDirectory
      // 
      resources.ApplyResources(this.label_RootDirectory, "label_RootDirectory");
      this.label_RootDirectory.Name = "label_RootDirectory";
      // 
      // textBox_BaseDir
      // 
      resources.ApplyResources(this.textBox_BaseDir, "textBox_BaseDir");
      this.textBox_BaseDir.Name = "textBox_BaseDir";
      this.textBox_BaseDir.TextChanged += new System.EventHandler(this.textBox_BaseDir_TextChanged);
      // 
      // button_chooseBaseDirectory
      // 
      resources.ApplyResources(this.button_chooseBaseDirectory, "button_chooseBaseDirectory");
      this.button_chooseBaseDirectory.Name = "button_chooseBaseDirectory";
      this.button_chooseBaseDirectory.UseVisualStyleBackColor = true;
      this.button_chooseBaseDirectory.Click += new System.EventHandler(this.button_chooseBaseDirectory_Click);
      // 
      // label_FilterRules
      // 
      resources.ApplyResources(this.label_FilterRules, "label_FilterRules");
      this.label_FilterRules.Name = "label_FilterRules";
      // 
      // comboBox_FileSize_Rel
      // 
      this.comboBox_FileSize_Rel.FormattingEnabled = true;
      this.comboBox_FileSize_Rel.Items.AddRange(new object[] {
            resources.GetString("comboBox_FileSize_Rel.Items"),
            resources.GetString("comboBox_FileSize_Rel.Items1"),
            resources.GetString("comboBox_FileSize_Rel.Items2")});
      resources.ApplyResources(this.comboBox_FileSize_Rel, "comboBox_FileSize_Rel");
      this.comboBox_FileSize_Rel.Name = "comboBox_FileSize_Rel";
      this.comboBox_FileSize_Rel.SelectedIndexChanged += new System.EventHandler(this.comboBox_Operator_FilterFileSize_SelectedIndexChanged);
      this.comboBox_FileSize_Rel.TextChanged += new System.EventHandler(this.comboBox_FileSize_Rel_TextChanged);
      this.comboBox_FileSize_Rel.Leave += new System.EventHandler(this.comboBox_FileSize_Rel_Leave);
      // 
      // textBox_Value_FilterFileSize
      // 
      resources.ApplyResources(this.textBox_Value_FilterFileSize, "textBox_Value_FilterFileSize");
      this.textBox_Value_FilterFileSize.Name = "textBox_Value_FilterFileSize";
      this.textBox_Value_FilterFileSize.TextChanged += new System.EventHandler(this.textBox_Value_FilterFileSize_TextChanged);
      this.textBox_Value_FilterFileSize.Leave += new System.EventHandler(this.textBox_Value_FilterFileSize_Leave);
      // 
      // comboBox_Unit_FilterFileSize
      // 
      this.comboBox_Unit_FilterFileSize.FormattingEnabled = true;
      this.comboBox_Unit_FilterFileSize.Items.AddRange(new object[] {
            resources.GetString("comboBox_Unit_FilterFileSize.Items"),
            resources.GetString("comboBox_Unit_FilterFileSize.Items1"),
            resources.GetString("comboBox_Unit_FilterFileSize.Items2"),
            resources.GetString("comboBox_Unit_FilterFileSize.Items3")});
      resources.ApplyResources(this.comboBox_Unit_FilterFileSize, "comboBox_Unit_FilterFileSize");
      this.comboBox_Unit_FilterFileSize.Name = "comboBox_Unit_FilterFileSize";
      this.comboBox_Unit_FilterFileSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_Unit_FilterFileSize_SelectedIndexChanged);
      this.comboBox_Unit_FilterFileSize.Leave += new System.EventHandler(this.comboBox_Unit_FilterFileSize_Leave);
      // 
      // listView_Results
      // 
      this.listView_Results.CheckBoxes = true;
      this.listView_Results.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Path,
            this.col_Size});
      resources.ApplyResources(this.listView_Results, "listView_Results");
      this.listView_Results.ContextMenuStrip = this.contextMenuStrip1;
      this.listView_Results.FullRowSelect = true;
      this.listView_Results.GridLines = true;
      this.listView_Results.Name = "listView_Results";
      this.listView_Results.ShowItemToolTips = true;
      this.listView_Results.UseCompatibleStateImageBehavior = false;
      this.listView_Results.View = System.Windows.Forms.View.Details;
      this.listView_Results.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_Results_ItemCheck);
      this.listView_Results.Resize += new System.EventHandler(this.listView_Results_Resize);
      // 
      // col_Path
      // 
      resources.ApplyResources(this.col_Path, "col_Path");
      // 
      // col_Size
      // 
      resources.ApplyResources(this.col_Size, "col_Size");
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySelectedPathesToClipboardToolStripMenuItem,
            this.copySelectedToClipboardToolStripMenuItem,
            this.toolStripSeparator1,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
      // 
      // copySelectedPathesToClipboardToolStripMenuItem
      // 
      this.copySelectedPathesToClipboardToolStripMenuItem.Name = "copySelectedPathesToClipboardToolStripMenuItem";
      resources.ApplyResources(this.copySelectedPathesToClipboardToolStripMenuItem, "copySelectedPathesToClipboardToolStripMenuItem");
      this.copySelectedPathesToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copySelectedPathesToClipboardToolStripMenuItem_Click);
      // 
      // copySelectedToClipboardToolStripMenuItem
      // 
      this.copySelectedToClipboardToolStripMenuItem.Name = "copySelectedToClipboardToolStripMenuItem";
      resources.ApplyResources(this.copySelectedToClipboardToolStripMenuItem, "copySelectedToClipboardToolStripMenuItem");
      this.copySelectedToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copySelectedToClipboardToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // selectAllToolStripMenuItem
      // 
      this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
      resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
      this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
      // 
      // unselectAllToolStripMenuItem
      // 
      this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
      resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
      this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
      // 
      // button_Search
      // 
      resources.ApplyResources(this.button_Search, "button_Search");
      this.button_Search.Name = "button_Search";
      this.button_Search.UseVisualStyleBackColor = true;
      this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
      // 
      // checkBox_ShowFiles
      // 
      this.checkBox_ShowFiles.Checked = true;
      this.checkBox_ShowFiles.CheckState = System.Windows.Forms.CheckState.Checked;
      resources.ApplyResources(this.checkBox_ShowFiles, "checkBox_ShowFiles");
      this.checkBox_ShowFiles.Name = "checkBox_ShowFiles";
      this.checkBox_ShowFiles.UseVisualStyleBackColor = true;
      this.checkBox_ShowFiles.Leave += new System.EventHandler(this.checkBox_ShowFiles_Leave);
      // 
      // checkBox_ShowDirs
      // 
      this.checkBox_ShowDirs.Checked = true;
      this.checkBox_ShowDirs.CheckState = System.Windows.Forms.CheckState.Checked;
      resources.ApplyResources(this.checkBox_ShowDirs, "checkBox_ShowDirs");
      this.checkBox_ShowDirs.Name = "checkBox_ShowDirs";
      this.checkBox_ShowDirs.UseVisualStyleBackColor = true;
      this.checkBox_ShowDirs.Leave += new System.EventHandler(this.checkBox_ShowDirs_Leave);
      // 
      // textBox_ResultsInfo
      // 
      this.textBox_ResultsInfo.BackColor = System.Drawing.SystemColors.ActiveBorder;
      this.textBox_ResultsInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.textBox_ResultsInfo, "textBox_ResultsInfo");
      this.textBox_ResultsInfo.Name = "textBox_ResultsInfo";
      this.textBox_ResultsInfo.ReadOnly = true;
      // 
      // radioButton_FilterFileSize
      // 
      this.radioButton_FilterFileSize.Checked = true;
      resources.ApplyResources(this.radioButton_FilterFileSize, "radioButton_FilterFileSize");
      this.radioButton_FilterFileSize.Name = "radioButton_FilterFileSize";
      this.radioButton_FilterFileSize.TabStop = true;
      this.radioButton_FilterFileSize.UseVisualStyleBackColor = true;
      this.radioButton_FilterFileSize.CheckedChanged += new System.EventHandler(this.radioButton_FilterFileSize_CheckedChanged);
      this.radioButton_FilterFileSize.Leave += new System.EventHandler(this.radioButton_FilterFileSize_Leave);
      // 
      // radioButton_FilterPathLength
      // 
      resources.ApplyResources(this.radioButton_FilterPathLength, "radioButton_FilterPathLength");
      this.radioButton_FilterPathLength.Name = "radioButton_FilterPathLength";
      this.radioButton_FilterPathLength.TabStop = true;
      this.radioButton_FilterPathLength.UseVisualStyleBackColor = true;
      this.radioButton_FilterPathLength.CheckedChanged += new System.EventHandler(this.radioButton_FilterPathLength_CheckedChanged);
      this.radioButton_FilterPathLength.Leave += new System.EventHandler(this.radioButton_FilterPathLength_Leave);
      // 
      // comboBox_Operator_FilterPathLength
      // 
      this.comboBox_Operator_FilterPathLength.FormattingEnabled = true;
      this.comboBox_Operator_FilterPathLength.Items.AddRange(new object[] {
            resources.GetString("comboBox_Operator_FilterPathLength.Items"),
            resources.GetString("comboBox_Operator_FilterPathLength.Items1"),
            resources.GetString("comboBox_Operator_FilterPathLength.Items2")});
      resources.ApplyResources(this.comboBox_Operator_FilterPathLength, "comboBox_Operator_FilterPathLength");
      this.comboBox_Operator_FilterPathLength.Name = "comboBox_Operator_FilterPathLength";
      this.comboBox_Operator_FilterPathLength.SelectedIndexChanged += new System.EventHandler(this.comboBox_Operator_FilterPathLength_SelectedIndexChanged);
      this.comboBox_Operator_FilterPathLength.TextChanged += new System.EventHandler(this.comboBox_Operator_FilterPathLength_TextChanged);
      this.comboBox_Operator_FilterPathLength.Leave += new System.EventHandler(this.comboBox_Operator_FilterPathLength_Leave);
      // 
      // numericUpDown_Value_FilterPathLength
      // 
      resources.ApplyResources(this.numericUpDown_Value_FilterPathLength, "numericUpDown_Value_FilterPathLength");
      this.numericUpDown_Value_FilterPathLength.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numericUpDown_Value_FilterPathLength.Name = "numericUpDown_Value_FilterPathLength";
      this.numericUpDown_Value_FilterPathLength.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
      this.numericUpDown_Value_FilterPathLength.Leave += new System.EventHandler(this.numericUpDown_Value_FilterPathLength_Leave);
      // 
      // MainMenu
      // 
      resources.ApplyResources(this.MainMenu, "MainMenu");
      this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Program,
            this.helpToolStripMenuItem,
            this.settingsToolStripMenuItem});
      this.MainMenu.Name = "MainMenu";
      // 
      // MenuItem_Program
      // 
      this.MenuItem_Program.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Exit});
      this.MenuItem_Program.Name = "MenuItem_Program";
      resources.ApplyResources(this.MenuItem_Program, "MenuItem_Program");
      // 
      // MenuItem_Exit
      // 
      this.MenuItem_Exit.Name = "MenuItem_Exit";
      resources.ApplyResources(this.MenuItem_Exit, "MenuItem_Exit");
      this.MenuItem_Exit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_OnlineHelp,
            this.toolStripSeparator2,
            this.MenuItem_AboutThisProgram,
            this.productWebsiteToolStripMenuItem});
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
      // 
      // MenuItem_OnlineHelp
      // 
      this.MenuItem_OnlineHelp.Name = "MenuItem_OnlineHelp";
      resources.ApplyResources(this.MenuItem_OnlineHelp, "MenuItem_OnlineHelp");
      this.MenuItem_OnlineHelp.Click += new System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // MenuItem_AboutThisProgram
      // 
      this.MenuItem_AboutThisProgram.Name = "MenuItem_AboutThisProgram";
      resources.ApplyResources(this.MenuItem_AboutThisProgram, "MenuItem_AboutThisProgram");
      this.MenuItem_AboutThisProgram.Click += new System.EventHandler(this.aboutThisProgramToolStripMenuItem_Click);
      // 
      // productWebsiteToolStripMenuItem
      // 
      this.productWebsiteToolStripMenuItem.Name = "productWebsiteToolStripMenuItem";
      resources.ApplyResources(this.productWebsiteToolStripMenuItem, "productWebsiteToolStripMenuItem");
      this.productWebsiteToolStripMenuItem.Click += new System.EventHandler(this.productWebsiteToolStripMenuItem_Click);
      // 
      // settingsToolStripMenuItem
      // 
      this.settingsToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Settings});
      this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
      resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
      // 
      // MenuItem_Settings
      // 
      this.MenuItem_Settings.Name = "MenuItem_Settings";
      resources.ApplyResources(this.MenuItem_Settings, "MenuItem_Settings");
      this.MenuItem_Settings.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
      // 
      // StatusLine
      // 
      this.StatusLine.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusBar_ProgressBar,
            this.StatusBar_StatusLabel});
      resources.ApplyResources(this.StatusLine, "StatusLine");
      this.StatusLine.Name = "StatusLine";
      this.StatusLine.SizingGrip = false;
      // 
      // StatusBar_ProgressBar
      // 
      this.StatusBar_ProgressBar.Name = "StatusBar_ProgressBar";
      resources.ApplyResources(this.StatusBar_ProgressBar, "StatusBar_ProgressBar");
      this.StatusBar_ProgressBar.Step = 1;
      // 
      // StatusBar_StatusLabel
      // 
      this.StatusBar_StatusLabel.Name = "StatusBar_StatusLabel";
      resources.ApplyResources(this.StatusBar_StatusLabel, "StatusBar_StatusLabel");
      // 
      // browseProductHomepage
      // 
      this.browseProductHomepage.StartInfo.Domain = "";
      this.browseProductHomepage.StartInfo.FileName = "http://www.findtools.example/.net/find2bix";
      this.browseProductHomepage.StartInfo.LoadUserProfile = false;
      this.browseProductHomepage.StartInfo.Password = null;
      this.browseProductHomepage.StartInfo.StandardErrorEncoding = null;
      this.browseProductHomepage.StartInfo.StandardOutputEncoding = null;
      this.browseProductHomepage.StartInfo.UserName = "";
      this.browseProductHomepage.SynchronizingObject = this;
      // 
      // button_Stop
      // 
      resources.ApplyResources(this.button_Stop, "button_Stop");
      this.button_Stop.Name = "button_Stop";
      this.button_Stop.UseVisualStyleBackColor = true;
      this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
      // 
      // backgroundWorker_FileSearch
      // 
      this.backgroundWorker_FileSearch.WorkerReportsProgress = true;
      this.backgroundWorker_FileSearch.WorkerSupportsCancellation = true;
      this.backgroundWorker_FileSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_FileSearch_DoWork);
      this.backgroundWorker_FileSearch.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_FileSearch_ProgressChanged);
      this.backgroundWorker_FileSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_FileSearch_RunWorkerCompleted);
      // 
      // Form_Hauptformular
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.button_Stop);
      this.Controls.Add(this.StatusLine);
      this.Controls.Add(this.numericUpDown_Value_FilterPathLength);
      this.Controls.Add(this.comboBox_Operator_FilterPathLength);
      this.Controls.Add(this.radioButton_FilterPathLength);
      this.Controls.Add(this.radioButton_FilterFileSize);
      this.Controls.Add(this.textBox_ResultsInfo);
      this.Controls.Add(this.checkBox_ShowDirs);
      this.Controls.Add(this.checkBox_ShowFiles);
      this.Controls.Add(this.button_Search);
      this.Controls.Add(this.listView_Results);
      this.Controls.Add(this.comboBox_Unit_FilterFileSize);
      this.Controls.Add(this.textBox_Value_FilterFileSize);
      this.Controls.Add(this.comboBox_FileSize_Rel);
      this.Controls.Add(this.label_FilterRules);
      this.Controls.Add(this.button_chooseBaseDirectory);
      this.Controls.Add(this.textBox_BaseDir);
      this.Controls.Add(this.label_RootDirectory);
      this.Controls.Add(this.MainMenu);
      this.DoubleBuffered = true;
      this.MainMenuStrip = this.MainMenu;
      this.Name = "Form_Hauptformular";
      this.Resize += new System.EventHandler(this.Form_Hauptformular_Resize);
      this.contextMenuStrip1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Value_FilterPathLength)).EndInit();
      this.MainMenu.ResumeLayout(false);
      this.MainMenu.PerformLayout();
      this.StatusLine.ResumeLayout(false);
      this.StatusLine.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.FolderBrowserDialog Dialog_ChooseRootDir;
    private System.Windows.Forms.Label label_RootDirectory;
    private System.Windows.Forms.TextBox textBox_BaseDir;
    private System.Windows.Forms.Button button_chooseBaseDirectory;
    private System.Windows.Forms.Label label_FilterRules;
    private System.Windows.Forms.ComboBox comboBox_FileSize_Rel;
    private System.Windows.Forms.TextBox textBox_Value_FilterFileSize;
    private System.Windows.Forms.ComboBox comboBox_Unit_FilterFileSize;
    private System.Windows.Forms.ListView listView_Results;
    private System.Windows.Forms.Button button_Search;
    private System.Windows.Forms.CheckBox checkBox_ShowFiles;
    private System.Windows.Forms.CheckBox checkBox_ShowDirs;
    private System.Windows.Forms.TextBox textBox_ResultsInfo;
    private System.Windows.Forms.RadioButton radioButton_FilterFileSize;
    private System.Windows.Forms.RadioButton radioButton_FilterPathLength;
    private System.Windows.Forms.ComboBox comboBox_Operator_FilterPathLength;
    private System.Windows.Forms.NumericUpDown numericUpDown_Value_FilterPathLength;
    private System.Windows.Forms.MenuStrip MainMenu;
    private System.Windows.Forms.ToolStripMenuItem MenuItem_Program;
    private System.Windows.Forms.ToolStripMenuItem MenuItem_Exit;
    private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.StatusStrip StatusLine;
    private System.Windows.Forms.ToolStripStatusLabel StatusBar_StatusLabel;
    private System.Windows.Forms.ToolStripProgressBar StatusBar_ProgressBar;
    private System.Windows.Forms.ToolStripMenuItem MenuItem_Settings;
    /// <summary>
    /// Its start info holds a web address; the online-help and website menu items both call Start
    /// on this one component.
    /// </summary>
    private System.Diagnostics.Process browseProductHomepage;
    private System.Windows.Forms.ToolStripMenuItem MenuItem_OnlineHelp;
    private System.Windows.Forms.ToolStripMenuItem MenuItem_AboutThisProgram;
    private System.Windows.Forms.Button button_Stop;
    /// <summary>
    /// Runs backgroundWorker_FileSearch_DoWork off the UI thread and raises ProgressChanged and
    /// RunWorkerCompleted back on it.
    /// </summary>
    private System.ComponentModel.BackgroundWorker backgroundWorker_FileSearch;
    private System.Windows.Forms.ColumnHeader col_Path;
    private System.Windows.Forms.ColumnHeader col_Size;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem copySelectedToClipboardToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem copySelectedPathesToClipboardToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem productWebsiteToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    #endregion
  
    #endregion Technisches

    /// <summary>
    /// InitializeComponent must run first because the sizing helpers read control widths. Restoring
    /// settings assigns control values, which fires the TextChanged handlers that copy operators
    /// into FileSize_Rel and PathLen_Rel and enable the search button.
    /// </summary>
    public Form_Hauptformular()
    {
      InitializeComponent();

      // hier die List-Spalten etwas breiter machen...
      listView_Results_Resize();
      StatusBar_ProgressBar_Resize();

      if (de_rentarix_find2bix.Properties.Settings.Default.ConserveLastSearch)
      {
        loadConservedSearchParameters();
      }
    }


    #region EventHandler und andere Bastelsachen

    //Datei OK-Button clicked
    private void button_chooseBaseDirectory_Click(object sender, EventArgs e)
    {// Ordnerauswahl
      // Only a confirmed, non-empty selection replaces the text, so cancelling or an empty path
      // never overwrites what is already there.
      if (Dialog_ChooseRootDir.ShowDialog() == DialogResult.OK && Dialog_ChooseRootDir.SelectedPath.Length > 0)
      {
        // Assigning Text fires textBox_BaseDir_TextChanged, which enables the search button.
        textBox_BaseDir.Text = Dialog_ChooseRootDir.SelectedPath;
      }
    }

    //Textbox BasisDir changed: 
    private void textBox_BaseDir_TextChanged(object sender, EventArgs e)
    {// enable search button only, when user has entered something
      // Only emptiness is checked here; whether the folder exists is tested when Search is
      // clicked.
      if (textBox_BaseDir.Text.Length > 0)
      {
        this.button_Search.Enabled = true;
      }
      else
      {
        this.button_Search.Enabled = false;
      }
    }

    // ComboBox geändert
    private void comboBox_Operator_FilterFileSize_SelectedIndexChanged(object sender, EventArgs e)
    {// Store to Variable
      // TextChanged does the same copy, so typed text and picked items both reach the filter.
      this.FileSize_Rel = this.comboBox_FileSize_Rel.Text;
    }

    // Programm rausschmeißen ;-)
    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Application.Exit();
    }


    // Help: Online
    private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Reuses the one Process component, whose start info is set in InitializeComponent.
      this.browseProductHomepage.Start();
    }

    // Help: About
    private void aboutThisProgramToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Form_AboutProgram FormAbout = new Form_AboutProgram();
      FormAbout.ShowDialog();
    }

    // Settings: Aufruf
    private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Form_Einstellungen FormSettings = new Form_Einstellungen();
      FormSettings.ShowDialog();
    }

    // Stop an, Stop aus, Stop an...
    private void button_Stop_Click(object sender, EventArgs e)
    {
      // The worker sees the flag on its next call; the button is disabled only in
      // RunWorkerCompleted.
      this.stopSearchNow = true;
      this.button_Stop.Enabled = true;
    }

    // Größe geändert...
    private void textBox_Value_FilterFileSize_TextChanged(object sender, EventArgs e)
    {
      // Only the text is copied here; the search click parses the text box again into
      // FilterFileSize_Value.
      this.FilterFileSize = textBox_Value_FilterFileSize.Text;
    }

    // Größe geändert...
    private void comboBox_Unit_FilterFileSize_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Read by convertToNumOfBytes during the search.
      this.FilterFileSizeUnit = comboBox_Unit_FilterFileSize.Text;
    }


    // Ergebnisspalteneigenschaften für Hauptform Listviews
    private void listView_Results_Resize()
    {
      // The path column takes all but 100 pixels and the size column 80, leaving 20 spare; a
      // 600-pixel list gives 500 and 80.
      int totalWidth = this.listView_Results.Width;
      this.listView_Results.Columns[0].Width = totalWidth - 100;
      this.listView_Results.Columns[1].Width = 80;
    }


    // Programm-Fortschrittsbalken
    private void StatusBar_ProgressBar_Resize()
    {
      // The bar fills whatever width the status label leaves free on the strip.
      int totalWidth = this.StatusLine.Width;
      this.StatusBar_ProgressBar.ProgressBar.Width = totalWidth - this.StatusBar_StatusLabel.Size.Width;
    }

    // Ergebnisspalteneigenschaften für Hauptform Listviews
    private void listView_Results_Resize(object sender, EventArgs e)
    {
      listView_Results_Resize();
    }


    // Filtertyp: Pfad
    private void radioButton_FilterPathLength_CheckedChanged(object sender, EventArgs e)
    {
      // The handler does not test Checked, so it runs the same way whether this radio button was
      // checked or unchecked.
      this.comboBox_FileSize_Rel.Enabled = false;
      this.textBox_Value_FilterFileSize.Enabled = false;
      this.comboBox_Unit_FilterFileSize.Enabled = false;

      this.comboBox_Operator_FilterPathLength.Enabled = true;
      this.numericUpDown_Value_FilterPathLength.Enabled = true;
    }

    // Filtertyp: Größe
    private void radioButton_FilterFileSize_CheckedChanged(object sender, EventArgs e)
    {
      this.comboBox_FileSize_Rel.Enabled = true;
      this.textBox_Value_FilterFileSize.Enabled = true;
      this.comboBox_Unit_FilterFileSize.Enabled = true;

      this.comboBox_Operator_FilterPathLength.Enabled = false;
      this.numericUpDown_Value_FilterPathLength.Enabled = false;
    }

    // Form Resize Event
    private void Form_Hauptformular_Resize(object sender, EventArgs e)
    {
      // Keeps the progress bar filling the status strip as the form changes size.
      StatusBar_ProgressBar_Resize();
    }

    /// <summary>
    /// Converts a numeric value into a string that represents the number expressed as a size 
    /// value in bytes, kilobytes and megabytes, and rounds the value.
    /// </summary>
    /// <param name="FileSize">Die Datei-Größe als long.</param>
    /// <returns>string: Die konvertierte Datei-Länge in welcher Einheit auch immer an diesem Wert also am besten passt.</returns>
    private string KBConvertToBestFit(long FileSize)
    {
      // Thresholds are strictly greater, so 1024 stays "1024 Bytes " while 1536 becomes "1.50 KB
      // ", with the culture's decimal separator. A size of -1, used for too-long paths, yields "-1
      // Bytes ". Every result ends in a space.
      string returnStr = FileSize + " Bytes ";
      if (FileSize > 1024)
      {
        double d = FileSize / 1024.0;
        returnStr = d.ToString("F") + " KB ";
      }
      if (FileSize > 1048576)
      {
        double d = FileSize / 1048576.0;
        returnStr = d.ToString("F") + " MB ";
      }
      if (FileSize > 1073741824)
      {
        double d = FileSize / 1073741824.0;
        returnStr = d.ToString("F") + " GB ";
      }
      return returnStr;
    }

    // gibt entweder byte, KB, MB, GB zurueck ;-)
    private long convertToNumOfBytes()
    {
      // Called again for each comparison during the walk; Convert.ToInt64 rounds to the nearest
      // whole number, so 1.5 KB gives 1536 bytes.
      switch (this.FilterFileSizeUnit)
      {
        case "Bytes":
          return Convert.ToInt64(this.FilterFileSize_Value);
        case "KB": 
          return Convert.ToInt64(this.FilterFileSize_Value * 1024);
        case "MB": 
          return Convert.ToInt64(this.FilterFileSize_Value * 1048576);
        case "GB":
          return Convert.ToInt64(this.FilterFileSize_Value * 1073741824);
      }
      // An unknown unit text is taken as plain bytes.
      return Convert.ToInt64(this.FilterFileSize_Value);
    }
    
    // Anzahl der tatsächlich abgearbeiteten Ordner...
    public int ProcessedFolders = 0;

    // Aufnehmen Verzeichnisse in die Ergebnisliste
    private void AddDirToResultList(string DirPath, long DirSize)
    {
      // Folders count as processed only when shown, so with ShowDirs off a match is neither added
      // nor counted.
      if (this.checkBox_ShowDirs.Checked == true)
      {
        this.ProcessedFolders++;
        ResultList.Add(new FoDEntry { Path = DirPath, Size = KBConvertToBestFit(DirSize) });
      }
    }

    // Anzahl der tatsächlich abgearbeiteten Dateien...
    public int ProcessedFiles = 0;

    // Anzahl aller durchsuchten Ordner...
    public int TotalFolders = 0;

    // Anzahl aller durchsuchten Dateien...
    public int TotalFiles = 0;
    
    // Aufnehmen Dateien in die Ergebnisliste
    private void AddFileToResultList(string FilePath, long FileSize)
    {
      // Same rule for files: with ShowFiles off, matches are neither added nor counted in
      // ProcessedFiles.
      if (this.checkBox_ShowFiles.Checked == true)
      {
        this.ProcessedFiles++;
        ResultList.Add(new FoDEntry { Path = FilePath, Size = KBConvertToBestFit(FileSize) });
      }
    }


    // MemKack...
    private void memorizeFormFields()
    {
      // Copies ten control values into the user settings and saves them. The number box is cast
      // from decimal to int, which fits because its maximum is 255.
      de_rentarix_find2bix.Properties.Settings.Default.TB_BaseDir                     = this.textBox_BaseDir.Text;
      de_rentarix_find2bix.Properties.Settings.Default.RB_FilterFileSize              = this.radioButton_FilterFileSize.Checked;
      de_rentarix_find2bix.Properties.Settings.Default.CB_FileSize_Rel                = this.comboBox_FileSize_Rel.Text;
      de_rentarix_find2bix.Properties.Settings.Default.TB_Value_FilterFileSize        = this.textBox_Value_FilterFileSize.Text;
      de_rentarix_find2bix.Properties.Settings.Default.CB_Unit_FilterFileSize         = this.comboBox_Unit_FilterFileSize.Text;
      de_rentarix_find2bix.Properties.Settings.Default.RB_PathLength                  = this.radioButton_FilterPathLength.Checked;
      de_rentarix_find2bix.Properties.Settings.Default.CB_Operator_FilterPathLength   = this.comboBox_Operator_FilterPathLength.Text;
      de_rentarix_find2bix.Properties.Settings.Default.NUD_Value_FilterPathLength     = (int) this.numericUpDown_Value_FilterPathLength.Value;
      de_rentarix_find2bix.Properties.Settings.Default.CB_ShowFiles                   = this.checkBox_ShowFiles.Checked;
      de_rentarix_find2bix.Properties.Settings.Default.CB_ShowDirs                    = this.checkBox_ShowDirs.Checked;

      // memorisieren
      de_rentarix_find2bix.Properties.Settings.Default.Save();
    }

    // ---Den letzten Such-Kontext aus Properties/Settings.Designer.cs auskramen... ;-)--------
    private void loadConservedSearchParameters()
    {
      // Each assignment fires that control's change handler, so the filter fields follow the
      // restored values. The stored path length must lie within the number box's range, or
      // assigning Value throws.
      this.textBox_BaseDir.Text                       = de_rentarix_find2bix.Properties.Settings.Default.TB_BaseDir;
      this.radioButton_FilterFileSize.Checked         = de_rentarix_find2bix.Properties.Settings.Default.RB_FilterFileSize;
      this.comboBox_FileSize_Rel.Text                 = de_rentarix_find2bix.Properties.Settings.Default.CB_FileSize_Rel;
      this.textBox_Value_FilterFileSize.Text          = de_rentarix_find2bix.Properties.Settings.Default.TB_Value_FilterFileSize;
      this.comboBox_Unit_FilterFileSize.Text          = de_rentarix_find2bix.Properties.Settings.Default.CB_Unit_FilterFileSize;
      this.radioButton_FilterPathLength.Checked       = de_rentarix_find2bix.Properties.Settings.Default.RB_PathLength;
      this.comboBox_Operator_FilterPathLength.Text    = de_rentarix_find2bix.Properties.Settings.Default.CB_Operator_FilterPathLength;
      this.numericUpDown_Value_FilterPathLength.Value = de_rentarix_find2bix.Properties.Settings.Default.NUD_Value_FilterPathLength;
      this.checkBox_ShowFiles.Checked                 = de_rentarix_find2bix.Properties.Settings.Default.CB_ShowFiles;
      this.checkBox_ShowDirs.Checked                  = de_rentarix_find2bix.Properties.Settings.Default.CB_ShowDirs;
    }

    /// <summary>
    /// Runs on the UI thread; all state reset here is later read by the worker.
    /// </summary>
    private void button_Search_Click(object sender, EventArgs e)
    {
      // A click while the worker still searches starts nothing: the worker is busy and still
      // fills ResultList.
      if (this.backgroundWorker_FileSearch.IsBusy) return;

      // Saved before validation, so even an invalid size text or folder is remembered.
      if (de_rentarix_find2bix.Properties.Settings.Default.ConserveLastSearch)
      {
        // Aktuelle Einstellungen merken
        memorizeFormFields();
      }
      

      // Project directory must NOT be empty...
      if (this.textBox_BaseDir.Text.Length > 0)
      {// Convert String to Double-Value
        // Parses with the current culture, so a decimal separator that culture does not expect
        // fails the parse.
        bool validSizeValue = double.TryParse(textBox_Value_FilterFileSize.Text, out FilterFileSize_Value);
        if (validSizeValue == false)
        {// Meldung bzgl. Falscheingabe von Werten und Parsefehler
          MessageBox.Show(rm.GetString("Err_InvalidSizeValue"));
          // Abbruch, Eingabe einfordern:
          return;
        }
        
        // Directory must really exist...
        if (Directory.Exists(this.textBox_BaseDir.Text))
        {
          // Each reset must happen before RunWorkerAsync, because the worker begins reading these
          // fields at once.
          this.stopSearchNow = false;
          this.button_Stop.Visible = true;
          this.button_Stop.Enabled = true;
          this.searchErrors = "";
          this.textBox_ResultsInfo.Text = "...";
          this.StatusBar_StatusLabel.Text = rm.GetString("Lbl_Searching");
          this.StatusBar_ProgressBar.Value = 0;
          this.StatusBar_ProgressBar.Visible = true;

          // GUI-Altlasten eliminieren
          this.listView_Results.Items.Clear();
          // Old results are dropped here; the list view gets new rows only after completion.
          this.ResultList.Clear();

          // Rekordanzahlen zurück setzen...
          this.TotalFolders = -1;
          // TotalFolders starts at -1 because ProcessDirectory counts the root too; a root with 3
          // subfolders makes 4 calls and ends at 3.
          this.ProcessedFolders = 0;
          this.ProcessedFiles = 0;
          this.TotalFiles = 0;

          // Suche aufrufen...
          this.backgroundWorker_FileSearch.RunWorkerAsync(this.textBox_BaseDir.Text);
        }
        else
        {
          this.textBox_BaseDir.Focus();
          // Focus returns to the folder box so the user can correct it.
          MessageBox.Show(rm.GetString("Err_InvalidBaseDir") + "\r\n\r\n" + this.textBox_BaseDir.Text);
        }
      }
      // These run on every click that gets past the busy check, including the early exits.
      this.button_Stop.Visible = true;
      this.button_Search.Visible = true;
    }

    // System/Auslagerung Dateisuche
    private long ProcessFile(BackgroundWorker worker, DoWorkEventArgs e, string path)
    {
      // Returns 0 when stopped, so nothing more is added to the folder's sum.
      if (this.stopSearchNow == true) 
        return 0;

      // Counts every file reached, matched or not; this is the Total shown beside ProcessedFiles.
      this.TotalFiles++; // Zähler inkrementieren
      FileInfo fileInfo = new FileInfo(path); 
      
      // Filter routine
      if (this.radioButton_FilterFileSize.Checked == true)
      {
        // A file is compared by its byte length, converted from the current unit on each
        // comparison.
        switch (this.FileSize_Rel)
        {
          case "≥":
            if (fileInfo.Length >= this.convertToNumOfBytes())
              AddFileToResultList(path, fileInfo.Length);
            break;
          case "=":
            if (fileInfo.Length == this.convertToNumOfBytes())
              AddFileToResultList(path, fileInfo.Length);
            break;
          case "≤":
            if (fileInfo.Length <= this.convertToNumOfBytes())
              AddFileToResultList(path, fileInfo.Length);
            break;
        } // SwitchEnd
      }
      else
      {
        // A file is compared by the length of its full path as GetFiles returned it, set against
        // the number box value.
        if (this.radioButton_FilterPathLength.Checked == true)
        {
          switch (this.PathLen_Rel)
          {
            case "≥":
              if (path.Length >= this.numericUpDown_Value_FilterPathLength.Value)
                AddFileToResultList(path, fileInfo.Length);
              break;
            case "=":
              if (path.Length == this.numericUpDown_Value_FilterPathLength.Value)
                AddFileToResultList(path, fileInfo.Length);
              break;
            case "≤":
              if (path.Length <= this.numericUpDown_Value_FilterPathLength.Value)
                AddFileToResultList(path, fileInfo.Length);
              break;
          } // SwitchEnd
        }
      } // ObSizeOderPath IfEnd

      

      // Jede x-te Datei reporten
      if (this.TotalFiles % 150 == 0)
      {
        // Fires every 150 files counted; the handler ignores the percentage and only steps the
        // bar.
        worker.ReportProgress(1);
      }

      // Returns the file's length so the caller adds it to its folder's total.
      return fileInfo.Length;
    }


    // System/Auslagerung Verzeichnissuche
    private long ProcessDirectory(BackgroundWorker worker, DoWorkEventArgs e, string targetDirectory)
    {
      // Recursive: returns the total bytes of all files beneath targetDirectory. Each subfolder is
      // filtered after its own walk, so its size includes every descendant, and it enters
      // ResultList after its contents.
      if (this.stopSearchNow == true) return 0;
      
      this.TotalFolders++; // Zähler inkrementieren

      string dirPath = "";
      string path = "";

      // Be prepared for failure
      long dirSize = 0;

      // -------------
      // --- DIRS ---
      // -------------
      // Get all sub-directories.
      // ...Be prepared for failure...
      try
      {
        // Get all sub-directories.
        string[] directories = Directory.GetDirectories(targetDirectory);

        // For all found directories: process...
        foreach (string directory in directories)
        {
          // Kept outside the loop so the catch blocks can name the last subfolder reached.
          dirPath = directory; // kann später im Fehlerfall verwendet werden

          // Process...
          long size = ProcessDirectory(worker, e, dirPath);

          // Filter routine
          if (this.radioButton_FilterFileSize.Checked == true)
          {
            // Folders use the same size rules as files, applied to the summed size of the whole
            // subtree.
            switch (this.FileSize_Rel)
            {
              case "≥":
                if (size >= this.convertToNumOfBytes())
                  AddDirToResultList(dirPath, size);
                break;
              case "=":
                if (size == this.convertToNumOfBytes())
                  AddDirToResultList(dirPath, size);
                break;
              case "≤":
                if (size <= this.convertToNumOfBytes())
                  AddDirToResultList(dirPath, size);
                break;
            } // SwitchEnd
          }
          else
          {
            if (this.radioButton_FilterPathLength.Checked == true)
            {
              switch (this.PathLen_Rel)
              {
                case "≥":
                  if (dirPath.Length >= this.numericUpDown_Value_FilterPathLength.Value)
                    AddDirToResultList(dirPath, size);
                  break;
                case "=":
                  if (dirPath.Length == this.numericUpDown_Value_FilterPathLength.Value)
                    AddDirToResultList(dirPath, size);
                  break;
                case "≤":
                  if (dirPath.Length <= this.numericUpDown_Value_FilterPathLength.Value)
                    AddDirToResultList(dirPath, size);
                  break;
              } // SwitchEnd
            } // ObSizeOderPath IfEnd
          } // ObSizeOderPath IfEnd

          // Adds the subtree's total to this folder's total.
          dirSize += size;
        }
      }
      catch (PathTooLongException)
      {
        // An empty dirPath means GetDirectories failed on targetDirectory itself, so that folder
        // is reported and, under "≥" path length, listed with size -1.
        if (dirPath.Length == 0)
        {
          dirPath = targetDirectory;
          if (this.radioButton_FilterPathLength.Checked == true && PathLen_Rel == "≥")
            AddDirToResultList(dirPath, -1);
        }
        // The message is formatted with the path and its length.
        this.searchErrors += 
          string.Format(rm.GetString("Err_DirPathTooLong"), dirPath, dirPath.Length) + "\r\n\r\n";
      }
      catch (UnauthorizedAccessException e1)
      {
        // dirPath is still empty when targetDirectory itself was denied, so the message then has
        // no path prefix. The file pass below still runs.
        this.searchErrors += dirPath + e1.Message + "\r\n\r\n";
      }


      // ---------------
      // --- Dateien ---
      // ---------------
      // For every file in given directory, get file size
      string[] files = new string[0];
      // dieser Index ermittelt später die letzte Datei im Order (Ausnahmefehlerbehandlung)
      int fileIndex = 0;
      try
      {
        // Files are read after the subfolders, so a folder's own files enter ResultList after its
        // subfolders.
        files = Directory.GetFiles(targetDirectory);

        // For all found files: process...
        foreach (string file in files)
        {
          // Kept so the inner catch can report the failing file.
          path = file; // kann später im Fehlerfall verwendet werden

          // A file whose path is too long is reported on its own; the folder's other files are
          // still processed and summed.
          try
          {
            // Process...
            long size = ProcessFile(worker, e, path);
            // A file that throws adds nothing to the sum.
            dirSize += size;
          }
          catch (PathTooLongException)
          {
            // Report the too-long path; under "≥" path length the file is still listed, with size
            // -1.
            this.searchErrors +=
              string.Format(rm.GetString("Err_FilePathTooLong"), path, path.Length) + "\r\n\r\n";

            // Filter routine
            if (this.radioButton_FilterPathLength.Checked == true && PathLen_Rel == "≥")
              AddFileToResultList(path, -1);
          }
          // Counts files handled so far in this folder.
          fileIndex++; // hier wichtig im Fehlerfall
        }
      }
      catch (UnauthorizedAccessException e1)
      {
        // Denied access to the folder's file list leaves that folder's files out of the total.
        this.searchErrors += e1.Message + "\r\n\r\n";
      }
      catch (PathTooLongException)
      {// paranoide absicherung... :-)
        // Only a failing GetFiles gets here. The bound check keeps files[fileIndex] inside the
        // array; files is then still the empty array, so nothing is added.
        if (this.radioButton_FilterPathLength.Checked == true && PathLen_Rel == "≥" && fileIndex < files.Length)
          AddFileToResultList(files[fileIndex], -1);
      }

      // Returns the sum of readable files and subfolder totals, which is 0 when both listings
      // failed.
      return dirSize;
    }
    
    // DateiSuche im Hintergrund...
    private void backgroundWorker_FileSearch_DoWork(object sender, DoWorkEventArgs e)
    {
      // Runs on a pool thread. An exception thrown here reaches RunWorkerCompleted as e.Error.
      BackgroundWorker worker = sender as BackgroundWorker;
      string path = (string)e.Argument;

      // Document Root: Falls ein Leerstring als Parameter kommt
      if (path.Length == 0)
      {
        // The click handler's length check keeps an empty path from getting here.
        Console.WriteLine(rm.GetString("Err_NoRootDir"));
        Console.ReadKey();
        return;
      }

      // Document Root: Falls der Parameter auf ein File zeigt
      if (!Directory.Exists(path))
      {// kann eigentlich nicht aufkommen: Dieser Fall tritt nie auf...
        // The click handler has already checked that the folder exists, so this is reached only if
        // it vanished in the meantime.
        Console.WriteLine("DirSearch: Das angegebene Verzeichnis(!) '" + path + "' existiert nicht...");
        Console.ReadKey();
        return;
      }
      else    // tatsächliche Verarbeitung im Falle eines Ordners
        ProcessDirectory(worker, e, path);
    } // backgroundWorker1_DoWork END


    // Status update Dateiverzeichnissuche
    private void backgroundWorker_FileSearch_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // be prepared for (long) running searches: increase Maximum Value (working as a ranging value :D )
      if (this.StatusBar_ProgressBar.Value >= this.StatusBar_ProgressBar.Maximum - 250)
      {
        // The total count is unknown, so Maximum grows ahead of Value: while Value is within 250
        // of Maximum it grows by twice the value. With Maximum 100 and Value 1, Maximum becomes
        // 102.
        this.StatusBar_ProgressBar.Maximum = this.StatusBar_ProgressBar.Maximum + (this.StatusBar_ProgressBar.Value * 2);
      }
      // Adds the Step of 1 set in the designer.
      this.StatusBar_ProgressBar.PerformStep();
    }


    // Build ListView for Results
    private void build_Results_ListView()
    {
      //Clear all previously displayed Entries
      listView_Results.Clear();

      //Add columns,set width and Alignment
      listView_Results.Columns.Add(rm.GetString("Lbl_PathFilename"), 300, HorizontalAlignment.Left);
      // Clear removed the designer columns too, so both columns are added again before the widths
      // are reset below.
      listView_Results.Columns.Add(rm.GetString("Lbl_FileSize"), 80, HorizontalAlignment.Right);

      // Füllen der Ergebnislistview...
      foreach (FoDEntry Entry in ResultList)
      {
        // The path is the row text and the formatted size becomes its second column.
        ListViewItem item = new ListViewItem(Entry.Path);
        item.SubItems.Add(Entry.Size);
        this.listView_Results.Items.Add(item);
      }
      listView_Results_Resize();
    }

    /// <summary>
    /// Runs on the UI thread after DoWork has returned, so searchErrors and the counters are
    /// complete.
    /// </summary>
    private void backgroundWorker_FileSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // An error that ended the walk early is shown in the errors window, so the partial list is
      // not taken for a whole one.
      if (e.Error != null)
        this.searchErrors += e.Error.Message + "\r\n\r\n";

      // The window's text is replaced with this search's errors; it opens modally only when there
      // are some, so the list is built after it closes.
      this.ErrorMsgWin.textBox_ErrorMessages.Text = this.searchErrors;
      if (this.ErrorMsgWin.textBox_ErrorMessages.Text.Length > 0)
      {// Hauptform bekommt Fehlerausgaben -> Formauswahl aufrufen...
        this.ErrorMsgWin.ShowDialog();
      }

      // Progressbar final auf 100% (ok gefaked, sind aber so immerhin realistisch ^_-)
      this.StatusBar_ProgressBar.Maximum = this.TotalFiles;
      this.StatusBar_ProgressBar.Step = this.TotalFiles;
      this.StatusBar_ProgressBar.PerformStep();
      // Only Stop is disabled; it stays visible.
      this.button_Stop.Enabled = false;
      this.StatusBar_StatusLabel.Text = rm.GetString("Lbl_Finished");

      // Ergebisse anzeigen:
      this.textBox_ResultsInfo.Text = string.Format(rm.GetString("Lbl_HitsFilesDirs"), 
        this.TotalFiles,
        this.ProcessedFiles,
        this.TotalFolders,
        this.ProcessedFolders);

      // Built only now from ResultList; the progress bar is resized afterwards.
      build_Results_ListView();
      StatusBar_ProgressBar_Resize();
    }


    private void listView_Results_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      // Checked has not changed yet while ItemCheck runs, so the new state comes from e.NewValue.
      if (e.NewValue == CheckState.Checked)
        listView_Results.Items[e.Index].BackColor = Color.LightGreen;
      else
        listView_Results.Items[e.Index].BackColor = Color.White;
    }

    // Copy selected entries info String...
    private void copySelectedItemsToClipBoard(bool copyPathOnly = true)
    {
      // Copies the checked rows, not the highlighted ones, in index order; with none checked the
      // clipboard stays untouched.
      StringBuilder SB = new StringBuilder();
      foreach (int i in listView_Results.CheckedIndices)
      {
        if (copyPathOnly == true)
        {
          SB.Append(listView_Results.Items[i].Text + "\r\n");
        }
        else
        {
          // SubItems[1] is the size column built in build_Results_ListView.
          SB.Append(listView_Results.Items[i].Text + " [" + listView_Results.Items[i].SubItems[1].Text + "]\r\n");
        }
      }
      if (SB.Length > 0)
      {
        Clipboard.SetText(SB.ToString());
      }
    }

    private void copySelectedToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Copies path and size of each checked row.
      this.copySelectedItemsToClipBoard(false);
    }

    private void copySelectedPathesToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Copies only the paths of the checked rows.
      this.copySelectedItemsToClipBoard(true);
    }

    private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Each change fires ItemCheck, which colours the row green.
      foreach (ListViewItem i in listView_Results.Items)
      {
        // Behaltenmarkierer setzen
        this.listView_Results.Items[i.Index].Checked = true;
      }
    }

    private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Each change fires ItemCheck, which turns the row white again.
      foreach (ListViewItem i in listView_Results.Items)
      {
        // Behaltenmarkierer entfernen
        this.listView_Results.Items[i.Index].Checked = false;
      }
    }



    private void radioButton_FilterFileSize_Leave(object sender, EventArgs e)
    {
      // Every Leave handler saves the whole form at once, whether or not ConserveLastSearch is
      // set.
      memorizeFormFields();
    }

    private void radioButton_FilterPathLength_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void checkBox_ShowFiles_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void checkBox_ShowDirs_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void comboBox_FileSize_Rel_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void textBox_Value_FilterFileSize_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void comboBox_Unit_FilterFileSize_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void numericUpDown_Value_FilterPathLength_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void comboBox_Operator_FilterPathLength_Leave(object sender, EventArgs e)
    {
      memorizeFormFields();
    }

    private void comboBox_Operator_FilterPathLength_SelectedIndexChanged(object sender, EventArgs e)
    {
      // TextChanged does the same, so a typed operator also reaches the filter.
      this.PathLen_Rel = this.comboBox_Operator_FilterPathLength.Text;
    }

    private void comboBox_Operator_FilterPathLength_TextChanged(object sender, EventArgs e)
    {
      this.PathLen_Rel = this.comboBox_Operator_FilterPathLength.Text;
    }

    private void comboBox_FileSize_Rel_TextChanged(object sender, EventArgs e)
    {
      // Mirrors comboBox_Operator_FilterFileSize_SelectedIndexChanged for typed text.
      this.FileSize_Rel = this.comboBox_FileSize_Rel.Text;
    }

    private void productWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Same component and start info as the online-help item.
      this.browseProductHomepage.Start();
    }

    #endregion EventHandler und andere Bastelsachen
  }
}
