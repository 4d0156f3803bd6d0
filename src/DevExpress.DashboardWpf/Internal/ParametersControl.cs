/*
 * A ContentControl with no behaviour of its own: its static constructor only points the default
 * style key at ParametersControl, so its look comes from a style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using DevExpress.Data;
using DevExpress.Data.Utils;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.DataAccess.UI.Native.Parameters;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.DashboardCommon;
using System.Windows.Controls.Primitives;
using DevExpress.Mvvm.UI.Native;
using DevExpress.DashboardCommon.ViewModel.DashboardParameters;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
    public class ParametersControl : ContentControl {
        static ParametersControl() {
            DependencyPropertyRegistrator<ParametersControl>.New()
                .OverrideDefaultStyleKey();
        }
    }
}
