using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>A ListView that paints through a double buffer, so frequent updates do not flicker.</summary>
    public class DoubleBufferListView : ListView
    {
        public DoubleBufferListView()
        {
            DoubleBuffered = true;
        }
    }
}
