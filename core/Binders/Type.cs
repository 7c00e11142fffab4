namespace BelveNex.Plugins.Advanced.Binders.Type {
	using System.Collections.ObjectModel;
	using BelveNex.Plugins.UI;
	using Actions;
	using Data;
	using Constructs.v11;

	/// <summary>
	/// Settings of the CreateObject activity, loaded from and saved to its parameters.
	/// </summary>
	public class CreateObjectBinder : ActivityBinder {
		public CreateObjectBinder( AmlParam parameters ) : base( parameters ) => PropertyList = new ObservableCollection<Property>( parameters.GetObjects<Property>() );

		public ObservableCollection<Property> PropertyList { get; }

		public string Type { get => Get<string>(); set => Set( value ); }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public bool IsArray { get => Get<bool>(); set => Set( value ); }

		public Dimension Dimension { get => Get<Dimension>(); set => Set( value ); }

		public string OneDim { get => Get<string>(); set => Set( value ); }

		public string TwoDimRow { get => Get<string>(); set => Set( value ); }

		public string TwoDimCol { get => Get<string>(); set => Set( value ); }

		public string ThreeDimRow { get => Get<string>(); set => Set( value ); }

		public string ThreeDimCol { get => Get<string>(); set => Set( value ); }

		public string ThreeDimDepth { get => Get<string>(); set => Set( value ); }

		public override void Save( AmlParam parameters, object pane ) {
			base.Save( parameters, pane );
			parameters.SetObjects( PropertyList );
		}
	}

	/// <summary>
	/// Settings of the Define activity, loaded from and saved to its parameters.
	/// </summary>
	public class DefineBinder : ActivityBinder {
		public DefineBinder( AmlParam parameters ) : base( parameters ) => PropertyList = new ObservableCollection<Property>( parameters.GetObjects<Property>() );

		public ObservableCollection<Property> PropertyList { get; }

		public string CustomTypeName { get => Get<string>(); set => Set( value ); }

		public override void Save( AmlParam parameters, object pane ) {
			base.Save( parameters, pane );
			parameters.SetObjects( PropertyList );
		}
	}

	/// <summary>
	/// Where the derived types come from. Save writes the address under WSDLURL in web-service
	/// mode and the library path under DLLFILEPATH otherwise, and drops the other key: CreateObject
	/// reads a type's source from whichever of the two its markup holds.
	/// </summary>
	public class DerivedBinder : ActivityBinder {
		public DerivedBinder( AmlParam parameters ) : base( parameters ) { }

		public DerivedMode Define { get => Get<DerivedMode>(); set => Set( value ); }

		public string WsdlUrl { get => Get<string>(); set => Set( value ); }

		public string DllFilePath { get => Get<string>(); set => Set( value ); }

		public override void Save( AmlParam parameters, object pane ) {
			base.Save( parameters, pane );
			parameters.Set( Define == DerivedMode.WebService ? "DLLFILEPATH" : "WSDLURL", null );
		}
	}

	/// <summary>
	/// Settings of the JsonAdd activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonAddBinder : ActivityBinder {
		public JsonAddBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonPath { get => Get<string>(); set => Set( value ); }

		public string NewField { get => Get<string>(); set => Set( value ); }

		public JsonTypes Type { get => Get<JsonTypes>(); set => Set( value ); }

		public string JsonObjectString { get => Get<string>(); set => Set( value ); }

		public string JsonBoolean { get => Get<string>(); set => Set( value ); }

		public string JsonArray { get => Get<string>(); set => Set( value ); }

		public string JsonText { get => Get<string>(); set => Set( value ); }

		public string JsonNum { get => Get<string>(); set => Set( value ); }

		public string JsonObjectName { get => Get<string>(); set => Set( value ); }

		public bool IsNull { get => Get<bool>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonAddTo activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonAddToBinder : ActivityBinder {
		public JsonAddToBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonPath { get => Get<string>(); set => Set( value ); }

		public ActionWrappers.JsonTypes JsonTypes { get => Get<ActionWrappers.JsonTypes>(); set => Set( value ); }

		public JsonWhereToAdd JsonWhereToAdd { get => Get<JsonWhereToAdd>(); set => Set( value ); }

		public string IndexToAdd { get => Get<string>(); set => Set( value ); }

		public string ObjectValue { get => Get<string>(); set => Set( value ); }

		public string ArrayValue { get => Get<string>(); set => Set( value ); }

		public string FieldValue { get => Get<string>(); set => Set( value ); }

		public string JsonBoolean { get => Get<string>(); set => Set( value ); }

		public string ObjectValueToAdd { get => Get<string>(); set => Set( value ); }

		public bool IsNull { get => Get<bool>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonCreate activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonCreateBinder : ActivityBinder {
		public JsonCreateBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string Json { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonDelete activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonDeleteBinder : ActivityBinder {
		public JsonDeleteBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonPath { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonDeleteFrom activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonDeleteFromBinder : ActivityBinder {
		public JsonDeleteFromBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonPath { get => Get<string>(); set => Set( value ); }

		public JsonDeleteBy JsonDeleteBy { get => Get<JsonDeleteBy>(); set => Set( value ); }

		public string IndexToDelete { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonDeserialize activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonDeserializeBinder : ActivityBinder {
		public JsonDeserializeBinder( AmlParam parameters ) : base( parameters ) { }

		public string JsonStringContain { get => Get<string>(); set => Set( value ); }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string Type { get => Get<string>(); set => Set( value ); }

		public string MaxLength { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonGet activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonGetBinder : ActivityBinder {
		public JsonGetBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonPath { get => Get<string>(); set => Set( value ); }

		public string ResultVariable { get => Get<string>(); set => Set( value ); }

		public string DatasetName { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonGetSize activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonGetSizeBinder : ActivityBinder {
		public JsonGetSizeBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonPath { get => Get<string>(); set => Set( value ); }

		public string ResultVariable { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonSerialize activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonSerializeBinder : ActivityBinder {
		public JsonSerializeBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonStringContain { get => Get<string>(); set => Set( value ); }

		public bool FormattedText { get => Get<bool>(); set => Set( value ); }

		public string Type { get => Get<string>(); set => Set( value ); }

		public string MaxLength { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the JsonSetValues activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonSetValuesBinder : ActivityBinder {
		public JsonSetValuesBinder( AmlParam parameters ) : base( parameters ) => PropertyList = new ObservableCollection<NewValue>( parameters.GetObjects<NewValue>() );

		public ObservableCollection<NewValue> PropertyList { get; }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public override void Save( AmlParam parameters, object pane ) {
			base.Save( parameters, pane );
			parameters.SetObjects( PropertyList );
		}
	}

	/// <summary>
	/// Settings of the JsonToText activity, loaded from and saved to its parameters.
	/// </summary>
	public class JsonToTextBinder : ActivityBinder {
		public JsonToTextBinder( AmlParam parameters ) : base( parameters ) { }

		public string ObjectName { get => Get<string>(); set => Set( value ); }

		public string JsonPath { get => Get<string>(); set => Set( value ); }

		public string ResultVariable { get => Get<string>(); set => Set( value ); }
	}
}
