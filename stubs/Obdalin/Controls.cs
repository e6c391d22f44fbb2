// Stand-in for the host shell's controls: base form, dock panel, function bar, control registration.
using System;
using System.Windows.Forms;

namespace Obdalin.Controls
{
    public enum DockState
    {
        Document
    }

    public class DockPanel : Panel
    {
    }

    public class BaseForm : Form
    {
        public void Show(DockPanel panel, DockState state)
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            panel.Controls.Add(this);
            Show();
        }
    }

    public class FunbarRange
    {
        public FunbarRange(string caption, string rights, string param1, string param2, string param3)
        {
        }
    }

    public class FunButtons : UserControl
    {
        private Label lblCaption = new Label();

        public FunButtons()
        {
            lblCaption.Dock = DockStyle.Fill;
            lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Controls.Add(lblCaption);
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public FunbarRange EditFunButton { get; set; }

        public bool IsEdit { get; set; }
    }

    public static class Client
    {
        public static void WriteFormControls(Type formType, Form form)
        {
            foreach (Control control in form.Controls)
            {
                Console.WriteLine("{0}: {1} {2}", formType.Name, control.Name, control.GetType().Name);
            }
        }
    }
}
