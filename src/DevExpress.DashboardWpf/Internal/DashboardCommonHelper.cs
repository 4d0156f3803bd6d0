/*
 * Converts a WPF Size to a System.Drawing.Size by casting each dimension to int, dropping the
 * fractional part.
 */
using System.Drawing;

namespace DevExpress.DashboardWpf.Internal
{
    public static class DashboardCommonHelper
    {
        public static Size ConvertSize(System.Windows.Size size)
        {
            return new System.Drawing.Size((int)size.Width, (int)size.Height);
        }
    }
}
