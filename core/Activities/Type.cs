/*
 * Fourteen empty activity classes: three for defining types and creating objects, and eleven for
 * JSON work. None declares members; their settings are held by the binders of the same names.
 */
namespace BelveNex.Plugins.Advanced.Activities.Type {
	public class CreateObjectActivity { }

	public class DefineActivity { }

	public class DerivedActivity { }

	public class JsonAddActivity { }

	public class JsonAddToActivity { }

	public class JsonCreateActivity { }

	public class JsonDeleteActivity { }

	public class JsonDeleteFromActivity { }

	public class JsonDeserializeActivity { }

	public class JsonGetActivity { }

	public class JsonGetSizeActivity { }

	public class JsonSerializeActivity { }

	public class JsonSetValuesActivity { }

	public class JsonToTextActivity { }
}
