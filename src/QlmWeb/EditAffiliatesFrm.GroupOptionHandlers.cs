/*
 * Keeps the selected user group (m_Affiliate) in step with the editing controls and maintains the
 * group list held by m_AffiliatesMgr. Stored ';'-separated name lists are turned into Selected
 * flags on the template and query items, and each control's change event writes its value into the
 * selected group. Name validation checks the group's trimmed text for clashes with other groups'
 * IDs. Adding or deleting a group rebinds the grid and then refocuses a row. Every edit handler
 * does nothing while m_Affiliate is null.
 */
using DevExpress.XtraEditors;
using QlmServerUtils;
using System;
using System.ComponentModel;
using System.Diagnostics;


namespace QlmWeb;

public partial class EditAffiliatesFrm : XtraForm
{
	/// <summary>
	/// Clears every template, then selects each template whose Name exactly and case-sensitively
	/// matches an entry of the list. For "A;;B", the empty entry is dropped and only A and B are
	/// selected. Names with no matching template are ignored, and a null or empty list leaves all
	/// templates unselected.
	/// </summary>
	private void BindEmailTemplates(string templates)
	{
		char[] separators = new char[] { ';' };
		// Clearing first stops ticks from the group shown before from carrying over.
		SetAllEmailTemplatesChecked(false);
		if (!string.IsNullOrEmpty(templates))
		{
			string[] names = templates.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			foreach (QlmEmailTemplate template in m_EmailsTemplatesMgr.EmailTemplates)
			{
				foreach (string name in names)
				{
					if (name == template.Name)
					{
						template.Selected = true;
						// One match is enough to select the template, so the rest of the names are
						// skipped.
						break;
					}
				}
			}
		}
		// The Selected flags change on the items themselves, so the grid has to re-read them
		// before the ticks appear.
		emailTemplatesGridControl.RefreshDataSource();
	}

	/// <summary>
	/// Works like BindEmailTemplates, but for m_QueriesMgr.Queries, and its result is shown in
	/// productGrid2.
	/// </summary>
	private void BindQueries(string queries)
	{
		char[] separators = new char[] { ';' };
		SetAllQueriesChecked(false);
		if (!string.IsNullOrEmpty(queries))
		{
			string[] names = queries.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			foreach (IsQuery query in m_QueriesMgr.Queries)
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

	/// <summary>
	/// When the ID still equals the name, both take the trimmed text, so they stay equal. With ID
	/// "G1", name "G1" and text " Sales ", both become "Sales". With ID "G1" and name "Team", only
	/// the name becomes "Sales".
	/// </summary>
	private void SaveGroupName(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			if (m_Affiliate.AffiliateID == m_Affiliate.AffiliateName)
			{
				string name;
				m_Affiliate.AffiliateID = name = nameEdit.Text.Trim();
				m_Affiliate.AffiliateName = name;
				return;
			}
			m_Affiliate.AffiliateName = nameEdit.Text.Trim();
		}
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Convert.ToInt32 rounds the decimal spin value to the nearest integer, with halves going to
	/// the even one, so 2.5 gives 2 and 3.5 gives 4. Values outside the int range throw
	/// OverflowException.
	/// </summary>
	private void OnMaxSessionsChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.MaxSessions = Convert.ToInt32(spinEdit1.Value);
		}
	}

	private void OnMaxUploadsChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.MaxUploads = Convert.ToInt32(spinEdit3.Value);
		}
	}

	private void OnMaxDownloadsChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.MaxDownloads = Convert.ToInt32(spinEdit2.Value);
		}
	}

	private void OnLimitChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.Limit = Convert.ToInt32(spinEdit10.Value);
		}
	}

	/// <summary>
	/// Each checkbox handler copies the Checked state into a single flag of the selected group.
	/// </summary>
	private void OnCanExportDataChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanExportData = canExportDataCheck.Checked;
		}
	}

	private void OnCanManageGroupsChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanManageGroups = billingCheck.Checked;
		}
	}

	private void OnCanScheduleChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanSchedule = check8.Checked;
		}
	}

	private void OnCanAuditChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanAudit = canUseBillingCheck.Checked;
		}
	}

	private void OnCanImportDataChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanImportData = canManageAffiliatesCheck.Checked;
		}
	}

	private void OnCanRunReportChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanRunReport = check3.Checked;
		}
	}

	private void OnCanAccessApiChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanAccessApi = check10.Checked;
		}
	}

	private void OnCanUseBillingChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanUseBilling = check9.Checked;
		}
	}

	private void OnCanManageAffiliatesChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanManageAffiliates = check7.Checked;
		}
	}

	private void OnCanViewLogsChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanViewLogs = check6.Checked;
		}
	}

	private void OnCanManageUsersChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanManageUsers = canManageTemplatesCheck.Checked;
		}
	}

	private void OnAllowBulkChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.AllowBulk = check11.Checked;
		}
	}

	private void OnCanManageTemplatesChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanManageTemplates = check5.Checked;
		}
	}

	private void OnCanDeleteChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanDelete = check4.Checked;
		}
	}

	private void OnCanEditChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanEdit = autoRenewCheck.Checked;
		}
	}

	private void OnCanViewChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanView = check2.Checked;
		}
	}

	private void OnMaxQueriesChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.MaxQueries = Convert.ToInt32(commissionSpin.Value);
		}
	}

	private void OnMaxReportsChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.MaxReports = Convert.ToInt32(spinEdit4.Value);
		}
	}

	private void OnMaxExportsChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.MaxExports = Convert.ToInt32(spinEdit5.Value);
		}
	}

	private void OnAllowExportChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.AllowExport = check1.Checked;
		}
	}

	private void OnCanSendEmailChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.CanSendEmail = canEditCheck.Checked;
		}
	}

	private void OnQuotaChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.Quota = Convert.ToInt32(endSpin.Value);
		}
	}

	private void OnBatchSizeChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.BatchSize = Convert.ToInt32(spinEdit9.Value);
		}
	}

	private void OnPriorityChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.Priority = Convert.ToInt32(priorityEdit.Value);
		}
	}

	private void OnDelayChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.Delay = Convert.ToInt32(spinEdit8.Value);
		}
	}

	private void OnRetryChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.Retry = Convert.ToInt32(spinEdit7.Value);
		}
	}

	private void OnTimeoutChanged(object sender, EventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.Timeout = Convert.ToInt32(spinEdit6.Value);
		}
	}

	/// <summary>
	/// The ID comparison ignores case, so "sales" clashes with "Sales". The group passed as a is
	/// skipped by reference, so a group never clashes with its own ID.
	/// </summary>
	private bool HasAffiliateId(string affiliateID, QlmUserGroup a)
	{
		foreach (QlmUserGroup group in m_AffiliatesMgr.UserGroups)
		{
			if (string.Compare(group.AffiliateID, affiliateID, true) == 0 && group != a)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Uses the same test as HasAffiliateId.
	/// </summary>
	private bool HasOtherAffiliateId(string affiliateID, QlmUserGroup a)
	{
		foreach (QlmUserGroup group in m_AffiliatesMgr.UserGroups)
		{
			if (string.Compare(group.AffiliateID, affiliateID, true) == 0 && group != a)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The text is checked against other groups' AffiliateID values because SaveGroupName may copy
	/// the text into the ID.
	/// </summary>
	private void ValidateName(object sender, CancelEventArgs e)
	{
		if (m_Affiliate != null)
		{
			// The trimmed text is checked, as SaveGroupName stores it.
			if (!HasAffiliateId(nameEdit.Text.Trim(), m_Affiliate))
			{
				// Setting an empty string removes any error mark shown before.
				errorProvider.SetError(nameEdit, string.Empty);
				return;
			}
			errorProvider.SetError(nameEdit, StringTable.GetString2(637663));
			// Cancelling the validation keeps focus in nameEdit until the clash is resolved.
			e.Cancel = true;
		}
	}

	private void OnFormClosing(object sender, CancelEventArgs e)
	{
	}

	/// <summary>
	/// Permissions is rebuilt in full from the current ticks each time one item changes.
	/// </summary>
	private void OnGroupItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
	{
		if (m_Affiliate != null)
		{
			m_Affiliate.Permissions = BuildProductsText();
		}
	}

	/// <summary>
	/// The generated ID is used as both the ID and the name, so a later SaveGroupName renames both
	/// together.
	/// </summary>
	private void AddGroup(object sender, DevExpress.XtraBars.ItemClickEventArgs a)
	{
		string name = m_AffiliatesMgr.GenerateAffiliateID();
		QlmUserGroup group = new QlmUserGroup(null, name, name, 2L, 1L, 1000L, 0L, string.Empty);
		group.AffiliateName = name;
		m_AffiliatesMgr.AddAffiliate(group);
		m_Affiliates = m_AffiliatesMgr.UserGroups;
		// Setting DataSource to null before assigning it again makes the grid re-read the list.
		affiliatesGrid.DataSource = null;
		affiliatesGrid.DataSource = m_Affiliates;
		int rowHandle = LocateUserGroupRow(StringTable.GetString2(637546), group.AffiliateID);
		// int.MinValue is the value for a row that was not found, and in that case the focus is
		// left where it was.
		if (rowHandle != int.MinValue)
		{
			affiliatesGridView.FocusedRowHandle = rowHandle;
		}
		Modified = true;
		// Permissions comes from the product ticks as they are now, while queries and templates
		// are first all ticked and then saved, so a new group starts with every query and
		// template.
		group.Permissions = BuildProductsText();
		SetAllQueriesChecked(true);
		group.Searches = BuildQueriesText();
		SetAllEmailTemplatesChecked(true);
		group.EmailTemplates = BuildEmailTemplatesText();
		SetControlsEnabled(true);
	}

	/// <summary>
	/// The group is only flagged Deleted and not removed here. The old row index is kept for
	/// refocusing.
	/// </summary>
	private void DeleteGroup(object sender, DevExpress.XtraBars.ItemClickEventArgs a)
	{
		QlmUserGroup group = GetSelectedUserGroup();
		int rowHandle = affiliatesGridView.FocusedRowHandle;
		group.Deleted = true;
		m_Affiliates = m_AffiliatesMgr.UserGroups;
		affiliatesGrid.DataSource = null;
		affiliatesGrid.DataSource = m_Affiliates;
		int count = m_Affiliates.Count;
		// When the rebound list is shorter, focus moves to the last row: with handle 2 and count
		// 2, row 1 gets focus.
		if (rowHandle < count)
		{
			affiliatesGridView.FocusedRowHandle = rowHandle;
		}
		else
		{
			affiliatesGridView.FocusedRowHandle = count - 1;
		}
		// With no rows left the focus was set to -1, and the controls are disabled because there
		// is no group to edit.
		if (count == 0)
		{
			SetControlsEnabled(false);
		}
	}

	private void OpenHelp(object sender, DevExpress.XtraBars.ItemClickEventArgs a)
	{
		// UseShellExecute lets the operating system open the target with its default handler.
		ProcessStartInfo startInfo = new ProcessStartInfo(StringTable.GetString2(637444), "")
		{
			WindowStyle = ProcessWindowStyle.Normal,
			UseShellExecute = true
		};
		Process.Start(startInfo);
	}
}
