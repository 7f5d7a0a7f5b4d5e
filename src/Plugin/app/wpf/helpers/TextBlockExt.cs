/*
 * Derives from TextBlock without adding any member of its own.
 */
using System.Windows.Controls;

namespace Plugin.App.Wpf.Helpers
{
    public class TextBlockExt : TextBlock
    {
    }
}
