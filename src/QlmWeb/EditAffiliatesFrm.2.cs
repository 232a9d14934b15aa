using DevExpress.XtraEditors;
using QlmServerUtils;
using System;
using System.ComponentModel;
using System.Diagnostics;


namespace QlmWeb;

public partial class EditAffiliatesFrm : XtraForm
{
	/// <summary>
	/// Clears every template's selection, then marks only those whose Name exactly matches an entry
	/// in the semicolon list; empty or null input leaves all cleared.
	/// </summary>
	private void BindEmailTemplates(string templates)
	{
		char[] separators = new char[] { ';' };
		SelectAllEmailTemplates(false);
		if (!string.IsNullOrEmpty(templates))
		{
			// Empty segments are dropped, so "a;;b;" yields two names. Matching is ordinal and
			// case-sensitive, and names without a matching template are ignored.
			string[] names = templates.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			foreach (QlmEmailTemplate template in arsy.EmailTemplates)
			{
				foreach (string name in names)
				{
					if (name == template.Name)
					{
						template.Selected = true;
						break;
					}
				}
			}
		}
		// The grid only shows the changed Selected flags after a refresh.
		arwy.RefreshDataSource();
	}

	/// <summary>
	/// Same rule as BindEmailTemplates, applied to queries: clear all, then select exact name
	/// matches from the semicolon list.
	/// </summary>
	private void BindQueries(string queries)
	{
		char[] separators = new char[] { ';' };
		SelectAllQueries(false);
		if (!string.IsNullOrEmpty(queries))
		{
			string[] names = queries.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			foreach (IsQuery query in arsu.Queries)
			{
				foreach (string name in names)
				{
					if (name == query.Name)
					{
						query.Selected = true;
						break;
					}
				}
			}
		}
		productGrid2.RefreshDataSource();
	}

	private void SaveGroupName(object sender, EventArgs e)
	{
		if (arst != null)
		{
			// While the ID still equals the name (as AddGroup creates it), renaming carries the ID
			// along. Once they differ, only Name changes and the ID stays fixed.
			if (arst.AffiliateID == arst.Name)
			{
				string name;
				// Both fields take the same trimmed text, so the next rename still sees them as
				// equal.
				arst.AffiliateID = name = arub.Text.Trim();
				arst.Name = name;
				return;
			}
			arst.Name = arub.Text.Trim();
		}
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
	}

	private void OnMaxSessionsChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			// Convert.ToInt32 rounds a decimal editor value to the nearest integer, with halves
			// going to even, and throws if the value is outside the int range.
			arst.MaxSessions = Convert.ToInt32(aruc.Value);
		}
	}

	private void OnMaxUploadsChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.MaxUploads = Convert.ToInt32(arue.Value);
		}
	}

	private void OnMaxDownloadsChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.MaxDownloads = Convert.ToInt32(arud.Value);
		}
	}

	private void OnLimitChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.Limit = Convert.ToInt32(aryo.Value);
		}
	}

	private void OnCanExportDataChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanExportData = canExportDataCheck.Checked;
		}
	}

	private void OnCanManageGroupsChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanManageGroups = billingCheck.Checked;
		}
	}

	private void OnCanScheduleChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanSchedule = arwo.Checked;
		}
	}

	private void OnCanAuditChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanAudit = canUseBillingCheck.Checked;
		}
	}

	private void OnCanImportDataChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanImportData = canManageAffiliatesCheck.Checked;
		}
	}

	private void OnCanRunReportChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanRunReport = arwg.Checked;
		}
	}

	private void OnCanAccessApiChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanAccessApi = arws.Checked;
		}
	}

	private void OnCanUseBillingChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanUseBilling = arwr.Checked;
		}
	}

	private void OnCanManageAffiliatesChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanManageAffiliates = arwn.Checked;
		}
	}

	private void OnCanViewLogsChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanViewLogs = arwl.Checked;
		}
	}

	private void OnCanManageUsersChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanManageUsers = canManageTemplatesCheck.Checked;
		}
	}

	private void OnAllowBulkChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.AllowBulk = aryp.Checked;
		}
	}

	private void OnCanManageTemplatesChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanManageTemplates = arwi.Checked;
		}
	}

	private void OnCanDeleteChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanDelete = arwh.Checked;
		}
	}

	private void OnCanEditChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanEdit = autoRenewCheck.Checked;
		}
	}

	private void OnCanViewChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanView = arvo.Checked;
		}
	}

	private void OnMaxQueriesChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.MaxQueries = Convert.ToInt32(commissionSpin.Value);
		}
	}

	private void OnMaxReportsChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.MaxReports = Convert.ToInt32(arus.Value);
		}
	}

	private void OnMaxExportsChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.MaxExports = Convert.ToInt32(arvg.Value);
		}
	}

	private void OnAllowExportChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.AllowExport = arvi.Checked;
		}
	}

	private void OnCanSendEmailChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.CanSendEmail = canEditCheck.Checked;
		}
	}

	private void OnQuotaChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.Quota = Convert.ToInt32(endSpin.Value);
		}
	}

	private void OnBatchSizeChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.BatchSize = Convert.ToInt32(aryg.Value);
		}
	}

	private void OnPriorityChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.Priority = Convert.ToInt32(priorityEdit.Value);
		}
	}

	private void OnDelayChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.Delay = Convert.ToInt32(aryd.Value);
		}
	}

	private void OnRetryChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.Retry = Convert.ToInt32(arya.Value);
		}
	}

	private void OnTimeoutChanged(object sender, EventArgs e)
	{
		if (arst != null)
		{
			arst.Timeout = Convert.ToInt32(arxx.Value);
		}
	}

	/// <summary>
	/// Case-insensitive search for another group with this ID; group a itself is skipped so a group
	/// never clashes with its own ID.
	/// </summary>
	private bool HasAffiliateId(string affiliateID, QlmUserGroup a)
	{
		foreach (QlmUserGroup group in arss.UserGroups)
		{
			if (string.Compare(group.AffiliateID, affiliateID, true) == 0 && group != a)
			{
				return true;
			}
		}
		return false;
	}

	private bool HasOtherAffiliateId(string affiliateID, QlmUserGroup a)
	{
		foreach (QlmUserGroup group in arss.UserGroups)
		{
			if (string.Compare(group.AffiliateID, affiliateID, true) == 0 && group != a)
			{
				return true;
			}
		}
		return false;
	}

	private void ValidateName(object sender, CancelEventArgs e)
	{
		if (arst != null)
		{
			// The raw, untrimmed text is checked, while SaveGroupName stores the trimmed text.
			if (!HasAffiliateId(arub.Text, arst))
			{
				arth.SetError(arub, string.Empty);
				return;
			}
			arth.SetError(arub, StringTable.GetString2(637663));
			// Cancelling keeps focus in the name editor until the duplicate is resolved.
			e.Cancel = true;
		}
	}

	private void OnFormClosing(object sender, CancelEventArgs e)
	{
	}

	private void OnGroupItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
	{
		if (arst != null)
		{
			arst.Permissions = GetCheckedPermissions();
		}
	}

	/// <summary>
	/// The new group starts with its ID equal to its name, so renaming it also renames its ID.
	/// </summary>
	private void AddGroup(object sender, DevExpress.XtraBars.ItemClickEventArgs a)
	{
		string name = arss.GetNextGroupName();
		QlmUserGroup group = new QlmUserGroup(null, name, name, 2L, 1L, 1000L, 0L, string.Empty);
		group.Name = name;
		arss.Add(group);
		arsw = arss.UserGroups;
		// Setting the data source to null first forces the grid to rebind to the refreshed list.
		aruf.DataSource = null;
		aruf.DataSource = arsw;
		int rowHandle = LocateGroupRow(StringTable.GetString2(637546), group.ID);
		// int.MinValue means the row was not found, so focus is left unchanged.
		if (rowHandle != int.MinValue)
		{
			arug.FocusedRowHandle = rowHandle;
		}
		SetDirty(true);
		// A new group takes the permissions currently checked in the editor, and all queries and
		// all e-mail templates are selected for it.
		group.Permissions = GetCheckedPermissions();
		SelectAllQueries(true);
		group.Queries = GetSelectedQueries();
		SelectAllEmailTemplates(true);
		group.EmailTemplates = GetSelectedEmailTemplates();
		EnableEditors(true);
	}

	private void DeleteGroup(object sender, DevExpress.XtraBars.ItemClickEventArgs a)
	{
		QlmUserGroup group = GetSelectedGroup();
		int rowHandle = arug.FocusedRowHandle;
		// The group is only flagged as deleted, and the grid is rebound from UserGroups.
		group.Deleted = true;
		arsw = arss.UserGroups;
		aruf.DataSource = null;
		aruf.DataSource = arsw;
		int count = arsw.Count;
		// Focus stays at the same row position, or moves to the last row when the removed row was
		// at the end. With no rows left, focus goes to -1 and the editors are disabled.
		if (rowHandle < count)
		{
			arug.FocusedRowHandle = rowHandle;
		}
		else
		{
			arug.FocusedRowHandle = count - 1;
		}
		if (count == 0)
		{
			EnableEditors(false);
		}
	}

	private void OpenHelp(object sender, DevExpress.XtraBars.ItemClickEventArgs a)
	{
		// UseShellExecute lets the shell open the target with its associated program.
		ProcessStartInfo startInfo = new ProcessStartInfo(StringTable.GetString2(637444), "")
		{
			WindowStyle = ProcessWindowStyle.Normal,
			UseShellExecute = true
		};
		Process.Start(startInfo);
	}
}
