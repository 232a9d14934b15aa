/*
 * Sets up a WebView2 browser for the products form and navigates it. NavigateAsync starts
 * initialization once, keeps it in loadTask and has later calls await that same task. It then sets
 * a background colour matching the current skin's darkness and navigates. Initialization creates
 * an environment with a user data folder under local application data, attaches it to the browser
 * and runs a theme script built from dark or light colour strings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using QlmLicenseLib;
using QlmWeb;

namespace DrameTix;

public partial class DefineProductsFrm : QlmForm
{
	private static async Task ApplyThemeAsync(WebView2 browser)
	{
		bool dark = QlmServerUtils.QlmApp.ThemeDarkness(DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName) == QlmServerUtils.QlmApp.EThemeDarkness.Dark;
		string primary = dark ? StringTable.GetString2(35549) : StringTable.GetString2(35557);
		string secondary = dark ? StringTable.GetString2(35533) : StringTable.GetString2(35541);
		string tertiary = dark ? StringTable.GetString2(35517) : StringTable.GetString2(35525);
		// The script interleaves fixed string-table fragments with the three chosen colours, so
		// fragments and colours must stay in this order.
		string script = string.Concat(new string[]
		{
			StringTable.GetString2(35509), primary,
			StringTable.GetString2(35758), secondary,
			StringTable.GetString2(35725), tertiary,
			StringTable.GetString2(35683)
		});
		await browser.CoreWebView2.ExecuteScriptAsync(script);
	}

	private async Task InitializeEnvironmentAsync(WebView2 browser)
	{
		string userDataFolder = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
			StringTable.GetString2(34837),
			StringTable.GetString2(33385),
			StringTable.GetString2(33318));
		CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder, null);
		await browser.EnsureCoreWebView2Async(environment);
		await ApplyThemeAsync(browser);
	}

	private async Task NavigateAsync(WebView2 browser, string url)
	{
		try
		{
			// Only the first call starts initialization, so the environment is created once per
			// form.
			if (loadTask == null)
			{
				loadTask = InitializeEnvironmentAsync(browser);
			}
			await loadTask;

			bool dark = QlmServerUtils.QlmApp.ThemeDarkness(DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName) == QlmServerUtils.QlmApp.EThemeDarkness.Dark;
			browser.DefaultBackgroundColor = dark ? Color.FromArgb(30, 30, 30) : Color.White;

			string target;
			// A null or empty url falls back to a default target from the string table.
			if (string.IsNullOrEmpty(url))
			{
				target = StringTable.GetString2(34828);
			}
			else
			{
				string resolved = null;
				resolved = url;
				target = string.IsNullOrEmpty(resolved) ? url : resolved;
			}
			browser.CoreWebView2.Navigate(target);
		}
		catch (Exception ex)
		{
			// Failures in initialization or navigation are reported here rather than thrown to the
			// caller.
			ShowBrowserLoadError(ex);
		}
	}

	internal enum InitStep
	{
		First = 1,
		/// <summary>
		/// Second takes the value 2.
		/// </summary>
		Second
	}
}
