using System.Drawing;
using System.Windows.Forms;

namespace GarriTor
{
    /// <summary>
    /// Notice shown by DelegateManager when this computer has no valid key. The program ends
    /// once it is closed.
    /// </summary>
    public class InfoForm : Form
    {
        public InfoForm()
        {
            Label message = new Label();
            message.Text = "This copy has no valid key for this computer. The program will now close.";
            message.Dock = DockStyle.Fill;
            message.TextAlign = ContentAlignment.MiddleCenter;

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;

            Text = "No valid key";
            ClientSize = new Size(360, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = ok;
            Controls.Add(message);
            Controls.Add(ok);
        }
    }
}
