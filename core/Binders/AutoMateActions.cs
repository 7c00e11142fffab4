namespace BelveNex.Plugins.Advanced.Binders.AutoMateActions {
	using BelveNex.Plugins.UI;

	/// <summary>
	/// Settings of the BackupAutoMate activity, loaded from and saved to its parameters.
	/// </summary>
	public class BackupAutoMateBinder : ActivityBinder {
		public BackupAutoMateBinder( AmlParam parameters ) : base( parameters ) { }

		public bool BackupTasks { get => Get<bool>(); set => Set( value ); }

		public bool IncludeConstant { get => Get<bool>(); set => Set( value ); }

		public string ArchiveFile { get => Get<string>(); set => Set( value ); }

		public bool Ovewrite { get => Get<bool>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the ShutdownAutoMate activity, loaded from and saved to its parameters.
	/// </summary>
	public class ShutdownAutoMateBinder : ActivityBinder {
		public ShutdownAutoMateBinder( AmlParam parameters ) : base( parameters ) { }

		public bool EndTasks { get => Get<bool>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the WriteToLog activity, loaded from and saved to its parameters.
	/// </summary>
	public class WriteToLogBinder : ActivityBinder {
		public WriteToLogBinder( AmlParam parameters ) : base( parameters ) { }

		public string LoggingLevel { get => Get<string>(); set => Set( value ); }

		public string Log { get => Get<string>(); set => Set( value ); }
	}
}
