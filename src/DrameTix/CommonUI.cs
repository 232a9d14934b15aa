using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraSplashScreen;

namespace DrameTix
{
    /// <summary>The main window's shared UI steps: wait form, skin-change tracking, the licence tab, documents.</summary>
    internal static class CommonUI
    {
        /// <summary>Shows the wait form of the given type over the owner and returns its manager.</summary>
        public static SplashScreenManager ShowWaitForm(Form owner, Type waitFormType, bool useFadeIn, bool useFadeOut, SplashFormStartPosition position, Point? location)
        {
            SplashScreenManager manager = new SplashScreenManager(owner, waitFormType, useFadeIn, useFadeOut, position, location ?? Point.Empty);
            manager.ShowWaitForm();
            return manager;
        }

        public static void SetSplashState(SplashScreenManager splash, string description)
        {
            if (splash != null)
                splash.SetWaitFormDescription(description);
        }

        public static void SetSkinChangedHandler(QlmMainFrm form)
        {
            UserLookAndFeel.Default.StyleChanged += form.OnSkinChanged;
        }

        public static void RemoveSkinChangedHandler(QlmMainFrm form)
        {
            UserLookAndFeel.Default.StyleChanged -= form.OnSkinChanged;
        }

        /// <summary>The key generator back to its start: no features selected, no output.</summary>
        public static void ResetActiveForm(GenerateKeysFrm form, object sender, DevExpress.XtraBars.ItemClickEventArgs a)
        {
            form.btnUnselectAll_Click(sender, a);
            form.ClearOutput();
        }

        /// <summary>Brings the child back as the main window's content.</summary>
        public static void ResetContent(QlmMainFrm form, Form child, bool activate)
        {
            if (activate && child != null)
                form.ActivateChildForm(child);
        }

        /// <summary>Selects the licence page (the page EnableTabs selects for an unlicensed console).</summary>
        public static void ShowTab(QlmMainFrm form, RibbonControl ribbon)
        {
            ribbon.SelectedPage = ribbon.Pages[StringTable.GetString2(52585)];
        }

        /// <summary>Opens a document or address in the embedded browser, or the default one when openBrowser is set.</summary>
        public static void OpenDocument(string path, bool openBrowser)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(path, string.Empty, false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }
    }
}
