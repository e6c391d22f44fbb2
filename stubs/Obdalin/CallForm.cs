// Stand-in for the host shell's CallForm: the entry the shell calls to open a module's screen.
using System.Windows.Forms;

namespace Obdalin.Framework
{
    public abstract class CallForm
    {
        public abstract void InstanceForm(Form mainForm, string formNo);

        public abstract void InstanceForm(Panel mainForm, string formNo);
    }
}
