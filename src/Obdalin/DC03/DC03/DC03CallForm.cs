/*
 * Creates a new DC03A on each call and shows it either as an MDI child of the given form or as a
 * document in a DockPanel.
 */
using System.Windows.Forms;
using Obdalin.ClientLibrary;
using Obdalin.Controls;


namespace Obdalin.Forms
{
    public class DC03CallForm : Framework.CallForm
    {
        public override void InstanceForm(Form mainForm, string formNo)
        {
            DC03A rep = new DC03A();
            rep.MdiParent = mainForm;
            rep.Show();
        }

        public override void InstanceForm(Panel mainForm, string formNo)
        {
            DC03A rep = new DC03A();
            // The Panel passed in must be a DockPanel, or the cast throws.
            rep.Show((DockPanel)mainForm, DockState.Document);
        }
    }

}
