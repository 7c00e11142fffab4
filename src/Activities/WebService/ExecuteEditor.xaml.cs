using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Net.Cache;
using System.Web.Services.Description;
using System.Web.Services.Discovery;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Plugins;
using BelveNex.Plugins.Advanced.Activities.WebService;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Plugins.Advanced.Data;
using BelveNex.Plugins.Advanced.Binders.WebService;
using BelveNex.Constructs.v11;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.WebService
{
    /// <summary>
    /// Interaction logic for ExecuteEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(ExecuteActivity))]
    public partial class ExecuteEditor : ActivityPropertyPane
    {
        public ObservableCollection<System.Type> TypeList = new ObservableCollection<System.Type>();
        public ObservableCollection<string> MethodList = new ObservableCollection<string>();
        public ObservableCollection<string> WSDLList = new ObservableCollection<string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ExecuteEditor()
        {
            InitializeComponent();

            //Setup combobox items sources
            cmbMethodReturnType.ItemsSource = GetBuildInTypesNames();

            cmbMethodName.ItemsSource = MethodList; 
            cmbType.ItemsSource = TypeList;
            cmbWsdl.ItemsSource = WSDLList; 
            argumentsDataGrid.ParentPropertyPane = this;

            //Wire up events
            this.ActivityChanged += new ActivityChangedEventHandler(ExecuteEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(ExecuteEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(ExecuteEditor_ActivityValidating);
        }

        /// <summary>
        /// Gets/Sets our binder.
        /// </summary>
        public ExecuteBinder Binder
        {
            get { return this.DataContext as ExecuteBinder; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Handles the Activity's validation event
        /// </summary>
        private void ExecuteEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            //We're going to ASSUME that this fails - the very first statement after
            //the if() checks sets this to true, so it is easier just to assume failure
            //at this point.
            args.IsValid = false; 

            // Checks run in control order and stop at the first failure, so only one error is
            // flagged at a time.
            if (!this.Validate(cmbWsdl, !String.IsNullOrEmpty(cmbWsdl.Text), R.ErrorMissingWsdl)) { return; }
            if (!this.Validate(cmbType, !String.IsNullOrEmpty(cmbType.Text), R.ErrorExecuteDllFunctionMissingType)) { return; }
            if (!this.Validate(cmbMethodName, !String.IsNullOrEmpty(cmbMethodName.Text), R.ErrorExecuteDllFunctionMissingMethodName)) { return; }
            if (!webserviceControl.Validate(this)) { return; }

            //Otherwise, we're valid.
            args.IsValid = true;
        }

        /// <summary>
        /// Handles the Activity's changing event - saves the editor controls to the supplied parameter collection
        /// </summary>
        private void ExecuteEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam param = args.Parameters;
            // The web service control saves before the binder, so values the binder writes for the
            // same keys take precedence.
            webserviceControl.Save(param, this.Action);
            this.Binder.Save(param, this);
        }

        /// <summary>
        /// Handles the Activity's view event - occurs when the editor has been requested to display, should load any
        /// controls from the supplied parameter collection.
        /// </summary>
        private void ExecuteEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            //Cast the binder.
            this.Binder = args.Binder as ExecuteBinder;

            // The grid edits the binder's own argument list, so rows added in
            // cmbMethodName_SelectionChanged go straight into the binder.
            argumentsDataGrid.NameValueList = this.Binder.ArgumentList;
            argumentsDataGrid.dataGrid.ItemsSource = this.Binder.ArgumentList;
            webserviceControl.Load(args, Action);
            expGeneral.IsExpanded = true;
        }

        /// <summary>
        /// Gets the list of primative/BuildIn types that can be applied to an argument
        /// </summary>
        /// <returns>A list of strings</returns>
        public static IEnumerable<string> GetBuildInTypesNames()
        {
            foreach (string name in Enum.GetNames(typeof(BuildInTypes)))
            {
                // An enum member named System_String is shown as "String", which lets the names
                // match what cmbMethodName_SelectionChanged sets through Type.Name.
                yield return name.Replace("System_", "");
            }
        }

        private void cmbMethodReturnType_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The cast relies on the combo items being the BuildInTypes names in declaration
            // order, so an index maps straight back to an enum value; reordering the enum or the
            // items source breaks this.
            BuildInTypes selectedType = (BuildInTypes)cmbMethodReturnType.SelectedIndex;
            if (selectedType == BuildInTypes.Void)
            {
                cmbResultVariable.IsEnabled = false;
                txtDataset.IsEnabled = false;
            }
            else
            {
                cmbResultVariable.IsEnabled = true;
                txtDataset.IsEnabled = true;
            }
        }

        /// <summary>
        /// When the Go button is clicked, generate the proxy type.
        /// </summary>
        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor is cleared in the finally block, so it never sticks after a
                // failed load.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                if (!String.IsNullOrEmpty(cmbWsdl.Text))
                {
                    System.Type[] rootTypes = this.webserviceControl.GetTypesFromWsdl(cmbWsdl.Text); 
                    { 
                        if(rootTypes != null)
                        {
                            // The type list is cleared only when types were returned, so a null
                            // result keeps the previous service's types and methods on screen.
                            TypeList.Clear();
                            foreach (System.Type t in rootTypes)
                            {
                                // Only direct subclasses of SoapHttpClientProtocol are offered,
                                // which drops data contract types and anything that derives from
                                // it through another class.
                                if (t.BaseType == typeof(SoapHttpClientProtocol))
                                {
                                    TypeList.Add(t);
                                }
                            }
                            if (TypeList.Count > 0) cmbType.SelectedIndex = 0;

                            #region open and save entered WSDL to the list

                            // The history file holds one address per line; both branches write
                            // through these two variables so the finally block closes whichever
                            // was opened.
                            FileStream fs = null;
                            StreamWriter sw = null;
                            try
                            {
                                string filePath = InfoManager.GetURIFilePath();

                                //attempt to open the file if it exists otherwise create
                                if (File.Exists(filePath))
                                {
                                    string allLinks = string.Empty;
                                    using (StreamReader sr = new StreamReader(filePath))
                                    {
                                        allLinks = sr.ReadToEnd();
                                    }

                                    // Each stored line is compared whole, so an address that is
                                    // only part of a stored one is still saved.
                                    if (Array.IndexOf(allLinks.Split('\r', '\n'), cmbWsdl.Text) < 0)
                                    {
                                        fs = new FileStream(filePath, FileMode.Append, FileAccess.Write);
                                        sw = new StreamWriter(fs);
                                        sw.WriteLine(cmbWsdl.Text);
                                    }

                                }
                                else
                                {
                                    //make sure the directory for the history file exists,
                                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                                    fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                                    sw = new StreamWriter(fs);
                                    sw.WriteLine(cmbWsdl.Text);
                                }

                            }
                            finally
                            {
                                // The writer is closed before its stream so buffered text is
                                // flushed; closing the stream first would lose the pending line.
                                if (sw != null)
                                    sw.Close();
                                if (fs != null)
                                    fs.Close();
                            }
                            #endregion


                        }
                        

                    }
                }
                else
                {
                    Validate(cmbWsdl, false, R.ErrorMissingWsdl); 
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading the description or writing the history surfaces as a
                // validation message on the address box rather than escaping the handler.
                Validate(cmbWsdl, false, ex.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// when selected type changes fill the methods combo box.
        /// </summary>
        private void cmbType_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (cmbType.SelectedIndex < 0) return;

            System.Type selectedType = TypeList[cmbType.SelectedIndex];
            if (selectedType == null) return;

            MethodList.Clear(); 

            //Pull out the methods
            foreach(MethodInfo mi in selectedType.GetMethods())
            {
                //Stop once the Discover method is reached
                if (mi.Name.Equals("Discover", StringComparison.InvariantCultureIgnoreCase))
                {
                    break; 
                }
                else
                {
                    MethodList.Add(mi.Name);
                }
            }

            if (MethodList.Count > 0) cmbMethodName.SelectedIndex = 0;
        }

        /// <summary>
        /// when selected method changes update the arguments
        /// </summary>
        private void cmbMethodName_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (cmbType.SelectedIndex < 0 || cmbMethodName.SelectedIndex < 0) { return; }

            System.Type selectedType = TypeList[cmbType.SelectedIndex];
            if (selectedType == null) { return; } 

            string selectedMethod = MethodList[cmbMethodName.SelectedIndex];
            if (String.IsNullOrEmpty(selectedMethod)) { return; }

            // MethodList follows GetMethods() one for one, so the index picks the chosen overload;
            // a lookup by name alone is ambiguous when the proxy has overloads of that name.
            MethodInfo methodInfo = selectedType.GetMethods()[cmbMethodName.SelectedIndex];
            if (methodInfo == null) { return; } 

            //Clear any old ones
            argumentsDataGrid.Reset();

            ParameterInfo[] pi = methodInfo.GetParameters();
            foreach(ParameterInfo p in pi)
            {
                Argument arg = new Argument(); 

                //Determine the type - the user needs a simple way to say this is a string, int32, and stuff like that, but CLR has a ton of different types for these, so
                //we need to do some quick mappings first before we show it to the user.
                if (BelveNex.Plugins.Advanced.Actions.Utilities.IsPrimitiveType(p.ParameterType.Name))
                {
                    arg.ArgType = p.ParameterType.Name;
                }
                else if (BelveNex.Plugins.Advanced.Actions.Utilities.IsArrayType(p.ParameterType.Name))
                {
                    arg.ArgType = p.ParameterType.Name;
                }
                else
                {
                    arg.ArgType = p.ParameterType.FullName; 
                }

                arg.ArgValue = String.Format(R.InsertValue, p.Name);

                if (p.ParameterType == typeof(System.Boolean))
                {
                    // Generated proxies pair optional value-type parameters with a bool named
                    // xxxSpecified; defaulting it to true makes the paired value be sent.
                    if (p.Name.EndsWith("Specified"))
                    {
                        arg.ArgValue = "true";
                    }
                }
                
                argumentsDataGrid.NameValueList.Add(arg);
            }

            if (methodInfo.ReturnType.Name.Equals("Void", StringComparison.InvariantCultureIgnoreCase))
            {
                cmbResultVariable.IsEnabled = false;
                txtDataset.IsEnabled = false;
            }
            else
            {
                cmbResultVariable.IsEnabled = true;
                txtDataset.IsEnabled = true;
            }
            // Setting Text rather than SelectedIndex relies on the return type's short name
            // matching an entry from GetBuildInTypesNames; an unmatched name leaves the index
            // unchanged.
            cmbMethodReturnType.Text = methodInfo.ReturnType.Name; 
        }

        /// <summary>
        /// Provides access to the Open File Dialog.
        /// </summary>
        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = R.Open;
            dialog.ValidateNames = true;
            dialog.DereferenceLinks = true;
            dialog.Filter = R.WsdlFileFilter;
            dialog.FileName = string.Empty;
            if (dialog.ShowDialog() == true)
            {
                cmbWsdl.Text = dialog.FileName;
            }
        }

        private void cmbWsdl_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // The history is read only on the first drop-down, so addresses added by Go later in
            // the same session do not appear until the editor is recreated.
            if (WSDLList.Count == 0)
            {
                string filePath = InfoManager.GetURIFilePath();

                if (File.Exists(filePath))
                {
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        // Peek returns -1 at end of file, so this reads every line, including an
                        // empty last one if present.
                        while (sr.Peek() >= 0)
                        {
                            WSDLList.Add(sr.ReadLine());
                        }
                    }
                }
            }
        }

        private void ActivityPropertyPane_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
