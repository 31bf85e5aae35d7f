/*
 * Displays error text that callers write into the public read-only scrolling box. The docked Close
 * button answers both Enter and Escape.
 */
using System.Windows.Forms;

namespace de_rentarix_find2bix
{
  /// <summary>
  /// Shows the errors that a search collected: folders and files that could not be read.
  /// </summary>
  public class ErrorMessages : Form
  {
    public TextBox textBox_ErrorMessages;
    private Button button_Close;

    public ErrorMessages()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.textBox_ErrorMessages = new TextBox();
      this.button_Close = new Button();
      this.SuspendLayout();
      // 
      // textBox_ErrorMessages
      // 
      this.textBox_ErrorMessages.Dock = DockStyle.Fill;
      this.textBox_ErrorMessages.Multiline = true;
      this.textBox_ErrorMessages.Name = "textBox_ErrorMessages";
      this.textBox_ErrorMessages.ReadOnly = true;
      this.textBox_ErrorMessages.ScrollBars = ScrollBars.Vertical;
      // 
      // button_Close
      // 
      this.button_Close.DialogResult = DialogResult.OK;
      this.button_Close.Dock = DockStyle.Bottom;
      this.button_Close.Name = "button_Close";
      this.button_Close.Text = "Close";
      // 
      // ErrorMessages
      // 
      this.AcceptButton = this.button_Close;
      this.CancelButton = this.button_Close;
      this.ClientSize = new System.Drawing.Size(600, 300);
      this.Controls.Add(this.textBox_ErrorMessages);
      this.Controls.Add(this.button_Close);
      this.Name = "ErrorMessages";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Errors";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
