using BelveNex.Constructs.v11;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.Advanced.Data;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;
using System;
using System.Windows;
using BelveNex.Constructs.v11.Json;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Linq;
using System.Windows.Controls;
using System.Diagnostics;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    [ActivityPresentation(Presents = typeof(BelveNex.Plugins.Advanced.Activities.Type.JsonAddActivity))]
    public partial class JsonAddEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public JsonAddEditor()
        {
            InitializeComponent();

            //Wire up events
            this.ActivityChanged += new ActivityChangedEventHandler(AddFieldEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(AddFieldEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(AddFieldEditor_ActivityValidating);
        }

        /// <summary>
        /// Gets/Sets our binder
        /// </summary>
        public JsonAddBinder Binder
        {
            get { return this.DataContext as JsonAddBinder; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Handles the Activity's validation event
        /// </summary>
        private void AddFieldEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            //We're going to ASSUME that this fails - the very first statement after
            //the if() checks sets this to true, so it is easier just to assume failure
            //at this point.
            args.IsValid = false;

           if (!this.Validate(txtObjectName, !String.IsNullOrEmpty(txtObjectName.Text), R.ErrorTypeMissingObjectName)) { return; }

            if (!this.Validate(txtNewField, !String.IsNullOrEmpty(txtNewField.Text), R.ErrorTypeMissingFieldName)) { return; }

            // Value checks apply only when the field is not marked null, and only the box matching
            // the chosen JSON type is checked; text, array and object string values are never
            // required.
            if (Binder.IsNull == false && this.Binder.Type == JsonTypes.Boolean)
                if (!this.Validate(txtJsonBoolean, !String.IsNullOrEmpty(txtJsonBoolean.Text), R.ErrorJsonMissingValue)) { return; }

            if (Binder.IsNull == false &&  this.Binder.Type == JsonTypes.Number)
                if (!this.Validate(txtJsonNum, !String.IsNullOrEmpty(txtJsonNum.Text), R.ErrorJsonInvalidNumber)) { return; }

            if (Binder.IsNull == false && this.Binder.Type == JsonTypes.Object)
                if (!this.Validate(txtJsonObjectName, !String.IsNullOrEmpty(txtJsonObjectName.Text), R.ErrorJsonMissingValue)) { return; }

            //Otherwise, we're valid.
            args.IsValid = true;
        }

        /// <summary>
        /// Handles the Activity's changing event - saves the editor controls to the supplied parameter collection
        /// </summary>
        private void AddFieldEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Binder is null until ActivityChanged has run or when the supplied binder is not a
            // JsonAddBinder, so saving is skipped then.
            Binder?.Save(args.Parameters, this);
        }

        /// <summary>
        /// Handles the Activity's view event - occurs when the editor has been requested to display, should load any
        /// controls from the supplied parameter collection
        /// </summary>
        private void AddFieldEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as JsonAddBinder;

            expGeneral.IsExpanded = true;
        }


        #region JSON Data

        private void btnSelectField_Click(object sender, RoutedEventArgs e)
        {
            //get jsonobject name
            string name = txtObjectName.Text.Trim();

            //validate json object name
            if (!this.Validate(txtObjectName, !String.IsNullOrEmpty(name), R.ErrorTypeMissingObjectName)) { return; }

            (string selectedObject, List<KeyValuePair<string, string>> selectedFields) = this.LaunchJsonPicker(name, JsonSelectType.None, JsonPickerMode.MultipleSelect, null);

            // A null object means the picker was cancelled, so the current path is kept; the
            // selected fields are not used.
            if (selectedObject != null)
            {
                txtJsonPath.Text = selectedObject;
            }
        }
        #endregion
    }
}
