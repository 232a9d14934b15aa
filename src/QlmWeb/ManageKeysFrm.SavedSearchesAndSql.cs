/*
 * Manages saved searches and builds the SQL filter text for the keys grid, and it also keeps grid
 * column layouts and group row captions. EditSearchesClick opens the query editor, saves the
 * edited queries to a local file, and may upload that file to the server through the license
 * object after confirmation prompts. BuildSqlStatement, GetCurrentQuerySql and SetQuerySource
 * share two fields: pendingQuery, which takes precedence whenever it is set, and currentQuery.
 * Popup edit-form grid views get their column state loaded from a per-user file, along with save
 * and close handlers that store the state and then remove themselves.
 */
using DevExpress.XtraBars.FluentDesignSystem;
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using QlmLicenseLib;
using PelreBex;
using QlmServerUtils;
using QlmControls;
using FluentDesignForm = DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm;

namespace QlmWeb;

public partial class ManageKeysFrm : FluentDesignForm
{
	/// <summary>
	/// Returns at once when the web connection is down, so nothing below runs and the wait cursor
	/// is left as it was.
	/// </summary>
	private void EditSearchesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a)
	{
		bool searchesOnServer = default;
		if (!webUtils.ConnectionOk)
		{
			return;
		}
		// searchesOnServer is filled through the out argument; the return value feeds the
		// staleness check below, so a false result prompts before the upload.
		bool isUpToDate = ResolveSearchesOnServer(out searchesOnServer);
		EditQueriesFrm queriesForm = new EditQueriesFrm(webUtils);
		if (queriesForm.ShowDialog() == DialogResult.OK)
		{
			// upload starts as searchesOnServer and is cleared by either prompt; it alone gates
			// the upload.
			bool upload = searchesOnServer;
			QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();
			// The connection's sqlSettings are copied onto the edited manager before that manager
			// replaces the connection's own; reversing these two lines would lose the existing
			// settings.
			queriesForm.queriesMgr.sqlSettings = webUtils.DataConnection.queriesMgr.sqlSettings;
			webUtils.DataConnection.queriesMgr = queriesForm.queriesMgr;
			// The active profile's queries file is preferred; the application-settings path is
			// used only when there is no profile or its QueriesFile is empty.
			if ((webUtils.CurrentWebServiceProfile != null) && !string.IsNullOrEmpty(webUtils.CurrentWebServiceProfile.QueriesFile))
			{
				webUtils.DataConnection.queriesMgr.SaveQueries(webUtils.CurrentWebServiceProfile.QueriesFile);
			}
			else
			{
				webUtils.DataConnection.queriesMgr.SaveQueries(Properties.Settings.Default.QueriesFile);
			}
			if (searchesOnServer)
			{
				DbInfo dbInfo = qlmLicense.GetServerInfoEx5(string.Empty);
				if (dbInfo != null)
				{
					// A MinValue timestamp means the server has no recorded search update, so a
					// first-upload question is asked; otherwise a different question is asked only
					// when the local file is older than the server's copy or the earlier check
					// returned false. Answering No to either prompt clears upload, and a null
					// dbInfo leaves upload true with no prompt.
					if (dbInfo.LastSearchesUpdate == DateTime.MinValue)
					{
						if (upload)
						{
							string y = StringTable.GetString2(720526);
							// A new topmost, screen-centred Form is passed as the owner of the
							// question box.
							Form form2 = new Form();
							form2.TopMost = true;
							form2.StartPosition = FormStartPosition.CenterScreen;
							if (MessageBox.Show(form2, y, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
							{
								upload = false;
							}
						}
					}
					else if (File.GetLastWriteTime(webUtils.CurrentWebServiceProfile.QueriesFile) < dbInfo.LastSearchesUpdate || !isUpToDate)
					{
						string text2 = StringTable.GetString2(720855);
						Form form = new Form();
						form.TopMost = true;
						form.StartPosition = FormStartPosition.CenterScreen;
						if (MessageBox.Show(form, text2, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						{
							upload = false;
						}
					}
				}
			}
			if (upload)
			{
				// The profile's queries file is read with Encoding.Default and sent as text; a
				// successful upload shows nothing, while a failed parse shows the message that
				// ParseResults produced.
				string text = File.ReadAllText(webUtils.CurrentWebServiceProfile.QueriesFile, Encoding.Default);
				string response = default;
				qlmLicense.UploadQueries(string.Empty, text, out response);
				ILicenseInfo licenseInfo = new LicenseInfo();
				string message = string.Empty;
				if (!qlmLicense.ParseResults(response, ref licenseInfo, ref message))
				{
					MessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		// Runs on every path past the connection check, including a cancelled dialog.
		UseWaitCursor = false;
	}

	/// <summary>
	/// Linear, case-sensitive scan that compares each item's ToString with entry and returns the
	/// zero-based index of the first match, or -1 if none matches. For items "A","B","C", the entry
	/// "B" gives 1 and "b" gives -1.
	/// </summary>
	private int FindComboItemIndex(string entry, ComboBoxEdit a)
	{
		int result = 0;
		IEnumerator enumerator = default;
		try
		{
			enumerator = a.Properties.Items.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (string.Compare(enumerator.Current.ToString(), entry, false) == 0)
				{
					return result;
				}
				result++;
			}
		}
		finally
		{
			// The finally block disposes the enumerator on the early return as well as after a
			// full scan.
			if (enumerator is IDisposable disposable)
			{
				disposable.Dispose();
			}
		}
		return -1;
	}

	/// <summary>
	/// The intellisense control is repositioned once the form is shown, and HandleFormResize
	/// repositions it again on every resize.
	/// </summary>
	private void HandleFormShown(object sender, EventArgs e)
	{
		PositionIntellisenseControl();
	}

	private string GetQueryText()
	{
		// Same text as BuildSqlStatement, with the WHERE prefix included.
		return BuildSqlStatement(true);
	}

	/// <summary>
	/// Picks pendingQuery if it is set, otherwise currentQuery, and returns empty when both are
	/// null. When currentQuery has the same SQL as the picked query (which is always the case if
	/// pendingQuery is null), that SQL is used as it is. Otherwise, for two specific field-selector
	/// choices, the current and picked SQL are joined with a connector fragment; in every other
	/// case the picked SQL is used alone.
	/// </summary>
	private string BuildSqlStatement(bool includeWhereStatement)
	{
		string result = string.Empty;
		string querySql = string.Empty;
		QlmServerUtils.IsQuery query = null;
		string selectedField = FieldSelector.Text;
		if (pendingQuery != null)
		{
			query = pendingQuery;
		}
		else
		{
			query = currentQuery;
		}
		if ((currentQuery == null) && (query == null))
		{
			return string.Empty;
		}
		if ((currentQuery != null) && (currentQuery.Sql == query.Sql))
		{
			querySql = currentQuery.Sql;
		}
		else if ((string.Compare(selectedField, StringTable.GetString2(719613), true) == 0) && (currentQuery != null) && !string.IsNullOrEmpty(currentQuery.Sql))
		{
			querySql = string.Concat(currentQuery.Sql, StringTable.GetString2(718701), query.Sql);
		}
		else if ((string.Compare(selectedField, StringTable.GetString2(718657), true) == 0) && (currentQuery != null) && !string.IsNullOrEmpty(currentQuery.Sql))
		{
			querySql = string.Concat(currentQuery.Sql, StringTable.GetString2(717604), query.Sql);
		}
		else
		{
			querySql = query.Sql;
		}
		string text = string.Empty;
		// The suffix is built only when at least one of the three checkboxes is ticked: an opening
		// fragment, each ticked fragment with a separator only after an earlier one, then a
		// closing fragment. For example, with the first and disabled boxes ticked, the result is
		// open + first + separator + disabled + close.
		if (firstCheck.Checked || secondCheck.Checked || showDisabledCheck.Checked)
		{
			text = string.Format(StringTable.GetString2(717597));
			if (firstCheck.Checked)
			{
				text = string.Concat(text, string.Format(StringTable.GetString2(717286)));
			}
			if (secondCheck.Checked)
			{
				if (firstCheck.Checked)
				{
					text = string.Concat(text, string.Format(StringTable.GetString2(718701)));
				}
				text = string.Concat(text, string.Format(StringTable.GetString2(717078)));
			}
			if (showDisabledCheck.Checked)
			{
				if (firstCheck.Checked || secondCheck.Checked)
				{
					text = string.Concat(text, string.Format(StringTable.GetString2(718701)));
				}
				QlmServerUtils.IsQueriesMgr queriesMgr = webUtils.DataConnection.queriesMgr;
				string entry = StringTable.GetString2(659169);
				string num = StringTable.GetString2(659137);
				string entry2 = StringTable.GetString2(659112);
				// The disabled-keys fragment holds two timestamps formatted with the same
				// sqlDateTimeFormat: the local time goes through FormatSql, and UTC now is wrapped
				// around that result.
				DateTime time = DateTime.Now;
				string a = queriesMgr.FormatSql(entry, num, entry2, time.ToString(webUtils.DataConnection.queriesMgr.sqlSettings.sqlDateTimeFormat), true, false);
				time = DateTime.UtcNow;
				a = string.Format(StringTable.GetString2(659115), time.ToString(webUtils.DataConnection.queriesMgr.sqlSettings.sqlDateTimeFormat), a);
				text = string.Concat(text, a);
			}
			text = string.Concat(text, StringTable.GetString2(659047));
		}
		// If no query SQL is left, the result is empty even when checkboxes are ticked, so the
		// suffix is dropped.
		if (!string.IsNullOrEmpty(querySql))
		{
			if (includeWhereStatement)
			{
				result = string.Concat(result, StringTable.GetString2(658998));
			}
			result = string.Concat(result, string.Format(StringTable.GetString2(658990), webUtils.DataConnection.queriesMgr.ParseSql(querySql)));
			if (!string.IsNullOrEmpty(text))
			{
				result = string.Concat(result, text);
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the Table of the pending query, or of the current query when none is pending, and an
	/// empty string when neither is set.
	/// </summary>
	private string GetCurrentQuerySql()
	{
		QlmServerUtils.IsQuery isQuery = null;
		if (pendingQuery != null)
		{
			isQuery = pendingQuery;
		}
		else
		{
			isQuery = currentQuery;
		}
		if (isQuery != null)
		{
			return isQuery.Table;
		}
		return string.Empty;
	}

	/// <summary>
	/// When resetQuery is false, validation passes and a current query exists, the new sql is added
	/// to a copy of the current query under the selected field, and the method returns. Every other
	/// path replaces the query outright. Both paths clear currentQuery, so afterwards only
	/// pendingQuery is set and BuildSqlStatement uses its SQL alone.
	/// </summary>
	private void SetQuerySource(string table, string sql, bool resetQuery)
	{
		if (!resetQuery)
		{
			if (InputControlValidation())
			{
				if (currentQuery != null)
				{
					pendingQuery = new QlmServerUtils.IsQuery(StringTable.GetString2(657789), currentQuery.Table, currentQuery.Sql, string.Empty, false, false, string.Empty, string.Empty, string.Empty);
					pendingQuery.AddQuery(FieldSelector.Text, sql);
					currentQuery = null;
					return;
				}
			}
		}
		// For one specific table name, the sql is wrapped in prefix and suffix fragments and the
		// table is swapped for another name before the pending query is built.
		if (string.Compare(table, StringTable.GetString2(657704), true) == 0)
		{
			currentQuery = null;
			sql = string.Concat(StringTable.GetString2(657328), sql, StringTable.GetString2(657163));
			table = StringTable.GetString2(657165);
			pendingQuery = new QlmServerUtils.IsQuery(StringTable.GetString2(657789), table, sql, string.Empty, false, false, string.Empty, string.Empty, string.Empty);
		}
		else
		{
			currentQuery = null;
			pendingQuery = new QlmServerUtils.IsQuery(StringTable.GetString2(657789), table, sql, string.Empty, false, false, string.Empty, string.Empty, string.Empty);
		}
	}

	private bool HasSelectedQuery()
	{
		// Returns false only when the field selector shows one specific entry, compared without
		// regard to case.
		if (string.Compare(FieldSelector.Text, StringTable.GetString2(656514), true) == 0)
		{
			return false;
		}
		return true;
	}

	private void OnKeysChanged(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// The group caption uses the column caption, or the column's ToString when the caption is
	/// empty, together with a row count from gqAgregate. Exceptions are logged and not rethrown, so
	/// the row keeps its default text.
	/// </summary>
	private void DrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
	{
		GridGroupRowInfo info = default;
		string text = default;
		int rowCount = default;
		try
		{
			GridView gv = sender as GridView;
			if (gv != null)
			{
				info = e.Info as GridGroupRowInfo;
				text = info.Column.Caption;
				if (info.Column.Caption == string.Empty)
				{
					text = info.Column.ToString();
				}
				rowCount = 0;
				QlmGridView.gqAgregate(gv, e.RowHandle, ref rowCount);
				info.GroupText = string.Format(StringTable.GetString2(656451), text, info.GroupValueText, rowCount);
			}
		}
		catch (Exception ex)
		{
			TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(656872), 300, StringTable.GetString2(663218));
		}
	}

	private void HandleFormResize(object sender, EventArgs e)
	{
		PositionIntellisenseControl();
	}

	private void ResetLayout()
	{
	}

	/// <summary>
	/// Only DateTime values change, through ToLocalTime, which treats values of Unspecified kind as
	/// UTC; all other values pass through unchanged.
	/// </summary>
	private void ConvertDateEditValue(object sender, ConvertEditValueEventArgs e)
	{
		try
		{
			if ((e.Value != null) && (e.Value.GetType() == typeof(DateTime)))
			{
				DateTime value = (DateTime)e.Value;
				e.Value = value.ToLocalTime();
			}
		}
		catch (Exception ex)
		{
			TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(663168), 365, StringTable.GetString2(663069));
		}
	}

	/// <summary>
	/// Only non-banded GridViews that can show a popup edit form are handled. Saved column state is
	/// loaded when the per-user file exists, and then the save and close handlers are attached.
	/// </summary>
	private void AttachGridHandlers(object sender, ViewOperationEventArgs e)
	{
		BaseView baseView = e.View;
		try
		{
			if ((baseView is GridView))
			{
				GridView gv = e.View as GridView;
				if ((QlmGridView.isBandedView(gv)) || (!QlmGridView.isPopUpEditFormCapable(gv)))
				{
					return;
				}
				string fileName = Path.Combine(TelroNex.UserDir, StringTable.GetString2(663522));
				if (File.Exists(fileName))
				{
					QlmGridView.gqLoadColumnsState(gv, fileName);
				}
				QlmGridView.SetGridViewFormSaveEvent(gv, SaveGridLayout);
				QlmGridView.SetGridViewFormCloseEvent(gv, DetachGridHandlers);
			}
		}
		catch (Exception ex)
		{
			TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(663484), 375, StringTable.GetString2(663455));
		}
	}

	/// <summary>
	/// Removes both handlers, itself included, so repeated openings of the edit form do not stack
	/// handlers.
	/// </summary>
	private void DetachGridHandlers(object sender, EventArgs e)
	{
		try
		{
			if ((sender as BaseView) is GridView)
			{
				QlmGridView.ClearGridViewFormSaveEvent(sender as GridView, SaveGridLayout);
				QlmGridView.ClearGridViewFormCloseEvent(sender as GridView, DetachGridHandlers);
			}
		}
		catch (Exception ex)
		{
			TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(663437), 380, StringTable.GetString2(663379));
		}
	}

	/// <summary>
	/// Uses the same eligibility checks as AttachGridHandlers and writes the column state to a file
	/// in the user directory.
	/// </summary>
	private void SaveGridLayout(object sender, EventArgs e)
	{
		try
		{
			if ((sender as BaseView) is GridView)
			{
				GridView gridView = sender as GridView;
				if (QlmGridView.isBandedView(gridView))
				{
					return;
				}
				if (!QlmGridView.isPopUpEditFormCapable(gridView))
				{
					return;
				}
				string fileName = Path.Combine(TelroNex.UserDir, StringTable.GetString2(662597));
				QlmGridView.gqSaveColumnsState(gridView, fileName);
			}
		}
		catch (Exception ex)
		{
			TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(662561), 385, StringTable.GetString2(662987));
		}
	}

	/// <summary>
	/// The designer components are disposed only on an explicit dispose, before the base form
	/// releases its own resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
