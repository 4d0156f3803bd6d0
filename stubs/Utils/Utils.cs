// Stand-in for DevExpress.Utils (DevExpress.Data.v18.2.dll): only the members this library calls. No PresentationCore/Framework here.
namespace DevExpress.Utils {
	public enum DefaultBoolean { True, False, Default }
}
