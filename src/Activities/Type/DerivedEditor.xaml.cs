/*
 * Property pane for a derived-type activity whose types come either from a web service description
 * or from a DLL, chosen by the binder's Define mode. Validation requires a WSDL location plus a
 * valid web-service sub-control in WebService mode, or a DLL path otherwise. On change, the
 * sub-control saves first in WebService mode, then the binder saves. Only afterwards are the types
 * read from the WSDL or DLL, each registered in TypeDefinitions under its full name with the saved
 * markup. The WSDL combo box lists locations read once from a file supplied by InfoManager, or the
 * user can pick a file through a dialog.
 */
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using System.Windows.Markup;


using BelveNex.Plugins;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.Advanced.UI.Activities.Type;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    /// <summary>
    /// Interaction logic for DerivedEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BelveNex.Plugins.Advanced.Activities.Type.DerivedActivity))]
    public partial class DerivedEditor : ActivityPropertyPane
    {
         /// <summary>
         /// Set as the combo box's item source in the constructor; because it is observable, lines
         /// added on the first drop-down appear without rebinding.
         /// </summary>
         public ObservableCollection<string> WSDLList = new ObservableCollection<string>();
          
        
        public DerivedEditor()
        {
            InitializeComponent();
            cmbWsdl.ItemsSource = WSDLList;
            this.ActivityChanged += new ActivityChangedEventHandler(DerivedEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(DerivedEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(DerivedEditor_ActivityValidating);
        }

        public DerivedBinder Binder
        {
            get { return this.DataContext as DerivedBinder; }
            set { this.DataContext = value; }
        }

        private void DerivedEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (Binder.Define == DerivedMode.WebService)
            {
                if (!Validate(cmbWsdl, !string.IsNullOrEmpty(cmbWsdl.Text), R.ErrorMissingWsdl)) return;
                if (!webserviceControl.Validate(this)) return;
            }
            else
            {
                if (!Validate(txtDllPath, !string.IsNullOrEmpty(txtDllPath.Text), R.ErrorExecuteDllFunctionMissingDllPath)) return;
            }

            args.IsValid = true;
        }

        private void DerivedEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;
            if (Binder.Define == DerivedMode.WebService)
            {               
                webserviceControl.Save(p, Action);
            }

            // Types are gathered after Save so that the markup stored for each type is read after
            // the binder has written the parameters.
            Binder.Save(p, this);

            if (Binder.Define == DerivedMode.WebService)
            {        
                GetWebServiceTypes(p);
            }
            else
            {            
                GetDllTypes(p);
            }
        }

        private void DerivedEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as DerivedBinder;  
            // The web-service sub-control loads from the event args in both modes, so its fields
            // are filled even while the DLL mode is selected.
            webserviceControl.Load(args, Action); 
            this.expGeneral.IsExpanded = true;
        }

        private void GetDllTypes(AmlParam p)
        {
            if (!string.IsNullOrEmpty(txtDllPath.Text))
            {
                try
                {
                    // The wait cursor is set inside try so that finally clears it even when
                    // loading the types throws.
                    Mouse.OverrideCursor = Cursors.Wait;
                    // A null type array registers nothing and leaves TypeDefinitions as it was.
                    System.Type[] types = webserviceControl.GetTypesFromDLL(txtDllPath.Text);
                    if (types != null)
                    {
                        foreach (System.Type t in types)
                        {
                            // Removing first means an already registered full name takes the new
                            // markup instead of keeping the old entry; re-saving with the same DLL
                            // refreshes every type it exposes.
                            if (TypeDefinitions.Keys.Contains(t.FullName))
                            {
                                TypeDefinitions.Remove(t.FullName);
                            }
                            TypeDefinitions.Add(t.FullName, p.Markup);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // No type is registered, so the user is told why.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }

        /// <summary>
        /// Mirrors GetDllTypes but reads the types from the combo box text, which may be a file
        /// path chosen in the dialog or a line from the URI list.
        /// </summary>
        private void GetWebServiceTypes(AmlParam p)
        {
            if (!string.IsNullOrEmpty(cmbWsdl.Text))
            {
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    System.Type[] types = webserviceControl.GetTypesFromWsdl(cmbWsdl.Text);
                    if (types != null)
                    {
                        foreach (System.Type t in types)
                        {
                            if (TypeDefinitions.Keys.Contains(t.FullName))
                            {
                                TypeDefinitions.Remove(t.FullName);
                            }
                            TypeDefinitions.Add(t.FullName, p.Markup);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown in a message box instead of propagating, so the changing
                    // handler still returns normally after a failed type load.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    Mouse.OverrideCursor = null;
                }
            }
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Title = R.Open;
            fileDialog.ValidateNames = true;
            fileDialog.DereferenceLinks = true;

            fileDialog.Filter = R.WsdlFileFilter;
            fileDialog.FileName = string.Empty;
            // ShowDialog returns a nullable bool; comparing with true treats both false and null
            // as a cancel and leaves the combo box text unchanged.
            if (fileDialog.ShowDialog() == true)
            {
                this.cmbWsdl.Text = fileDialog.FileName;
            }
        }

        private void cmbWsdl_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // The list is filled only while empty, so the URI file is read at most once per editor
            // instance, and later changes to that file are not picked up.
            if (WSDLList.Count == 0)
            {
                string fileName = InfoManager.GetURIFilePath();
                if (File.Exists(fileName))
                {
                    using (StreamReader stream = new StreamReader(fileName))
                    {
                        // Peek returns -1 only at the end of the stream, so every line, blank ones
                        // included, is added as an entry.
                        while (stream.Peek() >= 0)
                        {
                            WSDLList.Add(stream.ReadLine());
                        }
                    }
                }
            }
        }
    }
}
