/*
 * Binder for the web-service Execute activity. Scalar settings go through the base Get and Set.
 * The argument rows are copied at construction from the Argument objects stored in the parameters
 * into an ObservableCollection the pane can edit, and they are written back as a list on Save.
 */
namespace BelveNex.Plugins.Advanced.Binders.WebService {
	using System.Collections.ObjectModel;
	using BelveNex.Plugins.UI;
	using Data;

	/// <summary>
	/// Settings of the Execute activity, loaded from and saved to its parameters.
	/// </summary>
	public class ExecuteBinder : ActivityBinder {
		public ExecuteBinder( AmlParam parameters ) : base( parameters ) => ArgumentList = new ObservableCollection<Argument>( parameters.GetObjects<Argument>() );

		public ObservableCollection<Argument> ArgumentList { get; }

		public string Wsdl { get => Get<string>(); set => Set( value ); }

		public string Type { get => Get<string>(); set => Set( value ); }

		public string MethodName { get => Get<string>(); set => Set( value ); }

		public string ResultVariable { get => Get<string>(); set => Set( value ); }

		public string MethodReturnType { get => Get<string>(); set => Set( value ); }

		public string Dataset { get => Get<string>(); set => Set( value ); }

		public string RequestVariable { get => Get<string>(); set => Set( value ); }

		public string ResponseVariable { get => Get<string>(); set => Set( value ); }

		/// <summary>
		/// The base saves the scalar properties first, and SetObjects then stores the edited
		/// argument list, so row edits reach the parameters only through this override.
		/// </summary>
		public override void Save( AmlParam parameters, object pane ) {
			base.Save( parameters, pane );
			parameters.SetObjects( ArgumentList );
		}
	}
}
