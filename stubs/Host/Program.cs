// Stand-in for the host MES shell: its MDI main window (or, with "dock", its DockPanel) holds DC03A.
using System;
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Form main = new Form();
        main.Text = "MES";
        main.Size = new System.Drawing.Size(820, 640);
        if (args.Length > 0 && args[0] == "dock")
        {
            DockPanel panel = new DockPanel();
            panel.Dock = DockStyle.Fill;
            main.Controls.Add(panel);
            main.Load += delegate { new DC03CallForm().InstanceForm(panel, "DC03"); };
        }
        else
        {
            main.IsMdiContainer = true;
            main.Load += delegate { new DC03CallForm().InstanceForm(main, "DC03"); };
        }
        Application.Run(main);
    }
}
