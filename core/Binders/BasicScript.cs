namespace BelveNex.Plugins.Advanced.Binders.BasicScript {
	using BelveNex.Plugins.UI;
	using Actions;

	/// <summary>
	/// Settings of the Execute activity, loaded from and saved to its parameters.
	/// </summary>
	public class ExecuteBinder : ActivityBinder {
		public ExecuteBinder( AmlParam parameters ) : base( parameters ) { }

		public ScriptType ScriptType { get => Get<ScriptType>(); set => Set( value ); }

		public string Script { get => Get<string>(); set => Set( value ); }

		public string Filename { get => Get<string>(); set => Set( value ); }
	}
}
