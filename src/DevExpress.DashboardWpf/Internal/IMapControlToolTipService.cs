/*
 * Service exposing a map control's tooltip content as an untyped object.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
	public interface IMapControlToolTipService {
	    object ToolTip { get; }
	}

}
