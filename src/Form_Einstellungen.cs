/*
 * Edits the stored ConserveLastSearch setting. The box starts from the saved value, only OK writes
 * it back and saves it, and Cancel leaves the setting untouched.
 */
using System;
using System.Windows.Forms;

namespace de_rentarix_find2bix
{
  /// <summary>
  /// The settings dialog: switches whether the last search is conserved.
  /// </summary>
  public class Form_Einstellungen : Form
  {
    private CheckBox checkBox_ConserveLastSearch;
    private Button button_OK;
    private Button button_Cancel;

    public Form_Einstellungen()
    {
      InitializeComponent();
      // This must follow InitializeComponent, which creates the check box.
      this.checkBox_ConserveLastSearch.Checked = de_rentarix_find2bix.Properties.Settings.Default.ConserveLastSearch;
    }

    private void InitializeComponent()
    {
      this.checkBox_ConserveLastSearch = new CheckBox();
      this.button_OK = new Button();
      this.button_Cancel = new Button();
      this.SuspendLayout();
      // 
      // checkBox_ConserveLastSearch
      // 
      this.checkBox_ConserveLastSearch.AutoSize = true;
      this.checkBox_ConserveLastSearch.Location = new System.Drawing.Point(12, 15);
      this.checkBox_ConserveLastSearch.Name = "checkBox_ConserveLastSearch";
      this.checkBox_ConserveLastSearch.Text = "Conserve the last search";
      // 
      // button_OK
      // 
      this.button_OK.DialogResult = DialogResult.OK;
      this.button_OK.Location = new System.Drawing.Point(116, 50);
      this.button_OK.Name = "button_OK";
      this.button_OK.Text = "OK";
      this.button_OK.Click += new EventHandler(this.button_OK_Click);
      // 
      // button_Cancel
      // 
      this.button_Cancel.DialogResult = DialogResult.Cancel;
      this.button_Cancel.Location = new System.Drawing.Point(197, 50);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Text = "Cancel";
      // 
      // Form_Einstellungen
      // 
      this.AcceptButton = this.button_OK;
      this.CancelButton = this.button_Cancel;
      this.ClientSize = new System.Drawing.Size(284, 85);
      this.Controls.Add(this.checkBox_ConserveLastSearch);
      this.Controls.Add(this.button_OK);
      this.Controls.Add(this.button_Cancel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Name = "Form_Einstellungen";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Settings";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void button_OK_Click(object sender, EventArgs e)
    {
      de_rentarix_find2bix.Properties.Settings.Default.ConserveLastSearch = this.checkBox_ConserveLastSearch.Checked;
      // Save writes the user-scoped value to storage, so the choice holds on the next start.
      de_rentarix_find2bix.Properties.Settings.Default.Save();
    }
  }
}
