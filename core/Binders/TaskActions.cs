namespace BelveNex.Plugins.Advanced.Binders.TaskActions {
	using BelveNex.Plugins.UI;
	using Actions;

	/// <summary>
	/// Settings of the CallFunction activity, loaded from and saved to its parameters.
	/// </summary>
	public class CallFunctionBinder : ActivityBinder {
		public CallFunctionBinder( AmlParam parameters ) : base( parameters ) { }

		public string FunctionName { get => Get<string>(); set => Set( value ); }

		public string ResultVariable { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// The task to enable or disable; the pane writes its ID under MANAGEDTASKID itself.
	/// </summary>
	public class EnableDisableTaskBinder : ActivityBinder {
		public EnableDisableTaskBinder( AmlParam parameters ) : base( parameters ) { }

		public string ManagedTask { get => Get<string>(); set => Set( value ); }

		public string TaskPassword { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the StartTask activity, loaded from and saved to its parameters.
	/// </summary>
	public class StartTaskBinder : ActivityBinder {
		public StartTaskBinder( AmlParam parameters ) : base( parameters ) { }

		public TaskColumns TaskColumns { get => Get<TaskColumns>(); set => Set( value ); }

		public string TaskFile { get => Get<string>(); set => Set( value ); }

		public string ManagedTask { get => Get<string>(); set => Set( value ); }

		public string TaskID { get => Get<string>(); set => Set( value ); }

		public string TaskPassword { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the StopTask activity, loaded from and saved to its parameters.
	/// </summary>
	public class StopTaskBinder : ActivityBinder {
		public StopTaskBinder( AmlParam parameters ) : base( parameters ) { }

		public StopTaskColumns StopTaskColumns { get => Get<StopTaskColumns>(); set => Set( value ); }

		public string CustomeError { get => Get<string>(); set => Set( value ); }

		public string CustomeErrorText { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the TriggerTask activity, loaded from and saved to its parameters.
	/// </summary>
	public class TriggerTaskBinder : ActivityBinder {
		public TriggerTaskBinder( AmlParam parameters ) : base( parameters ) { }

		public string ManagedTask { get => Get<string>(); set => Set( value ); }

		public string TaskPassword { get => Get<string>(); set => Set( value ); }
	}
}
