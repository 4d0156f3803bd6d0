/*
 * Rebuilds the map's layers and legends from scratch when it is attached and whenever any of its
 * four properties changes. Layers are made first and remembered by layer type, so each legend made
 * afterwards can be bound to the layer of the same type. Items whose template gives no view are
 * skipped.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Map;

namespace DevExpress.DashboardWpf.Internal {
	// Fills the map's layers and legends from the map item view model's Layers and Legends: each one's view comes from the template that
	// its selector (MapLayerTemplateSelector, MapLegendTemplateSelector; this behaviour is their container) picks, with the view model as
	// its DataContext; a legend belongs to the layer of its LayerType.
	public class MapItemViewGenerator : Behavior<MapControl> {
		/// <summary>
		/// All four properties share OnSourceChanged, so setting sources and selectors one by one
		/// regenerates the whole map each time; before attachment Generate returns at once.
		/// </summary>
		public static readonly DependencyProperty LayersSourceProperty = DependencyProperty.Register("LayersSource", typeof(IEnumerable), typeof(MapItemViewGenerator), new PropertyMetadata(null, OnSourceChanged));
		public static readonly DependencyProperty LayerTemplateSelectorProperty = DependencyProperty.Register("LayerTemplateSelector", typeof(DataTemplateSelector), typeof(MapItemViewGenerator), new PropertyMetadata(null, OnSourceChanged));
		public static readonly DependencyProperty LegendsSourceProperty = DependencyProperty.Register("LegendsSource", typeof(IEnumerable), typeof(MapItemViewGenerator), new PropertyMetadata(null, OnSourceChanged));
		public static readonly DependencyProperty LegendTemplateSelectorProperty = DependencyProperty.Register("LegendTemplateSelector", typeof(DataTemplateSelector), typeof(MapItemViewGenerator), new PropertyMetadata(null, OnSourceChanged));
		public IEnumerable LayersSource {
			get { return (IEnumerable)GetValue(LayersSourceProperty); }
			set { SetValue(LayersSourceProperty, value); }
		}
		public DataTemplateSelector LayerTemplateSelector {
			get { return (DataTemplateSelector)GetValue(LayerTemplateSelectorProperty); }
			set { SetValue(LayerTemplateSelectorProperty, value); }
		}
		public IEnumerable LegendsSource {
			get { return (IEnumerable)GetValue(LegendsSourceProperty); }
			set { SetValue(LegendsSourceProperty, value); }
		}
		public DataTemplateSelector LegendTemplateSelector {
			get { return (DataTemplateSelector)GetValue(LegendTemplateSelectorProperty); }
			set { SetValue(LegendTemplateSelectorProperty, value); }
		}
		static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((MapItemViewGenerator)d).Generate();
		}
		protected override void OnAttached() {
			base.OnAttached();
			Generate();
		}
		void Generate() {
			if(AssociatedObject == null)
				return;
			// Clearing first means a regeneration keeps no views from an earlier source.
			AssociatedObject.Layers.Clear();
			AssociatedObject.Legends.Clear();
			Dictionary<MapLayerType, LayerBase> layers = new Dictionary<MapLayerType, LayerBase>();
			foreach(object item in LayersSource ?? new object[0]) {
				LayerBase layer = Load(LayerTemplateSelector, item) as LayerBase;
				if(layer == null)
					continue;
				AssociatedObject.Layers.Add(layer);
				// Each layer item must implement IMapLayerTypeProvider or the cast throws; with
				// two layers of the same type, the later one stays in the dictionary, so legends
				// of that type bind to it.
				layers[((IMapLayerTypeProvider)item).LayerType] = layer;
			}
			foreach(object item in LegendsSource ?? new object[0]) {
				MapLegendBase legend = Load(LegendTemplateSelector, item) as MapLegendBase;
				if(legend == null)
					continue;
				LayerBase layer;
				// A legend whose type has no layer is still added, just without a Layer.
				if(layers.TryGetValue(((IMapLayerTypeProvider)item).LayerType, out layer))
					legend.Layer = layer;
				AssociatedObject.Legends.Add(legend);
			}
		}
		FrameworkElement Load(DataTemplateSelector selector, object item) {
			// Returns null when the selector is missing, picks no template, or the template's root
			// is not a FrameworkElement; the caller then skips the item.
			DataTemplate template = selector != null ? selector.SelectTemplate(item, this) : null;
			FrameworkElement element = template != null ? template.LoadContent() as FrameworkElement : null;
			if(element != null)
				element.DataContext = item;
			return element;
		}
	}
}
