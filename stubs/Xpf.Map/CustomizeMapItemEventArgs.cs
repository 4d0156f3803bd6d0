// Stand-in for DevExpress.Xpf.Map (DevExpress.Xpf.Map.v18.2.dll): the map item customization event arguments.
using System;

namespace DevExpress.Xpf.Map {
	public class CustomizeMapItemEventArgs : EventArgs {
		public CustomizeMapItemEventArgs(MapItem mapItem, object sourceObject) {
			MapItem = mapItem;
			SourceObject = sourceObject;
		}
		public MapItem MapItem { get; set; }
		public object SourceObject { get; private set; }
	}
}
