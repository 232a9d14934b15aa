using System;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using Microsoft.Web.WebView2.WinForms;

namespace DrameTix
{
    public partial class DefineProductsFrm
    {
        /// <summary>
        /// Shows HTML text in the browser once its environment is ready: the same one-time setup
        /// NavigateAsync waits on, then the text instead of an address.
        /// </summary>
        private async Task SetBrowserDocumentAsync(WebView2 browser, string htmlContent)
        {
            try
            {
                if (loadTask == null)
                {
                    loadTask = InitializeEnvironmentAsync(browser);
                }
                await loadTask;
                browser.CoreWebView2.NavigateToString(htmlContent ?? string.Empty);
            }
            catch (Exception ex)
            {
                ShowBrowserLoadError(ex);
            }
        }

        /// <summary>
        /// Shows why the browser could not load; a failed setup is dropped so the next call tries again.
        /// </summary>
        private void ShowBrowserLoadError(Exception ex)
        {
            if (loadTask != null && (loadTask.IsFaulted || loadTask.IsCanceled))
            {
                loadTask = null;
            }
            XtraMessageBox.Show(this, ex.Message);
        }
    }
}
