/*
 * Shows the executing assembly's name and version in a fixed-size dialog that its OK button
 * closes.
 */
using System.Reflection;
using System.Windows.Forms;

namespace de_rentarix_find2bix
{
  /// <summary>
  /// The about dialog: the program's name and version, taken from the assembly.
  /// </summary>
  public class Form_AboutProgram : Form
  {
    private Label label_NameAndVersion;
    private Button button_OK;

    public Form_AboutProgram()
    {
      InitializeComponent();
      AssemblyName name = Assembly.GetExecutingAssembly().GetName();
      // This must run after InitializeComponent, which creates the label. The name and version are
      // joined by one space.
      this.label_NameAndVersion.Text = name.Name + " " + name.Version;
    }

    private void InitializeComponent()
    {
      this.label_NameAndVersion = new Label();
      this.button_OK = new Button();
      this.SuspendLayout();
      // 
      // label_NameAndVersion
      // 
      this.label_NameAndVersion.AutoSize = true;
      this.label_NameAndVersion.Location = new System.Drawing.Point(12, 15);
      this.label_NameAndVersion.Name = "label_NameAndVersion";
      // 
      // button_OK
      // 
      this.button_OK.DialogResult = DialogResult.OK;
      this.button_OK.Location = new System.Drawing.Point(197, 50);
      this.button_OK.Name = "button_OK";
      this.button_OK.Text = "OK";
      // 
      // Form_AboutProgram
      // 
      this.AcceptButton = this.button_OK;
      this.CancelButton = this.button_OK;
      this.ClientSize = new System.Drawing.Size(284, 85);
      this.Controls.Add(this.label_NameAndVersion);
      this.Controls.Add(this.button_OK);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Name = "Form_AboutProgram";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "About";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
