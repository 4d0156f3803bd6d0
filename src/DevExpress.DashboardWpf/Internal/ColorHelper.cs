/*
 * Converts between System.Drawing colors and WPF media colors channel by channel.
 */
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
	public static class ColorHelper {
		public static Color FromColor(System.Drawing.Color color) {
			return FromColor(color, false);
		}
		/// <summary>
		/// When isTransparent is true, alpha is forced to 0 and red, green and blue are kept.
		/// </summary>
		public static Color FromColor(System.Drawing.Color color, bool isTransparent) {
			return Color.FromArgb(isTransparent ? (byte)0 : color.A, color.R, color.G, color.B);
		}
		public static Color FromARGB(int argb) {
			return FromColor(System.Drawing.Color.FromArgb(argb));
		}
		public static System.Drawing.Color ToColor(Color color) {
			return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
		}
	}
}
