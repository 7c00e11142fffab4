/*
 * Edits a define activity that names a custom type and lists its properties in a grid bound to the
 * binder's property list. Validation requires a type name and at least one property. Saving writes
 * the binder into the parameters, then stores the resulting markup in TypeDefinitions under the
 * type name, replacing any earlier definition with that name.
 */
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.Advanced.Data;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Advanced;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    //Type
    /// <summary>
    /// Plugin UI - Define Activity
    /// </summary>
    [ActivityPresentation(Presents = typeof(DefineActivity))]
    public partial class DefineEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Initializes the designer
        /// </summary>
        public DefineEditor()
        {
            InitializeComponent();
            propertyDataGrid.ParentPropertyPane = this;

            //Events
            ActivityChanged += DefineEditor_ActivityChanged;
            ActivityChanging += DefineEditor_ActivityChanging;
            ActivityValidating += DefineEditor_ActivityValidating;
        }

        public DefineBinder Binder
        {
            // The as cast gives null for any other DataContext, so the handlers expect
            // ActivityChanged to have run first.
            get { return this.DataContext as DefineBinder; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Validate the whole Activity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void DefineEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so that every early return rejects the activity.
            args.IsValid = false;

            //1. Validating Type
            if (!Validate(txtCustomTypeName, !string.IsNullOrWhiteSpace(txtCustomTypeName.Text), R.ErrorDefineTypeMissingCustomType)) return;
            if (propertyDataGrid.NameValueList.Count == 0)
            {
                // This condition is always false, which makes Validate report the missing-property
                // error on the name box whenever the grid has no rows.
                if (!Validate(txtCustomTypeName, !string.IsNullOrWhiteSpace(string.Empty), R.ErrorDefineTypeMissingProperty)) return;
            }
            args.IsValid = true;
        }

        /// <summary>
        /// Save the actvity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void DefineEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var parameters = args.Parameters;

            //Save binder
            Binder.Save(parameters, this);
            // A blank name registers nothing in TypeDefinitions.
            if (!string.IsNullOrEmpty(txtCustomTypeName.Text))
            {
                // Add rejects a key that is already present, so an existing definition is removed
                // first and the newest markup replaces it.
                if (TypeDefinitions.Keys.Contains(txtCustomTypeName.Text))
                {
                    TypeDefinitions.Remove(txtCustomTypeName.Text);
                }
                TypeDefinitions.Add(txtCustomTypeName.Text, parameters.Markup);
            }
        }

        /// <summary>
        /// Load the actvity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void DefineEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as DefineBinder;
            
            // The grid edits the binder's own property list, so its rows are the properties that
            // Binder.Save receives.
            propertyDataGrid.NameValueList = Binder.PropertyList;
            propertyDataGrid.dataGrid.ItemsSource = Binder.PropertyList;

            expGeneral.IsExpanded = true;
        }
    }
}
