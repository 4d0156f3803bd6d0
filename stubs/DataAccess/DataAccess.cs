// Stand-in for DevExpress.DataAccess (DevExpress.DataAccess.v18.2.dll): only the members this library calls. No PresentationCore/Framework here.
using System;
using DevExpress.DataAccess.ConnectionParameters;

namespace DevExpress.DataAccess.ConnectionParameters {
	public abstract class DataConnectionParametersBase {
	}
}
namespace DevExpress.DataAccess {
	public class ConnectionErrorEventArgs : EventArgs {
		public ConnectionErrorEventArgs(string connectionName, DataConnectionParametersBase connectionParameters, Exception exception) {
			ConnectionName = connectionName;
			ConnectionParameters = connectionParameters;
			Exception = exception;
		}
		public string ConnectionName { get; private set; }
		public DataConnectionParametersBase ConnectionParameters { get; set; }
		public Exception Exception { get; private set; }
		public bool Handled { get; set; }
		public bool Cancel { get; set; }
	}
	public class BeforeLoadCustomAssemblyEventArgs : EventArgs {
		public BeforeLoadCustomAssemblyEventArgs(string assemblyPath, string contextName) {
			AssemblyPath = assemblyPath;
			ContextName = contextName;
		}
		public string AssemblyPath { get; private set; }
		public string ContextName { get; private set; }
		public bool AllowLoading { get; set; }
	}
	public interface IDBSchemaProviderEx {
	}
	// Reads database schemas in the real product; nothing is read here.
	public class DBSchemaProviderEx : IDBSchemaProviderEx {
	}
}
namespace DevExpress.DataAccess.Excel {
	public class BeforeFillEventArgs : EventArgs {
	}
}
namespace DevExpress.DataAccess.ObjectBinding {
	public interface IObjectDataSourceCustomFillService {
	}
	public class ObjectDataSource {
	}
}
namespace DevExpress.DataAccess.Localization {
	public enum DataAccessStringId { MessageBoxLoadDataPrompt }
	public static class DataAccessLocalizer {
		/// <summary>
		/// Returns one fixed English text whatever the culture, and the enum name for any other id,
		/// whereas the DevExpress localizer returns localized text.
		/// </summary>
		public static string GetString(DataAccessStringId id) {
			switch(id) {
				case DataAccessStringId.MessageBoxLoadDataPrompt: return "The dashboard contains object data sources that run custom code. Do you want to load their data?";
				default: return id.ToString();
			}
		}
	}
}
