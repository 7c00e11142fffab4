namespace BelveNex.Plugins.Advanced.Binders.MachineLearning {
	using System.Collections.ObjectModel;
	using BelveNex.Plugins.UI;
	using Data;

	/// <summary>
	/// Settings of the CloseModel activity, loaded from and saved to its parameters.
	/// </summary>
	public class CloseModelBinder : ActivityBinder {
		public CloseModelBinder( AmlParam parameters ) : base( parameters ) { }

		public string Session { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// The model to load, and the input and output fields read from its ModelInput.cs and
	/// ModelOutput.cs.
	/// </summary>
	public class LoadModelBinder : ActivityBinder {
		public LoadModelBinder( AmlParam parameters ) : base( parameters ) {
			ModelInputs = new ObservableCollection<ModelInputProperty>( parameters.GetObjects<ModelInputProperty>() );
			ModelOutputs = new ObservableCollection<ModelOutputProperty>( parameters.GetObjects<ModelOutputProperty>() );
		}

		public ObservableCollection<ModelInputProperty> ModelInputs { get; }

		public ObservableCollection<ModelOutputProperty> ModelOutputs { get; }

		public string ModelType { get => Get<string>(); set => Set( value ); }

		public string ModelName { get => Get<string>(); set => Set( value ); }

		public string ModelLocation { get => Get<string>(); set => Set( value ); }

		public override void Save( AmlParam parameters, object pane ) {
			base.Save( parameters, pane );
			parameters.SetObjects( ModelInputs );
			parameters.SetObjects( ModelOutputs );
		}
	}
}
