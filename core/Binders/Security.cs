/*
 * Binders holding the settings of the two security activities. Every property reads and writes
 * through the Get and Set of the ActivityBinder base, with the parameters handed to each
 * constructor going straight to that base, so the pane's fields round-trip with no logic of their
 * own. Neither class overrides Save.
 */
namespace BelveNex.Plugins.Advanced.Binders.Security {
	using BelveNex.Plugins.UI;
	using Actions;

	/// <summary>
	/// Settings of the Authenticate activity, loaded from and saved to its parameters.
	/// </summary>
	public class AuthenticateBinder : ActivityBinder {
		public AuthenticateBinder( AmlParam parameters ) : base( parameters ) { }

		public SecurityAuthScopes SecurityAuthScope { get => Get<SecurityAuthScopes>(); set => Set( value ); }

		public string Password { get => Get<string>(); set => Set( value ); }

		public string Username { get => Get<string>(); set => Set( value ); }
	}

	/// <summary>
	/// Settings of the GeneratePassword activity, loaded from and saved to its parameters.
	/// </summary>
	public class GeneratePasswordBinder : ActivityBinder {
		public GeneratePasswordBinder( AmlParam parameters ) : base( parameters ) { }

		/// <summary>
		/// This class has no Save override that drops the settings of the mode not chosen, as
		/// DerivedBinder does for its unused key, so Standard and Pattern settings are both kept.
		/// </summary>
		public PasswordGenerationMode GenerateUsing { get => Get<PasswordGenerationMode>(); set => Set( value ); }

		public bool UpperCase { get => Get<bool>(); set => Set( value ); }

		public bool Space { get => Get<bool>(); set => Set( value ); }

		public bool LowerCase { get => Get<bool>(); set => Set( value ); }

		public bool Special { get => Get<bool>(); set => Set( value ); }

		public bool Digits { get => Get<bool>(); set => Set( value ); }

		public bool Brackets { get => Get<bool>(); set => Set( value ); }

		public bool Minus { get => Get<bool>(); set => Set( value ); }

		public bool HighAnsi { get => Get<bool>(); set => Set( value ); }

		public bool Underline { get => Get<bool>(); set => Set( value ); }

		public string IncludeCharacters { get => Get<string>(); set => Set( value ); }

		/// <summary>
		/// Held as text rather than a number, and no parsing or range check happens in this binder.
		/// </summary>
		public string Length { get => Get<string>(); set => Set( value ); }

		public string Pattern { get => Get<string>(); set => Set( value ); }

		public bool PatternPermutePassword { get => Get<bool>(); set => Set( value ); }

		public string ResultVariable { get => Get<string>(); set => Set( value ); }

		/// <summary>
		/// bExclude and Exclude are separate settings, and this binder never sets one from the
		/// other.
		/// </summary>
		public bool bExclude { get => Get<bool>(); set => Set( value ); }

		public bool bNoRepeatingCharacters { get => Get<bool>(); set => Set( value ); }

		public string Exclude { get => Get<string>(); set => Set( value ); }
	}
}
