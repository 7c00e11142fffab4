// Stand-in for the host's InfoManager: the edition it runs as and where it keeps its files.
namespace BelveNex.Plugins.UI {
	using System;
	using System.IO;

	public static class InfoManager {
		/// <summary>
		/// True when the host runs as the BPA edition; the host sets it.
		/// </summary>
		public static bool IsBPA { get; set; }

		/// <summary>
		/// The file of WSDL addresses entered before, one a line, in the user's application data.
		/// </summary>
		public static string GetURIFilePath() =>
			Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "BelveNex", "WSDLHistory.txt" );
	}
}
