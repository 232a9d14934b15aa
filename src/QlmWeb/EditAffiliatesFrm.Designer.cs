using System;
using System.ComponentModel;
using System.Data;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using QlmServerUtils;

namespace QlmWeb
{
    public partial class EditAffiliatesFrm : XtraForm
    {
        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            QlmUserGroup group = InstanceHolder4244.cobg(this);
            if (group == null)
            {
                return;
            }

            m_Affiliate = group;

            ControlTextSetter.aycw(nameEdit, lpk.bvio(group));
            ControlTextSetter.aycw(headerLabel, lpk.bvio(group));
            ControlSpinBinder.bcst(spinEdit1, ValueConverter3.clbw(lpl.bviq(group)));
            ControlSpinBinder.bcst(spinEdit3, ValueConverter3.clbw(lpm.bvis(group)));
            ControlSpinBinder.bcst(spinEdit2, ValueConverter3.clbw(lpn.bviu(group)));
            ControlSpinBinder.bcst(endSpin, ValueConverter3.clbw(lqm.bvks(group)));
            ControlSpinBinder.bcst(spinEdit9, ValueConverter3.clbw(lqn.bvku(group)));
            ControlSpinBinder.bcst(priorityEdit, ValueConverter3.clbw(lqw.bvlm(group)));
            ControlSpinBinder.bcst(spinEdit8, ValueConverter3.clbw(lqo.bvkw(group)));
            ControlSpinBinder.bcst(spinEdit7, ValueConverter3.clbw(lqp.bvky(group)));
            ControlSpinBinder.bcst(spinEdit6, ValueConverter3.clbw(lqq.bvla(group)));
            ControlSpinBinder.bcst(spinEdit10, ValueConverter3.clbw(lqr.bvlc(group)));
            InstanceHolder4254.cobi(this, lpp.bviy(group));
            InstanceHolder4264.cobk(this, lql.bvkq(group));
            InstanceHolder4274.cobm(this, lqk.bvko(group));
            CheckEditSetter.bbvb(canExportDataCheck, lpq.bvja(group));
            CheckEditSetter.bbvb(billingCheck, lpr.bvjc(group));
            CheckEditSetter.bbvb(check8, lps.bvje(group));
            CheckEditSetter.bbvb(canUseBillingCheck, lpt.bvjg(group));
            CheckEditSetter.bbvb(canManageAffiliatesCheck, lqh.bvki(group));
            CheckEditSetter.bbvb(check2, lqj.bvkm(group));
            CheckEditSetter.bbvb(check10, lpw.bvjm(group));
            CheckEditSetter.bbvb(check9, lpx.bvjo(group));
            CheckEditSetter.bbvb(check7, lpy.bvjq(group));
            CheckEditSetter.bbvb(check6, lqa.bvju(group));
            CheckEditSetter.bbvb(canManageTemplatesCheck, lqc.bvjy(group));
            CheckEditSetter.bbvb(check5, lqd.bvka(group));
            CheckEditSetter.bbvb(check4, lqf.bvke(group));
            CheckEditSetter.bbvb(check3, lpu.bvji(group));
            CheckEditSetter.bbvb(autoRenewCheck, lqg.bvkg(group));
            CheckEditSetter.bbvb(canEditCheck, lpv.bvjk(group));
            CheckEditSetter.bbvb(check11, lqs.bvle(group));
            CheckEditSetter.bbvb(check13, lqt.bvlg(group));
            CheckEditSetter.bbvb(check12, lqu.bvli(group));
            CheckEditSetter.bbvb(check20, lqx.bvlo(group));
            CheckEditSetter.bbvb(check21, lqy.bvlq(group));
            CheckEditSetter.bbvb(check22, lqz.bvls(group));
            CheckEditSetter.bbvb(check23, lra.bvlu(group));
            ControlSpinBinder.bcst(commissionSpin, ValueConverter3.clbw(lpz.bvjs(group)));
            ControlSpinBinder.bcst(spinEdit4, ValueConverter3.clbw(lqb.bvjw(group)));
            ControlSpinBinder.bcst(spinEdit5, ValueConverter3.clbw(lqe.bvkc(group)));
            CheckEditSetter.bbvb(check1, lqi.bvkk(group));

            if (SingletonHolder185.azoq(lqv.bvlk(group), mge.bwpw()))
            {
                bub.bbur(dateEdit, lqv.bvlk(group));
            }

            if (SingletonHolder0254.bhur(group) == -1)
            {
                SingletonHolder034.azda(affiliateLookup, StringTable.GetString2(637731));
            }
            else if (emailsData != null && ActivationCountReader.ayyi(DataSetAccess.aytq(emailsData)) > 0)
            {
                DataRow row = ksg.btok(ArrayAccessor.ayyk(DataRowSelector.ayts(DataSetAccess.aytq(emailsData), 0)), (object)SingletonHolder0254.bhur(group));
                if (row != null)
                {
                    object value = SingletonHolder151.azma(row, StringTable.GetString2(637722));
                    if (value != null)
                    {
                        SingletonHolder034.azda(affiliateLookup, ValueConverter.ToStringValue(value));
                    }
                }
            }

            InstanceHolder3684.cnwy(this, true);
        }

        private QlmUserGroup GetSelectedUserGroup()
        {
            return (QlmUserGroup)wj.ayae(affiliatesGridView);
        }

        private QlmProduct GetSelectedProduct()
        {
            return (QlmProduct)wj.ayae(productGrid);
        }

        private QlmEmailTemplate GetSelectedEmailTemplate()
        {
            return (QlmEmailTemplate)wj.ayae(emailTemplateGrid);
        }

        private IsQuery GetSelectedQuery()
        {
            return (IsQuery)wj.ayae(productGridView);
        }

        private int LocateProductRow(string field, string value)
        {
            int rowHandle = int.MinValue;
            GridColumn column = GridColumnLocator.ayai(ColumnOwnerHost.ayag(productGrid), field);
            if ((object)column != null)
            {
                rowHandle = wm.ayak(productGrid, rowHandle, column, value, Array.Empty<OperationCompleted>());
            }
            return rowHandle;
        }

        private int LocateEmailTemplateRow(string field, string value)
        {
            int rowHandle = int.MinValue;
            GridColumn column = GridColumnLocator.ayai(ColumnOwnerHost.ayag(emailTemplateGrid), field);
            if ((object)column != null)
            {
                rowHandle = wm.ayak(emailTemplateGrid, rowHandle, column, value, Array.Empty<OperationCompleted>());
            }
            return rowHandle;
        }

        private int LocateUserGroupRow(string field, string value)
        {
            int rowHandle = int.MinValue;
            GridColumn column = GridColumnLocator.ayai(ColumnOwnerHost.ayag(affiliatesGridView), field);
            if ((object)column != null)
            {
                rowHandle = wm.ayak(affiliatesGridView, rowHandle, column, value, Array.Empty<OperationCompleted>());
            }
            return rowHandle;
        }

        private void OnProductCheckChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            QlmProduct product = InstanceHolder4284.cobo(this);
            if (ObjectComparer.bbrh(product, null))
            {
                wd.axzs(product, SingletonHolder524.baos(checkEdit));
                QlmUserGroup group = InstanceHolder4244.cobg(this);
                if (group != null)
                {
                    InstanceHolder4154.coao(group, InstanceHolder4144.coam(this));
                }
            }
        }

        private void OnEmailTemplateCheckChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            QlmEmailTemplate template = InstanceHolder4294.cobq(this);
            if (template != null)
            {
                InstanceHolder3764.cnxo(template, SingletonHolder524.baos(checkEdit));
                QlmUserGroup group = InstanceHolder4244.cobg(this);
                if (group != null)
                {
                    InstanceHolder4234.cobe(group, InstanceHolder4224.cobc(this));
                }
            }
        }

        private void OnQueryCheckChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            IsQuery query = InstanceHolder4304.cobs(this);
            if (query != null)
            {
                mvb.bxto(query, SingletonHolder524.baos(checkEdit));
                QlmUserGroup group = InstanceHolder4244.cobg(this);
                if (group != null)
                {
                    InstanceHolder4214.coba(group, InstanceHolder4204.coay(this));
                }
            }
        }

        private void OnTotalPercentValidating(object sender, CancelEventArgs e)
        {
            if (InstanceHolder4314.cobu(SingletonHolder2943.bipk(SpinValueReader.bcuh(spinEdit9), SpinValueReader.bcuh(endSpin)), SpinValueReader.bcuh(spinEdit2)))
            {
                WorkCompletion.bckf(e, true);
                ErrorSetter.bcud(errorProvider, spinEdit9, InstanceHolder4324.cobw());
                return;
            }
            ErrorSetter.bcud(errorProvider, spinEdit1, "");
        }

        private void OnReserveValidating(object sender, CancelEventArgs e)
        {
            if (InstanceHolder4314.cobu(SpinValueReader.bcuh(endSpin), SpinValueReader.bcuh(spinEdit2)))
            {
                WorkCompletion.bckf(e, true);
                ErrorSetter.bcud(errorProvider, endSpin, InstanceHolder4334.coby());
                return;
            }
            ErrorSetter.bcud(errorProvider, spinEdit3, "");
        }

        private void ValidateCloseOnRequest(object sender, CancelEventArgs e)
        {
            if (!InstanceHolder4344.coca(this))
            {
                WorkCompletion.bckf(e, true);
            }
        }

        private void OnPlaceholderEvent(object sender, EventArgs e)
        {
        }

        private void ValidateCloseOnSave(object sender, CancelEventArgs e)
        {
            if (!InstanceHolder4344.coca(this))
            {
                WorkCompletion.bckf(e, true);
            }
        }

        private void ValidateCloseOnDelete(object sender, CancelEventArgs e)
        {
            if (!InstanceHolder4344.coca(this))
            {
                WorkCompletion.bckf(e, true);
            }
        }

        private void ValidateCloseOnExit(object sender, CancelEventArgs e)
        {
            if (!InstanceHolder4344.coca(this))
            {
                WorkCompletion.bckf(e, true);
            }
        }

        private void OnPlaceholderClosing(object sender, CancelEventArgs e)
        {
        }

        private void OnPlaceholderClosed(object sender, CancelEventArgs e)
        {
        }

        private bool ValidateAllInputs()
        {
            bool isValid;
            if (InstanceHolder4314.cobu(SingletonHolder2943.bipk(SingletonHolder2943.bipk(SpinValueReader.bcuh(spinEdit9), SpinValueReader.bcuh(endSpin)), SpinValueReader.bcuh(priorityEdit)), SpinValueReader.bcuh(spinEdit2)))
            {
                isValid = false;
                ErrorSetter.bcud(errorProvider, spinEdit2, InstanceHolder4324.cobw());
                return isValid;
            }
            isValid = true;
            ErrorSetter.bcud(errorProvider, spinEdit2, "");
            return isValid;
        }

        private void OnPaidCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                InstanceHolder4354.cocc(m_Affiliate, SingletonHolder524.baos(check13));
            }
        }

        private void OnAgreedCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                InstanceHolder4364.coce(m_Affiliate, SingletonHolder524.baos(check12));
            }
        }

        private void OnVerifiedCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                InstanceHolder4374.cocg(m_Affiliate, SingletonHolder524.baos(check20));
            }
        }

        private void OnSponsorCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                InstanceHolder4384.coci(m_Affiliate, SingletonHolder524.baos(check21));
            }
        }

        private void OnExpiryDateChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                InstanceHolder4394.cock(m_Affiliate, bvq.bbxt(dateEdit));
            }
        }

        private void OnAffiliateLookupChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                try
                {
                    DataRowView rowView = (DataRowView)InstanceHolder4404.cocm(InstanceHolder2204.cnlo(affiliateLookup), CheckedItemsReader.aysy(affiliateLookup));
                    InstanceHolder4414.coco(m_Affiliate, (int)StaticSelfHolder038.chzi(rowView, StringTable.GetString2(636966)));
                }
                catch
                {
                }
            }
        }

        private void OnDueCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                InstanceHolder4424.cocq(m_Affiliate, SingletonHolder524.baos(check22));
            }
        }

        private void OnPrimaryCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                InstanceHolder4434.cocs(m_Affiliate, SingletonHolder524.baos(check23));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                StreamCloser.DisposeResource(components);
            }
            base.Dispose(disposing);
        }
    }
}
