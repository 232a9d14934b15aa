/*
 * Holds the event handlers of the web service options dialog. They paint a status icon in place of
 * one grid column's text, close the dialog, pass one of three text edits to CopyToClipboard,
 * prefix a URL with the http scheme when it has none, and open a debug dialog on right-click.
 * Disposal releases the designer component container before the base form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PelreBex;
using QlmLicenseLib;
using Qlmsvc;

namespace QlmWeb
{
    /// <summary>
    /// 网站服务配置对话框
    /// </summary>
    public partial class OptionsWebServiceFrm : DevExpress.XtraEditors.XtraForm
    {
        #region 事件处理

        private void HandleCellCustomDraw(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            try
            {
                // In the modern UI style the grid draws the status column itself, and this handler
                // leaves the cell untouched.
                // 只处理密钥状态列
                if (!string.Equals(e.Column.FieldName, StringTable.GetString2(505390)))
                    return;

                try
                {
                    // 隐藏单元格文本
                    e.DisplayText = string.Empty;

                    // 使用自定义绘制
                    e.Handled = true;

                    // 获取单元格的密钥状态
                    ELicenseStatus status = (ELicenseStatus)gridView.GetRowCellValue(e.RowHandle, StringTable.GetString2(505390));
                    // Every status except EKeyExpired gets the first image and only expired keys
                    // get the second, so statusImages needs at least two images.
                    if (status != ELicenseStatus.EKeyExpired)
                        e.Cache.DrawImage(statusImages.Images[0], e.Bounds);
                    else
                        e.Cache.DrawImage(statusImages.Images[1], e.Bounds);
                }
                catch (Exception exp)
                {
                    // Errors are logged and swallowed, so a failed draw does not stop the rest of
                    // the grid from painting.
                    TelroNex.m_evtLog.WriteException(exp);
                }
            }
            catch (Exception exp)
            {
                TelroNex.m_evtLog.WriteException(exp);
            }
        }

        private void HandleActionClick(object sender, EventArgs e)
        {
            Close();
        }

        private void HandleUserNameEditAction(object sender, EventArgs e)
        {
            CopyToClipboard(userNameEdit);
        }

        private void HandleUrlEditAction(object sender, EventArgs e)
        {
            CopyToClipboard(urlEdit);
        }

        private void HandlePasswordEditAction(object sender, EventArgs e)
        {
            CopyToClipboard(passwordEdit);
        }

        private void NormalizeEditValue(TextEdit te)
        {
            string httpSite = Convert.ToString(te.EditValue).Trim();
            // Convert.ToString of a null edit value gives an empty string, so empty input is left
            // as it is.
            if (string.IsNullOrEmpty(httpSite) == false)
            {
                // 需要忽略大小写比较
                if (httpSite.StartsWith((Uri.UriSchemeHttp + Uri.SchemeDelimiter), StringComparison.OrdinalIgnoreCase) == false) 
                {
                    if (httpSite.StartsWith((Uri.UriSchemeHttps + Uri.SchemeDelimiter), StringComparison.OrdinalIgnoreCase) == false)
                        httpSite = string.Concat((Uri.UriSchemeHttp + Uri.SchemeDelimiter), httpSite);
                    te.Text = (httpSite);
                }
            }
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            { // 显示组件状态对话框
                // Only a right-button release opens the modal debug dialog, which this form owns.
                DeBugFrm dlg = new DeBugFrm();
                dlg.ShowDialog(this);
            }
        }

        #endregion 事件处理

        #region 资源清理

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion 资源清理
    }
}
