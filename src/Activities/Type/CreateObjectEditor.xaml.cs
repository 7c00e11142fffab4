/*
 * Edits a create-object activity. The user picks a type name, gives an object name and an optional
 * array shape, and the load button fills a property grid with one row per leaf property path that
 * needs a value. A stored definition is parsed and then expanded in one of two ways. If it carries
 * a WSDLURL or DLLFILEPATH entry, the code reflects over the type loaded from that source;
 * otherwise it walks the definition's own property markup. In both cases it recurses into nested
 * types, using two shared stacks that stop a type which refers back to itself. Loading the
 * activity points the grid at the binder's property list, so rows added by a load land in that
 * list.
 */
using BelveNex.Plugins.Advanced.Activities.Type;
using BelveNex.Plugins.Advanced.Actions;
using BelveNex.Plugins.Advanced.Binders.Type;
using BelveNex.Plugins.Advanced.Data;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Advanced;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace BelveNex.Plugins.Advanced.UI.Activities.Type
{
    //Type
    /// <summary>
    /// Plugin UI - Create Object Activity
    /// </summary>
    [ActivityPresentation(Presents = typeof(CreateObjectActivity))]
    public partial class CreateObjectEditor : ActivityPropertyPane
    {
        /// <summary>
        /// Type names offered by the combo box, filled from the TypeDefinitions keys the first time
        /// the drop-down opens while the list is empty.
        /// </summary>
        public ObservableCollection<string> TypeList = new ObservableCollection<string>();

        /// <summary>
        /// Holds the WSDL or DLL types currently being expanded, so a type that refers back to
        /// itself is not walked again; created lazily and emptied again as each level returns.
        /// </summary>
        Stack<System.Type> _typesStack = null;

        /// <summary>
        /// Holds the custom type definitions currently being expanded, for the same reason.
        /// </summary>
        Stack<string> _typeTagsStack = new Stack<string>();

        /// <summary>
        /// Initializes the designer
        /// </summary>
        public CreateObjectEditor()
        {
            InitializeComponent();
            // Binding to the observable collection lets names added later by the drop-down handler
            // appear without resetting ItemsSource.
            cmbType.ItemsSource = TypeList;
            propertyDataGrid.ParentPropertyPane = this;

            //Events
            ActivityChanged += CreateObjectEditor_ActivityChanged;
            ActivityChanging += CreateObjectEditor_ActivityChanging;
            ActivityValidating += CreateObjectEditor_ActivityValidating;
        }

        public CreateObjectBinder Binder
        {
            // The as cast yields null when DataContext holds anything else, so the handlers below
            // expect ActivityChanged to have set the binder first.
            get { return this.DataContext as CreateObjectBinder; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Validating the whole Activity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void CreateObjectEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so that any early return below leaves the activity rejected; only
            // reaching the end marks it valid.
            args.IsValid = false;

            //1. Validating Type
            if (!Validate(cmbType, !string.IsNullOrWhiteSpace(cmbType.Text), R.ErrorTypeMissingType)) return;
            // Each Validate call gets the control, the condition that must hold and the error
            // text, and a false result stops validation at the first failing field, in the order
            // shown.
            if (!Validate(txtObjectName, !string.IsNullOrWhiteSpace(txtObjectName.Text), R.ErrorTypeMissingObjectName)) return;

            //2. Validating Web Service integration
            if (!webserviceControl.Validate(this)) return;

            //3. Validating Array
            if (chbIsArray.IsChecked == true)
            {
                // Only the size boxes that belong to the selected Binder.Dimension are required;
                // boxes for the other shapes are not checked.
                if (Binder.Dimension == Dimension.OneDim)
                {
                    if (!Validate(txtOneDim, !string.IsNullOrEmpty(txtOneDim.Text), R.ErrorRowsMissing)) return;
                }
                if (Binder.Dimension == Dimension.TwoDim)
                {
                    if (!Validate(txtTwoDimRow, !string.IsNullOrEmpty(txtTwoDimRow.Text), R.ErrorRowsMissing)) return;
                    if (!Validate(txtTwoDimCol, !string.IsNullOrEmpty(txtTwoDimCol.Text), R.ErrorColumnsMissing)) return;
                }
                if (Binder.Dimension == Dimension.ThreeDim)
                {
                    if (!Validate(txtThreeDimRow, !string.IsNullOrEmpty(txtThreeDimRow.Text), R.ErrorRowsMissing)) return;
                    if (!Validate(txtThreeDimCol, !string.IsNullOrEmpty(txtThreeDimCol.Text), R.ErrorColumnsMissing)) return;
                    if (!Validate(txtThreeDimDepth, !string.IsNullOrEmpty(txtThreeDimDepth.Text), R.ErrorDepthMissing)) return;
                }
            }

            args.IsValid = true;
        }

        /// <summary>
        /// Saving the Activity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void CreateObjectEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var parameters = args.Parameters;

            //Object
            webserviceControl.Save(parameters, Action);
            // The web service control and the binder both write into the same parameters object,
            // web service settings first.
            Binder.Save(parameters, this);
        }

        /// <summary>
        /// Loading the Activity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void CreateObjectEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // Storing the binder as DataContext makes it visible to the XAML bindings and to the
            // Binder property.
            this.Binder = args.Binder as CreateObjectBinder;

            //Object
            propertyDataGrid.NameValueList = Binder.PropertyList;
            propertyDataGrid.dataGrid.ItemsSource = Binder.PropertyList;
            webserviceControl.Load(args, Action);
            expGeneral.IsExpanded = true;
        }

        /// <summary>
        /// Load object's properties according to its type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A wait cursor covers the parsing and reflection work; the finally block clears
                // the override even when loading throws.
                Mouse.OverrideCursor = Cursors.Wait;

                string type = cmbType.Text;
                string objectName = txtObjectName.Text;
                // For an array object the rows name its first element, with index 1 in every
                // dimension; for example, the name "list" with two dimensions becomes "list(1,1)".
                // When neither the one- nor the two-dimension button is checked, three dimensions
                // are assumed.
                if (chbIsArray.IsChecked == true)
                {
                    if (rdbOneDimension.IsChecked == true)
                        objectName = string.Format("{0}(1)", txtObjectName.Text);
                    else if (rdbTwoDimension.IsChecked == true)
                        objectName = string.Format("{0}(1,1)", txtObjectName.Text);
                    else
                        objectName = string.Format("{0}(1,1,1)", txtObjectName.Text);
                }

                // For an array an empty object name still becomes "(1)" or similar and passes this
                // check, so the missing-name error is reported only for non-array objects.
                if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(objectName))
                {
                    //Reset data grid list
                    propertyDataGrid.Reset();
                    // A load that failed midway leaves its path on the stacks.
                    _typesStack?.Clear();
                    _typeTagsStack.Clear();

                    // A type name with no entry in TypeDefinitions gets the define-type error on
                    // the combo box, and nothing is loaded.
                    if (TypeDefinitions.ContainsKey(type))
                    {
                        string xmlString = TypeDefinitions[type];
                        // The stored markup is parsed once, and which key it carries decides how
                        // its properties are found.
                        AmlParam obj = AmPluginComponent.CreateParam(xmlString);
                        
                        #region WSDL type
                        if (obj.Has("WSDLURL"))
                        {
                            //Load type from wsdl file
                            System.Type objType = webserviceControl.GetTypeFromWsdl(obj.GetString("WSDLURL"), type);

                            //Get object properties
                            if (objType != null)
                            {
                                // Depth starts at 0 for the root object; if no type is obtained,
                                // no rows are added.
                                GetObjectPropertiesFromWSDLType(objectName, objType, 0);
                            }
                        }
                        #endregion

                        #region DLL type
                        else if (obj.Has("DLLFILEPATH"))
                        {
                            //Load type from dll file
                            System.Type objType = webserviceControl.GetTypeFromDLL(obj.GetString("DLLFILEPATH"), type);
                            
                            //Get object properties
                            if (objType != null)
                            {
                                GetObjectPropertiesFromDerivedType(objectName, objType);
                            }
                        }
                        #endregion

                        #region Custom type
                        else
                        {
                            //Get object properties
                            GetObjectPropertiesFromCustomType(objectName, xmlString);
                        }
                        #endregion
                    }
                    else
                    {
                        // Passing false forces Validate to report the unknown type on the combo
                        // box.
                        Validate(cmbType, false, R.ErrorTypeDefineType);
                    }
                }
                else
                {
                    // When both fields are blank, the type is reported first.
                    if (string.IsNullOrEmpty(type))
                        Validate(cmbType, false, R.ErrorTypeMissingType);
                    else Validate(txtObjectName, false, R.ErrorTypeMissingObjectName);
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing or reflection is shown as a message instead of escaping
                // the click handler; rows added before the failure stay in the grid.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Get object propeties from custom type
        /// </summary>
        /// <param name="typeTag"></param>
        /// <returns></returns>
        private void GetObjectPropertiesFromCustomType(string objectName, string typeTag)
        {
            // Walks the properties of a custom type definition and adds one grid row for each leaf
            // property, naming it with the full dotted path from objectName. Example:
            // "obj.Address.City". A definition already being expanded is skipped, which ends
            // recursion for a type that refers back to itself, directly or through another type.
            if (_typeTagsStack.Contains(typeTag)) return;
            // The definition is pushed before its children are walked and popped at the end, so
            // the stack holds only the chain from the root to the current definition; siblings may
            // therefore reuse the same type.
            _typeTagsStack.Push(typeTag);
            AmlParam paraFound = AmPluginComponent.CreateParam(typeTag);
            // Each Property read from the markup supplies Name and Type; its Name and Value are
            // overwritten with the full path and a prompt before it becomes a row.
            var properties = paraFound.GetObjects<Property>();

            foreach (var item in properties)
            {
                if(Utilities.IsPrimitiveType(item.Type))
                {
                    // Example: objectName "obj" and a primitive property "Age" give the row
                    // "obj.Age", with a prompt naming its type.
                    item.Name = string.Format("{0}.{1}", objectName, item.Name);
                    item.Value = string.Format("Insert value of ({0}) type", item.Type);
                    propertyDataGrid.NameValueList.Add(item);
                }
                else if(Utilities.IsArrayType(item.Type))
                {
                    //Get rank number of array
                    int rankNumber = 1;
                    // The name is resolved with a "System." prefix only to read the array rank.
                    // For example, "Int32[,]" resolves to a rank-2 array and gives "(1,1)"; a name
                    // that does not resolve keeps rank 1.
                    var elementType = System.Type.GetType("System." + item.Type);
                    if (elementType != null)
                    {
                        rankNumber = elementType.GetArrayRank();
                    }
                    //Generate dynamic number of elements by rank number
                    List<string> firstIndexList = new List<string>();
                    for (int i = 0; i < rankNumber; i++)
                    {
                        firstIndexList.Add("1");
                    }
                    // The text before the first bracket is the element type shown in the prompt;
                    // for example, "Int32[,]" gives "Int32".
                    string type = item.Type.Substring(0, item.Type.IndexOf('['));
                    item.Name = string.Format("{0}.{1}({2})", objectName, item.Name, string.Join(",", firstIndexList));
                    item.Value = string.Format("Insert value of ({0}) type", type);
                    propertyDataGrid.NameValueList.Add(item);
                }
                else
                {
                    string type = item.Type;
                    // Any other type is taken as another definition, possibly an array of one. For
                    // "Address[]", the lookup uses "Address" and the nested path gets "(1)".
                    bool isArray = type.Contains("[");
                    if (isArray) type = item.Type.Substring(0, item.Type.IndexOf('['));

                    // The nested markup is walked with the longer path, for example "obj.Home" or
                    // "obj.Homes(1)"; custom arrays get a single (1) index whatever their rank.
                    string xmlString = TypeDefinitions[type];
                    if (!string.IsNullOrEmpty(xmlString))
                    {
                        if (!isArray) GetObjectPropertiesFromCustomType(string.Format("{0}.{1}", objectName, item.Name), xmlString);
                        else GetObjectPropertiesFromCustomType(string.Format("{0}.{1}(1)", objectName, item.Name), xmlString);
                    }
                }
            }
            _typeTagsStack.Pop();
        }

        /// <summary>
        /// Get object properties from C# DLL type
        /// </summary>
        /// <param name="objectName"></param>
        /// <param name="objType"></param>
        private void GetObjectPropertiesFromDerivedType(string objectName, System.Type objType)
        {
            // As for WSDL types, a type already on the stack is skipped, which ends recursion for a
            // type that refers back to itself.
            if (_typesStack == null) _typesStack = new Stack<System.Type>();
            // As in the custom walk, pushing here and popping after the loop keep the stack
            // limited to the current chain of types.
            if (_typesStack.Contains(objType)) return;
            _typesStack.Push(objType);
            // Only the public properties that GetProperties returns by default are listed.
            PropertyInfo[] properties = objType.GetProperties();
            foreach (var p in properties)
            {
                // Names accepted by Utilities.IsPrimitiveType, and all enums, become leaf rows
                // whose prompt uses the CLR type name, for example "Int32".
                if(Utilities.IsPrimitiveType(p.PropertyType.Name) || p.PropertyType.IsEnum)
                {
                    Property item = new Property();
                    item.Name = string.Format("{0}.{1}", objectName, p.Name);
                    item.Value = string.Format("Insert value of ({0}) type", p.PropertyType.Name);
                    propertyDataGrid.NameValueList.Add(item);
                }
                else if (Utilities.IsArrayType(p.PropertyType.Name))
                {
                    //Get rank number of array
                    int rankNumber = 1;
                    // An array type's Name, such as "String[]", becomes "System.String[]" here,
                    // and its rank sets the number of 1 indexes.
                    var elementType = System.Type.GetType("System." + p.PropertyType.Name);
                    if (elementType != null)
                    {
                        rankNumber = elementType.GetArrayRank();
                    }
                    //Generate dynamic number of elements by rank number
                    List<string> firstIndexList = new List<string>();
                    for (int i = 0; i < rankNumber; i++)
                    {
                        firstIndexList.Add("1");
                    }
                    string type = p.PropertyType.Name.Substring(0, p.PropertyType.Name.IndexOf('['));
                    Property item = new Property();
                    item.Name = string.Format("{0}.{1}({2})", objectName, p.Name, string.Join(",", firstIndexList));
                    item.Value = string.Format("Insert value of ({0}) type", type);
                    propertyDataGrid.NameValueList.Add(item);
                }
                else
                {
                    // Other array types are expanded through their element type, with one index
                    // per rank. For example, a Customer[,] property named "Grid" gives
                    // "obj.Grid(1,1)", and the element's properties follow beneath it.
                    if (p.PropertyType.IsArray)
                    {
                        //Get rank number of array
                        //Generate dynamic number of elements by rank number
                        List<string> firstIndexList = new List<string>();
                        for (int i = 0; i < p.PropertyType.GetArrayRank(); i++)
                        {
                            firstIndexList.Add("1");
                        }
                        GetObjectPropertiesFromDerivedType(string.Format("{0}.{1}({2})", objectName, p.Name, string.Join(",", firstIndexList)), p.PropertyType.GetElementType());
                    }
                    else
                    {
                        // A non-array complex type recurses with the property name appended to the
                        // path.
                        GetObjectPropertiesFromDerivedType(string.Format("{0}.{1}", objectName, p.Name), p.PropertyType);
                    }   
                }
                
            }
            _typesStack.Pop();
        }

        /// <summary>
        /// Get object properties from WSDL type
        /// </summary>
        /// <param name="objectName"></param>
        /// <param name="objType"></param>
        /// <param name="depth"></param>
        private void GetObjectPropertiesFromWSDLType(string objectName, System.Type objType, int depth)
        {
            // The stack is shared with the DLL walk and created on first use by either walk.
            if (_typesStack == null)
            {
                _typesStack = new Stack<System.Type>();
            }
            
            // A type already on the current chain adds nothing. Here the guard wraps the body
            // instead of returning early, with the same effect.
            if (!_typesStack.Contains(objType))
            {
                _typesStack.Push(objType);
                PropertyInfo[] properties = objType.GetProperties();
                foreach (var p in properties)
                {
                    // Leaf rows are built in the same way as in the DLL walk.
                    if (Utilities.IsPrimitiveType(p.PropertyType.Name) || p.PropertyType.IsEnum)
                    {
                        Property item = new Property();
                        item.Name = string.Format("{0}.{1}", objectName, p.Name);
                        item.Value = string.Format("Insert value of ({0}) type", p.PropertyType.Name);
                        propertyDataGrid.NameValueList.Add(item);
                    }
                    else if (Utilities.IsArrayType(p.PropertyType.Name))
                    {
                        //Get rank number of array
                        int rankNumber = 1;
                        var elementType = System.Type.GetType("System." + p.PropertyType.Name);
                        if (elementType != null)
                        {
                            rankNumber = elementType.GetArrayRank();
                        }
                        //Generate dynamic number of elements by rank number
                        List<string> firstIndexList = new List<string>();
                        for (int i = 0; i < rankNumber; i++)
                        {
                            firstIndexList.Add("1");
                        }
                        string type = p.PropertyType.Name.Substring(0, p.PropertyType.Name.IndexOf('['));
                        Property item = new Property();
                        item.Name = string.Format("{0}.{1}({2})", objectName, p.Name, string.Join(",", firstIndexList));
                        item.Value = string.Format("Insert value of ({0}) type", type);
                        propertyDataGrid.NameValueList.Add(item);
                    }
                    else
                    {
                        if (p.PropertyType.IsArray)
                        {
                            //Get rank number of array
                            //Generate dynamic number of elements by rank number
                            List<string> firstIndexList = new List<string>();
                            for (int i = 0; i < p.PropertyType.GetArrayRank(); i++)
                            {
                                firstIndexList.Add("1");
                            }
                            // The element type is walked one level deeper, with one 1 index per
                            // array rank in its path.
                            GetObjectPropertiesFromWSDLType(string.Format("{0}.{1}({2})", objectName, p.Name, string.Join(",", firstIndexList)), p.PropertyType.GetElementType(), depth + 1);
                        }
                        else
                        {
                            // Each nested level passes depth plus one.
                            GetObjectPropertiesFromWSDLType(string.Format("{0}.{1}", objectName, p.Name), p.PropertyType, depth + 1);
                        }
                    }

                }
                _typesStack.Pop();
            }
        }

        /// <summary>
        /// Loading list of object types according to its definitions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbType_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // The list is filled only while it is empty, so the entries added at the first opening
            // stay as they are on later openings.
            if(TypeList.Count == 0)
            {
                foreach (var type in TypeDefinitions.Keys)
                {
                    TypeList.Add(type);
                }
            }
        }
    }
}
