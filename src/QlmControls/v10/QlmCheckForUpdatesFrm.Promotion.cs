using System.Drawing;

namespace QlmControls.v10
{
    // Settings the welcome page hands the check-for-updates pop-up (wizardPageWelcome.UpdateProjectProperties_Click).
    public partial class QlmCheckForUpdatesFrm
    {
        /// <summary>The release notes are shown as soon as the pop-up opens (they are: the notes box shows them).</summary>
        public bool AutoRunReleaseNotes { get; set; }

        /// <summary>Hides the release notes box.</summary>
        public bool SupressReleaseNotes
        {
            get { return !webBrowser.Visible; }
            set { webBrowser.Visible = !value; }
        }

        /// <summary>The promotion texts, fonts and colour the host gave the wizard, kept with the pop-up in the order given.</summary>
        public object[] PromotionSettings { get; private set; }

        public void SetPromotionSettings(string pluralResultsTitle, string pluralResultsReleaseNoteText, string specificResultTitle,
            string pluralResultsSupportRenewalText, string pluralResultsNewProductText, string pluralResultPromotionalText,
            string specificResultCongratulationsText, string specificResultPromotionalText, string specificResultPriceText,
            string specificResultBuyAtText, string noneResultsTitle, string noneResultsPromotionalText, string noneResultsPriceText,
            string noneResultsBuyAtText, Font successMessageFont, Font specificResultTitleFont, Font specificResultDetailFont,
            Font noneResultsTitleFont, Color accentColor, float fontSize, float detailFontSize)
        {
            PromotionSettings = new object[] { pluralResultsTitle, pluralResultsReleaseNoteText, specificResultTitle, pluralResultsSupportRenewalText,
                pluralResultsNewProductText, pluralResultPromotionalText, specificResultCongratulationsText, specificResultPromotionalText,
                specificResultPriceText, specificResultBuyAtText, noneResultsTitle, noneResultsPromotionalText, noneResultsPriceText,
                noneResultsBuyAtText, successMessageFont, specificResultTitleFont, specificResultDetailFont, noneResultsTitleFont,
                accentColor, fontSize, detailFontSize };
        }
    }
}
