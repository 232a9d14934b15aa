/*
 * Exposes designer-visible color and font properties on the wizard control, each of which copies
 * one value onto the wizard's own buttons and labels and then onto the controls of each of its
 * pages. Each setter updates the wizard-level controls first, then the pages, and ends with
 * Refresh so the change is drawn. Most getters read the value back from a single control, while
 * the border color is kept in the borderColorButton field. Every setter is wrapped in an empty
 * catch, so if a step throws, the controls already written keep the new value and the later ones
 * keep the old one. The welcome page is null-checked for most of its controls, but the other pages
 * are dereferenced directly, so they must exist before any setter runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
	public partial class QlmWizardControl : UserControl, ISupportInitialize
	{
		/// <summary>
		/// Each button gets the value in both Activecolor and Normalcolor. Because DefaultValue is
		/// Transparent, the designer serializes this property only when it differs from
		/// Transparent.
		/// </summary>
		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Background color of all buttons and progress bar.")]
		[DefaultValue(typeof(Color), "Transparent")]
		public Color QlmBackColorButtons
		{
			get
			{
				// The getter reports ButtonFinish's Normalcolor, so it shows whatever that one
				// button currently holds, even if the other buttons have been changed separately.
				return ButtonFinish.Normalcolor;
			}
			set
			{
				try
				{
					ButtonFinish.Activecolor = value;
					ButtonFinish.Normalcolor = value;
					ButtonCancel.Activecolor = value;
					ButtonCancel.Normalcolor = value;
					backButton.Activecolor = value;
					backButton.Normalcolor = value;
					nextButton.Activecolor = value;
					nextButton.Normalcolor = value;
					// When the welcome page is null, its buttons and text are skipped, but the
					// remaining pages below are still updated.
					if (welcomePage != null)
					{
						welcomePage.btnProductFeatures.Activecolor = value;
						welcomePage.btnProductFeatures.Normalcolor = value;
						welcomePage.btnUpgradeKeyToSubscription.Activecolor = value;
						welcomePage.btnUpgradeKeyToSubscription.Normalcolor = value;
						// A failure while setting the text's BackColor is swallowed here, so the
						// pages below still receive the color.
						try
						{
							// When the value is Color.Transparent, the welcome text takes the control's
							// own BackColor instead of the value itself.
							if (value == Color.Transparent)
							{
								welcomePage.text.BackColor = BackColor;
							}
							else
							{
								welcomePage.text.BackColor = value;
							}
						}
						catch
						{
						}
					}
					// None of these pages is null-checked. If one is missing, the outer catch ends
					// the setter at that point.
					activationMethodPage.onlineButton.Activecolor = value;
					activationMethodPage.onlineButton.Normalcolor = value;
					activationMethodPage.offlineButton.Activecolor = value;
					activationMethodPage.offlineButton.Normalcolor = value;
					onlineActivationPage.btnActivationReactivate.Activecolor = value;
					onlineActivationPage.btnActivationReactivate.Normalcolor = value;
					onlineActivationPage.btnActivationBack.Activecolor = value;
					onlineActivationPage.btnActivationBack.Normalcolor = value;
					offlineActivationPage.ActivateButton.Activecolor = value;
					offlineActivationPage.ActivateButton.Normalcolor = value;
					deactivationPage.confirmButton.Activecolor = value;
					deactivationPage.confirmButton.Normalcolor = value;
					deactivationPage.confirmButton.Activecolor = value;
					deactivationPage.confirmButton.Normalcolor = value;
					floatingLicensePage.BrowseButton.Activecolor = value;
					floatingLicensePage.BrowseButton.Normalcolor = value;
					floatingLicensePage.BrowseButton.Activecolor = value;
					floatingLicensePage.BrowseButton.Normalcolor = value;
					registerUserPage.btnNext.Activecolor = value;
					registerUserPage.btnNext.Normalcolor = value;
					registerUserPage.btnCancel.Activecolor = value;
					registerUserPage.btnCancel.Normalcolor = value;
					// privacyPolicyPage and eulaPage receive only Normalcolor, not Activecolor.
					privacyPolicyPage.qlmButtonNext.Normalcolor = value;
					privacyPolicyPage.qlmButtonPrev.Normalcolor = value;
					eulaPage.btnOffline.Normalcolor = value;
					// Layout is recomputed first, and then Refresh invalidates the control and
					// repaints it immediately.
					this.PerformLayout();
					this.Refresh();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Rewrites the welcome text only in two cases. The first is when QlmFormBackColor equals
		/// QlmFormBackColor2 and also equals Color.Transparent. The second is when QlmFormBackColor
		/// equals the control's BackColor. In every other case the text is left unchanged.
		/// </summary>
		private void RefreshWelcomePage()
		{
			// Without a welcome page, nothing happens.
			if (welcomePage != null)
			{
				// Example: if both form colors are Transparent, the text gets Transparent and the
				// method returns. If QlmFormBackColor is Transparent and QlmFormBackColor2 is
				// White, control falls through to the BackColor comparison.
				if (QlmFormBackColor == QlmFormBackColor2)
				{
					if (QlmFormBackColor == Color.Transparent)
					{
						welcomePage.text.BackColor = QlmFormBackColor;
						return;
					}
				}
				// Example: if QlmFormBackColor and BackColor are both White, the text gets White.
				// If they differ, the text is left as it is.
				if (QlmFormBackColor == BackColor)
				{
					try
					{
						welcomePage.text.BackColor = BackColor;
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Unlike the other color properties, this one keeps its value in the borderColorButton
		/// field, so the getter returns the last value assigned rather than reading it back from a
		/// control.
		/// </summary>
		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Border color of all buttons and progress bar.")]
		[DefaultValue(typeof(Color), "255,137,196,253")]
		public Color QlmBorderColorButtons
		{
			get
			{
				return borderColorButton;
			}
			set
			{
				try
				{
					// The field is written before any control, so the getter already reports the
					// new value even if a later step throws.
					borderColorButton = value;
					ButtonFinish.BorderColor = value;
					ButtonCancel.BorderColor = value;
					backButton.BorderColor = value;
					nextButton.BorderColor = value;
					if (welcomePage != null)
					{
						welcomePage.btnProductFeatures.BorderColor = value;
						welcomePage.btnUpgradeKeyToSubscription.BorderColor = value;
					}
					activationMethodPage.onlineButton.BorderColor = value;
					activationMethodPage.offlineButton.BorderColor = value;
					onlineActivationPage.btnActivationReactivate.BorderColor = value;
					onlineActivationPage.btnActivationBack.BorderColor = value;
					offlineActivationPage.ActivateButton.BorderColor = value;
					deactivationPage.confirmButton.BorderColor = value;
					deactivationPage.confirmButton.BorderColor = value;
					floatingLicensePage.BrowseButton.BorderColor = value;
					floatingLicensePage.BrowseButton.BorderColor = value;
					registerUserPage.btnNext.BorderColor = value;
					registerUserPage.btnCancel.BorderColor = value;
					privacyPolicyPage.qlmButtonNext.BorderColor = value;
					privacyPolicyPage.qlmButtonPrev.BorderColor = value;
					eulaPage.btnOffline.BorderColor = value;
					// welcomePage.text is reached here without a null check. This inner try keeps
					// such a failure from skipping the page bindings below.
					try
					{
						// This applies the same Transparent rule as QlmBackColorButtons. Because
						// both setters write welcomePage.text.BackColor, whichever of the two ran
						// last decides the text's background.
						if (value == Color.Transparent)
						{
							welcomePage.text.BackColor = BackColor;
						}
						else
						{
							welcomePage.text.BackColor = value;
						}
					}
					catch
					{
					}
					// Layout runs before the per-page card borders are applied. Invalidate and
					// Refresh at the end then repaint the control with those borders.
					this.PerformLayout();
					// ApplyCardBorderColor is called on the welcome page only when it exists. The
					// other pages are called unconditionally.
					if (welcomePage != null)
					{
						welcomePage.ApplyCardBorderColor(value);
					}
					// Each page receives the same value through its own ApplyCardBorderColor, in
					// the order written here. A throw stops the remaining calls.
					activationMethodPage.ApplyCardBorderColor(value);
					onlineActivationPage.ApplyCardBorderColor(value);
					offlineActivationPage.ApplyCardBorderColor(value);
					deactivationPage.ApplyCardBorderColor(value);
					floatingLicensePage.ApplyCardBorderColor(value);
					registerUserPage.ApplyCardBorderColor(value);
					eulaPage.ApplyCardBorderColor(value);
					privacyPolicyPage.ApplyCardBorderColor(value);
					this.Invalidate();
					this.Refresh();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The value is applied as ForeColor on the text boxes, and the getter reads it back from
		/// the online page's email box.
		/// </summary>
		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Background color of all text fields.")]
		[DefaultValue(typeof(Color), "255,14,25,50")]
		public Color QlmBackColorText
		{
			get
			{
				return onlineActivationPage.emailTextBox.ForeColor;
			}
			set
			{
				try
				{
					onlineActivationPage.emailTextBox.ForeColor = value;
					offlineActivationPage.ActivationKeyBox.ForeColor = value;
					offlineActivationPage.ResponseBox.ForeColor = value;
					offlineActivationPage.SecondaryCodeBox.ForeColor = value;
					deactivationPage.codeTextBox.ForeColor = value;
					// This label on the floating license page gets the value in the same way as
					// the text boxes.
					floatingLicensePage._dbNameLabel.ForeColor = value;
					registerUserPage.tbxLicenseAdminNameToUse.ForeColor = value;
					registerUserPage.tbxBuyerLicenseKey.ForeColor = value;
					registerUserPage.tbxLicenseAdminEmailToUse.ForeColor = value;
					registerUserPage.tbxProductLicenseKey.ForeColor = value;
					// These two controls get the value as BackColor rather than ForeColor.
					registerUserPage.userEmail.BackColor = value;
					floatingLicensePage._dbTypeComboBox.BackColor = value;
					// Only Refresh is called here, without PerformLayout.
					this.Refresh();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Besides button text, this value also sets the EULA link color, the header label, and the
		/// welcome page's notes box and text.
		/// </summary>
		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Foreground color of all buttons and progress bar.")]
		[DefaultValue(typeof(Color), "255,220,232,245")]
		public Color QlmForeColorButtons
		{
			get
			{
				// The getter reports ButtonFinish's Textcolor, so other controls may hold a
				// different color if they were changed directly.
				return ButtonFinish.Textcolor;
			}
			set
			{
				try
				{
					ButtonFinish.Textcolor = value;
					ButtonCancel.Textcolor = value;
					backButton.Textcolor = value;
					nextButton.Textcolor = value;
					// LinkColor sets the link's normal color only, not the color it shows when
					// active or visited.
					linkEULA.LinkColor = value;
					LabelHeader.ForeColor = value;
					if (welcomePage != null)
					{
						welcomePage.btnProductFeatures.Textcolor = value;
						welcomePage.btnUpgradeKeyToSubscription.Textcolor = value;
						welcomePage.notesBox.ForeColor = value;
						welcomePage.text.ForeColor = value;
					}
					activationMethodPage.onlineButton.Textcolor = value;
					activationMethodPage.offlineButton.Textcolor = value;
					onlineActivationPage.btnActivationReactivate.Textcolor = value;
					onlineActivationPage.btnActivationBack.Textcolor = value;
					offlineActivationPage.ActivateButton.Textcolor = value;
					deactivationPage.confirmButton.Textcolor = value;
					deactivationPage.confirmButton.Textcolor = value;
					floatingLicensePage.BrowseButton.Textcolor = value;
					floatingLicensePage.BrowseButton.Textcolor = value;
					registerUserPage.btnCancel.Textcolor = value;
					registerUserPage.btnNext.Textcolor = value;
					privacyPolicyPage.qlmButtonNext.Textcolor = value;
					privacyPolicyPage.qlmButtonPrev.Textcolor = value;
					eulaPage.btnOffline.Textcolor = value;
					this.Refresh();
				}
				catch
				{
				}
			}
		}

		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Font of all fields such as labels and hyperlinks.")]
		[DefaultValue(typeof(Font), "Calibri, 12pt")]
		public Font QlmFontLabels
		{
			get
			{
				// Without a welcome page the getter returns null, even though the setter still
				// applies the font to the other pages.
				if (welcomePage != null)
				{
					// The getter reads lblWizardTitle, so that label must keep receiving the font in the
					// setter.
					return welcomePage.lblWizardTitle.Font;
				}
				return null;
			}
			set
			{
				try
				{
					if (welcomePage != null)
					{
						// Only this label is read back by the getter. The other welcome page
						// labels receive the same font but are not checked.
						welcomePage.lblWizardTitle.Font = value;
						welcomePage.lblRequestKey.Font = value;
						welcomePage.lblCompanyName.Font = value;
						welcomePage.lblWizardDetails.Font = value;
						welcomePage.lblCurrentVersionValue.Font = value;
						welcomePage.lblProductName.Font = value;
					}
					activationMethodPage.descriptionLabel.Font = value;
					onlineActivationPage.hintLabel.Font = value;
					offlineActivationPage.MessageLabel.Font = value;
					deactivationPage.messageLabel.Font = value;
					// Font is an ambient property in WinForms, so child controls of this group
					// that have no font of their own take it as well.
					floatingLicensePage.captionGroup.Font = value;
					registerUserPage.lblTitle.Font = value;
					LabelHeader.Font = value;
					linkEULA.Font = value;
					// Both links on the offline page use the label font, keeping them consistent
					// with the text of the MessageLabel above them.
					offlineActivationPage.OpenUrlLink.Font = value;
					offlineActivationPage.ScanQrCodeLink.Font = value;
					// Refresh runs last in every setter here, after all controls have been updated.
					this.Refresh();
				}
				catch
				{
				}
			}
		}
	}
}
