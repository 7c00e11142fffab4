/*
 * Property pane for the BasicScript ExecuteActivity, where the script is either embedded in the
 * binder or kept in an external file. ActivityChanged installs the ExecuteBinder and checks a
 * radio button depending on whether a file name is set; RadioButton_Checked calls ToggleType,
 * which sets ScriptType and enables the matching text box; btnEditScript_Click then edits the
 * script wherever ScriptType points.
 */
using System.Windows;

namespace BelveNex.Plugins.Advanced.UI.Activities.BasicScript {
	using Binders.BasicScript;
	using Resources.Plugins.Advanced;
	using Plugins.UI;
	using Plugins.UI.WPF;
	using Plugins.UI.WPF.Controls;

	[ActivityPresentation(Presents = typeof(Advanced.Activities.BasicScript.ExecuteActivity))]
	public partial class ExecuteEditor : ActivityPropertyPane {

		public ExecuteEditor() {
			InitializeComponent();

			ActivityChanged += ExecuteEditor_ActivityChanged;
			ActivityChanging += ExecuteEditor_ActivityChanging;
			ActivityValidating += ExecuteEditor_ActivityValidating;
		}

		public ExecuteBinder Binder {
			// A direct cast, unlike the as cast in the other editors: it throws
			// InvalidCastException if DataContext holds another type.
			get => (ExecuteBinder)DataContext;
			set => DataContext = value;
		}

		void ExecuteEditor_ActivityValidating( object sender,  ActivityValidateEventArgs args ) {
			args.IsValid = false;
			
			// A file name is required only when the combo's SelectedIndex is 1; any other index
			// skips the check and the activity is accepted.
			if ( cmbScriptLocation.SelectedIndex == 1 )
				if ( !Validate( txtFileName, !string.IsNullOrWhiteSpace( txtFileName.Text ), R.ErrorMissingFileName ) )
					return;        

			args.IsValid = true;
		}

		void ExecuteEditor_ActivityChanging( object sender,  ActivityChangingEventArgs args ) => Binder.Save( args.Parameters, this );

		void ExecuteEditor_ActivityChanged( object sender,  ActivityChangedEventArgs args ) {
			Binder = args.Binder as ExecuteBinder;
			
			// Filename picks the mode: a null, empty or whitespace Filename checks rdbEmbedded and
			// clears rdbExternal, any other value does the reverse.
			var bHasFilename = !string.IsNullOrWhiteSpace( Binder.Filename );
			rdbEmbedded.IsChecked = !bHasFilename;
			rdbExternal.IsChecked = bHasFilename;

			// After the activity is changed always expand the general settings to make the change in type obvious
			expGeneral.IsExpanded = true;
		}

		void ToggleType() {
			if ( rdbEmbedded.IsChecked == true ) {
				Binder.ScriptType = Advanced.Actions.ScriptType.Embedded;
				txtScript.IsEnabled = true;
				txtFileName.IsEnabled = false;
			}
			else {
				Binder.ScriptType = Advanced.Actions.ScriptType.External;
				txtScript.IsEnabled = false;
				txtFileName.IsEnabled = true;
			}            
		}
                
        void btnEditScript_Click( object sender,  RoutedEventArgs e ) {
		    // External mode validates the file name, loads the file if it exists or starts from an
		    // empty script otherwise, and writes back only a non-empty result, so an empty result
		    // from EditBasic leaves the file untouched; File.WriteAllText creates the file if it
		    // was missing.
		    if ( Binder.ScriptType == Advanced.Actions.ScriptType.External ) {			   
			    if ( !Validate( txtFileName, !string.IsNullOrWhiteSpace( txtFileName.Text ), R.ErrorMissingFileName ) )
				    return;

			    var script = string.Empty;
			    if ( System.IO.File.Exists( Binder.Filename ) ) 
				    script = System.IO.File.ReadAllText( Binder.Filename );

			    var res = EditBasic( script );
			    if ( !string.IsNullOrEmpty( res ) )
				    System.IO.File.WriteAllText( Binder.Filename, res );
		    }
		    else {			    
			    // Embedded mode edits Binder.Script in memory; an empty result from EditBasic
			    // keeps the previous script.
			    var res = EditBasic( Binder.Script );
			    if( !string.IsNullOrEmpty( res ) )
				    Binder.Script = res; 			    
		    }
        }

		void RadioButton_Checked( object sender,  RoutedEventArgs e ) => ToggleType();
	}
}
