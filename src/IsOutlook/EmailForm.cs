/*
 * Composes and sends email from a DevExpress ribbon form: a rich-edit body with the full set of
 * ribbon formatting commands, fields for To, Cc, Bcc, Reply-To and Subject, and combos for account
 * and provider. One constructor builds the form from data rows and columns, the other from a plain
 * recipient string. Each first creates the designer controls, then builds a QlmEmailer from the
 * SMTP, Graph and Gmail API senders it is given, and stores the default provider and HTML editor
 * name. The ribbon check items hold the bcc and one-per-customer options, and the two read-only
 * properties expose them. Any constructor failure is logged with a code of its own and rethrown.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Design;
using DevExpress.XtraRichEdit.Forms.Design;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraSplashScreen;
using PelreBex;
using QlmUtils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IsOutlook
{
	public partial class EmailForm : RibbonForm
	{
		private const string HtmlExtension = ".html";
		private const string Form2007Tag = "EmailForm2007";

		private bool mPinFlag = false;
		/// <summary>
		/// The mailer is created by whichever constructor runs: from rows, columns and options in
		/// the first, from the recipient string in the second. If anything before that line throws,
		/// the constructor rethrows, so no form with a null mailer is handed back.
		/// </summary>
		private QlmUtils.QlmEmailer mQlmMailer = null;
		// splash
		private SplashScreenManager splashManager = null;
		/// <summary>
		/// The bcc check's state as the form was built or loaded, put back on the mailer when a
		/// template without customer variables is chosen.
		/// </summary>
		private bool savedBccUserGroupOwner;

		/// <summary>
		/// Starts as Smtp; both constructors then overwrite it with the provider the caller passes
		/// in.
		/// </summary>
		private PelreBex.EmailAccountProvider defaultProvider = PelreBex.EmailAccountProvider.Smtp;

		/// <summary>
		/// Set only by the recipient-string constructor; the row-based constructor leaves it empty.
		/// </summary>
		string mRecipients = string.Empty;
		/// <summary>
		/// Set when the selected template is sent from its file: the body is read from that file
		/// instead of the editor.
		/// </summary>
		private bool useTemplateFile;
		/// <summary>
		/// Both constructors copy this from their htmlEditor argument right after
		/// InitializeComponent.
		/// </summary>
		private string htmlEditorName = string.Empty;

		/// <summary>
		/// Designer fields, all created by InitializeComponent. Both constructors call it before
		/// anything else, so none of these controls may be used ahead of that call.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private RibbonControl ribbonControl;
		private RibbonStatusBar ribbonStatusBar;
		private Panel mainPanel;
		private Label toLabel;
		private Label subjectLabel;
		private Label attachmentLabel;
		private Label bccLabel;
		private Label ccLabel;
		private Label accountLabel;
		private Label providerLabel;
		private FileNewItem fileNewItem;
		private FileOpenItem fileOpenItem;
		private FileSaveItem fileSaveItem;
		private FileSaveAsItem fileSaveAsItem;
		private QuickPrintItem quickPrintItem;
		private PrintItem printItem;
		private PrintPreviewItem printPreviewItem;
		private UndoItem undoItem;
		private RedoItem redoItem;
		private CutItem cutItem;
		private CopyItem copyItem;
		private PasteItem pasteItem;
		private ChangeFontNameItem changeFontNameItem;
		private RepositoryItemFontEdit fontNameEdit;
		private ChangeFontSizeItem changeFontSizeItem;
		private RepositoryItemRichEditFontSizeEdit fontSizeEdit;
		private ChangeFontColorItem changeFontColorItem;
		private ChangeFontBackColorItem changeFontBackColorItem;
		private ToggleFontBoldItem toggleFontBoldItem;
		private ToggleFontItalicItem toggleFontItalicItem;
		private ToggleFontUnderlineItem toggleFontUnderlineItem;
		private ToggleFontDoubleUnderlineItem toggleFontDoubleUnderlineItem;
		private ToggleFontStrikeoutItem toggleFontStrikeoutItem;
		private ToggleFontDoubleStrikeoutItem toggleFontDoubleStrikeoutItem;
		private ToggleFontSuperscriptItem toggleFontSuperscriptItem;
		private ToggleFontSubscriptItem toggleFontSubscriptItem;
		private ChangeTextCaseItem changeTextCaseItem;
		private MakeTextUpperCaseItem makeTextUpperCaseItem;
		private MakeTextLowerCaseItem makeTextLowerCaseItem;
		private ToggleTextCaseItem toggleTextCaseItem;
		private FontSizeIncreaseItem fontSizeIncreaseItem;
		private FontSizeDecreaseItem fontSizeDecreaseItem;
		private ClearFormattingItem clearFormattingItem;
		private ShowFontFormItem showFontFormItem;
		private ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem;
		private ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem;
		private ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem;
		private ToggleParagraphAlignmentJustifyItem toggleParagraphAlignmentJustifyItem;
		private ChangeParagraphLineSpacingItem changeParagraphLineSpacingItem;
		private SetSingleParagraphSpacingItem setSingleParagraphSpacingItem;
		private SetSesquialteralParagraphSpacingItem setSesquialteralParagraphSpacingItem;
		private SetDoubleParagraphSpacingItem setDoubleParagraphSpacingItem;
		private ShowLineSpacingFormItem showLineSpacingFormItem;
		private AddSpacingBeforeParagraphItem addSpacingBeforeParagraphItem;
		private RemoveSpacingBeforeParagraphItem removeSpacingBeforeParagraphItem;
		private AddSpacingAfterParagraphItem addSpacingAfterParagraphItem;
		private RemoveSpacingAfterParagraphItem removeSpacingAfterParagraphItem;
		private ToggleBulletedListItem toggleBulletedListItem;
		private ToggleNumberingListItem toggleNumberingListItem;
		private ToggleMultiLevelListItem toggleMultiLevelListItem;
		private DecreaseIndentItem decreaseIndentItem;
		private IncreaseIndentItem increaseIndentItem;
		private ToggleShowWhitespaceItem toggleShowWhitespaceItem;
		private ShowParagraphFormItem showParagraphFormItem;
		private ChangeStyleItem changeStyleItem;
		private RepositoryItemRichEditStyleEdit styleEdit;
		private FindItem findItem;
		private ReplaceItem replaceItem;
		private InsertPageBreakItem insertPageBreakItem;
		private InsertTableItem insertTableItem;
		private InsertPictureItem insertPictureItem;
		private InsertBookmarkItem insertBookmarkItem;
		private InsertHyperlinkItem insertHyperlinkItem;
		private EditPageHeaderItem editPageHeaderItem;
		private EditPageFooterItem editPageFooterItem;
		private InsertPageNumberItem insertPageNumberItem;
		private InsertPageCountItem insertPageCountItem;
		private InsertSymbolItem insertSymbolItem;
		private ChangeSectionPageMarginsItem changeSectionPageMarginsItem;
		private SetNormalSectionPageMarginsItem setNormalSectionPageMarginsItem;
		private SetNarrowSectionPageMarginsItem setNarrowSectionPageMarginsItem;
		private SetModerateSectionPageMarginsItem setModerateSectionPageMarginsItem;
		private SetWideSectionPageMarginsItem setWideSectionPageMarginsItem;
		private ChangeSectionPageOrientationItem changeSectionPageOrientationItem;
		private SetPortraitPageOrientationItem setPortraitPageOrientationItem;
		private SetLandscapePageOrientationItem setLandscapePageOrientationItem;
		private ChangeSectionColumnsItem changeSectionColumnsItem;
		private SetSectionOneColumnItem setSectionOneColumnItem;
		private SetSectionTwoColumnsItem setSectionTwoColumnsItem;
		private SetSectionThreeColumnsItem setSectionThreeColumnsItem;
		private InsertMergeFieldItem insertMergeFieldItem;
		private ShowAllFieldCodesItem showAllFieldCodesItem;
		private ShowAllFieldResultsItem showAllFieldResultsItem;
		private ToggleViewMergedDataItem toggleViewMergedDataItem;
		private SwitchToSimpleViewItem switchToSimpleViewItem;
		private SwitchToDraftViewItem switchToDraftViewItem;
		private SwitchToPrintLayoutViewItem switchToPrintLayoutViewItem;
		private ToggleShowHorizontalRulerItem toggleShowHorizontalRulerItem;
		private ToggleShowVerticalRulerItem toggleShowVerticalRulerItem;
		private ZoomOutItem zoomOutItem;
		private ZoomInItem zoomInItem;
		private GoToPageHeaderItem goToPageHeaderItem;
		private GoToPageFooterItem goToPageFooterItem;
		private GoToNextHeaderFooterItem goToNextHeaderFooterItem;
		private GoToPreviousHeaderFooterItem goToPreviousHeaderFooterItem;
		private ToggleLinkToPreviousItem toggleLinkToPreviousItem;
		private ToggleDifferentFirstPageItem toggleDifferentFirstPageItem;
		private ToggleDifferentOddAndEvenPagesItem toggleDifferentOddAndEvenPagesItem;
		private ClosePageHeaderFooterItem closePageHeaderFooterItem;
		private ChangeTableCellsShadingItem changeTableCellsShadingItem;
		private ChangeTableBordersItem changeTableBordersItem;
		private ToggleTableCellsBottomBorderItem toggleTableCellsBottomBorderItem;
		private ToggleTableCellsTopBorderItem toggleTableCellsTopBorderItem;
		private ToggleTableCellsLeftBorderItem toggleTableCellsLeftBorderItem;
		private ToggleTableCellsRightBorderItem toggleTableCellsRightBorderItem;
		private ResetTableCellsAllBordersItem resetTableCellsAllBordersItem;
		private ToggleTableCellsAllBordersItem toggleTableCellsAllBordersItem;
		private ToggleTableCellsOutsideBorderItem toggleTableCellsOutsideBorderItem;
		private ToggleTableCellsInsideBorderItem toggleTableCellsInsideBorderItem;
		private ToggleTableCellsInsideHorizontalBorderItem toggleTableCellsInsideHorizontalBorderItem;
		private ToggleTableCellsInsideVerticalBorderItem toggleTableCellsInsideVerticalBorderItem;
		private ToggleShowTableGridLinesItem toggleShowTableGridLinesItem;
		private ChangeTableBorderLineStyleItem changeTableBorderLineStyleItem;
		private RepositoryItemBorderLineStyle borderLineStyleEdit;
		private ChangeTableBorderLineWeightItem changeTableBorderLineWeightItem;
		private RepositoryItemBorderLineWeight borderLineWeightEdit;
		private ChangeTableBorderColorItem changeTableBorderColorItem;
		private SelectTableElementsItem selectTableElementsItem;
		private SelectTableCellItem selectTableCellItem;
		private SelectTableColumnItem selectTableColumnItem;
		private SelectTableRowItem selectTableRowItem;
		private SelectTableItem selectTableItem;
		private DeleteTableElementsItem deleteTableElementsItem;
		private ShowDeleteTableCellsFormItem showDeleteTableCellsFormItem;
		private DeleteTableColumnsItem deleteTableColumnsItem;
		private DeleteTableRowsItem deleteTableRowsItem;
		private DeleteTableItem deleteTableItem;
		private InsertTableRowAboveItem insertTableRowAboveItem;
		private InsertTableRowBelowItem insertTableRowBelowItem;
		private InsertTableColumnToLeftItem insertTableColumnToLeftItem;
		private InsertTableColumnToRightItem insertTableColumnToRightItem;
		private ShowInsertTableCellsFormItem showInsertTableCellsFormItem;
		private MergeTableCellsItem mergeTableCellsItem;
		private ShowSplitTableCellsForm showSplitTableCellsForm;
		private SplitTableItem splitTableItem;
		private ToggleTableCellsTopLeftAlignmentItem toggleTableCellsTopLeftAlignmentItem;
		private ToggleTableCellsTopCenterAlignmentItem toggleTableCellsTopCenterAlignmentItem;
		private ToggleTableCellsTopRightAlignmentItem toggleTableCellsTopRightAlignmentItem;
		private ToggleTableCellsMiddleLeftAlignmentItem toggleTableCellsMiddleLeftAlignmentItem;
		private ToggleTableCellsMiddleCenterAlignmentItem toggleTableCellsMiddleCenterAlignmentItem;
		private ToggleTableCellsMiddleRightAlignmentItem toggleTableCellsMiddleRightAlignmentItem;
		private ToggleTableCellsBottomLeftAlignmentItem toggleTableCellsBottomLeftAlignmentItem;
		private ToggleTableCellsBottomCenterAlignmentItem toggleTableCellsBottomCenterAlignmentItem;
		private ToggleTableCellsBottomRightAlignmentItem toggleTableCellsBottomRightAlignmentItem;
		private ProtectDocumentItem protectDocumentItem;
		private ChangeRangeEditingPermissionsItem changeRangeEditingPermissionsItem;
		private UnprotectDocumentItem unprotectDocumentItem;
		private HomeRibbonPage homeRibbonPage;
		private ClipboardRibbonPageGroup clipboardRibbonPageGroup;
		private FontRibbonPageGroup fontRibbonPageGroup;
		private ParagraphRibbonPageGroup paragraphRibbonPageGroup;
		private StylesRibbonPageGroup stylesRibbonPageGroup;
		private EditingRibbonPageGroup editingRibbonPageGroup;
		private InsertRibbonPage insertRibbonPage;
		private PagesRibbonPageGroup pagesRibbonPageGroup;
		private TablesRibbonPageGroup tablesRibbonPageGroup;
		private IllustrationsRibbonPageGroup illustrationsRibbonPageGroup;
		private LinksRibbonPageGroup linksRibbonPageGroup;
		private HeaderFooterRibbonPageGroup headerFooterRibbonPageGroup;
		private SymbolsRibbonPageGroup symbolsRibbonPageGroup;
		private PageLayoutRibbonPage pageLayoutRibbonPage;
		private PageSetupRibbonPageGroup pageSetupRibbonPageGroup;
		private ViewRibbonPage viewRibbonPage;
		private DocumentViewsRibbonPageGroup documentViewsRibbonPageGroup;
		private ShowRibbonPageGroup showRibbonPageGroup;
		private ZoomRibbonPageGroup zoomRibbonPageGroup;
		private RichEditBarController richEditBarController;
		private BarButtonItem toolbarButtonItem;
		private RibbonPageGroup mainPageGroup;
		private ToolTipController toolTipController;
		/// <summary>
		/// Holds the message body. The row-based constructor hooks its context menu so that the
		/// Font entry can be handled.
		/// </summary>
		private RichEditControl bodyEditor;
		private Panel editorPanel;
		private ImageCollection smallImages;
		private BarButtonItem secondaryButtonItem;
		private ImageCollection largeImages;
		private RibbonPageGroup extraPageGroup;
		private GroupControl recipientsGroup;
		private TextEdit subjectEdit;
		private TextEdit bccEdit;
		private TextEdit ccEdit;
		private TextEdit toEdit;
		private ComboBoxEdit accountCombo;
		private ComboBoxEdit providerCombo;
		private ComboBoxEdit accountCombo2;
		private LayoutControl layoutControl;
		private LayoutControlGroup rootLayoutGroup;
		private LayoutControlItem recipientsLayoutItem;
		private LayoutControlItem bodyLayoutItem;
		private SplitterItem splitterItem;
		private TextEdit replyToEdit;
		private Label footerLabel;
		/// <summary>
		/// Backs BccUserGroupOwner. The row-based constructor checks it from its bccUserGroupOwner
		/// argument; the recipient constructor leaves it as InitializeComponent set it.
		/// </summary>
		private BarCheckItem bccCheckItem;
		/// <summary>
		/// Backs SendOnePerCustomer. Only the row-based constructor sets it, from its
		/// sendOnePerCustomer argument.
		/// </summary>
		private BarCheckItem sendOnePerCustomerItem;


		/// <summary>
		/// Builds the form for mailing to a set of data rows. Controls come first because the
		/// handler hookup and the check items below need them. The mailer comes next, and the two
		/// checks then copy the same flags the mailer got, so the ribbon starts out matching the
		/// mailer.
		/// </summary>
		public EmailForm( List<DataRow> dgvrows,
						  List<DataColumn> dgvcols,
						  string templatesFolder,
						  PelreBex.SmtpSender soSmtp,
						  PelreBex.SoGraphMail soGraphMail,
						  PelreBex.SoGmailApi soGmail,
						  MailProcessor mailProcessor,
						  bool bccUserGroupOwner,
						  bool sendOnePerCustomer,
						  string emailDateFormat,
						  PelreBex.EmailAccountProvider defaultEmailProvider,
						  string htmlEditor )
		{
			// Any exception, from the designer or from the mailer, is logged with code 120 and
			// rethrown with a bare throw, which keeps the original stack trace.
			try
			{
				InitializeComponent();

				htmlEditorName = htmlEditor;

				// Attached here, after InitializeComponent has created bodyEditor; attaching it
				// earlier would dereference a null control.
				bodyEditor.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler( OnPopupMenuShowing );

				mQlmMailer = new QlmEmailer( dgvrows,
											 dgvcols,
											 templatesFolder,
											 soSmtp,
											 soGraphMail,
											 soGmail,
											 mailProcessor,
											 bccUserGroupOwner,
											 sendOnePerCustomer,
											 emailDateFormat );
				// These mirror the bccUserGroupOwner and sendOnePerCustomer values just given to
				// the mailer, so the checks and the mailer begin in agreement.
				bccCheckItem.Checked = bccUserGroupOwner;
				sendOnePerCustomerItem.Checked = sendOnePerCustomer;
				defaultProvider = defaultEmailProvider;
			}
			catch ( Exception ex )
			{
				// Code 120 marks a failure in this constructor; the recipient constructor logs
				// 125, so the log tells the two apart.
				TelroNex.m_evtLog.WriteError( ex.ToString(), 120, "EmailForm" );
				throw;
			}
		}
		/// <summary>
		/// Runs when the editor's context menu is about to open. Each top-level item captioned
		/// exactly "Font" (an ordinal, case-sensitive match) gets a separator drawn above it and
		/// OnPopupItemClick added to its Click. Any exception raised here is caught and dropped, so
		/// the menu still opens.
		/// </summary>
		void OnPopupMenuShowing( object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e )
		{
			try
			{
				// Find the 'Font' submenu.
				foreach ( DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items )
				{
					// The match is exact, so a caption that differs in case or wording is left
					// unchanged.
					if ( item.Caption == "Font" )
					{
						item.BeginGroup = true;
						item.Click += new EventHandler( OnPopupItemClick );
					}
				}
			}
			catch { }
		}
		/// <summary>
		/// Shows the text of the body's current selection in a message box. With nothing selected
		/// the selected range is empty, so the box shows an empty string. Any exception is caught
		/// and ignored.
		/// </summary>
		void OnPopupItemClick( object sender, System.EventArgs e )
		{
			try
			{
				MessageBox.Show( bodyEditor.Document.GetText( bodyEditor.Document.Selection ) );
			}
			catch { };
		}

		/// <summary>
		/// Builds the form for one recipient string. The order is the same as the row-based
		/// constructor: controls, then the editor name, then the mailer built from the string and
		/// the senders. The To field is filled afterwards, and the bcc state is read back last.
		/// </summary>
		public EmailForm( string recipients,
						  string templatesFolder,
						  PelreBex.SmtpSender soSmtp,
						  PelreBex.SoGraphMail soGraphMail,
						  PelreBex.SoGmailApi soGmail,
						  string emailDateFormat,
						  PelreBex.EmailAccountProvider defaultEmailProvider,
						  string htmlEditor )
		{
			try
			{
				InitializeComponent();

				htmlEditorName = htmlEditor;

				mRecipients = recipients;
				mQlmMailer = new QlmEmailer( recipients, templatesFolder, soSmtp, soGraphMail, soGmail, emailDateFormat );
				defaultProvider = defaultEmailProvider;

				// Shows the raw string first; a few lines down it is replaced by the mailer's
				// Recipients, so the field ends up showing the mailer's version of the list.
				toEdit.Text = recipients;

				// The check item is not set in this constructor, so the value read here is the
				// state InitializeComponent left it in. That one value goes both to the mailer and
				// to savedBccUserGroupOwner.
				mQlmMailer.BccUserGroupOwner = savedBccUserGroupOwner = BccUserGroupOwner;
				// Overwrites the raw text put in the field above. If the mailer changes the list,
				// the user sees and edits that changed form.
				toEdit.EditValue = mQlmMailer.Recipients;
			}
			catch ( Exception ex )
			{
				// Code 125 marks a failure in this constructor, as opposed to 120 for the
				// row-based one.
				TelroNex.m_evtLog.WriteError( ex.ToString(), 125, "EmailForm" );
				throw;
			}
		}

		private bool HasMultipleRecipients()
		{
			if ( !string.IsNullOrEmpty( toEdit.Text ) )
			{
				char[] charsToTrim = { ';', ',' };
				string[] addresses = toEdit.Text.Split( charsToTrim, StringSplitOptions.RemoveEmptyEntries );
				if ( addresses != null && addresses.Length > 1 )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the check item on every call, so after the form is built it reflects what the user
		/// has toggled, not the value passed to the constructor.
		/// </summary>
		public bool BccUserGroupOwner
		{
			get { return bccCheckItem.Checked; }
		}

		/// <summary>
		/// Reads the check item on every call, so it follows the user's toggling. In the
		/// recipient-string constructor nothing sets this check, so it keeps the designer's initial
		/// state.
		/// </summary>
		public bool SendOnePerCustomer
		{
			get { return sendOnePerCustomerItem.Checked; }
		}
	}
}
