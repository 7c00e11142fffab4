/*
 * Editor pane for loading a model from a folder. Validation requires a model name and location
 * and, if the binder holds no input or output fields yet, reads them through LoadModelIO.
 * LoadModelIO compiles ModelInput.cs and ModelOutput.cs from the folder at run time and fills the
 * binder's ModelInputs and ModelOutputs lists with each property's name and type name. The Show
 * and Refresh buttons reuse the same loader, and ShowInputsOutputs tracks whether those lists are
 * on display.
 */
using BelveNex.Plugins.Advanced.Activities.MachineLearning;
using BelveNex.Plugins.Advanced.Binders.MachineLearning;
using BelveNex.Plugins.UI;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Resources.Plugins.Advanced;
using BelveNex.Plugins.Advanced.Data;

using System.IO;
using System.Reflection;

namespace BelveNex.Plugins.Advanced.UI.Activities.MachineLearning
{
    [ActivityPresentation(Presents = typeof(LoadModelActivity))]
    public partial class LoadModelEditor : BelveNex.Plugins.UI.WPF.ActivityPropertyPane
    {
        /// <summary>
        /// It is registered as a dependency property so it can be a binding target and raise WPF
        /// change notifications; with no metadata given, it starts as false.
        /// </summary>
        public static readonly DependencyProperty ShowInputsOutputsProperty =
            DependencyProperty.Register(nameof(ShowInputsOutputs), typeof(bool), typeof(LoadModelEditor));

        public bool ShowInputsOutputs
        {
            get { return (bool)GetValue(ShowInputsOutputsProperty); }
            set { SetValue(ShowInputsOutputsProperty, value); }
        }

        public LoadModelEditor()
        {
            InitializeComponent();
            this.ActivityChanged += new ActivityChangedEventHandler(LoadModelEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(LoadModelEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(LoadModelEditor_ActivityValidating);
        }

        #region Activity Events

        void LoadModelEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // This starts false so that any early return below, including a failed model read,
            // leaves the activity invalid.
            args.IsValid = false;

            if (!Validate(this.txtModelName, !string.IsNullOrWhiteSpace(this.txtModelName.Text), R.ErrorMissingModelName)) return;

            if (!Validate(this.txtModelLocation, !string.IsNullOrWhiteSpace(this.txtModelLocation.Text), R.ErrorMissingModelLocation)) return;

            // The model's fields are read here only when both lists are empty. Lists filled
            // earlier by the Show or Refresh button are kept as they are.
            if (this.Binder.ModelInputs.Count == 0 && this.Binder.ModelOutputs.Count == 0)
            {
                if (!LoadModelIO())
                {
                    return;
                }
            }

            args.IsValid = true;
        }

        void LoadModelEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            this.Binder.Save(args.Parameters, this);
        }

        void LoadModelEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as LoadModelBinder;
        }
        #endregion

        public LoadModelBinder Binder
        {
            get { return (LoadModelBinder)this.DataContext; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Returns true only when the folder and both source files exist, the compile step yields
        /// exactly two types and both lists are refilled. In every other case the user sees
        /// R.UnableToLoadModelIO and the method returns false.
        /// </summary>
        private bool LoadModelIO()
        {
            bool returnStatus = false;
            var folder = Binder.ModelLocation;
            // Path.Combine throws for a location with characters illegal in a path, for which
            // Directory.Exists is false, so such a location is reported below as unreadable.
            var modelInputFile = Directory.Exists(folder) ? Path.Combine(folder, "ModelInput.cs") : null;
            var modelOutputFile = Directory.Exists(folder) ? Path.Combine(folder, "ModelOutput.cs") : null;

            if (Directory.Exists(folder) && File.Exists(modelInputFile) && File.Exists(modelOutputFile))
            {
                try
                {
                    // The sources are compiled against netstandard.dll and the
                    // Microsoft.ML.Data.dll next to the running application, so the model classes
                    // can use ML.NET attributes.
                    var captures = DynamicCompiler.CompileAndGetExportedTypes(
                        new[] { "netstandard.dll", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Microsoft.ML.Data.dll") },
                        new string[] { modelInputFile, modelOutputFile });

                    // Anything other than two types is treated as failure, and the existing lists
                    // stay untouched. For example, three exported types give false without a
                    // Clear.
                    if (captures != null && captures.Count() == 2)
                    {
                        // The lists are cleared only after a successful compile, so a failed
                        // refresh keeps the fields that were already shown.
                        Binder.ModelInputs.Clear();
                        Binder.ModelOutputs.Clear();

                        // The first captured type is taken as the input class and the last as the
                        // output class.
                        var modelInput = captures.First();
                        var modelOutput = captures.Last();
                        foreach (var modelInputProperty in modelInput.GetProperties())
                        {
                            // PropertyType.Name is the short CLR name, so a float property is
                            // stored as "Single" and a string property as "String".
                            Binder.ModelInputs.Add(new ModelInputProperty(modelInputProperty.Name, modelInputProperty.PropertyType.Name));
                        }

                        foreach (var modelOutputProperty in modelOutput.GetProperties())
                        {
                            Binder.ModelOutputs.Add(new ModelOutputProperty(modelOutputProperty.Name, modelOutputProperty.PropertyType.Name));
                        }
                        returnStatus = true;
                    }
                }
                catch
                {
                    returnStatus = false;
                }
            }

            // This one message covers every failure path: a missing folder, a missing file, a
            // wrong type count or an exception during compilation or reflection.
            if (!returnStatus)
                MessageBox.Show(R.UnableToLoadModelIO);

            return returnStatus;
        }

        private void txtModelLocation_TextChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            // The spLoad panel is shown only while the location box holds text.
            if (string.IsNullOrEmpty(e.NewValue))
            {
                spLoad.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                spLoad.Visibility = System.Windows.Visibility.Visible;

            }
        }

        private void btnShowModel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The first click loads the fields and shows them only if loading succeeds. Later
            // clicks just toggle visibility and do not read the files again.
            if (Binder.ModelInputs.Count == 0 && Binder.ModelOutputs.Count == 0)
            {
                if (LoadModelIO())
                {
                    this.ShowInputsOutputs = true;
                }
            }
            else
                this.ShowInputsOutputs = !this.ShowInputsOutputs;
        }

        private void btnRefresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Refresh reloads even when the lists already hold data. The result is ignored because
            // LoadModelIO reports its own failure.
            LoadModelIO();
        }
    }
}
