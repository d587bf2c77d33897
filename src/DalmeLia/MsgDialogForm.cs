using System.Windows.Forms;

namespace DalmeLia
{
    /// <summary>A plain message window.</summary>
    public class MsgDialogForm : Form
    {
    }
}
