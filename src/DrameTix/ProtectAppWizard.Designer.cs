using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using QlmControls;
using QlmServerUtils;

namespace DrameTix
{
	public partial class ProtectAppWizard : XtraForm
	{
		private void ApplyRowEditor(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs a)
		{
			try
			{
				PropertyDescriptor propertyDescriptor = qlmProductProperties.GetPropertyDescriptor(a.Row);
				if (propertyDescriptor != null)
				{
					bool flag = false;
					if (propertyDescriptor.Attributes[typeof(PasswordPropertyTextAttribute)] is PasswordPropertyTextAttribute passwordPropertyTextAttribute)
					{
						flag = passwordPropertyTextAttribute.Password;
					}
					if (flag)
					{
						a.RepositoryItem = webUrlRefreshBtnEdit;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseEditStyle", StringComparison.CurrentCultureIgnoreCase))
					{
						a.RepositoryItem = editionsComboEditItem;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseChecksumAlgorithm", StringComparison.CurrentCultureIgnoreCase))
					{
						a.RepositoryItem = ComboItemEdit;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseTransferFileType", StringComparison.CurrentCultureIgnoreCase) || string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseEmailVerificationType", StringComparison.CurrentCultureIgnoreCase))
					{
						a.RepositoryItem = BrowseButtonEdit;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseFeatureTestAppType", StringComparison.CurrentCultureIgnoreCase))
					{
						a.RepositoryItem = FeatureChecklistEdit;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseWeekDaysKind", StringComparison.CurrentCultureIgnoreCase))
					{
						a.RepositoryItem = ModuleChecklistEdit;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseLockUnlockMethod", StringComparison.CurrentCultureIgnoreCase))
					{
						a.RepositoryItem = KeyBrowseEdit;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseImportExportDataModifier", StringComparison.CurrentCultureIgnoreCase))
					{
						a.RepositoryItem = KeyBrowseEdit;
					}
					else if (string.Equals(propertyDescriptor.PropertyType.Name, "QlmLicenseMini.QlmLicenseActivationTokenOption", StringComparison.CurrentCultureIgnoreCase) && QlmServerUtils.QlmApp.qlmEntEnabled)
					{
						QlmProduct lastSelectedEditorValue = (QlmProduct)productCombo.EditValue;
						if (lastSelectedEditorValue != null && lastSelectedEditorValue.Features.Count > 0)
						{
							a.RepositoryItem = checkEdit1Repo;
						}
					}
				}
			}
			catch (Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 60, "DrameTix.ProtectAppWizard.propertyGrid_GetCustomRowCellEdit");
			}
		}

		private void TogglePasswordChar(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs a)
		{
			ButtonEdit buttonEdit = sender as ButtonEdit;
			if (a.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
			{
				((RepositoryItemButtonEdit)buttonEdit.Properties).PasswordChar = ((RepositoryItemButtonEdit)buttonEdit.Properties).PasswordChar != '\0' ? '\0' : '*';
				a.Button.ImageOptions.AllowGlyphSkinning = a.Button.ImageOptions.AllowGlyphSkinning == DefaultBoolean.True ? DefaultBoolean.False : DefaultBoolean.True;
			}
		}

		private void LoadTheme(string themeName)
		{
			string text = Path.Combine(Application.StartupPath, "WizardThemeDefinitionsFile");
			if (!File.Exists(text))
			{
				MessageBox.Show(this, "Unable to read the wizard theme definitions file.\r\n\r\nFile: " + text, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			Dictionary<string, QlmThemeDefinition> dictionary;
			try
			{
				string json = File.ReadAllText(text);
				JsonSerializerOptions jsonSerializerOptions = new JsonSerializerOptions();
				jsonSerializerOptions.PropertyNameCaseInsensitive = true;
				JsonSerializerOptions options = jsonSerializerOptions;
				dictionary = JsonSerializer.Deserialize<Dictionary<string, QlmThemeDefinition>>(json, options);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Unable to read the wizard theme definitions JSON file.\r\n\r\n" + ex.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (string.Equals(themeName, "Use Default Wizard Theme", StringComparison.CurrentCultureIgnoreCase))
			{
				themeName = "Default";
			}
			QlmThemeDefinition value = null;
			if (dictionary == null || (!dictionary.TryGetValue(themeName, out value) && !dictionary.TryGetValue("Default", out value)) || value == null)
			{
				MessageBox.Show(this, "Wizard theme definition '" + themeName + "' not found in:\r\n" + text, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			Type type = wizardControl2.GetType();
			try
			{
				foreach (KeyValuePair<string, string> item in value.Colors)
				{
					PropertyInfo property = type.GetProperty(item.Key, BindingFlags.Instance | BindingFlags.Public);
					if (property != null && property.CanWrite)
					{
						property.SetValue(wizardControl2, ParseColor(item.Value), null);
					}
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(this, "Unable to apply wizard theme '" + themeName + "' from:\r\n" + text + "\r\n\r\n" + ex2.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			try
			{
				foreach (KeyValuePair<string, string> item2 in value.Images)
				{
					PropertyInfo property2 = type.GetProperty(item2.Key, BindingFlags.Instance | BindingFlags.Public);
					if (property2 == null || !property2.CanWrite)
					{
						continue;
					}
					object obj = GetResourceBitmap(item2.Value);
					if (obj != null)
					{
						property2.SetValue(wizardControl2, obj, null);
					}
				}
			}
			catch (Exception ex3)
			{
				MessageBox.Show(this, "Unable to apply wizard theme '" + themeName + "' bitmap resources from:\r\n" + text + "\r\n\r\n" + ex3.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			try
			{
				foreach (KeyValuePair<string, string> item3 in value.BorderRadius)
				{
					PropertyInfo property3 = type.GetProperty(item3.Key, BindingFlags.Instance | BindingFlags.Public);
					if (property3 == null || !property3.CanWrite || !int.TryParse(item3.Value, out var result))
					{
						continue;
					}
					property3.SetValue(wizardControl2, result, null);
				}
			}
			catch (Exception ex4)
			{
				MessageBox.Show(this, "Unable to apply wizard theme '" + themeName + "' local resource values from:\r\n" + text + "\r\n\r\n" + ex4.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private static Color ParseColor(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				return Color.Empty;
			}
			if (value.Contains(","))
			{
				string[] array = value.Split(new[] { ',' }, StringSplitOptions.None);
				if (array.Length == 4)
				{
					return Color.FromArgb(int.Parse(array[0].Trim()), int.Parse(array[1].Trim()), int.Parse(array[2].Trim()), int.Parse(array[3].Trim()));
				}
				if (array.Length == 3)
				{
					return Color.FromArgb(int.Parse(array[0].Trim()), int.Parse(array[1].Trim()), int.Parse(array[2].Trim()));
				}
			}
			return ColorTranslator.FromHtml(value.Trim());
		}

		private static object GetResourceBitmap(string resourceName)
		{
			if (string.IsNullOrWhiteSpace(resourceName))
			{
				return null;
			}
			PropertyInfo property = typeof(QlmControlResourceBitmaps).GetProperty(resourceName.Trim(), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (property == null)
			{
				return null;
			}
			return property.GetValue(null, null);
		}

		private void OnLoadCompleted(object sender, EventArgs e)
		{
			PerformLayout();
			ApplyInitialState(sender, e);
		}

		private void SaveSplitterState()
		{
			if (SecondSplitter != null)
			{
				DrameTix.Properties.Settings.Default.splitterVerticalWizardPreviewPosition = SecondSplitter.Width;
			}
		}

		private void RestoreSplitterState(object sender, EventArgs e)
		{
			int num = DrameTix.Properties.Settings.Default.splitterVerticalWizardPreviewPosition;
			if (num > 0 && SecondSplitter != null)
			{
				SecondSplitter.Width = num;
			}
		}

		private void ApplyInitialState(object sender, EventArgs e)
		{
			LayoutControls();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
