/*
 * Singleton IDashboardLocalizer that forwards lookups to DashboardLocalizer. The string overload
 * first parses the name into a DashboardStringId.
 */
using DevExpress.DashboardCommon.Localization;
using System;
using System.Text;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardLocalizerProxy : IDashboardLocalizer {
		public static DashboardLocalizerProxy Instance { get; private set; }
		private DashboardLocalizerProxy() {}
		static DashboardLocalizerProxy() {
			Instance = new DashboardLocalizerProxy();
		}
		public string GetString(DashboardStringId id) {
			return DashboardLocalizer.GetString(id);
		}
		string IDashboardLocalizer.GetString(string id) {
			// Enum.Parse here is case-sensitive and throws for names that are not
			// DashboardStringId members.
			return GetString((DashboardStringId)Enum.Parse(typeof(DashboardStringId), id));
		}
	}
}
