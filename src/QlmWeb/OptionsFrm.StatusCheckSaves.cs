using System;

namespace QlmWeb
{
	public partial class OptionsFrm
	{
		// The status checks store what the dialog shows before they run (the same reads as OK).
		private void SaveKeyOptions()
		{
			SaveSettings();
		}

		private void SaveLicenseOptions()
		{
			SaveSettings();
		}

		private void SaveUpdateOptions()
		{
			SaveSettings();
		}

		/// <summary>
		/// A database server (an SQL engine, as ZallaTraFactory tells them apart) rather than a
		/// database file: the agent may run the longer reclaim periods on it.
		/// </summary>
		private static bool IsLongRunningDatabase(string dbEngine)
		{
			return !string.IsNullOrEmpty(dbEngine) && dbEngine.IndexOf("sql", StringComparison.OrdinalIgnoreCase) != -1;
		}
	}
}
