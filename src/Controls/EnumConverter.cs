namespace BelveNex.Plugins.Advanced.UI.Controls {
	using System;
	using System.Globalization;
	using System.Windows.Data;

	/// <summary>
	/// Binds an enum property to a combo's SelectedIndex (items in the enum's order), or, with the
	/// name of one value as ConverterParameter, to the radio button of that value.
	/// </summary>
	public class EnumConverter : IValueConverter {
		public static EnumConverter Instance { get; } = new EnumConverter();

		public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) =>
			parameter == null ? (object)System.Convert.ToInt32( value ) : value?.ToString() == (string)parameter;

		public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) =>
			parameter == null ? Enum.ToObject( targetType, value ) : true.Equals( value ) ? Enum.Parse( targetType, (string)parameter ) : Binding.DoNothing;
	}
}
