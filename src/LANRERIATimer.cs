using System.ComponentModel;

namespace JalroNix
{
    /// <summary>
    /// Timer of the LANRERIA controls; it raises Tick on the user interface thread
    /// </summary>
    [DesignerCategory("Code")]
    public class LANRERIATimer : System.Windows.Forms.Timer
    {
    }
}
