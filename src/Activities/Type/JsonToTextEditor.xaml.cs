/*
 * Edits a JSON-to-text activity in a property pane. When the activity changes, its binder becomes
 * the data context and the general section expands. Before a change, the binder saves the pane
 * into the parameters. Validation requires an object name and a result variable, and a button
 * opens a JSON picker on the trimmed object name and copies the chosen property path into the path
 * box.
 */
using BelveNex.Constructs.v11;
using BelveNex.Constructs.v11.Json;
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Advanced;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
	[ActivityPresentation(Presents = typeof(JsonToTextActivity))]
	public partial class JsonToTextEditor : ActivityPropertyPane
	{
		    public JsonToTextEditor()
			{
				this.InitializeComponent();
				this.ActivityChanged += JsonToTextEditor_ActivityChanged;
				this.ActivityChanging += JsonToTextEditor_ActivityChanging;
				this.ActivityValidating += JsonToTextEditor_ActivityValidating;
			}

			public JsonToTextBinder Binder
			{
				get { return DataContext as JsonToTextBinder; }
				set { DataContext = value; }
			}

			private void JsonToTextEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
			{
				// Starts false so every early return leaves the activity invalid, and checking
				// stops at the first failure.
				args.IsValid = false;
				if (!Validate(txtObjectName, !string.IsNullOrEmpty(txtObjectName.Text), R.ErrorTypeMissingObjectName)) return;
				if (!Validate(cmbResultVariable, !string.IsNullOrEmpty(cmbResultVariable.Text), R.ErrorExecuteDllFunctionMissingReturnVariable)) return;
				args.IsValid = true;
			}

			private void JsonToTextEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
			{
				Binder?.Save(args.Parameters, this);
			}

			private void JsonToTextEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
			{
				// A binder of another type becomes null here, so later saves are skipped by the
				// null-conditional call.
				Binder = args.Binder as JsonToTextBinder;
				expGeneral.IsExpanded = true;
			}

			private void btSelectObject_Click(object sender, RoutedEventArgs e)
			{
				string objectName = txtObjectName.Text.Trim();
				if (!Validate(txtObjectName, !string.IsNullOrEmpty(objectName), R.ErrorTypeMissingObjectName)) return;
				(string selectedPath, _) = LaunchJsonPicker(objectName, JsonSelectType.ObjectProperty, JsonPickerMode.SelectJson, null);
				// Null means nothing was picked, so the current path stays.
				if (selectedPath != null)
				{
					txtJsonPath.Text = selectedPath;
				}
			}
	}
}
