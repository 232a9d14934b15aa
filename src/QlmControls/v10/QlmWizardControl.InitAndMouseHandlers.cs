/*
 * Handles the wizard's internal events: the buy-now activation flow, guarding navigation,
 * free-link clicks, DPI image scaling, the license-binding check and forwarding of child mouse
 * events. The buy-now path either opens the URL in an in-app browser dialog or hands it to the
 * shell. With session ids, it then fetches the activation key recorded for that session and runs
 * activation. The image helpers share a dpiScale field cached on first use, and they mark bitmaps
 * they produce with Tag = true so ScaleImage won't enlarge them again. EndInit loads settings and
 * builds pages once, unless IsInitialized is already true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Drawing.Imaging;
using QlmLicenseLib;

namespace QlmControls.v10
{
	public partial class QlmWizardControl : UserControl, ISupportInitialize
	{
		#region Internal Events and Methods
		/// <summary>
		/// Runs the buy-now flow only when buyNowUrl is set, then always raises OnActivateClicked,
		/// even after a failure, because the outer catch swallows every exception.
		/// </summary>
		private void HandleActivate(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(buyNowUrl))
			{
				try
				{
			    if (UseWebView2)
			    {
			      string sessionGuid = String.Empty;
			      string winGuid = buyNowUrl;
					
			      if (UseSessionId)
			      {
			        // A fresh GUID is appended to the URL so the purchase can later be looked up
			        // by this same value when the key is requested below.
			        sessionGuid = Guid.NewGuid().ToString();
			        winGuid = winGuid + sessionGuid;
			      }

			      QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 165, StringTable.GetString2(237130), "buying license from URL: " + winGuid);

			      // UseWebView2 is true, so use view browser window instead.
			      //
			      try
			      {
			        QlmBrowserFrm newbrowser = new QlmBrowserFrm(this, ContentViewer,
            winGuid, LoaderId, ShowActions);
			        QlmBrowserFrm.ApplyDarkTitleBar(newbrowser, QlmBrowserFrm.IsDarkTheme((Form)TopLevelControl));
			        // ShowDialog blocks until the browser form closes, so the key lookup below
			        // runs only after the user has finished with or dismissed the purchase page.
			        newbrowser.ShowDialog(this);
			      }
			      catch(Exception exc)
			      {
					QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)1, 170, StringTable.GetString2(237130), "Error in QlmBrowserFrm:" + exc.ToMessageAndCompleteStacktrace());
			      }

			      if (UseSessionId)
			      {
					  QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 95, StringTable.GetString2(237130), "launching weburl: " + sessionGuid);

					  string response = null;
					  // Asks the license library for the activation key recorded against the
					  // session GUID; the raw response is then parsed into li.
					  license.GetActivationKeyFromUserData(String.Empty, sessionGuid, out response);
					  QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 100, StringTable.GetString2(237130), response);

					  ILicenseInfo li = new LicenseInfo();
					  string message = String.Empty;

					  if (license.ParseResults(response, ref li, ref message))
					  {
						  if (!String.IsNullOrEmpty(li.ActivationKey))
						  {
							  QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 105, StringTable.GetString2(237130), StringTable.GetString2(237408));
							  // PrepareActivation runs before the key is stored. The key is then
							  // formatted with the arguments 5, 5 and assigned to QlmActivationKey
							  // before ProcessActivation runs on the online activation tab.
							  PrepareActivation();
							  string formattedKey = license.FormatLicenseKeyEx(li.ActivationKey, 5, 5);
							  QlmActivationKey = formattedKey;
							  license.GetLicenseInfo(String.Empty, li.ActivationKey, false, out _, out message);
							  QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 110, StringTable.GetString2(237130), String.Format(StringTable.GetString2(237337)));
							  ProcessActivation(OnlineActivationTabNum);
						  }
						  else
						  {
							  QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 115, StringTable.GetString2(237130), StringTable.GetString2(241107));
						  }
					  }
					  else
					  {
						  QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 120, StringTable.GetString2(237130), StringTable.GetString2(241034));
					  }
			      }
			      else
			      {
					  QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 125, StringTable.GetString2(237130), StringTable.GetString2(240992));
			      }
			    }
			    else
			    {
			      // Without WebView2 the URL goes to the shell's default handler, and no
			      // activation key is fetched here.
			      ProcessStartInfo sInfo = new ProcessStartInfo(buyNowUrl);
						sInfo.UseShellExecute = true;
						Process.Start(sInfo);
				  }
				}
				catch
				{
				}
			}

			OnActivateClicked(sender, e);
		}

		/// <summary>
		/// Marks Navigated first. For an evaluation that is expired, disabled or invalid, it forces
		/// the welcome page back and returns without raising OnNavigation.
		/// </summary>
		private void HandleNavigation(object sender, EventArgs e)
		{
			Navigated = true;

			if (IsEvaluation)
			{
				if (IsExpired || IsDisabled || IsInvalid)
				{
					welcomePage.Select();
					return;
				}
			}

			OnNavigation(sender, e);
		}

		/// <summary>
		/// Empty; all setup work happens in EndInit.
		/// </summary>
		public void BeginInit()
		{
		}

		void ShowMessage(string msg)
		{
			// Shows nothing when DisplayMessages is false.
			if (DisplayMessages)
			{
				MessageBox.Show(this, msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		public void EndInit()
		{
			// Repeated calls only log. LoadSettings must run before InitializePages so the pages
			// are built from the loaded settings.
			if (IsInitialized)
			{
				LogInfo(StringTable.GetString2(240258));
				return;
			}

			LogInfo(StringTable.GetString2(240202));
			LoadSettings();
			InitializePages();
		}

		private void RefreshInfoLabel(object sender, EventArgs e)
		{
			SetInfoText(LabelHeader);
		}

		/// <summary>
		/// Scales by screen DPI relative to 96, computed once and cached in dpiScale. For example,
		/// at 144 DPI the scale is 1.5 and a 32x32 image becomes 48x48.
		/// </summary>
		internal Image ScaleImage(Image image)
		{
			if (dpiScale == 0.0M)
			{
				using (Graphics destGraphics = this.CreateGraphics())
				{
					dpiScale = (decimal)(destGraphics.DpiX / 96);
				}
			}

			// The null check comes after the scale is cached, so even a call with null fills
			// dpiScale.
			if (image == null)
			{
				return null;
			}

			int newWidth = Convert.ToInt32((image.Width * dpiScale));
			int newHeight = Convert.ToInt32((image.Height * dpiScale));

			// At 96 DPI both sizes match and the original image is returned unchanged.
			if (image.Width == newWidth && image.Height == newHeight)
			{
				return image;
			}

			try
			{
				// A true Tag marks a bitmap this code already produced, which prevents double
				// scaling. A non-bool Tag throws on the cast, that exception is swallowed, and
				// scaling goes ahead.
				if (image != null && image.Tag != null && ((bool)image.Tag))
				{
					return image;
				}
			}
			catch
			{
			}

			Rectangle destRect = new Rectangle(0, 0, newWidth, newHeight);

			Bitmap destImage = new Bitmap(newWidth, newHeight);
			destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (Graphics destGraphics = Graphics.FromImage(destImage))
			{
				destGraphics.CompositingMode = CompositingMode.SourceCopy;
				destGraphics.CompositingQuality = CompositingQuality.HighQuality;
				destGraphics.SmoothingMode = SmoothingMode.HighQuality;
				destGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
				destGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				using (ImageAttributes wrapMode = new ImageAttributes())
				{
					// TileFlipXY mirrors the source past its edges so bicubic sampling at the
					// border doesn't blend in transparent pixels.
					wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
					destGraphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
					destImage.Tag = true;
				}
			}

			return destImage;
		}

		/// <summary>
		/// Unlike ScaleImage, it ignores DPI and Tag. Any failure returns the input unchanged: a
		/// null image throws on Width and yields null, and a zero size makes the Bitmap constructor
		/// throw.
		/// </summary>
		internal Image ResizeImage(Image image, int newWidth, int newHeight)
		{
			Image retval;

			try
			{
				if (image.Width == newWidth && image.Height == newHeight)
				{
					return image;
				}

				Rectangle destRect = new Rectangle(0, 0, newWidth, newHeight);

				Bitmap destImage = new Bitmap(newWidth, newHeight);
				destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
				using (Graphics destGraphics = Graphics.FromImage(destImage))
				{
					destGraphics.CompositingMode = CompositingMode.SourceCopy;
					destGraphics.CompositingQuality = CompositingQuality.HighQuality;
					destGraphics.SmoothingMode = SmoothingMode.HighQuality;
					destGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
					destGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					using (ImageAttributes wrapMode = new ImageAttributes())
					{
						wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
						destGraphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
						destImage.Tag = true;
					}
				}

				retval = destImage;
			}
			catch
			{
				return image;
			}

			return retval;
		}

		internal void LoadImage(PictureBox pict, ImageList imgList, string image)
		{
			try
			{
				// A key not in the list gives null, so the picture box is cleared. Exceptions such
				// as a null pict or imgList are ignored and leave the picture unchanged.
				pict.Image = ScaleImage(((Image)imgList.Images[image]));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens LinkFreeURL through the shell and ignores launch failures. OnLinkClicked is raised
		/// either way.
		/// </summary>
		private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!String.IsNullOrEmpty(LinkFreeURL))
			{
				try
				{
					ProcessStartInfo sInfo = new ProcessStartInfo(LinkFreeURL);
					sInfo.UseShellExecute = true;
					Process.Start(sInfo);
				}
				catch
				{
				}
			}

			OnLinkClicked(sender, e);
		}

		internal Encoding GetEncoding()
		{
			// UTF-8 when unicodeEncryptionEncoding is set, otherwise ASCII.
			if (unicodeEncryptionEncoding)
			{
				return Encoding.UTF8;
			}

			return Encoding.ASCII;
		}

		internal bool IsLicenseBound()
		{
			// Per-feature licenses are never reported as bound. Any other type counts as bound if
			// licenseStatus passes IsTrue for 2, 4 or 8, checked in that order.
			if (licenseType != ELicenseBinding.PerFeature)
			{
				if (!IsTrue(licenseStatus, 2))
				{
					if (!IsTrue(licenseStatus, 4))
					{
						return IsTrue(licenseStatus, 8);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Re-raises ChildMouseDownHandler with this control as sender, so subscribers see the
		/// wizard rather than the child control; it does nothing without subscribers.
		/// </summary>
		private void RaiseMouseDown(object sender, MouseEventArgs e)
		{
			if (ChildMouseDownHandler == null)
			{
				return;
			}
			// Raise the event
			ChildMouseDownHandler(this, e);
		}

		private void HandleMouseEnter(object sender, MouseEventArgs e)
		{
		}

		private void HandleMouseLeave(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Forwards to ChildMouseDownHandler with this control as sender.
		/// </summary>
		private void RaiseMouseMove(object sender, MouseEventArgs e)
		{

			// Raise the event
			if (ChildMouseDownHandler == null)
			{
				return;
			}
			ChildMouseDownHandler(this, e);
		}

		/// <summary>
		/// Forwards to ChildMouseMoveHandler with this control as sender.
		/// </summary>
		private void RaiseMouseUp(object sender, MouseEventArgs e)
		{

			// Raise the event
			if (ChildMouseMoveHandler == null)
			{
				return;
			}
			ChildMouseMoveHandler(this, e);
		}

		/// <summary>
		/// Forwards to ChildMouseUpHandler with this control as sender.
		/// </summary>
		private void RaiseMouseWheel(object sender, MouseEventArgs e)
		{
			// Raise the event
			if (ChildMouseUpHandler == null)
			{
				return;
			}
			ChildMouseUpHandler(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			// The designer component container is released only on explicit disposal, before the
			// base class cleans up.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
