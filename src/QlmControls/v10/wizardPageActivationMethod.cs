/*
 * A wizard page that asks the user to choose online or offline delivery. Each button's click
 * handler records the choice in performOnlineActivation and then calls NextPage. NextPage checks
 * the parent's redirects first. Otherwise it selects the online page, or sets the caption on the
 * offline page's button.
 */
using QlmControls;
using System;
using System.ComponentModel;

namespace QlmControls.v10;

[ToolboxItem(false)]
public partial class wizardPageActivationMethod : QlmWizardPage
{

    private IContainer components = default;
    /// <summary>
    /// Defaults to true, so online is assumed until the offline button is clicked; the property
    /// below reads and writes this same field.
    /// </summary>
    public bool performOnlineActivation = true;
    internal System.Windows.Forms.Label titleLabel;
    internal System.Windows.Forms.Label descriptionLabel;
    internal System.Windows.Forms.PictureBox iconPictureBox;
    internal QlmButton onlineButton;
    internal QlmButton offlineButton;

    /// <summary>
    /// Hidden from designer serialization, so the designer never writes this value into generated
    /// code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool PerformOnlineActivation
    {
        get
        {
            return performOnlineActivation;
        }
        set
        {
            performOnlineActivation = value;
        }
    }

    protected override System.Windows.Forms.Control CardContentControl
    {
        get
        {
            return tableCardContainer;
        }
    }

    private System.Windows.Forms.TableLayoutPanel tableCardContainer;



    public wizardPageActivationMethod()
    {
        InitializeComponent();

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (!(components == null))
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }





    public override void PostInitialize()
    {
        onlineButton.Text = "I have internet access, register or activate my product now...";
        offlineButton.Text = "I do not have internet access, save the product information to a file instead...";
        // Replaces the theme icon assigned in InitializeComponent with the image Settings returns
        // for the name "PictureBox1".
        iconPictureBox.Image = Settings.GetImage(iconPictureBox.Name);
        PositionControls();
    }

    private void optOffline_Click(object sender, EventArgs e)
    {
        // Must be set before NextPage, which branches on this flag.
        performOnlineActivation = false;
        NextPage();

    }

    private void optOnline_Click(object sender, EventArgs e)
    {
        performOnlineActivation = true;
        NextPage();

    }

    public override void NextPage()
    {
        // Redirects override the user's choice: the global redirect is checked first, then the
        // page-level one.
        if (wizardParent.IsGlobalRedirect)
        {
            ShowPage(wizardParent.GetPage(Settings.GlobalRedirectPage));
            return;
        }
        else if (wizardParent.IsRedirect)
        {
            ShowPage(wizardParent.GetPage(Settings.RedirectPage));
            return;
        }
        else if (performOnlineActivation)
        {
            wizardParent.SelectPage(wizardParent.onlineActivationPage);
            return;
        }

        // The offline branch does not switch pages; it only sets the offline page's button
        // caption. With a hardware scan required, the caption is Continue if the page is already
        // in the wizard, else Next; without a scan it is Finish.
        QlmWizardPage PageToAppend = wizardParent.offlineActivationPage;
        bool AlreadyRegistered = wizardParent.ContainsPage(PageToAppend);
        if (wizardParent.requireHardwareScan)
        {
            if (AlreadyRegistered)
            {
                wizardParent.SetPageButton(PageToAppend, WizardCaptions.Continue, true);
            }
            else
            {
                wizardParent.SetPageButton(PageToAppend, WizardCaptions.Next, true);
            }
        }
        else
        {
            wizardParent.SetPageButton(PageToAppend, WizardCaptions.Finish, true);
        }
    }

    public override void SetFinishButton()
    {
        wizardParent.SetPageButton(this, WizardCaptions.Finish, true);
        // On this page the Finish button cancels.
        FinishButtonAction = EFinishButtonAction.Cancel;
    }

    private void QlmStatement_Load(object sender, EventArgs e)
    {
        PositionControls();

    }

    private void QlmStatement_Resize(object sender, EventArgs e)
    {
        PositionControls();
    }



    /// <summary>
    /// Empty, so the calls from Load, Resize and PostInitialize move nothing.
    /// </summary>
    public override void PositionControls()
    {
    }
}
