/*
 * Shows an HTML string in a DevExpress rich-text editor inside a ribbon window and returns the
 * edited result as HTML. The constructor loads the caller's text first and only then starts change
 * tracking. A key handler and the document's content-changed event both set one shared dirty flag.
 * The Save button exports the document back to HTML, stores it in HtmlContent, clears the flag and
 * raises DocumentUpdated before closing. FormClosing reads the same flag to decide whether to ask
 * before discarding edits.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.Utils;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraLayout;


namespace DrameTix
{
	/// <summary>
	/// Derives from RibbonForm so that InitializeComponent can assign ribbonControl1 and
	/// ribbonStatusBar1 as the form's own ribbon and status bar.
	/// </summary>
	public class HtmlEditor : RibbonForm
	{
		/// <summary>
		/// Holds the constructor's HTML until a save replaces it with freshly exported HTML. If the
		/// constructor is passed null, this field is null rather than empty.
		/// </summary>
		string m_htmlContent = string.Empty;
		const string c_stericFinderFrmString = "EmailTemplateFrm";
		const string c_stericcryptFrmXmlDocType = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n\r\n";


		/// <summary>
		/// Backing field for IsDirty, false when the form opens.
		/// </summary>
		private bool isDirty;
		/// <summary>
		/// Only SaveDocument sets this to true, apart from the public setter. Nothing in this class
		/// sets it back, so it stays true after the first save even if the user edits again and
		/// then discards.
		/// </summary>
		private bool m_DocUpdated;
		/// <summary>
		/// Owns richEditBarController1 and toolTip1, which are created with it in
		/// InitializeComponent and disposed with it in Dispose.
		/// </summary>
		private IContainer components;

		private RibbonControl ribbonControl1;
		private RibbonStatusBar ribbonStatusBar1;
		private Panel panelEditor;
		private QuickPrintItem quickPrintItem2;
		private PrintItem printItem1;
		private PrintPreviewItem printPreviewItem1;
		private UndoItem undoItem1;
		private RedoItem redoItem1;
		private CutItem cutItem1;
		private CopyItem copyItem1;
		private PasteItem pasteItem1;
		private ChangeFontNameItem changeFontNameItem1;
		private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
		private ChangeFontSizeItem changeFontSizeItem1;
		private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit repositoryItemRichEditFontSizeEdit1;
		/// <summary>
		/// The editing surface. Its KeyDown handler is wired in InitializeComponent, and its
		/// ContentChanged handler is wired in the constructor.
		/// </summary>
		private RichEditControl richEditControl1;
		private ChangeFontColorItem changeFontColorItem1;
		private ChangeFontBackColorItem changeFontBackColorItem1;
		private ToggleFontBoldItem toggleFontBoldItem1;
		private ToggleFontItalicItem toggleFontItalicItem1;
		private ToggleFontUnderlineItem toggleFontUnderlineItem1;
		private ToggleFontDoubleUnderlineItem toggleFontDoubleUnderlineItem1;
		private ToggleFontStrikeoutItem toggleFontStrikeoutItem1;
		private ToggleFontDoubleStrikeoutItem toggleFontDoubleStrikeoutItem1;
		private ToggleFontSuperscriptItem toggleFontSuperscriptItem1;
		private ToggleFontSubscriptItem toggleFontSubscriptItem1;
		private ChangeTextCaseItem changeTextCaseItem1;
		private MakeTextUpperCaseItem makeTextUpperCaseItem1;
		private MakeTextLowerCaseItem makeTextLowerCaseItem1;
		private ToggleTextCaseItem toggleTextCaseItem1;
		private FontSizeIncreaseItem fontSizeIncreaseItem1;
		private FontSizeDecreaseItem fontSizeDecreaseItem1;
		private ClearFormattingItem clearFormattingItem1;
		private ShowFontFormItem showFontFormItem1;
		private ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem1;
		private ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem1;
		private ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem1;
		private ToggleParagraphAlignmentJustifyItem toggleParagraphAlignmentJustifyItem1;
		private ChangeParagraphLineSpacingItem changeParagraphLineSpacingItem1;
		private SetSingleParagraphSpacingItem setSingleParagraphSpacingItem1;
		private SetSesquialteralParagraphSpacingItem setSesquialteralParagraphSpacingItem1;
		private SetDoubleParagraphSpacingItem setDoubleParagraphSpacingItem1;
		private ShowLineSpacingFormItem showLineSpacingFormItem1;
		private AddSpacingBeforeParagraphItem addSpacingBeforeParagraphItem1;
		private RemoveSpacingBeforeParagraphItem removeSpacingBeforeParagraphItem1;
		private AddSpacingAfterParagraphItem addSpacingAfterParagraphItem1;
		private RemoveSpacingAfterParagraphItem removeSpacingAfterParagraphItem1;
		private ToggleBulletedListItem toggleBulletedListItem1;
		private ToggleNumberingListItem toggleNumberingListItem1;
		private ToggleMultiLevelListItem toggleMultiLevelListItem1;
		private DecreaseIndentItem decreaseIndentItem1;
		private IncreaseIndentItem increaseIndentItem1;
		private ToggleShowWhitespaceItem toggleShowWhitespaceItem1;
		private ShowParagraphFormItem showParagraphFormItem1;
		private ChangeStyleItem changeStyleItem1;
		private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit repositoryItemRichEditStyleEdit1;
		private FindItem findItem1;
		private ReplaceItem replaceItem1;
		private InsertPageBreakItem insertPageBreakItem1;
		private InsertTableItem insertTableItem1;
		private InsertPictureItem insertPictureItem1;
		private InsertBookmarkItem insertBookmarkItem1;
		private InsertHyperlinkItem insertHyperlinkItem1;
		private EditPageHeaderItem editPageHeaderItem1;
		private EditPageFooterItem editPageFooterItem1;
		private InsertPageNumberItem insertPageNumberItem1;
		private InsertPageCountItem insertPageCountItem1;
		private InsertSymbolItem insertSymbolItem1;
		private ChangeSectionPageMarginsItem changeSectionPageMarginsItem1;
		private SetNormalSectionPageMarginsItem setNormalSectionPageMarginsItem1;
		private SetNarrowSectionPageMarginsItem setNarrowSectionPageMarginsItem1;
		private SetModerateSectionPageMarginsItem setModerateSectionPageMarginsItem1;
		private SetWideSectionPageMarginsItem setWideSectionPageMarginsItem1;
		private ChangeSectionPageOrientationItem changeSectionPageOrientationItem1;
		private SetPortraitPageOrientationItem setPortraitPageOrientationItem1;
		private SetLandscapePageOrientationItem setLandscapePageOrientationItem1;
		private ChangeSectionColumnsItem changeSectionColumnsItem1;
		private SetSectionOneColumnItem setSectionOneColumnItem1;
		private SetSectionTwoColumnsItem setSectionTwoColumnsItem1;
		private SetSectionThreeColumnsItem setSectionThreeColumnsItem1;
		private InsertMergeFieldItem insertMergeFieldItem1;
		private ShowAllFieldCodesItem showAllFieldCodesItem1;
		private ShowAllFieldResultsItem showAllFieldResultsItem1;
		private ToggleViewMergedDataItem toggleViewMergedDataItem1;
		private SwitchToSimpleViewItem switchToSimpleViewItem1;
		private SwitchToDraftViewItem switchToDraftViewItem1;
		private SwitchToPrintLayoutViewItem switchToPrintLayoutViewItem1;
		private ToggleShowHorizontalRulerItem toggleShowHorizontalRulerItem1;
		private ToggleShowVerticalRulerItem toggleShowVerticalRulerItem1;
		private ZoomOutItem zoomOutItem1;
		private ZoomInItem zoomInItem1;
		private GoToPageHeaderItem goToPageHeaderItem1;
		private GoToPageFooterItem goToPageFooterItem1;
		private GoToNextHeaderFooterItem goToNextHeaderFooterItem1;
		private GoToPreviousHeaderFooterItem goToPreviousHeaderFooterItem1;
		private ToggleLinkToPreviousItem toggleLinkToPreviousItem1;
		private ToggleDifferentFirstPageItem toggleDifferentFirstPageItem1;
		private ToggleDifferentOddAndEvenPagesItem toggleDifferentOddAndEvenPagesItem1;
		private ClosePageHeaderFooterItem closePageHeaderFooterItem1;
		private ChangeTableCellsShadingItem changeTableCellsShadingItem1;
		private ChangeTableBordersItem changeTableBordersItem1;
		private ToggleTableCellsBottomBorderItem toggleTableCellsBottomBorderItem1;
		private ToggleTableCellsTopBorderItem toggleTableCellsTopBorderItem1;
		private ToggleTableCellsLeftBorderItem toggleTableCellsLeftBorderItem1;
		private ToggleTableCellsRightBorderItem toggleTableCellsRightBorderItem1;
		private ResetTableCellsAllBordersItem resetTableCellsAllBordersItem1;
		private ToggleTableCellsAllBordersItem toggleTableCellsAllBordersItem1;
		private ToggleTableCellsOutsideBorderItem toggleTableCellsOutsideBorderItem1;
		private ToggleTableCellsInsideBorderItem toggleTableCellsInsideBorderItem1;
		private ToggleTableCellsInsideHorizontalBorderItem toggleTableCellsInsideHorizontalBorderItem1;
		private ToggleTableCellsInsideVerticalBorderItem toggleTableCellsInsideVerticalBorderItem1;
		private ToggleShowTableGridLinesItem toggleShowTableGridLinesItem1;
		private ChangeTableBorderLineStyleItem changeTableBorderLineStyleItem1;
		private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle repositoryItemBorderLineStyle1;
		private ChangeTableBorderLineWeightItem changeTableBorderLineWeightItem1;
		private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight repositoryItemBorderLineWeight1;
		private ChangeTableBorderColorItem changeTableBorderColorItem1;
		private SelectTableElementsItem selectTableElementsItem1;
		private SelectTableCellItem selectTableCellItem1;
		private SelectTableColumnItem selectTableColumnItem1;
		private SelectTableRowItem selectTableRowItem1;
		private SelectTableItem selectTableItem1;
		private DeleteTableElementsItem deleteTableElementsItem1;
		private ShowDeleteTableCellsFormItem showDeleteTableCellsFormItem1;
		private DeleteTableColumnsItem deleteTableColumnsItem1;
		private DeleteTableRowsItem deleteTableRowsItem1;
		private DeleteTableItem deleteTableItem1;
		private InsertTableRowAboveItem insertTableRowAboveItem1;
		private InsertTableRowBelowItem insertTableRowBelowItem1;
		private InsertTableColumnToLeftItem insertTableColumnToLeftItem1;
		private InsertTableColumnToRightItem insertTableColumnToRightItem1;
		private ShowInsertTableCellsFormItem showInsertTableCellsFormItem1;
		private MergeTableCellsItem mergeTableCellsItem1;
		private ShowSplitTableCellsForm showSplitTableCellsForm1;
		private SplitTableItem splitTableItem1;
		private ToggleTableCellsTopLeftAlignmentItem toggleTableCellsTopLeftAlignmentItem1;
		private ToggleTableCellsTopCenterAlignmentItem toggleTableCellsTopCenterAlignmentItem1;
		private ToggleTableCellsTopRightAlignmentItem toggleTableCellsTopRightAlignmentItem1;
		private ToggleTableCellsMiddleLeftAlignmentItem toggleTableCellsMiddleLeftAlignmentItem1;
		private ToggleTableCellsMiddleCenterAlignmentItem toggleTableCellsMiddleCenterAlignmentItem1;
		private ToggleTableCellsMiddleRightAlignmentItem toggleTableCellsMiddleRightAlignmentItem1;
		private ToggleTableCellsBottomLeftAlignmentItem toggleTableCellsBottomLeftAlignmentItem1;
		private ToggleTableCellsBottomCenterAlignmentItem toggleTableCellsBottomCenterAlignmentItem1;
		private ToggleTableCellsBottomRightAlignmentItem toggleTableCellsBottomRightAlignmentItem1;
		private ProtectDocumentItem protectDocumentItem1;
		private ChangeRangeEditingPermissionsItem changeRangeEditingPermissionsItem1;
		private UnprotectDocumentItem unprotectDocumentItem1;
		private HomeRibbonPage homeRibbonPage1;
		private ClipboardRibbonPageGroup clipboardRibbonPageGroup1;
		private FontRibbonPageGroup fontRibbonPageGroup1;
		private ParagraphRibbonPageGroup paragraphRibbonPageGroup1;
		private StylesRibbonPageGroup stylesRibbonPageGroup1;
		private EditingRibbonPageGroup editingRibbonPageGroup1;
		private InsertRibbonPage insertRibbonPage1;
		private PagesRibbonPageGroup pagesRibbonPageGroup1;
		private TablesRibbonPageGroup tablesRibbonPageGroup1;
		private IllustrationsRibbonPageGroup illustrationsRibbonPageGroup1;
		private LinksRibbonPageGroup linksRibbonPageGroup1;
		private HeaderFooterRibbonPageGroup headerFooterRibbonPageGroup1;
		private SymbolsRibbonPageGroup symbolsRibbonPageGroup1;
		private PageLayoutRibbonPage pageLayoutRibbonPage1;
		private PageSetupRibbonPageGroup pageSetupRibbonPageGroup1;
		private ViewRibbonPage viewRibbonPage1;
		private DocumentViewsRibbonPageGroup documentViewsRibbonPageGroup1;
		private ShowRibbonPageGroup showRibbonPageGroup1;
		private ZoomRibbonPageGroup zoomRibbonPageGroup1;
		private Panel panelFormat;
		/// <summary>
		/// Binds every command item added to its BarItems to richEditControl1, so ribbon buttons
		/// act on that editor without any handler code here.
		/// </summary>
		private RichEditBarController richEditBarController1;
		private BarButtonItem barButtonItem1;
		private BarButtonItem barButtonItem2;
		private FileRibbonPage fileRibbonPage1;
		private CommonRibbonPageGroup commonRibbonPageGroup1;
		private System.Windows.Forms.ToolTip toolTip1;

		private LayoutControl layoutControl1;

		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlItem1;
		/// <summary>
		/// The Save button on the File page. It is the only path that calls SaveDocument.
		/// </summary>
		private BarButtonItem barButtonItem3;
		/// <summary>
		/// The Open button on the File page, which replaces the document with a file from disk.
		/// </summary>
		private BarButtonItem barButtonItem4;

		/// <summary>
		/// This is the unsaved-changes flag. Key presses and document changes set it, a save clears it, and FormClosing
		/// reads it to decide whether to prompt.
		/// </summary>
		private bool IsDirty {
			get { return isDirty; }
			set { isDirty = value; }
		}

		/// <summary>
		/// Hidden serialization keeps the designer from writing this runtime value into
		/// InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string HtmlContent
		{
			get { return m_htmlContent; }
			set { m_htmlContent = value; }
		}

		/// <summary>
		/// Lets code outside this form tell whether HtmlContent was produced by a save or is still
		/// the text passed in.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DocumentUpdated
		{
			get { return m_DocUpdated; }
			set { m_DocUpdated = value; }
		}


		#region .   Constructor   .
		/// <summary>
		/// title becomes the window caption. text is the HTML to edit; null or empty opens a blank
		/// document.
		/// </summary>
		public HtmlEditor(string title, string text)
		{
			System.IO.MemoryStream ms = null;

			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Must run first, because it creates richEditControl1, which the load below uses.
				InitializeComponent();

				// Set after InitializeComponent, which assigns its own default caption that would
				// otherwise replace the title.
				this.Text = title;

				m_htmlContent = text;
				if (string.IsNullOrEmpty(text) == false)
				{
					// The HTML string is encoded as UTF-8 bytes so the importer can read it from a
					// stream.
					ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(text));

					// If this throws, the empty catch swallows the exception and the
					// ContentChanged hookup below is skipped. The form still opens, but only
					// keystrokes then mark it dirty.
					this.richEditControl1.LoadDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.Html);
				}
				// Attached after the load, so only later changes to the document set the dirty flag.
				this.richEditControl1.ContentChanged += richEditControl1_DocumentChanged;
			}
			catch { }
			finally
			{
				// Runs whether or not loading succeeded, so the wait cursor never outlives the
				// constructor.
				this.Cursor = Cursors.Default;
			}
		}
		#endregion


		#region .   EventHandlers   .
		/// <summary>
		/// Sets the wait cursor and returns at once, and the finally block puts back the default
		/// cursor. The net visible effect is a Default cursor after every visibility change.
		/// </summary>
		private void UserControl_VisibleChanged(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				return;
			}
			catch (Exception e1)
			{
				// The exception is passed to WriteException together with a tag naming this
				// method.
				PelreBex.TelroNex.m_evtLog.WriteException(e1, 0x5, "HtmlEditor::UserControl_VisibleChanged()");
				return;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}


		private void HtmlEditor_FormClosing(object sender, FormClosingEventArgs e)
		{
			string strMsg = string.Empty;

			// The prompt only appears while IsDirty is true. A save clears it, so closing right after
			// save-and-close does not ask again.
			if (IsDirty == true)
			{
				DialogResult intResult;

				strMsg = "Discard changes ?";

				// Button1 (Yes) is the default, so pressing Enter at the prompt closes and drops
				// the edits.
				intResult = XtraMessageBox.Show(this, strMsg, PelreBex.TelroNex.PRODUCT_NAME,
										MessageBoxButtons.YesNo,
										MessageBoxIcon.Question,
										MessageBoxDefaultButton.Button1);

				// Answering Yes to the "Discard changes ?" prompt closes without saving, so
				// HtmlContent and DocumentUpdated keep whatever the last save left. Answering No
				// cancels the close and keeps the editor open.
				if (intResult == DialogResult.No) e.Cancel = true;
			}
		}


		/// <summary>
		/// Attached in the constructor, so edits made through ribbon commands alone also set the
		/// dirty flag.
		/// </summary>
		private void richEditControl1_DocumentChanged(object sender, EventArgs e)
		{
			IsDirty = true;
		}


		/// <summary>
		/// Keystrokes set the dirty flag. These are letters, digits, whitespace, Delete (46)
		/// and Backspace (8). The key code is cast to char, so some non-text keys whose codes fall
		/// in those character classes also count.
		/// </summary>
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Because the key code is cast straight to char, F1 (code 112) becomes 'p', counts as
			// a letter and marks the form dirty. Space (32) counts as whitespace.
			if (char.IsLetterOrDigit((char)e.KeyValue) == true ||
				char.IsWhiteSpace((char)e.KeyValue) == true ||
				e.KeyCode == Keys.Delete ||
				e.KeyCode == Keys.Back)
			{
				IsDirty = true;
			}
		}

		/// <summary>
		/// Saving before Close means IsDirty is already false when FormClosing runs. If the order
		/// were swapped, the close would prompt first and HtmlContent would not hold the edits. A
		/// save that throws aborts the close, because nothing here catches it.
		/// </summary>
		private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
		{
			SaveDocument();
			this.Close();
		}
		#endregion


		#region .   Ribbon Bar   .
		// File Open
		private void FileOpenButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			// No Filter is set, so the dialog lists every file type.
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = "Open File";
			fileDialog.FilterIndex = 1;
			// Restores the process's current directory after the dialog closes, so choosing a file
			// here does not change relative paths elsewhere.
			fileDialog.RestoreDirectory = true;

			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				// Loading a file changes the document and so sets IsDirty. After opening a file,
				// closing the form prompts unless the document is saved.
				this.richEditControl1.LoadDocument(fileDialog.FileName);
			}
		}
		#endregion


		#region .   Utilities   .
		// Save
		private void SaveDocument()
		{
			// Exports the whole document as HTML into HtmlContent and records that a save
			// happened. Both flags change only after the export and read succeed.
			System.IO.MemoryStream ms = null;

			// Pictures are written inline into the HTML itself, so HtmlContent carries them with
			// no separate image files.
			this.richEditControl1.Options.Export.Html.EmbedImages = true;

			ms = new System.IO.MemoryStream();
			this.richEditControl1.SaveDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.Html);
			// The export leaves the stream positioned at its end. Without rewinding, ReadToEnd
			// would return an empty string.
			ms.Position = 0L;

			// The reader detects a byte-order mark if one is present and otherwise reads UTF-8.
			// Disposing the reader also disposes the memory stream.
			using (System.IO.StreamReader sr = new System.IO.StreamReader(ms))
			{
				m_htmlContent = sr.ReadToEnd();
			}

			// Clearing the flag lets the following Close pass through FormClosing without a
			// prompt.
			IsDirty = false;
			this.DocumentUpdated = true;
		}
		#endregion


		#region .   Designer generated code   .
		/// <summary>
		/// components holds only the bar controller and tooltip. Child controls such as the ribbon
		/// and editor are disposed by base.Dispose as part of the form's control tree.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the ribbon with five pages of DevExpress rich-edit command items and gives each
		/// item an Id below MaxItemId (152). It hands all commands to richEditBarController1 and
		/// nests the editor in two filling panels and a layout control. It also wires KeyDown,
		/// FormClosing, VisibleChanged and the Open and Save clicks. The BeginInit/EndInit and
		/// SuspendLayout/ResumeLayout pairs hold back initialization and layout until every
		/// property is set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager cypt_resources = new QlmControls.PlaceholderComponentResourceManager(typeof(HtmlEditor));
			ribbonControl1 = new RibbonControl();
			quickPrintItem2 = new QuickPrintItem();
			printItem1 = new PrintItem();
			printPreviewItem1 = new PrintPreviewItem();
			undoItem1 = new UndoItem();
			redoItem1 = new RedoItem();
			cutItem1 = new CutItem();
			copyItem1 = new CopyItem();
			pasteItem1 = new PasteItem();
			changeFontNameItem1 = new ChangeFontNameItem();
			repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
			changeFontSizeItem1 = new ChangeFontSizeItem();
			repositoryItemRichEditFontSizeEdit1 = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit();
			richEditControl1 = new RichEditControl();
			changeFontColorItem1 = new ChangeFontColorItem();
			changeFontBackColorItem1 = new ChangeFontBackColorItem();
			toggleFontBoldItem1 = new ToggleFontBoldItem();
			toggleFontItalicItem1 = new ToggleFontItalicItem();
			toggleFontUnderlineItem1 = new ToggleFontUnderlineItem();
			toggleFontDoubleUnderlineItem1 = new ToggleFontDoubleUnderlineItem();
			toggleFontStrikeoutItem1 = new ToggleFontStrikeoutItem();
			toggleFontDoubleStrikeoutItem1 = new ToggleFontDoubleStrikeoutItem();
			toggleFontSuperscriptItem1 = new ToggleFontSuperscriptItem();
			toggleFontSubscriptItem1 = new ToggleFontSubscriptItem();
			changeTextCaseItem1 = new ChangeTextCaseItem();
			makeTextUpperCaseItem1 = new MakeTextUpperCaseItem();
			makeTextLowerCaseItem1 = new MakeTextLowerCaseItem();
			toggleTextCaseItem1 = new ToggleTextCaseItem();
			fontSizeIncreaseItem1 = new FontSizeIncreaseItem();
			fontSizeDecreaseItem1 = new FontSizeDecreaseItem();
			clearFormattingItem1 = new ClearFormattingItem();
			showFontFormItem1 = new ShowFontFormItem();
			toggleParagraphAlignmentLeftItem1 = new ToggleParagraphAlignmentLeftItem();
			toggleParagraphAlignmentCenterItem1 = new ToggleParagraphAlignmentCenterItem();
			toggleParagraphAlignmentRightItem1 = new ToggleParagraphAlignmentRightItem();
			toggleParagraphAlignmentJustifyItem1 = new ToggleParagraphAlignmentJustifyItem();
			changeParagraphLineSpacingItem1 = new ChangeParagraphLineSpacingItem();
			setSingleParagraphSpacingItem1 = new SetSingleParagraphSpacingItem();
			setSesquialteralParagraphSpacingItem1 = new SetSesquialteralParagraphSpacingItem();
			setDoubleParagraphSpacingItem1 = new SetDoubleParagraphSpacingItem();
			showLineSpacingFormItem1 = new ShowLineSpacingFormItem();
			addSpacingBeforeParagraphItem1 = new AddSpacingBeforeParagraphItem();
			removeSpacingBeforeParagraphItem1 = new RemoveSpacingBeforeParagraphItem();
			addSpacingAfterParagraphItem1 = new AddSpacingAfterParagraphItem();
			removeSpacingAfterParagraphItem1 = new RemoveSpacingAfterParagraphItem();
			toggleBulletedListItem1 = new ToggleBulletedListItem();
			toggleNumberingListItem1 = new ToggleNumberingListItem();
			toggleMultiLevelListItem1 = new ToggleMultiLevelListItem();
			decreaseIndentItem1 = new DecreaseIndentItem();
			increaseIndentItem1 = new IncreaseIndentItem();
			toggleShowWhitespaceItem1 = new ToggleShowWhitespaceItem();
			showParagraphFormItem1 = new ShowParagraphFormItem();
			changeStyleItem1 = new ChangeStyleItem();
			repositoryItemRichEditStyleEdit1 = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit();
			findItem1 = new FindItem();
			replaceItem1 = new ReplaceItem();
			insertPageBreakItem1 = new InsertPageBreakItem();
			insertTableItem1 = new InsertTableItem();
			insertPictureItem1 = new InsertPictureItem();
			insertBookmarkItem1 = new InsertBookmarkItem();
			insertHyperlinkItem1 = new InsertHyperlinkItem();
			editPageHeaderItem1 = new EditPageHeaderItem();
			editPageFooterItem1 = new EditPageFooterItem();
			insertPageNumberItem1 = new InsertPageNumberItem();
			insertPageCountItem1 = new InsertPageCountItem();
			insertSymbolItem1 = new InsertSymbolItem();
			changeSectionPageMarginsItem1 = new ChangeSectionPageMarginsItem();
			setNormalSectionPageMarginsItem1 = new SetNormalSectionPageMarginsItem();
			setNarrowSectionPageMarginsItem1 = new SetNarrowSectionPageMarginsItem();
			setModerateSectionPageMarginsItem1 = new SetModerateSectionPageMarginsItem();
			setWideSectionPageMarginsItem1 = new SetWideSectionPageMarginsItem();
			changeSectionPageOrientationItem1 = new ChangeSectionPageOrientationItem();
			setPortraitPageOrientationItem1 = new SetPortraitPageOrientationItem();
			setLandscapePageOrientationItem1 = new SetLandscapePageOrientationItem();
			changeSectionColumnsItem1 = new ChangeSectionColumnsItem();
			setSectionOneColumnItem1 = new SetSectionOneColumnItem();
			setSectionTwoColumnsItem1 = new SetSectionTwoColumnsItem();
			setSectionThreeColumnsItem1 = new SetSectionThreeColumnsItem();
			insertMergeFieldItem1 = new InsertMergeFieldItem();
			showAllFieldCodesItem1 = new ShowAllFieldCodesItem();
			showAllFieldResultsItem1 = new ShowAllFieldResultsItem();
			toggleViewMergedDataItem1 = new ToggleViewMergedDataItem();
			switchToSimpleViewItem1 = new SwitchToSimpleViewItem();
			switchToDraftViewItem1 = new SwitchToDraftViewItem();
			switchToPrintLayoutViewItem1 = new SwitchToPrintLayoutViewItem();
			toggleShowHorizontalRulerItem1 = new ToggleShowHorizontalRulerItem();
			toggleShowVerticalRulerItem1 = new ToggleShowVerticalRulerItem();
			zoomOutItem1 = new ZoomOutItem();
			zoomInItem1 = new ZoomInItem();
			goToPageHeaderItem1 = new GoToPageHeaderItem();
			goToPageFooterItem1 = new GoToPageFooterItem();
			goToNextHeaderFooterItem1 = new GoToNextHeaderFooterItem();
			goToPreviousHeaderFooterItem1 = new GoToPreviousHeaderFooterItem();
			toggleLinkToPreviousItem1 = new ToggleLinkToPreviousItem();
			toggleDifferentFirstPageItem1 = new ToggleDifferentFirstPageItem();
			toggleDifferentOddAndEvenPagesItem1 = new ToggleDifferentOddAndEvenPagesItem();
			closePageHeaderFooterItem1 = new ClosePageHeaderFooterItem();
			changeTableCellsShadingItem1 = new ChangeTableCellsShadingItem();
			changeTableBordersItem1 = new ChangeTableBordersItem();
			toggleTableCellsBottomBorderItem1 = new ToggleTableCellsBottomBorderItem();
			toggleTableCellsTopBorderItem1 = new ToggleTableCellsTopBorderItem();
			toggleTableCellsLeftBorderItem1 = new ToggleTableCellsLeftBorderItem();
			toggleTableCellsRightBorderItem1 = new ToggleTableCellsRightBorderItem();
			resetTableCellsAllBordersItem1 = new ResetTableCellsAllBordersItem();
			toggleTableCellsAllBordersItem1 = new ToggleTableCellsAllBordersItem();
			toggleTableCellsOutsideBorderItem1 = new ToggleTableCellsOutsideBorderItem();
			toggleTableCellsInsideBorderItem1 = new ToggleTableCellsInsideBorderItem();
			toggleTableCellsInsideHorizontalBorderItem1 = new ToggleTableCellsInsideHorizontalBorderItem();
			toggleTableCellsInsideVerticalBorderItem1 = new ToggleTableCellsInsideVerticalBorderItem();
			toggleShowTableGridLinesItem1 = new ToggleShowTableGridLinesItem();
			changeTableBorderLineStyleItem1 = new ChangeTableBorderLineStyleItem();
			repositoryItemBorderLineStyle1 = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle();
			changeTableBorderLineWeightItem1 = new ChangeTableBorderLineWeightItem();
			repositoryItemBorderLineWeight1 = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight();
			changeTableBorderColorItem1 = new ChangeTableBorderColorItem();
			selectTableElementsItem1 = new SelectTableElementsItem();
			selectTableCellItem1 = new SelectTableCellItem();
			selectTableColumnItem1 = new SelectTableColumnItem();
			selectTableRowItem1 = new SelectTableRowItem();
			selectTableItem1 = new SelectTableItem();
			deleteTableElementsItem1 = new DeleteTableElementsItem();
			showDeleteTableCellsFormItem1 = new ShowDeleteTableCellsFormItem();
			deleteTableColumnsItem1 = new DeleteTableColumnsItem();
			deleteTableRowsItem1 = new DeleteTableRowsItem();
			deleteTableItem1 = new DeleteTableItem();
			insertTableRowAboveItem1 = new InsertTableRowAboveItem();
			insertTableRowBelowItem1 = new InsertTableRowBelowItem();
			insertTableColumnToLeftItem1 = new InsertTableColumnToLeftItem();
			insertTableColumnToRightItem1 = new InsertTableColumnToRightItem();
			showInsertTableCellsFormItem1 = new ShowInsertTableCellsFormItem();
			mergeTableCellsItem1 = new MergeTableCellsItem();
			showSplitTableCellsForm1 = new ShowSplitTableCellsForm();
			splitTableItem1 = new SplitTableItem();
			toggleTableCellsTopLeftAlignmentItem1 = new ToggleTableCellsTopLeftAlignmentItem();
			toggleTableCellsTopCenterAlignmentItem1 = new ToggleTableCellsTopCenterAlignmentItem();
			toggleTableCellsTopRightAlignmentItem1 = new ToggleTableCellsTopRightAlignmentItem();
			toggleTableCellsMiddleLeftAlignmentItem1 = new ToggleTableCellsMiddleLeftAlignmentItem();
			toggleTableCellsMiddleCenterAlignmentItem1 = new ToggleTableCellsMiddleCenterAlignmentItem();
			toggleTableCellsMiddleRightAlignmentItem1 = new ToggleTableCellsMiddleRightAlignmentItem();
			toggleTableCellsBottomLeftAlignmentItem1 = new ToggleTableCellsBottomLeftAlignmentItem();
			toggleTableCellsBottomCenterAlignmentItem1 = new ToggleTableCellsBottomCenterAlignmentItem();
			toggleTableCellsBottomRightAlignmentItem1 = new ToggleTableCellsBottomRightAlignmentItem();
			protectDocumentItem1 = new ProtectDocumentItem();
			changeRangeEditingPermissionsItem1 = new ChangeRangeEditingPermissionsItem();
			unprotectDocumentItem1 = new UnprotectDocumentItem();
			barButtonItem1 = new BarButtonItem();
			barButtonItem2 = new BarButtonItem();
			barButtonItem3 = new BarButtonItem();
			barButtonItem4 = new BarButtonItem();
			fileRibbonPage1 = new FileRibbonPage();
			commonRibbonPageGroup1 = new CommonRibbonPageGroup();
			homeRibbonPage1 = new HomeRibbonPage();
			fontRibbonPageGroup1 = new FontRibbonPageGroup();
			paragraphRibbonPageGroup1 = new ParagraphRibbonPageGroup();
			stylesRibbonPageGroup1 = new StylesRibbonPageGroup();
			editingRibbonPageGroup1 = new EditingRibbonPageGroup();
			clipboardRibbonPageGroup1 = new ClipboardRibbonPageGroup();
			insertRibbonPage1 = new InsertRibbonPage();
			pagesRibbonPageGroup1 = new PagesRibbonPageGroup();
			tablesRibbonPageGroup1 = new TablesRibbonPageGroup();
			illustrationsRibbonPageGroup1 = new IllustrationsRibbonPageGroup();
			linksRibbonPageGroup1 = new LinksRibbonPageGroup();
			headerFooterRibbonPageGroup1 = new HeaderFooterRibbonPageGroup();
			symbolsRibbonPageGroup1 = new SymbolsRibbonPageGroup();
			pageLayoutRibbonPage1 = new PageLayoutRibbonPage();
			pageSetupRibbonPageGroup1 = new PageSetupRibbonPageGroup();
			viewRibbonPage1 = new ViewRibbonPage();
			documentViewsRibbonPageGroup1 = new DocumentViewsRibbonPageGroup();
			showRibbonPageGroup1 = new ShowRibbonPageGroup();
			zoomRibbonPageGroup1 = new ZoomRibbonPageGroup();
			ribbonStatusBar1 = new RibbonStatusBar();
			panelEditor = new Panel();
			panelFormat = new Panel();
			layoutControl1 = new LayoutControl();
			layoutControlGroup1 = new LayoutControlGroup();
			layoutControlItem1 = new LayoutControlItem();
			richEditBarController1 = new RichEditBarController(this.components);
			toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)ribbonControl1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemFontEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemRichEditFontSizeEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemRichEditStyleEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemBorderLineStyle1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemBorderLineWeight1).BeginInit();
			panelEditor.SuspendLayout();
			panelFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)richEditBarController1).BeginInit();
			base.SuspendLayout();
			// 
			// ribbonControl1
			// 
			ribbonControl1.ApplicationButtonImageOptions.Image = global::DrameTix.Properties.Resources.AppIcon;
			ribbonControl1.ApplicationButtonText = null;
			ribbonControl1.ExpandCollapseItem.Id = 0;
			ribbonControl1.Items.AddRange(new BarItem[] { ribbonControl1.ExpandCollapseItem, ribbonControl1.SearchEditItem, quickPrintItem2, printItem1, printPreviewItem1, undoItem1, redoItem1, cutItem1, copyItem1, pasteItem1, changeFontNameItem1, changeFontSizeItem1, changeFontColorItem1, changeFontBackColorItem1, toggleFontBoldItem1, toggleFontItalicItem1, toggleFontUnderlineItem1, toggleFontDoubleUnderlineItem1, toggleFontStrikeoutItem1, toggleFontDoubleStrikeoutItem1, toggleFontSuperscriptItem1, toggleFontSubscriptItem1, changeTextCaseItem1, makeTextUpperCaseItem1, makeTextLowerCaseItem1, toggleTextCaseItem1, fontSizeIncreaseItem1, fontSizeDecreaseItem1, clearFormattingItem1, showFontFormItem1, toggleParagraphAlignmentLeftItem1, toggleParagraphAlignmentCenterItem1, toggleParagraphAlignmentRightItem1, toggleParagraphAlignmentJustifyItem1, changeParagraphLineSpacingItem1, setSingleParagraphSpacingItem1, setSesquialteralParagraphSpacingItem1, setDoubleParagraphSpacingItem1, showLineSpacingFormItem1, addSpacingBeforeParagraphItem1, removeSpacingBeforeParagraphItem1, addSpacingAfterParagraphItem1, removeSpacingAfterParagraphItem1, toggleBulletedListItem1, toggleNumberingListItem1, toggleMultiLevelListItem1, decreaseIndentItem1, increaseIndentItem1, toggleShowWhitespaceItem1, showParagraphFormItem1, changeStyleItem1, findItem1, replaceItem1, insertPageBreakItem1, insertTableItem1, insertPictureItem1, insertBookmarkItem1, insertHyperlinkItem1, editPageHeaderItem1, editPageFooterItem1, insertPageNumberItem1, insertPageCountItem1, insertSymbolItem1, changeSectionPageMarginsItem1, setNormalSectionPageMarginsItem1, setNarrowSectionPageMarginsItem1, setModerateSectionPageMarginsItem1, setWideSectionPageMarginsItem1, changeSectionPageOrientationItem1, setPortraitPageOrientationItem1, setLandscapePageOrientationItem1, changeSectionColumnsItem1, setSectionOneColumnItem1, setSectionTwoColumnsItem1, setSectionThreeColumnsItem1, insertMergeFieldItem1, showAllFieldCodesItem1, showAllFieldResultsItem1, toggleViewMergedDataItem1, switchToSimpleViewItem1, switchToDraftViewItem1, switchToPrintLayoutViewItem1, toggleShowHorizontalRulerItem1, toggleShowVerticalRulerItem1, zoomOutItem1, zoomInItem1, goToPageHeaderItem1, goToPageFooterItem1, goToNextHeaderFooterItem1, goToPreviousHeaderFooterItem1, toggleLinkToPreviousItem1, toggleDifferentFirstPageItem1, toggleDifferentOddAndEvenPagesItem1, closePageHeaderFooterItem1, changeTableCellsShadingItem1, changeTableBordersItem1, toggleTableCellsBottomBorderItem1, toggleTableCellsTopBorderItem1, toggleTableCellsLeftBorderItem1, toggleTableCellsRightBorderItem1, resetTableCellsAllBordersItem1, toggleTableCellsAllBordersItem1, toggleTableCellsOutsideBorderItem1, toggleTableCellsInsideBorderItem1, toggleTableCellsInsideHorizontalBorderItem1, toggleTableCellsInsideVerticalBorderItem1, toggleShowTableGridLinesItem1, changeTableBorderLineStyleItem1, changeTableBorderLineWeightItem1, changeTableBorderColorItem1, selectTableElementsItem1, selectTableCellItem1, selectTableColumnItem1, selectTableRowItem1, selectTableItem1, deleteTableElementsItem1, showDeleteTableCellsFormItem1, deleteTableColumnsItem1, deleteTableRowsItem1, deleteTableItem1, insertTableRowAboveItem1, insertTableRowBelowItem1, insertTableColumnToLeftItem1, insertTableColumnToRightItem1, showInsertTableCellsFormItem1, mergeTableCellsItem1, showSplitTableCellsForm1, splitTableItem1, toggleTableCellsTopLeftAlignmentItem1, toggleTableCellsTopCenterAlignmentItem1, toggleTableCellsTopRightAlignmentItem1, toggleTableCellsMiddleLeftAlignmentItem1, toggleTableCellsMiddleCenterAlignmentItem1, toggleTableCellsMiddleRightAlignmentItem1, toggleTableCellsBottomLeftAlignmentItem1, toggleTableCellsBottomCenterAlignmentItem1, toggleTableCellsBottomRightAlignmentItem1, protectDocumentItem1, changeRangeEditingPermissionsItem1, unprotectDocumentItem1, barButtonItem1, barButtonItem2, barButtonItem3, barButtonItem4 });
			ribbonControl1.Location = new System.Drawing.Point(0, 0);
			ribbonControl1.MaxItemId = 152;
			ribbonControl1.Name = "ribbonControl1";
			ribbonControl1.Pages.AddRange(new RibbonPage[] { fileRibbonPage1, homeRibbonPage1, insertRibbonPage1, pageLayoutRibbonPage1, viewRibbonPage1 });
			ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemFontEdit1, repositoryItemRichEditFontSizeEdit1, repositoryItemRichEditStyleEdit1, repositoryItemBorderLineStyle1, repositoryItemBorderLineWeight1 });
			ribbonControl1.Size = new System.Drawing.Size(790, 158);
			ribbonControl1.StatusBar = ribbonStatusBar1;
			// 
			// quickPrintItem2
			// 
			quickPrintItem2.Id = 5;
			quickPrintItem2.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("quickPrintItem2.Glyph"));
			quickPrintItem2.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("quickPrintItem2.LargeGlyph"));
			quickPrintItem2.Name = "quickPrintItem2";
			// 
			// printItem1
			// 
			printItem1.Id = 6;
			printItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("printItem1.Glyph"));
			printItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("printItem1.LargeGlyph"));
			printItem1.Name = "printItem1";
			// 
			// printPreviewItem1
			// 
			printPreviewItem1.Id = 7;
			printPreviewItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("printPreviewItem1.Glyph"));
			printPreviewItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("printPreviewItem1.LargeGlyph"));
			printPreviewItem1.Name = "printPreviewItem1";
			// 
			// undoItem1
			// 
			undoItem1.Id = 8;
			undoItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("undoItem1.Glyph"));
			undoItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("undoItem1.LargeGlyph"));
			undoItem1.Name = "undoItem1";
			// 
			// redoItem1
			// 
			redoItem1.Id = 9;
			redoItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("redoItem1.Glyph"));
			redoItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("redoItem1.LargeGlyph"));
			redoItem1.Name = "redoItem1";
			// 
			// cutItem1
			// 
			cutItem1.Id = 10;
			cutItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("cutItem1.Glyph"));
			cutItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("cutItem1.LargeGlyph"));
			cutItem1.Name = "cutItem1";
			// 
			// copyItem1
			// 
			copyItem1.Id = 11;
			copyItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("copyItem1.Glyph"));
			copyItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("copyItem1.LargeGlyph"));
			copyItem1.Name = "copyItem1";
			// 
			// pasteItem1
			// 
			pasteItem1.Id = 12;
			pasteItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("pasteItem1.Glyph"));
			pasteItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("pasteItem1.LargeGlyph"));
			pasteItem1.Name = "pasteItem1";
			// 
			// changeFontNameItem1
			// 
			changeFontNameItem1.Edit = repositoryItemFontEdit1;
			changeFontNameItem1.Id = 13;
			changeFontNameItem1.Name = "changeFontNameItem1";
			// 
			// repositoryItemFontEdit1
			// 
			repositoryItemFontEdit1.AutoHeight = false;
			repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
			// 
			// changeFontSizeItem1
			// 
			changeFontSizeItem1.Edit = repositoryItemRichEditFontSizeEdit1;
			changeFontSizeItem1.Id = 14;
			changeFontSizeItem1.Name = "changeFontSizeItem1";
			// 
			// repositoryItemRichEditFontSizeEdit1
			// 
			repositoryItemRichEditFontSizeEdit1.AutoHeight = false;
			repositoryItemRichEditFontSizeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemRichEditFontSizeEdit1.Control = richEditControl1;
			repositoryItemRichEditFontSizeEdit1.Name = "repositoryItemRichEditFontSizeEdit1";
			// 
			// richEditControl1
			// 
			richEditControl1.Location = new System.Drawing.Point(2, 2);
			richEditControl1.MenuManager = ribbonControl1;
			richEditControl1.Name = "richEditControl1";
			richEditControl1.Options.DocumentCapabilities.InlinePictures = DocumentCapability.Enabled;
			richEditControl1.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
			richEditControl1.Size = new System.Drawing.Size(786, 461);
			richEditControl1.TabIndex = 0;
			richEditControl1.KeyDown += MainForm_KeyDown;
			// 
			// changeFontColorItem1
			// 
			changeFontColorItem1.Id = 15;
			changeFontColorItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeFontColorItem1.Glyph"));
			changeFontColorItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeFontColorItem1.LargeGlyph"));
			changeFontColorItem1.Name = "changeFontColorItem1";
			// 
			// changeFontBackColorItem1
			// 
			changeFontBackColorItem1.Id = 16;
			changeFontBackColorItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeFontBackColorItem1.Glyph"));
			changeFontBackColorItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeFontBackColorItem1.LargeGlyph"));
			changeFontBackColorItem1.Name = "changeFontBackColorItem1";
			// 
			// toggleFontBoldItem1
			// 
			toggleFontBoldItem1.Id = 17;
			toggleFontBoldItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontBoldItem1.Glyph"));
			toggleFontBoldItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontBoldItem1.LargeGlyph"));
			toggleFontBoldItem1.Name = "toggleFontBoldItem1";
			// 
			// toggleFontItalicItem1
			// 
			toggleFontItalicItem1.Id = 18;
			toggleFontItalicItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontItalicItem1.Glyph"));
			toggleFontItalicItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontItalicItem1.LargeGlyph"));
			toggleFontItalicItem1.Name = "toggleFontItalicItem1";
			// 
			// toggleFontUnderlineItem1
			// 
			toggleFontUnderlineItem1.Id = 19;
			toggleFontUnderlineItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontUnderlineItem1.Glyph"));
			toggleFontUnderlineItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontUnderlineItem1.LargeGlyph"));
			toggleFontUnderlineItem1.Name = "toggleFontUnderlineItem1";
			// 
			// toggleFontDoubleUnderlineItem1
			// 
			toggleFontDoubleUnderlineItem1.Id = 20;
			toggleFontDoubleUnderlineItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontDoubleUnderlineItem1.Glyph"));
			toggleFontDoubleUnderlineItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontDoubleUnderlineItem1.LargeGlyph"));
			toggleFontDoubleUnderlineItem1.Name = "toggleFontDoubleUnderlineItem1";
			// 
			// toggleFontStrikeoutItem1
			// 
			toggleFontStrikeoutItem1.Id = 21;
			toggleFontStrikeoutItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontStrikeoutItem1.Glyph"));
			toggleFontStrikeoutItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontStrikeoutItem1.LargeGlyph"));
			toggleFontStrikeoutItem1.Name = "toggleFontStrikeoutItem1";
			// 
			// toggleFontDoubleStrikeoutItem1
			// 
			toggleFontDoubleStrikeoutItem1.Id = 22;
			toggleFontDoubleStrikeoutItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontDoubleStrikeoutItem1.Glyph"));
			toggleFontDoubleStrikeoutItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontDoubleStrikeoutItem1.LargeGlyph"));
			toggleFontDoubleStrikeoutItem1.Name = "toggleFontDoubleStrikeoutItem1";
			// 
			// toggleFontSuperscriptItem1
			// 
			toggleFontSuperscriptItem1.Id = 23;
			toggleFontSuperscriptItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontSuperscriptItem1.Glyph"));
			toggleFontSuperscriptItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontSuperscriptItem1.LargeGlyph"));
			toggleFontSuperscriptItem1.Name = "toggleFontSuperscriptItem1";
			// 
			// toggleFontSubscriptItem1
			// 
			toggleFontSubscriptItem1.Id = 24;
			toggleFontSubscriptItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontSubscriptItem1.Glyph"));
			toggleFontSubscriptItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleFontSubscriptItem1.LargeGlyph"));
			toggleFontSubscriptItem1.Name = "toggleFontSubscriptItem1";
			// 
			// changeTextCaseItem1
			// 
			changeTextCaseItem1.Id = 25;
			changeTextCaseItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeTextCaseItem1.Glyph"));
			changeTextCaseItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeTextCaseItem1.LargeGlyph"));
			changeTextCaseItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(makeTextUpperCaseItem1), new LinkPersistInfo(makeTextLowerCaseItem1), new LinkPersistInfo(toggleTextCaseItem1) });
			changeTextCaseItem1.Name = "changeTextCaseItem1";
			// 
			// makeTextUpperCaseItem1
			// 
			makeTextUpperCaseItem1.Id = 26;
			makeTextUpperCaseItem1.Name = "makeTextUpperCaseItem1";
			// 
			// makeTextLowerCaseItem1
			// 
			makeTextLowerCaseItem1.Id = 27;
			makeTextLowerCaseItem1.Name = "makeTextLowerCaseItem1";
			// 
			// toggleTextCaseItem1
			// 
			toggleTextCaseItem1.Id = 28;
			toggleTextCaseItem1.Name = "toggleTextCaseItem1";
			// 
			// fontSizeIncreaseItem1
			// 
			fontSizeIncreaseItem1.Id = 29;
			fontSizeIncreaseItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("fontSizeIncreaseItem1.Glyph"));
			fontSizeIncreaseItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("fontSizeIncreaseItem1.LargeGlyph"));
			fontSizeIncreaseItem1.Name = "fontSizeIncreaseItem1";
			// 
			// fontSizeDecreaseItem1
			// 
			fontSizeDecreaseItem1.Id = 30;
			fontSizeDecreaseItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("fontSizeDecreaseItem1.Glyph"));
			fontSizeDecreaseItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("fontSizeDecreaseItem1.LargeGlyph"));
			fontSizeDecreaseItem1.Name = "fontSizeDecreaseItem1";
			// 
			// clearFormattingItem1
			// 
			clearFormattingItem1.Id = 31;
			clearFormattingItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("clearFormattingItem1.Glyph"));
			clearFormattingItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("clearFormattingItem1.LargeGlyph"));
			clearFormattingItem1.Name = "clearFormattingItem1";
			// 
			// showFontFormItem1
			// 
			showFontFormItem1.Id = 32;
			showFontFormItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("showFontFormItem1.Glyph"));
			showFontFormItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("showFontFormItem1.LargeGlyph"));
			showFontFormItem1.Name = "showFontFormItem1";
			// 
			// toggleParagraphAlignmentLeftItem1
			// 
			toggleParagraphAlignmentLeftItem1.Id = 33;
			toggleParagraphAlignmentLeftItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentLeftItem1.Glyph"));
			toggleParagraphAlignmentLeftItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentLeftItem1.LargeGlyph"));
			toggleParagraphAlignmentLeftItem1.Name = "toggleParagraphAlignmentLeftItem1";
			// 
			// toggleParagraphAlignmentCenterItem1
			// 
			toggleParagraphAlignmentCenterItem1.Id = 34;
			toggleParagraphAlignmentCenterItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentCenterItem1.Glyph"));
			toggleParagraphAlignmentCenterItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentCenterItem1.LargeGlyph"));
			toggleParagraphAlignmentCenterItem1.Name = "toggleParagraphAlignmentCenterItem1";
			// 
			// toggleParagraphAlignmentRightItem1
			// 
			toggleParagraphAlignmentRightItem1.Id = 35;
			toggleParagraphAlignmentRightItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentRightItem1.Glyph"));
			toggleParagraphAlignmentRightItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentRightItem1.LargeGlyph"));
			toggleParagraphAlignmentRightItem1.Name = "toggleParagraphAlignmentRightItem1";
			// 
			// toggleParagraphAlignmentJustifyItem1
			// 
			toggleParagraphAlignmentJustifyItem1.Id = 36;
			toggleParagraphAlignmentJustifyItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentJustifyItem1.Glyph"));
			toggleParagraphAlignmentJustifyItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleParagraphAlignmentJustifyItem1.LargeGlyph"));
			toggleParagraphAlignmentJustifyItem1.Name = "toggleParagraphAlignmentJustifyItem1";
			// 
			// changeParagraphLineSpacingItem1
			// 
			changeParagraphLineSpacingItem1.Id = 37;
			changeParagraphLineSpacingItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeParagraphLineSpacingItem1.Glyph"));
			changeParagraphLineSpacingItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeParagraphLineSpacingItem1.LargeGlyph"));
			changeParagraphLineSpacingItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(setSingleParagraphSpacingItem1), new LinkPersistInfo(setSesquialteralParagraphSpacingItem1), new LinkPersistInfo(setDoubleParagraphSpacingItem1), new LinkPersistInfo(showLineSpacingFormItem1), new LinkPersistInfo(addSpacingBeforeParagraphItem1), new LinkPersistInfo(removeSpacingBeforeParagraphItem1), new LinkPersistInfo(addSpacingAfterParagraphItem1), new LinkPersistInfo(removeSpacingAfterParagraphItem1) });
			changeParagraphLineSpacingItem1.Name = "changeParagraphLineSpacingItem1";
			// 
			// setSingleParagraphSpacingItem1
			// 
			setSingleParagraphSpacingItem1.Id = 38;
			setSingleParagraphSpacingItem1.Name = "setSingleParagraphSpacingItem1";
			// 
			// setSesquialteralParagraphSpacingItem1
			// 
			setSesquialteralParagraphSpacingItem1.Id = 39;
			setSesquialteralParagraphSpacingItem1.Name = "setSesquialteralParagraphSpacingItem1";
			// 
			// setDoubleParagraphSpacingItem1
			// 
			setDoubleParagraphSpacingItem1.Id = 40;
			setDoubleParagraphSpacingItem1.Name = "setDoubleParagraphSpacingItem1";
			// 
			// showLineSpacingFormItem1
			// 
			showLineSpacingFormItem1.Id = 41;
			showLineSpacingFormItem1.Name = "showLineSpacingFormItem1";
			// 
			// addSpacingBeforeParagraphItem1
			// 
			addSpacingBeforeParagraphItem1.Id = 42;
			addSpacingBeforeParagraphItem1.Name = "addSpacingBeforeParagraphItem1";
			// 
			// removeSpacingBeforeParagraphItem1
			// 
			removeSpacingBeforeParagraphItem1.Id = 43;
			removeSpacingBeforeParagraphItem1.Name = "removeSpacingBeforeParagraphItem1";
			// 
			// addSpacingAfterParagraphItem1
			// 
			addSpacingAfterParagraphItem1.Id = 44;
			addSpacingAfterParagraphItem1.Name = "addSpacingAfterParagraphItem1";
			// 
			// removeSpacingAfterParagraphItem1
			// 
			removeSpacingAfterParagraphItem1.Id = 45;
			removeSpacingAfterParagraphItem1.Name = "removeSpacingAfterParagraphItem1";
			// 
			// toggleBulletedListItem1
			// 
			toggleBulletedListItem1.Id = 46;
			toggleBulletedListItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleBulletedListItem1.Glyph"));
			toggleBulletedListItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleBulletedListItem1.LargeGlyph"));
			toggleBulletedListItem1.Name = "toggleBulletedListItem1";
			// 
			// toggleNumberingListItem1
			// 
			toggleNumberingListItem1.Id = 47;
			toggleNumberingListItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleNumberingListItem1.Glyph"));
			toggleNumberingListItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleNumberingListItem1.LargeGlyph"));
			toggleNumberingListItem1.Name = "toggleNumberingListItem1";
			// 
			// toggleMultiLevelListItem1
			// 
			toggleMultiLevelListItem1.Id = 48;
			toggleMultiLevelListItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleMultiLevelListItem1.Glyph"));
			toggleMultiLevelListItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleMultiLevelListItem1.LargeGlyph"));
			toggleMultiLevelListItem1.Name = "toggleMultiLevelListItem1";
			// 
			// decreaseIndentItem1
			// 
			decreaseIndentItem1.Id = 49;
			decreaseIndentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("decreaseIndentItem1.Glyph"));
			decreaseIndentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("decreaseIndentItem1.LargeGlyph"));
			decreaseIndentItem1.Name = "decreaseIndentItem1";
			// 
			// increaseIndentItem1
			// 
			increaseIndentItem1.Id = 50;
			increaseIndentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("increaseIndentItem1.Glyph"));
			increaseIndentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("increaseIndentItem1.LargeGlyph"));
			increaseIndentItem1.Name = "increaseIndentItem1";
			// 
			// toggleShowWhitespaceItem1
			// 
			toggleShowWhitespaceItem1.Id = 51;
			toggleShowWhitespaceItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowWhitespaceItem1.Glyph"));
			toggleShowWhitespaceItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowWhitespaceItem1.LargeGlyph"));
			toggleShowWhitespaceItem1.Name = "toggleShowWhitespaceItem1";
			// 
			// showParagraphFormItem1
			// 
			showParagraphFormItem1.Id = 52;
			showParagraphFormItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("showParagraphFormItem1.Glyph"));
			showParagraphFormItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("showParagraphFormItem1.LargeGlyph"));
			showParagraphFormItem1.Name = "showParagraphFormItem1";
			// 
			// changeStyleItem1
			// 
			changeStyleItem1.Edit = repositoryItemRichEditStyleEdit1;
			changeStyleItem1.Id = 53;
			changeStyleItem1.Name = "changeStyleItem1";
			// 
			// repositoryItemRichEditStyleEdit1
			// 
			repositoryItemRichEditStyleEdit1.AutoHeight = false;
			repositoryItemRichEditStyleEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemRichEditStyleEdit1.Control = richEditControl1;
			repositoryItemRichEditStyleEdit1.Name = "repositoryItemRichEditStyleEdit1";
			// 
			// findItem1
			// 
			findItem1.Id = 54;
			findItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("findItem1.Glyph"));
			findItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("findItem1.LargeGlyph"));
			findItem1.Name = "findItem1";
			// 
			// replaceItem1
			// 
			replaceItem1.Id = 55;
			replaceItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("replaceItem1.Glyph"));
			replaceItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("replaceItem1.LargeGlyph"));
			replaceItem1.Name = "replaceItem1";
			// 
			// insertPageBreakItem1
			// 
			insertPageBreakItem1.Id = 56;
			insertPageBreakItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertPageBreakItem1.Glyph"));
			insertPageBreakItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertPageBreakItem1.LargeGlyph"));
			insertPageBreakItem1.Name = "insertPageBreakItem1";
			// 
			// insertTableItem1
			// 
			insertTableItem1.Id = 57;
			insertTableItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertTableItem1.Glyph"));
			insertTableItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertTableItem1.LargeGlyph"));
			insertTableItem1.Name = "insertTableItem1";
			// 
			// insertPictureItem1
			// 
			insertPictureItem1.Id = 58;
			insertPictureItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertPictureItem1.Glyph"));
			insertPictureItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertPictureItem1.LargeGlyph"));
			insertPictureItem1.Name = "insertPictureItem1";
			// 
			// insertBookmarkItem1
			// 
			insertBookmarkItem1.Id = 59;
			insertBookmarkItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertBookmarkItem1.Glyph"));
			insertBookmarkItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertBookmarkItem1.LargeGlyph"));
			insertBookmarkItem1.Name = "insertBookmarkItem1";
			// 
			// insertHyperlinkItem1
			// 
			insertHyperlinkItem1.Id = 60;
			insertHyperlinkItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertHyperlinkItem1.Glyph"));
			insertHyperlinkItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertHyperlinkItem1.LargeGlyph"));
			insertHyperlinkItem1.Name = "insertHyperlinkItem1";
			// 
			// editPageHeaderItem1
			// 
			editPageHeaderItem1.Id = 61;
			editPageHeaderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("editPageHeaderItem1.Glyph"));
			editPageHeaderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("editPageHeaderItem1.LargeGlyph"));
			editPageHeaderItem1.Name = "editPageHeaderItem1";
			// 
			// editPageFooterItem1
			// 
			editPageFooterItem1.Id = 62;
			editPageFooterItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("editPageFooterItem1.Glyph"));
			editPageFooterItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("editPageFooterItem1.LargeGlyph"));
			editPageFooterItem1.Name = "editPageFooterItem1";
			// 
			// insertPageNumberItem1
			// 
			insertPageNumberItem1.Id = 63;
			insertPageNumberItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertPageNumberItem1.Glyph"));
			insertPageNumberItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertPageNumberItem1.LargeGlyph"));
			insertPageNumberItem1.Name = "insertPageNumberItem1";
			// 
			// insertPageCountItem1
			// 
			insertPageCountItem1.Id = 64;
			insertPageCountItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertPageCountItem1.Glyph"));
			insertPageCountItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertPageCountItem1.LargeGlyph"));
			insertPageCountItem1.Name = "insertPageCountItem1";
			// 
			// insertSymbolItem1
			// 
			insertSymbolItem1.Id = 65;
			insertSymbolItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertSymbolItem1.Glyph"));
			insertSymbolItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertSymbolItem1.LargeGlyph"));
			insertSymbolItem1.Name = "insertSymbolItem1";
			// 
			// changeSectionPageMarginsItem1
			// 
			changeSectionPageMarginsItem1.Id = 66;
			changeSectionPageMarginsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeSectionPageMarginsItem1.Glyph"));
			changeSectionPageMarginsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeSectionPageMarginsItem1.LargeGlyph"));
			changeSectionPageMarginsItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(setNormalSectionPageMarginsItem1), new LinkPersistInfo(setNarrowSectionPageMarginsItem1), new LinkPersistInfo(setModerateSectionPageMarginsItem1), new LinkPersistInfo(setWideSectionPageMarginsItem1) });
			changeSectionPageMarginsItem1.Name = "changeSectionPageMarginsItem1";
			// 
			// setNormalSectionPageMarginsItem1
			// 
			setNormalSectionPageMarginsItem1.Id = 67;
			setNormalSectionPageMarginsItem1.Name = "setNormalSectionPageMarginsItem1";
			// 
			// setNarrowSectionPageMarginsItem1
			// 
			setNarrowSectionPageMarginsItem1.Id = 68;
			setNarrowSectionPageMarginsItem1.Name = "setNarrowSectionPageMarginsItem1";
			// 
			// setModerateSectionPageMarginsItem1
			// 
			setModerateSectionPageMarginsItem1.Id = 69;
			setModerateSectionPageMarginsItem1.Name = "setModerateSectionPageMarginsItem1";
			// 
			// setWideSectionPageMarginsItem1
			// 
			setWideSectionPageMarginsItem1.Id = 70;
			setWideSectionPageMarginsItem1.Name = "setWideSectionPageMarginsItem1";
			// 
			// changeSectionPageOrientationItem1
			// 
			changeSectionPageOrientationItem1.Id = 71;
			changeSectionPageOrientationItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeSectionPageOrientationItem1.Glyph"));
			changeSectionPageOrientationItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeSectionPageOrientationItem1.LargeGlyph"));
			changeSectionPageOrientationItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(setPortraitPageOrientationItem1), new LinkPersistInfo(setLandscapePageOrientationItem1) });
			changeSectionPageOrientationItem1.Name = "changeSectionPageOrientationItem1";
			// 
			// setPortraitPageOrientationItem1
			// 
			setPortraitPageOrientationItem1.Id = 72;
			setPortraitPageOrientationItem1.Name = "setPortraitPageOrientationItem1";
			// 
			// setLandscapePageOrientationItem1
			// 
			setLandscapePageOrientationItem1.Id = 73;
			setLandscapePageOrientationItem1.Name = "setLandscapePageOrientationItem1";
			// 
			// changeSectionColumnsItem1
			// 
			changeSectionColumnsItem1.Id = 74;
			changeSectionColumnsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeSectionColumnsItem1.Glyph"));
			changeSectionColumnsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeSectionColumnsItem1.LargeGlyph"));
			changeSectionColumnsItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(setSectionOneColumnItem1), new LinkPersistInfo(setSectionTwoColumnsItem1), new LinkPersistInfo(setSectionThreeColumnsItem1) });
			changeSectionColumnsItem1.Name = "changeSectionColumnsItem1";
			// 
			// setSectionOneColumnItem1
			// 
			setSectionOneColumnItem1.Id = 75;
			setSectionOneColumnItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("setSectionOneColumnItem1.Glyph"));
			setSectionOneColumnItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("setSectionOneColumnItem1.LargeGlyph"));
			setSectionOneColumnItem1.Name = "setSectionOneColumnItem1";
			// 
			// setSectionTwoColumnsItem1
			// 
			setSectionTwoColumnsItem1.Id = 76;
			setSectionTwoColumnsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("setSectionTwoColumnsItem1.Glyph"));
			setSectionTwoColumnsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("setSectionTwoColumnsItem1.LargeGlyph"));
			setSectionTwoColumnsItem1.Name = "setSectionTwoColumnsItem1";
			// 
			// setSectionThreeColumnsItem1
			// 
			setSectionThreeColumnsItem1.Id = 77;
			setSectionThreeColumnsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("setSectionThreeColumnsItem1.Glyph"));
			setSectionThreeColumnsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("setSectionThreeColumnsItem1.LargeGlyph"));
			setSectionThreeColumnsItem1.Name = "setSectionThreeColumnsItem1";
			// 
			// insertMergeFieldItem1
			// 
			insertMergeFieldItem1.Id = 78;
			insertMergeFieldItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertMergeFieldItem1.Glyph"));
			insertMergeFieldItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertMergeFieldItem1.LargeGlyph"));
			insertMergeFieldItem1.Name = "insertMergeFieldItem1";
			// 
			// showAllFieldCodesItem1
			// 
			showAllFieldCodesItem1.Id = 79;
			showAllFieldCodesItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("showAllFieldCodesItem1.Glyph"));
			showAllFieldCodesItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("showAllFieldCodesItem1.LargeGlyph"));
			showAllFieldCodesItem1.Name = "showAllFieldCodesItem1";
			// 
			// showAllFieldResultsItem1
			// 
			showAllFieldResultsItem1.Id = 80;
			showAllFieldResultsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("showAllFieldResultsItem1.Glyph"));
			showAllFieldResultsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("showAllFieldResultsItem1.LargeGlyph"));
			showAllFieldResultsItem1.Name = "showAllFieldResultsItem1";
			// 
			// toggleViewMergedDataItem1
			// 
			toggleViewMergedDataItem1.Id = 81;
			toggleViewMergedDataItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleViewMergedDataItem1.Glyph"));
			toggleViewMergedDataItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleViewMergedDataItem1.LargeGlyph"));
			toggleViewMergedDataItem1.Name = "toggleViewMergedDataItem1";
			// 
			// switchToSimpleViewItem1
			// 
			switchToSimpleViewItem1.Id = 82;
			switchToSimpleViewItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("switchToSimpleViewItem1.Glyph"));
			switchToSimpleViewItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("switchToSimpleViewItem1.LargeGlyph"));
			switchToSimpleViewItem1.Name = "switchToSimpleViewItem1";
			// 
			// switchToDraftViewItem1
			// 
			switchToDraftViewItem1.Id = 83;
			switchToDraftViewItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("switchToDraftViewItem1.Glyph"));
			switchToDraftViewItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("switchToDraftViewItem1.LargeGlyph"));
			switchToDraftViewItem1.Name = "switchToDraftViewItem1";
			// 
			// switchToPrintLayoutViewItem1
			// 
			switchToPrintLayoutViewItem1.Id = 84;
			switchToPrintLayoutViewItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("switchToPrintLayoutViewItem1.Glyph"));
			switchToPrintLayoutViewItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("switchToPrintLayoutViewItem1.LargeGlyph"));
			switchToPrintLayoutViewItem1.Name = "switchToPrintLayoutViewItem1";
			// 
			// toggleShowHorizontalRulerItem1
			// 
			toggleShowHorizontalRulerItem1.Id = 85;
			toggleShowHorizontalRulerItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowHorizontalRulerItem1.Glyph"));
			toggleShowHorizontalRulerItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowHorizontalRulerItem1.LargeGlyph"));
			toggleShowHorizontalRulerItem1.Name = "toggleShowHorizontalRulerItem1";
			// 
			// toggleShowVerticalRulerItem1
			// 
			toggleShowVerticalRulerItem1.Id = 86;
			toggleShowVerticalRulerItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowVerticalRulerItem1.Glyph"));
			toggleShowVerticalRulerItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowVerticalRulerItem1.LargeGlyph"));
			toggleShowVerticalRulerItem1.Name = "toggleShowVerticalRulerItem1";
			// 
			// zoomOutItem1
			// 
			zoomOutItem1.Id = 87;
			zoomOutItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("zoomOutItem1.Glyph"));
			zoomOutItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("zoomOutItem1.LargeGlyph"));
			zoomOutItem1.Name = "zoomOutItem1";
			// 
			// zoomInItem1
			// 
			zoomInItem1.Id = 88;
			zoomInItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("zoomInItem1.Glyph"));
			zoomInItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("zoomInItem1.LargeGlyph"));
			zoomInItem1.Name = "zoomInItem1";
			// 
			// goToPageHeaderItem1
			// 
			goToPageHeaderItem1.Id = 89;
			goToPageHeaderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("goToPageHeaderItem1.Glyph"));
			goToPageHeaderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("goToPageHeaderItem1.LargeGlyph"));
			goToPageHeaderItem1.Name = "goToPageHeaderItem1";
			// 
			// goToPageFooterItem1
			// 
			goToPageFooterItem1.Id = 90;
			goToPageFooterItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("goToPageFooterItem1.Glyph"));
			goToPageFooterItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("goToPageFooterItem1.LargeGlyph"));
			goToPageFooterItem1.Name = "goToPageFooterItem1";
			// 
			// goToNextHeaderFooterItem1
			// 
			goToNextHeaderFooterItem1.Id = 91;
			goToNextHeaderFooterItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("goToNextHeaderFooterItem1.Glyph"));
			goToNextHeaderFooterItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("goToNextHeaderFooterItem1.LargeGlyph"));
			goToNextHeaderFooterItem1.Name = "goToNextHeaderFooterItem1";
			// 
			// goToPreviousHeaderFooterItem1
			// 
			goToPreviousHeaderFooterItem1.Id = 92;
			goToPreviousHeaderFooterItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("goToPreviousHeaderFooterItem1.Glyph"));
			goToPreviousHeaderFooterItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("goToPreviousHeaderFooterItem1.LargeGlyph"));
			goToPreviousHeaderFooterItem1.Name = "goToPreviousHeaderFooterItem1";
			// 
			// toggleLinkToPreviousItem1
			// 
			toggleLinkToPreviousItem1.Id = 93;
			toggleLinkToPreviousItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleLinkToPreviousItem1.Glyph"));
			toggleLinkToPreviousItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleLinkToPreviousItem1.LargeGlyph"));
			toggleLinkToPreviousItem1.Name = "toggleLinkToPreviousItem1";
			// 
			// toggleDifferentFirstPageItem1
			// 
			toggleDifferentFirstPageItem1.Id = 94;
			toggleDifferentFirstPageItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleDifferentFirstPageItem1.Glyph"));
			toggleDifferentFirstPageItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleDifferentFirstPageItem1.LargeGlyph"));
			toggleDifferentFirstPageItem1.Name = "toggleDifferentFirstPageItem1";
			// 
			// toggleDifferentOddAndEvenPagesItem1
			// 
			toggleDifferentOddAndEvenPagesItem1.Id = 95;
			toggleDifferentOddAndEvenPagesItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleDifferentOddAndEvenPagesItem1.Glyph"));
			toggleDifferentOddAndEvenPagesItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleDifferentOddAndEvenPagesItem1.LargeGlyph"));
			toggleDifferentOddAndEvenPagesItem1.Name = "toggleDifferentOddAndEvenPagesItem1";
			// 
			// closePageHeaderFooterItem1
			// 
			closePageHeaderFooterItem1.Id = 96;
			closePageHeaderFooterItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("closePageHeaderFooterItem1.Glyph"));
			closePageHeaderFooterItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("closePageHeaderFooterItem1.LargeGlyph"));
			closePageHeaderFooterItem1.Name = "closePageHeaderFooterItem1";
			// 
			// changeTableCellsShadingItem1
			// 
			changeTableCellsShadingItem1.Id = 97;
			changeTableCellsShadingItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeTableCellsShadingItem1.Glyph"));
			changeTableCellsShadingItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeTableCellsShadingItem1.LargeGlyph"));
			changeTableCellsShadingItem1.Name = "changeTableCellsShadingItem1";
			// 
			// changeTableBordersItem1
			// 
			changeTableBordersItem1.Id = 98;
			changeTableBordersItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeTableBordersItem1.Glyph"));
			changeTableBordersItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeTableBordersItem1.LargeGlyph"));
			changeTableBordersItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(toggleTableCellsBottomBorderItem1), new LinkPersistInfo(toggleTableCellsTopBorderItem1), new LinkPersistInfo(toggleTableCellsLeftBorderItem1), new LinkPersistInfo(toggleTableCellsRightBorderItem1), new LinkPersistInfo(resetTableCellsAllBordersItem1), new LinkPersistInfo(toggleTableCellsAllBordersItem1), new LinkPersistInfo(toggleTableCellsOutsideBorderItem1), new LinkPersistInfo(toggleTableCellsInsideBorderItem1), new LinkPersistInfo(toggleTableCellsInsideHorizontalBorderItem1), new LinkPersistInfo(toggleTableCellsInsideVerticalBorderItem1), new LinkPersistInfo(toggleShowTableGridLinesItem1) });
			changeTableBordersItem1.Name = "changeTableBordersItem1";
			// 
			// toggleTableCellsBottomBorderItem1
			// 
			toggleTableCellsBottomBorderItem1.Id = 99;
			toggleTableCellsBottomBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomBorderItem1.Glyph"));
			toggleTableCellsBottomBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomBorderItem1.LargeGlyph"));
			toggleTableCellsBottomBorderItem1.Name = "toggleTableCellsBottomBorderItem1";
			// 
			// toggleTableCellsTopBorderItem1
			// 
			toggleTableCellsTopBorderItem1.Id = 100;
			toggleTableCellsTopBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopBorderItem1.Glyph"));
			toggleTableCellsTopBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopBorderItem1.LargeGlyph"));
			toggleTableCellsTopBorderItem1.Name = "toggleTableCellsTopBorderItem1";
			// 
			// toggleTableCellsLeftBorderItem1
			// 
			toggleTableCellsLeftBorderItem1.Id = 101;
			toggleTableCellsLeftBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsLeftBorderItem1.Glyph"));
			toggleTableCellsLeftBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsLeftBorderItem1.LargeGlyph"));
			toggleTableCellsLeftBorderItem1.Name = "toggleTableCellsLeftBorderItem1";
			// 
			// toggleTableCellsRightBorderItem1
			// 
			toggleTableCellsRightBorderItem1.Id = 102;
			toggleTableCellsRightBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsRightBorderItem1.Glyph"));
			toggleTableCellsRightBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsRightBorderItem1.LargeGlyph"));
			toggleTableCellsRightBorderItem1.Name = "toggleTableCellsRightBorderItem1";
			// 
			// resetTableCellsAllBordersItem1
			// 
			resetTableCellsAllBordersItem1.Id = 103;
			resetTableCellsAllBordersItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("resetTableCellsAllBordersItem1.Glyph"));
			resetTableCellsAllBordersItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("resetTableCellsAllBordersItem1.LargeGlyph"));
			resetTableCellsAllBordersItem1.Name = "resetTableCellsAllBordersItem1";
			// 
			// toggleTableCellsAllBordersItem1
			// 
			toggleTableCellsAllBordersItem1.Id = 104;
			toggleTableCellsAllBordersItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsAllBordersItem1.Glyph"));
			toggleTableCellsAllBordersItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsAllBordersItem1.LargeGlyph"));
			toggleTableCellsAllBordersItem1.Name = "toggleTableCellsAllBordersItem1";
			// 
			// toggleTableCellsOutsideBorderItem1
			// 
			toggleTableCellsOutsideBorderItem1.Id = 105;
			toggleTableCellsOutsideBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsOutsideBorderItem1.Glyph"));
			toggleTableCellsOutsideBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsOutsideBorderItem1.LargeGlyph"));
			toggleTableCellsOutsideBorderItem1.Name = "toggleTableCellsOutsideBorderItem1";
			// 
			// toggleTableCellsInsideBorderItem1
			// 
			toggleTableCellsInsideBorderItem1.Id = 106;
			toggleTableCellsInsideBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsInsideBorderItem1.Glyph"));
			toggleTableCellsInsideBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsInsideBorderItem1.LargeGlyph"));
			toggleTableCellsInsideBorderItem1.Name = "toggleTableCellsInsideBorderItem1";
			// 
			// toggleTableCellsInsideHorizontalBorderItem1
			// 
			toggleTableCellsInsideHorizontalBorderItem1.Id = 107;
			toggleTableCellsInsideHorizontalBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsInsideHorizontalBorderItem1.Glyph"));
			toggleTableCellsInsideHorizontalBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsInsideHorizontalBorderItem1.LargeGlyph"));
			toggleTableCellsInsideHorizontalBorderItem1.Name = "toggleTableCellsInsideHorizontalBorderItem1";
			// 
			// toggleTableCellsInsideVerticalBorderItem1
			// 
			toggleTableCellsInsideVerticalBorderItem1.Id = 108;
			toggleTableCellsInsideVerticalBorderItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsInsideVerticalBorderItem1.Glyph"));
			toggleTableCellsInsideVerticalBorderItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsInsideVerticalBorderItem1.LargeGlyph"));
			toggleTableCellsInsideVerticalBorderItem1.Name = "toggleTableCellsInsideVerticalBorderItem1";
			// 
			// toggleShowTableGridLinesItem1
			// 
			toggleShowTableGridLinesItem1.Id = 109;
			toggleShowTableGridLinesItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowTableGridLinesItem1.Glyph"));
			toggleShowTableGridLinesItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleShowTableGridLinesItem1.LargeGlyph"));
			toggleShowTableGridLinesItem1.Name = "toggleShowTableGridLinesItem1";
			// 
			// changeTableBorderLineStyleItem1
			// 
			changeTableBorderLineStyleItem1.Edit = repositoryItemBorderLineStyle1;
			changeTableBorderLineStyleItem1.EditWidth = 130;
			changeTableBorderLineStyleItem1.Id = 110;
			changeTableBorderLineStyleItem1.Name = "changeTableBorderLineStyleItem1";
			// 
			// repositoryItemBorderLineStyle1
			// 
			repositoryItemBorderLineStyle1.AutoHeight = false;
			repositoryItemBorderLineStyle1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemBorderLineStyle1.Control = richEditControl1;
			repositoryItemBorderLineStyle1.Name = "repositoryItemBorderLineStyle1";
			// 
			// changeTableBorderLineWeightItem1
			// 
			changeTableBorderLineWeightItem1.Edit = repositoryItemBorderLineWeight1;
			changeTableBorderLineWeightItem1.EditValue = 20;
			changeTableBorderLineWeightItem1.EditWidth = 130;
			changeTableBorderLineWeightItem1.Id = 111;
			changeTableBorderLineWeightItem1.Name = "changeTableBorderLineWeightItem1";
			// 
			// repositoryItemBorderLineWeight1
			// 
			repositoryItemBorderLineWeight1.AutoHeight = false;
			repositoryItemBorderLineWeight1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			repositoryItemBorderLineWeight1.Control = richEditControl1;
			repositoryItemBorderLineWeight1.Name = "repositoryItemBorderLineWeight1";
			// 
			// changeTableBorderColorItem1
			// 
			changeTableBorderColorItem1.Id = 112;
			changeTableBorderColorItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeTableBorderColorItem1.Glyph"));
			changeTableBorderColorItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeTableBorderColorItem1.LargeGlyph"));
			changeTableBorderColorItem1.Name = "changeTableBorderColorItem1";
			// 
			// selectTableElementsItem1
			// 
			selectTableElementsItem1.Id = 113;
			selectTableElementsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("selectTableElementsItem1.Glyph"));
			selectTableElementsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("selectTableElementsItem1.LargeGlyph"));
			selectTableElementsItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(selectTableCellItem1), new LinkPersistInfo(selectTableColumnItem1), new LinkPersistInfo(selectTableRowItem1), new LinkPersistInfo(selectTableItem1) });
			selectTableElementsItem1.Name = "selectTableElementsItem1";
			// 
			// selectTableCellItem1
			// 
			selectTableCellItem1.Id = 114;
			selectTableCellItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("selectTableCellItem1.Glyph"));
			selectTableCellItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("selectTableCellItem1.LargeGlyph"));
			selectTableCellItem1.Name = "selectTableCellItem1";
			// 
			// selectTableColumnItem1
			// 
			selectTableColumnItem1.Id = 115;
			selectTableColumnItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("selectTableColumnItem1.Glyph"));
			selectTableColumnItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("selectTableColumnItem1.LargeGlyph"));
			selectTableColumnItem1.Name = "selectTableColumnItem1";
			// 
			// selectTableRowItem1
			// 
			selectTableRowItem1.Id = 116;
			selectTableRowItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("selectTableRowItem1.Glyph"));
			selectTableRowItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("selectTableRowItem1.LargeGlyph"));
			selectTableRowItem1.Name = "selectTableRowItem1";
			// 
			// selectTableItem1
			// 
			selectTableItem1.Id = 117;
			selectTableItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("selectTableItem1.Glyph"));
			selectTableItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("selectTableItem1.LargeGlyph"));
			selectTableItem1.Name = "selectTableItem1";
			// 
			// deleteTableElementsItem1
			// 
			deleteTableElementsItem1.Id = 118;
			deleteTableElementsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableElementsItem1.Glyph"));
			deleteTableElementsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableElementsItem1.LargeGlyph"));
			deleteTableElementsItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(showDeleteTableCellsFormItem1), new LinkPersistInfo(deleteTableColumnsItem1), new LinkPersistInfo(deleteTableRowsItem1), new LinkPersistInfo(deleteTableItem1) });
			deleteTableElementsItem1.Name = "deleteTableElementsItem1";
			// 
			// showDeleteTableCellsFormItem1
			// 
			showDeleteTableCellsFormItem1.Id = 119;
			showDeleteTableCellsFormItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("showDeleteTableCellsFormItem1.Glyph"));
			showDeleteTableCellsFormItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("showDeleteTableCellsFormItem1.LargeGlyph"));
			showDeleteTableCellsFormItem1.Name = "showDeleteTableCellsFormItem1";
			// 
			// deleteTableColumnsItem1
			// 
			deleteTableColumnsItem1.Id = 120;
			deleteTableColumnsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableColumnsItem1.Glyph"));
			deleteTableColumnsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableColumnsItem1.LargeGlyph"));
			deleteTableColumnsItem1.Name = "deleteTableColumnsItem1";
			// 
			// deleteTableRowsItem1
			// 
			deleteTableRowsItem1.Id = 121;
			deleteTableRowsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableRowsItem1.Glyph"));
			deleteTableRowsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableRowsItem1.LargeGlyph"));
			deleteTableRowsItem1.Name = "deleteTableRowsItem1";
			// 
			// deleteTableItem1
			// 
			deleteTableItem1.Id = 122;
			deleteTableItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableItem1.Glyph"));
			deleteTableItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("deleteTableItem1.LargeGlyph"));
			deleteTableItem1.Name = "deleteTableItem1";
			// 
			// insertTableRowAboveItem1
			// 
			insertTableRowAboveItem1.Id = 123;
			insertTableRowAboveItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertTableRowAboveItem1.Glyph"));
			insertTableRowAboveItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertTableRowAboveItem1.LargeGlyph"));
			insertTableRowAboveItem1.Name = "insertTableRowAboveItem1";
			// 
			// insertTableRowBelowItem1
			// 
			insertTableRowBelowItem1.Id = 124;
			insertTableRowBelowItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertTableRowBelowItem1.Glyph"));
			insertTableRowBelowItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertTableRowBelowItem1.LargeGlyph"));
			insertTableRowBelowItem1.Name = "insertTableRowBelowItem1";
			// 
			// insertTableColumnToLeftItem1
			// 
			insertTableColumnToLeftItem1.Id = 125;
			insertTableColumnToLeftItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertTableColumnToLeftItem1.Glyph"));
			insertTableColumnToLeftItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertTableColumnToLeftItem1.LargeGlyph"));
			insertTableColumnToLeftItem1.Name = "insertTableColumnToLeftItem1";
			// 
			// insertTableColumnToRightItem1
			// 
			insertTableColumnToRightItem1.Id = 126;
			insertTableColumnToRightItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("insertTableColumnToRightItem1.Glyph"));
			insertTableColumnToRightItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("insertTableColumnToRightItem1.LargeGlyph"));
			insertTableColumnToRightItem1.Name = "insertTableColumnToRightItem1";
			// 
			// showInsertTableCellsFormItem1
			// 
			showInsertTableCellsFormItem1.Id = 127;
			showInsertTableCellsFormItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("showInsertTableCellsFormItem1.Glyph"));
			showInsertTableCellsFormItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("showInsertTableCellsFormItem1.LargeGlyph"));
			showInsertTableCellsFormItem1.Name = "showInsertTableCellsFormItem1";
			// 
			// mergeTableCellsItem1
			// 
			mergeTableCellsItem1.Id = 128;
			mergeTableCellsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("mergeTableCellsItem1.Glyph"));
			mergeTableCellsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("mergeTableCellsItem1.LargeGlyph"));
			mergeTableCellsItem1.Name = "mergeTableCellsItem1";
			// 
			// showSplitTableCellsForm1
			// 
			showSplitTableCellsForm1.Id = 129;
			showSplitTableCellsForm1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("showSplitTableCellsForm1.Glyph"));
			showSplitTableCellsForm1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("showSplitTableCellsForm1.LargeGlyph"));
			showSplitTableCellsForm1.Name = "showSplitTableCellsForm1";
			// 
			// splitTableItem1
			// 
			splitTableItem1.Id = 130;
			splitTableItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("splitTableItem1.Glyph"));
			splitTableItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("splitTableItem1.LargeGlyph"));
			splitTableItem1.Name = "splitTableItem1";
			// 
			// toggleTableCellsTopLeftAlignmentItem1
			// 
			toggleTableCellsTopLeftAlignmentItem1.Id = 131;
			toggleTableCellsTopLeftAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopLeftAlignmentItem1.Glyph"));
			toggleTableCellsTopLeftAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopLeftAlignmentItem1.LargeGlyph"));
			toggleTableCellsTopLeftAlignmentItem1.Name = "toggleTableCellsTopLeftAlignmentItem1";
			// 
			// toggleTableCellsTopCenterAlignmentItem1
			// 
			toggleTableCellsTopCenterAlignmentItem1.Id = 132;
			toggleTableCellsTopCenterAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopCenterAlignmentItem1.Glyph"));
			toggleTableCellsTopCenterAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopCenterAlignmentItem1.LargeGlyph"));
			toggleTableCellsTopCenterAlignmentItem1.Name = "toggleTableCellsTopCenterAlignmentItem1";
			// 
			// toggleTableCellsTopRightAlignmentItem1
			// 
			toggleTableCellsTopRightAlignmentItem1.Id = 133;
			toggleTableCellsTopRightAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopRightAlignmentItem1.Glyph"));
			toggleTableCellsTopRightAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsTopRightAlignmentItem1.LargeGlyph"));
			toggleTableCellsTopRightAlignmentItem1.Name = "toggleTableCellsTopRightAlignmentItem1";
			// 
			// toggleTableCellsMiddleLeftAlignmentItem1
			// 
			toggleTableCellsMiddleLeftAlignmentItem1.Id = 134;
			toggleTableCellsMiddleLeftAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsMiddleLeftAlignmentItem1.Glyph"));
			toggleTableCellsMiddleLeftAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsMiddleLeftAlignmentItem1.LargeGlyph"));
			toggleTableCellsMiddleLeftAlignmentItem1.Name = "toggleTableCellsMiddleLeftAlignmentItem1";
			// 
			// toggleTableCellsMiddleCenterAlignmentItem1
			// 
			toggleTableCellsMiddleCenterAlignmentItem1.Id = 135;
			toggleTableCellsMiddleCenterAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsMiddleCenterAlignmentItem1.Glyph"));
			toggleTableCellsMiddleCenterAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsMiddleCenterAlignmentItem1.LargeGlyph"));
			toggleTableCellsMiddleCenterAlignmentItem1.Name = "toggleTableCellsMiddleCenterAlignmentItem1";
			// 
			// toggleTableCellsMiddleRightAlignmentItem1
			// 
			toggleTableCellsMiddleRightAlignmentItem1.Id = 136;
			toggleTableCellsMiddleRightAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsMiddleRightAlignmentItem1.Glyph"));
			toggleTableCellsMiddleRightAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsMiddleRightAlignmentItem1.LargeGlyph"));
			toggleTableCellsMiddleRightAlignmentItem1.Name = "toggleTableCellsMiddleRightAlignmentItem1";
			// 
			// toggleTableCellsBottomLeftAlignmentItem1
			// 
			toggleTableCellsBottomLeftAlignmentItem1.Id = 137;
			toggleTableCellsBottomLeftAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomLeftAlignmentItem1.Glyph"));
			toggleTableCellsBottomLeftAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomLeftAlignmentItem1.LargeGlyph"));
			toggleTableCellsBottomLeftAlignmentItem1.Name = "toggleTableCellsBottomLeftAlignmentItem1";
			// 
			// toggleTableCellsBottomCenterAlignmentItem1
			// 
			toggleTableCellsBottomCenterAlignmentItem1.Id = 138;
			toggleTableCellsBottomCenterAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomCenterAlignmentItem1.Glyph"));
			toggleTableCellsBottomCenterAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomCenterAlignmentItem1.LargeGlyph"));
			toggleTableCellsBottomCenterAlignmentItem1.Name = "toggleTableCellsBottomCenterAlignmentItem1";
			// 
			// toggleTableCellsBottomRightAlignmentItem1
			// 
			toggleTableCellsBottomRightAlignmentItem1.Id = 139;
			toggleTableCellsBottomRightAlignmentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomRightAlignmentItem1.Glyph"));
			toggleTableCellsBottomRightAlignmentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("toggleTableCellsBottomRightAlignmentItem1.LargeGlyph"));
			toggleTableCellsBottomRightAlignmentItem1.Name = "toggleTableCellsBottomRightAlignmentItem1";
			// 
			// protectDocumentItem1
			// 
			protectDocumentItem1.Id = 140;
			protectDocumentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("protectDocumentItem1.Glyph"));
			protectDocumentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("protectDocumentItem1.LargeGlyph"));
			protectDocumentItem1.Name = "protectDocumentItem1";
			// 
			// changeRangeEditingPermissionsItem1
			// 
			changeRangeEditingPermissionsItem1.Id = 141;
			changeRangeEditingPermissionsItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("changeRangeEditingPermissionsItem1.Glyph"));
			changeRangeEditingPermissionsItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("changeRangeEditingPermissionsItem1.LargeGlyph"));
			changeRangeEditingPermissionsItem1.Name = "changeRangeEditingPermissionsItem1";
			// 
			// unprotectDocumentItem1
			// 
			unprotectDocumentItem1.Id = 142;
			unprotectDocumentItem1.ImageOptions.Image = ((System.Drawing.Image)cypt_resources.GetObject("unprotectDocumentItem1.Glyph"));
			unprotectDocumentItem1.ImageOptions.LargeImage = ((System.Drawing.Image)cypt_resources.GetObject("unprotectDocumentItem1.LargeGlyph"));
			unprotectDocumentItem1.Name = "unprotectDocumentItem1";
			// 
			// barButtonItem1
			// 
			barButtonItem1.Caption = "Save";
			barButtonItem1.Id = 143;
			barButtonItem1.Name = "barButtonItem1";
			// 
			// barButtonItem2
			// 
			barButtonItem2.Caption = "Exit";
			barButtonItem2.Id = 144;
			barButtonItem2.Name = "barButtonItem2";
			// 
			// barButtonItem3
			// 
			barButtonItem3.Caption = "Save";
			barButtonItem3.Id = 150;
			barButtonItem3.ImageOptions.LargeImage = global::DrameTix.Properties.Resources.SaveAndClose;
			barButtonItem3.Name = "barButtonItem3";
			barButtonItem3.ItemClick += this.barButtonItem3_ItemClick;
			// 
			// barButtonItem4
			// 
			barButtonItem4.Caption = "Open";
			barButtonItem4.Id = 151;
			barButtonItem4.ImageOptions.LargeImage = global::DrameTix.Properties.Resources.OpenFile;
			barButtonItem4.Name = "barButtonItem4";
			barButtonItem4.ItemClick += this.FileOpenButton_ItemClick;
			// 
			// fileRibbonPage1
			// 
			fileRibbonPage1.Groups.AddRange(new RibbonPageGroup[] { commonRibbonPageGroup1 });
			fileRibbonPage1.Name = "fileRibbonPage1";
			// 
			// commonRibbonPageGroup1
			// 
			commonRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			commonRibbonPageGroup1.ItemLinks.Add(barButtonItem4);
			commonRibbonPageGroup1.ItemLinks.Add(barButtonItem3);
			commonRibbonPageGroup1.ItemLinks.Add(quickPrintItem2);
			commonRibbonPageGroup1.ItemLinks.Add(printItem1);
			commonRibbonPageGroup1.ItemLinks.Add(printPreviewItem1);
			commonRibbonPageGroup1.ItemLinks.Add(undoItem1);
			commonRibbonPageGroup1.ItemLinks.Add(redoItem1);
			commonRibbonPageGroup1.Name = "commonRibbonPageGroup1";
			// 
			// homeRibbonPage1
			// 
			homeRibbonPage1.Groups.AddRange(new RibbonPageGroup[] { fontRibbonPageGroup1, paragraphRibbonPageGroup1, stylesRibbonPageGroup1, editingRibbonPageGroup1, clipboardRibbonPageGroup1 });
			homeRibbonPage1.Name = "homeRibbonPage1";
			// 
			// fontRibbonPageGroup1
			// 
			fontRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.True;
			fontRibbonPageGroup1.ItemLinks.Add(changeFontNameItem1);
			fontRibbonPageGroup1.ItemLinks.Add(changeFontSizeItem1);
			fontRibbonPageGroup1.ItemLinks.Add(changeFontColorItem1);
			fontRibbonPageGroup1.ItemLinks.Add(changeFontBackColorItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontBoldItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontItalicItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontUnderlineItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontDoubleUnderlineItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontStrikeoutItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontDoubleStrikeoutItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontSuperscriptItem1);
			fontRibbonPageGroup1.ItemLinks.Add(toggleFontSubscriptItem1);
			fontRibbonPageGroup1.ItemLinks.Add(changeTextCaseItem1);
			fontRibbonPageGroup1.ItemLinks.Add(fontSizeIncreaseItem1);
			fontRibbonPageGroup1.ItemLinks.Add(fontSizeDecreaseItem1);
			fontRibbonPageGroup1.ItemLinks.Add(clearFormattingItem1);
			fontRibbonPageGroup1.ItemLinks.Add(showFontFormItem1);
			fontRibbonPageGroup1.Name = "fontRibbonPageGroup1";
			// 
			// paragraphRibbonPageGroup1
			// 
			paragraphRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.True;
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleParagraphAlignmentLeftItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleParagraphAlignmentCenterItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleParagraphAlignmentRightItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleParagraphAlignmentJustifyItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(changeParagraphLineSpacingItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleBulletedListItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleNumberingListItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleMultiLevelListItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(decreaseIndentItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(increaseIndentItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(toggleShowWhitespaceItem1);
			paragraphRibbonPageGroup1.ItemLinks.Add(showParagraphFormItem1);
			paragraphRibbonPageGroup1.Name = "paragraphRibbonPageGroup1";
			// 
			// stylesRibbonPageGroup1
			// 
			stylesRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.True;
			stylesRibbonPageGroup1.ItemLinks.Add(changeStyleItem1);
			stylesRibbonPageGroup1.Name = "stylesRibbonPageGroup1";
			// 
			// editingRibbonPageGroup1
			// 
			editingRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			editingRibbonPageGroup1.ItemLinks.Add(findItem1);
			editingRibbonPageGroup1.ItemLinks.Add(replaceItem1);
			editingRibbonPageGroup1.Name = "editingRibbonPageGroup1";
			// 
			// clipboardRibbonPageGroup1
			// 
			clipboardRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			clipboardRibbonPageGroup1.ItemLinks.Add(cutItem1);
			clipboardRibbonPageGroup1.ItemLinks.Add(copyItem1);
			clipboardRibbonPageGroup1.ItemLinks.Add(pasteItem1);
			clipboardRibbonPageGroup1.Name = "clipboardRibbonPageGroup1";
			// 
			// insertRibbonPage1
			// 
			insertRibbonPage1.Groups.AddRange(new RibbonPageGroup[] { pagesRibbonPageGroup1, tablesRibbonPageGroup1, illustrationsRibbonPageGroup1, linksRibbonPageGroup1, headerFooterRibbonPageGroup1, symbolsRibbonPageGroup1 });
			insertRibbonPage1.Name = "insertRibbonPage1";
			// 
			// pagesRibbonPageGroup1
			// 
			pagesRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			pagesRibbonPageGroup1.ItemLinks.Add(insertPageBreakItem1);
			pagesRibbonPageGroup1.Name = "pagesRibbonPageGroup1";
			// 
			// tablesRibbonPageGroup1
			// 
			tablesRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			tablesRibbonPageGroup1.ItemLinks.Add(insertTableItem1);
			tablesRibbonPageGroup1.Name = "tablesRibbonPageGroup1";
			// 
			// illustrationsRibbonPageGroup1
			// 
			illustrationsRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			illustrationsRibbonPageGroup1.ItemLinks.Add(insertPictureItem1);
			illustrationsRibbonPageGroup1.Name = "illustrationsRibbonPageGroup1";
			// 
			// linksRibbonPageGroup1
			// 
			linksRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			linksRibbonPageGroup1.ItemLinks.Add(insertBookmarkItem1);
			linksRibbonPageGroup1.ItemLinks.Add(insertHyperlinkItem1);
			linksRibbonPageGroup1.Name = "linksRibbonPageGroup1";
			// 
			// headerFooterRibbonPageGroup1
			// 
			headerFooterRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			headerFooterRibbonPageGroup1.ItemLinks.Add(editPageHeaderItem1);
			headerFooterRibbonPageGroup1.ItemLinks.Add(editPageFooterItem1);
			headerFooterRibbonPageGroup1.ItemLinks.Add(insertPageNumberItem1);
			headerFooterRibbonPageGroup1.ItemLinks.Add(insertPageCountItem1);
			headerFooterRibbonPageGroup1.Name = "headerFooterRibbonPageGroup1";
			// 
			// symbolsRibbonPageGroup1
			// 
			symbolsRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			symbolsRibbonPageGroup1.ItemLinks.Add(insertSymbolItem1);
			symbolsRibbonPageGroup1.Name = "symbolsRibbonPageGroup1";
			// 
			// pageLayoutRibbonPage1
			// 
			pageLayoutRibbonPage1.Groups.AddRange(new RibbonPageGroup[] { pageSetupRibbonPageGroup1 });
			pageLayoutRibbonPage1.Name = "pageLayoutRibbonPage1";
			// 
			// pageSetupRibbonPageGroup1
			// 
			pageSetupRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.True;
			pageSetupRibbonPageGroup1.ItemLinks.Add(changeSectionPageMarginsItem1);
			pageSetupRibbonPageGroup1.ItemLinks.Add(changeSectionPageOrientationItem1);
			pageSetupRibbonPageGroup1.ItemLinks.Add(changeSectionColumnsItem1);
			pageSetupRibbonPageGroup1.Name = "pageSetupRibbonPageGroup1";
			// 
			// viewRibbonPage1
			// 
			viewRibbonPage1.Groups.AddRange(new RibbonPageGroup[] { documentViewsRibbonPageGroup1, showRibbonPageGroup1, zoomRibbonPageGroup1 });
			viewRibbonPage1.Name = "viewRibbonPage1";
			// 
			// documentViewsRibbonPageGroup1
			// 
			documentViewsRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			documentViewsRibbonPageGroup1.ItemLinks.Add(switchToSimpleViewItem1);
			documentViewsRibbonPageGroup1.ItemLinks.Add(switchToDraftViewItem1);
			documentViewsRibbonPageGroup1.ItemLinks.Add(switchToPrintLayoutViewItem1);
			documentViewsRibbonPageGroup1.Name = "documentViewsRibbonPageGroup1";
			// 
			// showRibbonPageGroup1
			// 
			showRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			showRibbonPageGroup1.ItemLinks.Add(toggleShowHorizontalRulerItem1);
			showRibbonPageGroup1.ItemLinks.Add(toggleShowVerticalRulerItem1);
			showRibbonPageGroup1.Name = "showRibbonPageGroup1";
			// 
			// zoomRibbonPageGroup1
			// 
			zoomRibbonPageGroup1.CaptionButtonVisible = DefaultBoolean.False;
			zoomRibbonPageGroup1.ItemLinks.Add(zoomOutItem1);
			zoomRibbonPageGroup1.ItemLinks.Add(zoomInItem1);
			zoomRibbonPageGroup1.Name = "zoomRibbonPageGroup1";
			// 
			// ribbonStatusBar1
			// 
			ribbonStatusBar1.Location = new System.Drawing.Point(0, 623);
			ribbonStatusBar1.Name = "ribbonStatusBar1";
			ribbonStatusBar1.Ribbon = ribbonControl1;
			ribbonStatusBar1.Size = new System.Drawing.Size(790, 24);
			// 
			// panelEditor
			// 
			panelEditor.Controls.Add(panelFormat);
			panelEditor.Dock = DockStyle.Fill;
			panelEditor.Location = new System.Drawing.Point(0, 158);
			panelEditor.Name = "panelEditor";
			panelEditor.Size = new System.Drawing.Size(790, 465);
			panelEditor.TabIndex = 2;
			// 
			// panelFormat
			// 
			panelFormat.Controls.Add(layoutControl1);
			panelFormat.Dock = DockStyle.Fill;
			panelFormat.Location = new System.Drawing.Point(0, 0);
			panelFormat.Name = "panelFormat";
			panelFormat.Size = new System.Drawing.Size(790, 465);
			panelFormat.TabIndex = 1;
			// 
			// layoutControl1
			// 
			layoutControl1.Controls.Add(richEditControl1);
			layoutControl1.Dock = DockStyle.Fill;
			layoutControl1.Location = new System.Drawing.Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(530, 662, 305, 396);
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new System.Drawing.Size(790, 465);
			layoutControl1.TabIndex = 2;
			layoutControl1.Text = "layoutControl1";
			// 
			// layoutControlGroup1
			// 
			layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1 });
			layoutControlGroup1.Name = "Root";
			layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Size = new System.Drawing.Size(790, 465);
			layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = richEditControl1;
			layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new System.Drawing.Size(790, 465);
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// 
			// richEditBarController1
			// 
			richEditBarController1.BarItems.Add(quickPrintItem2);
			richEditBarController1.BarItems.Add(printItem1);
			richEditBarController1.BarItems.Add(printPreviewItem1);
			richEditBarController1.BarItems.Add(undoItem1);
			richEditBarController1.BarItems.Add(redoItem1);
			richEditBarController1.BarItems.Add(cutItem1);
			richEditBarController1.BarItems.Add(copyItem1);
			richEditBarController1.BarItems.Add(pasteItem1);
			richEditBarController1.BarItems.Add(changeFontNameItem1);
			richEditBarController1.BarItems.Add(changeFontSizeItem1);
			richEditBarController1.BarItems.Add(changeFontColorItem1);
			richEditBarController1.BarItems.Add(changeFontBackColorItem1);
			richEditBarController1.BarItems.Add(toggleFontBoldItem1);
			richEditBarController1.BarItems.Add(toggleFontItalicItem1);
			richEditBarController1.BarItems.Add(toggleFontUnderlineItem1);
			richEditBarController1.BarItems.Add(toggleFontDoubleUnderlineItem1);
			richEditBarController1.BarItems.Add(toggleFontStrikeoutItem1);
			richEditBarController1.BarItems.Add(toggleFontDoubleStrikeoutItem1);
			richEditBarController1.BarItems.Add(toggleFontSuperscriptItem1);
			richEditBarController1.BarItems.Add(toggleFontSubscriptItem1);
			richEditBarController1.BarItems.Add(changeTextCaseItem1);
			richEditBarController1.BarItems.Add(makeTextUpperCaseItem1);
			richEditBarController1.BarItems.Add(makeTextLowerCaseItem1);
			richEditBarController1.BarItems.Add(toggleTextCaseItem1);
			richEditBarController1.BarItems.Add(fontSizeIncreaseItem1);
			richEditBarController1.BarItems.Add(fontSizeDecreaseItem1);
			richEditBarController1.BarItems.Add(clearFormattingItem1);
			richEditBarController1.BarItems.Add(showFontFormItem1);
			richEditBarController1.BarItems.Add(toggleParagraphAlignmentLeftItem1);
			richEditBarController1.BarItems.Add(toggleParagraphAlignmentCenterItem1);
			richEditBarController1.BarItems.Add(toggleParagraphAlignmentRightItem1);
			richEditBarController1.BarItems.Add(toggleParagraphAlignmentJustifyItem1);
			richEditBarController1.BarItems.Add(changeParagraphLineSpacingItem1);
			richEditBarController1.BarItems.Add(setSingleParagraphSpacingItem1);
			richEditBarController1.BarItems.Add(setSesquialteralParagraphSpacingItem1);
			richEditBarController1.BarItems.Add(setDoubleParagraphSpacingItem1);
			richEditBarController1.BarItems.Add(showLineSpacingFormItem1);
			richEditBarController1.BarItems.Add(addSpacingBeforeParagraphItem1);
			richEditBarController1.BarItems.Add(removeSpacingBeforeParagraphItem1);
			richEditBarController1.BarItems.Add(addSpacingAfterParagraphItem1);
			richEditBarController1.BarItems.Add(removeSpacingAfterParagraphItem1);
			richEditBarController1.BarItems.Add(toggleBulletedListItem1);
			richEditBarController1.BarItems.Add(toggleNumberingListItem1);
			richEditBarController1.BarItems.Add(toggleMultiLevelListItem1);
			richEditBarController1.BarItems.Add(decreaseIndentItem1);
			richEditBarController1.BarItems.Add(increaseIndentItem1);
			richEditBarController1.BarItems.Add(toggleShowWhitespaceItem1);
			richEditBarController1.BarItems.Add(showParagraphFormItem1);
			richEditBarController1.BarItems.Add(changeStyleItem1);
			richEditBarController1.BarItems.Add(findItem1);
			richEditBarController1.BarItems.Add(replaceItem1);
			richEditBarController1.BarItems.Add(insertPageBreakItem1);
			richEditBarController1.BarItems.Add(insertTableItem1);
			richEditBarController1.BarItems.Add(insertPictureItem1);
			richEditBarController1.BarItems.Add(insertBookmarkItem1);
			richEditBarController1.BarItems.Add(insertHyperlinkItem1);
			richEditBarController1.BarItems.Add(editPageHeaderItem1);
			richEditBarController1.BarItems.Add(editPageFooterItem1);
			richEditBarController1.BarItems.Add(insertPageNumberItem1);
			richEditBarController1.BarItems.Add(insertPageCountItem1);
			richEditBarController1.BarItems.Add(insertSymbolItem1);
			richEditBarController1.BarItems.Add(changeSectionPageMarginsItem1);
			richEditBarController1.BarItems.Add(setNormalSectionPageMarginsItem1);
			richEditBarController1.BarItems.Add(setNarrowSectionPageMarginsItem1);
			richEditBarController1.BarItems.Add(setModerateSectionPageMarginsItem1);
			richEditBarController1.BarItems.Add(setWideSectionPageMarginsItem1);
			richEditBarController1.BarItems.Add(changeSectionPageOrientationItem1);
			richEditBarController1.BarItems.Add(setPortraitPageOrientationItem1);
			richEditBarController1.BarItems.Add(setLandscapePageOrientationItem1);
			richEditBarController1.BarItems.Add(changeSectionColumnsItem1);
			richEditBarController1.BarItems.Add(setSectionOneColumnItem1);
			richEditBarController1.BarItems.Add(setSectionTwoColumnsItem1);
			richEditBarController1.BarItems.Add(setSectionThreeColumnsItem1);
			richEditBarController1.BarItems.Add(insertMergeFieldItem1);
			richEditBarController1.BarItems.Add(showAllFieldCodesItem1);
			richEditBarController1.BarItems.Add(showAllFieldResultsItem1);
			richEditBarController1.BarItems.Add(toggleViewMergedDataItem1);
			richEditBarController1.BarItems.Add(switchToSimpleViewItem1);
			richEditBarController1.BarItems.Add(switchToDraftViewItem1);
			richEditBarController1.BarItems.Add(switchToPrintLayoutViewItem1);
			richEditBarController1.BarItems.Add(toggleShowHorizontalRulerItem1);
			richEditBarController1.BarItems.Add(toggleShowVerticalRulerItem1);
			richEditBarController1.BarItems.Add(zoomOutItem1);
			richEditBarController1.BarItems.Add(zoomInItem1);
			richEditBarController1.BarItems.Add(goToPageHeaderItem1);
			richEditBarController1.BarItems.Add(goToPageFooterItem1);
			richEditBarController1.BarItems.Add(goToNextHeaderFooterItem1);
			richEditBarController1.BarItems.Add(goToPreviousHeaderFooterItem1);
			richEditBarController1.BarItems.Add(toggleLinkToPreviousItem1);
			richEditBarController1.BarItems.Add(toggleDifferentFirstPageItem1);
			richEditBarController1.BarItems.Add(toggleDifferentOddAndEvenPagesItem1);
			richEditBarController1.BarItems.Add(closePageHeaderFooterItem1);
			richEditBarController1.BarItems.Add(changeTableCellsShadingItem1);
			richEditBarController1.BarItems.Add(changeTableBordersItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsBottomBorderItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsTopBorderItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsLeftBorderItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsRightBorderItem1);
			richEditBarController1.BarItems.Add(resetTableCellsAllBordersItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsAllBordersItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsOutsideBorderItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsInsideBorderItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsInsideHorizontalBorderItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsInsideVerticalBorderItem1);
			richEditBarController1.BarItems.Add(toggleShowTableGridLinesItem1);
			richEditBarController1.BarItems.Add(changeTableBorderLineStyleItem1);
			richEditBarController1.BarItems.Add(changeTableBorderLineWeightItem1);
			richEditBarController1.BarItems.Add(changeTableBorderColorItem1);
			richEditBarController1.BarItems.Add(selectTableElementsItem1);
			richEditBarController1.BarItems.Add(selectTableCellItem1);
			richEditBarController1.BarItems.Add(selectTableColumnItem1);
			richEditBarController1.BarItems.Add(selectTableRowItem1);
			richEditBarController1.BarItems.Add(selectTableItem1);
			richEditBarController1.BarItems.Add(deleteTableElementsItem1);
			richEditBarController1.BarItems.Add(showDeleteTableCellsFormItem1);
			richEditBarController1.BarItems.Add(deleteTableColumnsItem1);
			richEditBarController1.BarItems.Add(deleteTableRowsItem1);
			richEditBarController1.BarItems.Add(deleteTableItem1);
			richEditBarController1.BarItems.Add(insertTableRowAboveItem1);
			richEditBarController1.BarItems.Add(insertTableRowBelowItem1);
			richEditBarController1.BarItems.Add(insertTableColumnToLeftItem1);
			richEditBarController1.BarItems.Add(insertTableColumnToRightItem1);
			richEditBarController1.BarItems.Add(showInsertTableCellsFormItem1);
			richEditBarController1.BarItems.Add(mergeTableCellsItem1);
			richEditBarController1.BarItems.Add(showSplitTableCellsForm1);
			richEditBarController1.BarItems.Add(splitTableItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsTopLeftAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsTopCenterAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsTopRightAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsMiddleLeftAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsMiddleCenterAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsMiddleRightAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsBottomLeftAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsBottomCenterAlignmentItem1);
			richEditBarController1.BarItems.Add(toggleTableCellsBottomRightAlignmentItem1);
			richEditBarController1.BarItems.Add(protectDocumentItem1);
			richEditBarController1.BarItems.Add(changeRangeEditingPermissionsItem1);
			richEditBarController1.BarItems.Add(unprotectDocumentItem1);
			richEditBarController1.Control = richEditControl1;
			// 
			// MainForm
			// 
			this.AllowFormGlass = DefaultBoolean.False;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(790, 647);
			this.Controls.Add(panelEditor);
			this.Controls.Add(ribbonStatusBar1);
			this.Controls.Add(ribbonControl1);
			this.Name = "MainForm";
			base.Ribbon = ribbonControl1;
			this.StartPosition = FormStartPosition.CenterParent;
			base.StatusBar = ribbonStatusBar1;
			this.Text = "BelnoTo Licence - Email Editor";

			this.FormClosing += HtmlEditor_FormClosing;
			this.VisibleChanged += UserControl_VisibleChanged;

			((System.ComponentModel.ISupportInitialize)ribbonControl1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemFontEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemRichEditFontSizeEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemRichEditStyleEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemBorderLineStyle1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemBorderLineWeight1).EndInit();
			panelEditor.ResumeLayout(false);
			panelFormat.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)richEditBarController1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		#endregion

	}
}
