// Stand-in for the host SDK's input controls: each wraps the plain WPF control and raises the
// routed events the panes handle.
namespace BelveNex.Plugins.UI.WPF.Controls {
	using System.Collections;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using Wpf = System.Windows.Controls;

	public class TextBox : UserControl {
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register( nameof( Text ), typeof( string ), typeof( TextBox ),
			new FrameworkPropertyMetadata( string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged ) );

		public static readonly RoutedEvent TextChangedEvent = EventManager.RegisterRoutedEvent( nameof( TextChanged ), RoutingStrategy.Bubble,
			typeof( RoutedPropertyChangedEventHandler<string> ), typeof( TextBox ) );

		public TextBox() {
			var box = new Wpf.TextBox();
			box.SetBinding( Wpf.TextBox.TextProperty, new Binding( nameof( Text ) ) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged } );
			Content = box;
		}

		public string Text {
			get => (string)GetValue( TextProperty );
			set => SetValue( TextProperty, value );
		}

		public event RoutedPropertyChangedEventHandler<string> TextChanged {
			add => AddHandler( TextChangedEvent, value );
			remove => RemoveHandler( TextChangedEvent, value );
		}

		static void OnTextChanged( DependencyObject d, DependencyPropertyChangedEventArgs e ) =>
			( (TextBox)d ).RaiseEvent( new RoutedPropertyChangedEventArgs<string>( (string)e.OldValue, (string)e.NewValue, TextChangedEvent ) );
	}

	public class ComboBox : UserControl {
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register( nameof( Text ), typeof( string ), typeof( ComboBox ),
			new FrameworkPropertyMetadata( string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ) );

		public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register( nameof( SelectedIndex ), typeof( int ), typeof( ComboBox ),
			new FrameworkPropertyMetadata( -1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault ) );

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register( nameof( ItemsSource ), typeof( IEnumerable ), typeof( ComboBox ) );

		public static readonly RoutedEvent DropDownOpenedEvent = EventManager.RegisterRoutedEvent( nameof( DropDownOpened ), RoutingStrategy.Bubble,
			typeof( RoutedEventHandler ), typeof( ComboBox ) );

		public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent( nameof( SelectionChanged ), RoutingStrategy.Bubble,
			typeof( RoutedPropertyChangedEventHandler<object> ), typeof( ComboBox ) );

		readonly Wpf.ComboBox box = new Wpf.ComboBox { IsEditable = true };

		public ComboBox() {
			box.SetBinding( Wpf.ComboBox.TextProperty, new Binding( nameof( Text ) ) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged } );
			box.SetBinding( Wpf.Primitives.Selector.SelectedIndexProperty, new Binding( nameof( SelectedIndex ) ) { Source = this, Mode = BindingMode.TwoWay } );
			box.SetBinding( ItemsControl.ItemsSourceProperty, new Binding( nameof( ItemsSource ) ) { Source = this } );
			box.DropDownOpened += ( s, e ) => RaiseEvent( new RoutedEventArgs( DropDownOpenedEvent ) );
			box.SelectionChanged += ( s, e ) => {
				e.Handled = true;
				RaiseEvent( new RoutedPropertyChangedEventArgs<object>( e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null,
					e.AddedItems.Count > 0 ? e.AddedItems[0] : null, SelectionChangedEvent ) );
			};
			Content = box;
		}

		public string Text {
			get => (string)GetValue( TextProperty );
			set => SetValue( TextProperty, value );
		}

		public int SelectedIndex {
			get => (int)GetValue( SelectedIndexProperty );
			set => SetValue( SelectedIndexProperty, value );
		}

		public IEnumerable ItemsSource {
			get => (IEnumerable)GetValue( ItemsSourceProperty );
			set => SetValue( ItemsSourceProperty, value );
		}

		public bool IsEditable {
			get => box.IsEditable;
			set => box.IsEditable = value;
		}

		public event RoutedEventHandler DropDownOpened {
			add => AddHandler( DropDownOpenedEvent, value );
			remove => RemoveHandler( DropDownOpenedEvent, value );
		}

		public event RoutedPropertyChangedEventHandler<object> SelectionChanged {
			add => AddHandler( SelectionChangedEvent, value );
			remove => RemoveHandler( SelectionChangedEvent, value );
		}
	}

	public class PasswordBox : UserControl {
		readonly Wpf.PasswordBox box = new Wpf.PasswordBox();

		public PasswordBox() => Content = box;

		public string Password {
			get => box.Password;
			set => box.Password = value ?? string.Empty;
		}
	}
}
