/*
 * A Control with no members of its own; its look comes from a style keyed to CardItem.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using DevExpress.Data.Browsing;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.DashboardWpf.Internal {
    public class CardItem : Control {
        /// <summary>
        /// Runs once for the type, before any instance is created.
        /// </summary>
        static CardItem() {
            DependencyPropertyRegistrator<CardItem>.New()
                .OverrideDefaultStyleKey();
        }
    }
}
