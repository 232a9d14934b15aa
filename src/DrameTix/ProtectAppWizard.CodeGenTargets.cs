/*
 * Supports the code-generation step of the protection wizard form. LayoutControls lays a panel
 * holding descLabel and codeGenOutputCombo over OptionsPage, lined up with wizardControl2.
 * InitializeBindingPopup builds a popup editor around LicenseBindingForm and passes its text in
 * when the popup opens and back out when it closes. AddCodeGenTargets fills reffStringsToCheck
 * with target entries, and AddRequiredFilesForTarget rebuilds requiredFiles with the template
 * files one target needs. The remaining helpers read CodeStyle values from property grid rows,
 * show or hide grid rows, and point qlmProductProperties at wizardControl2.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraWizard;
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;
using PelreBex;
using QlmServerUtils;
using System.IO;
using QlmLicenseLib;
using QlmControls.v10;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using System.Drawing;
using QlmUIUtils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QlmServerHelper;
using System.Drawing.Drawing2D;

namespace DrameTix
{
    public partial class ProtectAppWizard : XtraForm
    {
        /// <summary>
        /// Positions the options panel over the wizard page, level with wizardControl2. It does
        /// nothing until codeGenOutputCombo and ContentPanel exist and the panel is a direct child of
        /// wizardControl, so it can safely run before setup is done.
        /// </summary>
        private void LayoutControls()
        {
            if ((codeGenOutputCombo == null) || (ContentPanel == null) || (ContentPanel.Parent != wizardControl))
                return;

            // Leaving OptionsPage hides the panel rather than moving it, so the panel reappears
            // only when this method runs again while OptionsPage is selected.
            if (wizardControl.SelectedPage != OptionsPage)
            {
                ContentPanel.Visible = false;
                return;
        }

            Rectangle pageBounds = OptionsPage.Bounds;

            // The panel is lifted 42 pixels above the page's top edge, with 8 as the lowest value.
            // A page Y of 30 gives -12, which is raised to 8, while a page Y of 60 gives 18.
            int offsetY = -42;
            int top = pageBounds.Y + offsetY;
            if (top < 8)
                top = 8;

            int spacing = 8;

            // wizardControl2.Bounds is in its parent's coordinates, so it is mapped to the screen
            // and then into wizardControl's client coordinates. The panel's left edge then lines
            // up with wizardControl2 even when that control sits inside another container.
            Rectangle g = wizardControl.RectangleToClient(wizardControl2.Parent.RectangleToScreen(wizardControl2.Bounds));
            int left = g.X;

            // When descLabel is null, the panel keeps its earlier size and location and is only
            // made visible at the end.
            if (descLabel != null)
            {
                int comboHeight = codeGenOutputCombo.Height;

                int marginH = 10;
                int marginV = 5;

                // The panel is as tall as the taller of the two controls plus a 5-pixel margin
                // above and below. With descLabel at 20 and codeGenOutputCombo at 24, the height is 34.
                int height = Math.Max(descLabel.Height, comboHeight) + marginV * 2;
                // The width is left margin, descLabel, an 8-pixel gap, codeGenOutputCombo, and right margin. With 100
                // and 150, that gives 10+100+8+150+10 = 278.
                int width = marginH + descLabel.Width + spacing + codeGenOutputCombo.Width + marginH;

                ContentPanel.Size = new Size(width, height);
                // The panel sits 2 pixels above the computed top, so a top of 18 puts its Y at 16.
                ContentPanel.Location = new Point(left, top - 2);

                // With height 34 and a label height of 20, the label lands at (10, 7).
                descLabel.Location = new Point(marginH, (height - descLabel.Height) / 2);
                descLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                // codeGenOutputCombo is placed from the right edge, so it stays flush right even if spacing
                // changes. Each control is centred vertically within the panel height.
                int comboX = width - marginH - codeGenOutputCombo.Width;
                // With width 278 and a combo 150 wide and 24 high, comboX is 278-10-150 = 118 and
                // Y is (34-24)/2 = 5.
                codeGenOutputCombo.Location = new Point(comboX, (height - comboHeight) / 2);
                codeGenOutputCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left;

                // Bringing the panel and then the combo to the front keeps them above the wizard
                // page controls that cover the same area.
                ContentPanel.BringToFront();
                codeGenOutputCombo.BringToFront();
            }

            ContentPanel.Visible = true;
        }

        /// <summary>
        /// Creates checkEdit1Repo, whose popup hosts LicenseBindingForm. Opening the popup copies
        /// the editor's value into LicenseBindingForm.Value, and closing it copies
        /// LicenseBindingForm.Value back as the editor's result. Every in-place editor of this
        /// repository item therefore shares one LicenseBindingForm instance.
        /// </summary>
        private void InitializeBindingPopup()
        {
            checkEdit1Repo = new RepositoryItemPopupContainerEdit();
            checkEdit1Repo.Name = StringTable.GetString2(33263);

            PopupContainerControl popupContainerControl =  new PopupContainerControl();
            {
                popupContainerControl.Size = new Size(650, 400);

                {
                    // A WinForms control can have only one parent, so adding LicenseBindingForm
                    // here moves it out of any container that held it before.
                    popupContainerControl.Controls.Add(LicenseBindingForm);
                }
            }

            checkEdit1Repo.PopupControl = popupContainerControl;
            checkEdit1Repo.QueryResultValue += HandleQueryResultValue;
            checkEdit1Repo.QueryPopUp += OnBindingPopupOpening;
        }

        private void HandleQueryResultValue(object sender, QueryResultValueEventArgs e)
        {
           // Runs when the popup closes. Whatever LicenseBindingForm holds at that moment becomes
           // the edit value, even if the user changed nothing.
           e.Value = LicenseBindingForm.Value;
        }

        private void OnBindingPopupOpening(object sender, CancelEventArgs e)
        {
            // sender is the in-place PopupContainerEdit, not the repository item. The cast depends
            // on this handler being attached only to checkEdit1Repo. A null EditValue becomes an empty
            // string through Convert.ToString.
            var pe = (PopupContainerEdit) sender;
            LicenseBindingForm.Value = Convert.ToString(pe.EditValue);
        }

        /// <summary>
        /// Rebuilds requiredFiles from scratch for one target. Targets with no case here, such as the .NET,
        /// VB6 and VC targets registered below, leave requiredFiles empty.
        /// </summary>
        private void AddRequiredFilesForTarget(QlmUIUtils.CodeGenerator.CodeGenTarget target, string templatesRootFolder)
        {
            // Clearing first makes each call replace the list instead of appending to the previous
            // target's files.
            requiredFiles.Clear();
            switch (target)
            {
                case CodeGenerator.CodeGenTarget.CppBuilder:
                    {
                        // Non-versioned targets list each template file by its full path. This
                        // target reads ten files from the CppBuilder64 folder.
                        string templatesRoot = Path.Combine(templatesRootFolder, "CppBuilder64");
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "IsLicense.cpp")));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "IsLicense.h")));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "MainUnit.cpp"))); 
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "MainUnit.h")));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "Main.cbproj")));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "MainUnit.dfm")));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "LICENSE.LIC")));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "specification.qlic"))); 
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "QlmLicenseLib.cpp"))); 
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "QlmLicenseLib.h"))); 
                    } break;

                case CodeGenerator.CodeGenTarget.QtWindows5:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "Qt_Windows5"); 
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, StringTable.GetString2(39202))));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, StringTable.GetString2(40542))));
                    } break; 

                case CodeGenerator.CodeGenTarget.DelphiPascal:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "Delphi");
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, StringTable.GetString2(42834))));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, StringTable.GetString2(42918))));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, StringTable.GetString2(42969))));
                    } break;

                case CodeGenerator.CodeGenTarget.Android_Java:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "Android"); 
                        // Versioned targets each add one file under the same string-table name,
                        // paired with the target name. For Android the file is taken from
                        // templatesRootFolder/Android and goes to an Android subfolder.
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Android", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.iOS_ObjectiveC:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "iOS_ObjectiveC");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "iOS_ObjectiveC", StringTable.GetString2(42793))); 
                    } break;

                case CodeGenerator.CodeGenTarget.Java:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "Java");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Java", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.Javascript:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "Javascript");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Javascript", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.OSX_ObjectiveC:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "OSX_ObjectiveC");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "OSX_ObjectiveC", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.OSX_Swift:
                    { 
                        string templatesRoot = Path.Combine(templatesRootFolder, "OSX_Swift");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "OSX_Swift", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.Php:
                    { 
                        string templatesRoot = Path.Combine(templatesRootFolder, "Php");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Php", StringTable.GetString2(42793)));
                    } break;  

                case CodeGenerator.CodeGenTarget.Juce:
                    { 
                        string templatesRoot = Path.Combine(templatesRootFolder, "Juce");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Juce", StringTable.GetString2(42793)));
                    } break; 

                case CodeGenerator.CodeGenTarget.Qt_CrossPlatform:
                    { 
                        string templatesRoot = Path.Combine(templatesRootFolder, "Qt_CrossPlatform");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Qt_CrossPlatform", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.Linux_Cpp:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "Linux_Cpp");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Linux_Cpp", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.Python:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "Python");
                        requiredFiles.Add(GetFileAccessData_Versioned(templatesRoot, "Python", StringTable.GetString2(42793)));
                    } break;

                case CodeGenerator.CodeGenTarget.VBA_Excel:
                    {
                        string templatesRoot = Path.Combine(templatesRootFolder, "VBA_Excel");
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "IsLicense.bas")));
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "QlmServerHelperTest.xlsm")));
                    } break;

                case CodeGenerator.CodeGenTarget.VBA_Access:
                    {
                        // VBA_Access reads IsLicense.bas from the VBA_Excel template folder and,
                        // unlike VBA_Excel, leaves out the workbook.
                        string templatesRoot = Path.Combine(templatesRootFolder, "VBA_Excel");
                        requiredFiles.Add(GetFileAccessData(Path.Combine(templatesRoot, "IsLicense.bas")));
                    } break;
            } 
        }

        /// <summary>
        /// Wraps the path in a RequiredFile with no output subfolder. Nothing here checks that the
        /// file exists.
        /// </summary>
        private RequiredFile GetFileAccessData(string path)
        {
            return new RequiredFile(path);
        }

        /// <summary>
        /// A file of a versioned template: it stands in the target's template folder and is copied
        /// into a subfolder of the same name under the output folder.
        /// </summary>
        private RequiredFile GetFileAccessData_Versioned(string templatesRoot, string targetName, string filename)
        {
            // With templatesRoot ending in Java, targetName "Java" and file name F, the source is
            // that folder's F and the subfolder is "Java".
            return new RequiredFile(Path.Combine(templatesRoot, filename), targetName);
        }

        private void AddCodeGenTargets()
        {
            // Registers six entries in call order: C#, then VB.NET, each twice with different
            // version strings, dialog prefixes and help links, then VB6 and VC. VB6 and VC still
            // pass VbNet and All because every entry carries DotNetSettings.
            AddCodeGenData(CodeGenerator.CodeGenTarget.DotNet,
                CodeGenerator.DotNetLanguage.CSharp,
                CodeGenerator.DotNetTarget.All,
                StringTable.GetString2(48941), "DotNet_CSharp", Intro.GetUrlHelpIntroDotNetCsharp());

            AddCodeGenData(CodeGenerator.CodeGenTarget.DotNet,
                CodeGenerator.DotNetLanguage.CSharp,
                CodeGenerator.DotNetTarget.All,
                StringTable.GetString2(45351), StringTable.GetString2(52254), Intro.GetUrlHelpIntroDotNetCsharp2());

            AddCodeGenData(CodeGenerator.CodeGenTarget.DotNet,
                CodeGenerator.DotNetLanguage.VbNet,
                CodeGenerator.DotNetTarget.All,
                StringTable.GetString2(48941),
                "DotNet_VB",
                Intro.GetUrlHelpIntroDotNetVbNet());

            AddCodeGenData(CodeGenerator.CodeGenTarget.DotNet,
                CodeGenerator.DotNetLanguage.VbNet,
                CodeGenerator.DotNetTarget.All,
                StringTable.GetString2(45351),
                StringTable.GetString2(45332),
                Intro.GetUrlHelpIntroDotNetVbNet2());

            AddCodeGenData(CodeGenerator.CodeGenTarget.VB6, CodeGenerator.DotNetLanguage.VbNet,
                CodeGenerator.DotNetTarget.All, StringTable.GetString2(48941), "VB6", Intro.GetUrlHelp_VB6());

            AddCodeGenData(CodeGenerator.CodeGenTarget.VC, CodeGenerator.DotNetLanguage.VbNet,
                CodeGenerator.DotNetTarget.All, StringTable.GetString2(48941), "VC", Intro.GetUrlHelpIntroqlm_updated_690());
        }

        /// <summary>
        /// Wraps one target in a CodeGenData entry with its own DotNetSettings instance and appends
        /// it to reffStringsToCheck. Duplicates are not checked, so calling AddCodeGenTargets twice would list
        /// every target twice.
        /// </summary>
        private void AddCodeGenData(CodeGenerator.CodeGenTarget target, CodeGenerator.DotNetLanguage language,
            QlmUIUtils.CodeGenerator.DotNetTarget dotNetTarget, string dotNetVersion,
            string dialogPrefix, string htmlHelp)
        {
            // Each entry gets its own new DotNetSettings, so changing one entry's settings leaves
            // every other entry untouched.
            var codeGenData = new CodeGenData();

            QlmUIUtils.CodeGenerator.DotNetSettings dotNetSettings = new QlmUIUtils.CodeGenerator.DotNetSettings();

            dotNetSettings.dotNetLanguage = language;
            dotNetSettings.dotNetTarget = dotNetTarget;
            dotNetSettings.dotNetVersion = dotNetVersion;

            codeGenData.cgTarget = target;

            codeGenData.dialogPrefix = dialogPrefix;

            codeGenData.htmlHelp = htmlHelp;

            codeGenData.dotNetSettings = dotNetSettings;

            reffStringsToCheck.Add(codeGenData);
       }

        /// <summary>
        /// Looks up the child row named "CodeStyle." plus the property, so "Font" looks up
        /// "CodeStyle.Font". If the lookup throws, the result is null. A row whose value is null
        /// gives an empty string through Convert.ToString.
        /// </summary>
        private string GetRowStringValue(CategoryRow k, string property)
        {
            string r = null;
            try
            {
                r = Convert.ToString(k.ChildRows[string.Format("CodeStyle.{0}", property)].Properties.Value); 
            }
            catch
            {

            }
            return r;
        }

        /// <summary>
        /// Returns default(Color), which is Color.Empty, when the row lookup fails or its value is
        /// not a Color and the cast throws.
        /// </summary>
        private Color GetRowColorValue(CategoryRow k, string property)
        {
            try
            {
                return (Color)k.ChildRows[string.Format("CodeStyle.{0}", property)].Properties.Value;
            }
            catch
            {

            }
            return default(Color);
        }

        /// <summary>
        /// Returns null when the row is missing or its value is not a Font, so callers have to
        /// check for null before using the result.
        /// </summary>
        private Font GetRowFontValue(CategoryRow k, string property)
        {
            try
            {
                return (Font)k.ChildRows[string.Format("CodeStyle.{0}", property)].Properties.Value;
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Makes the editor row's parent category visible. If that parent is not a CategoryRow, the
        /// cast throws.
        /// </summary>
        private void ShowRowCategory(EditorRow originalRow)
        {
            CategoryRow k = (CategoryRow)originalRow.ParentRow;
            k.Visible = true;
        }

        /// <summary>
        /// A category whose name contains the string-table entry ends up visible. Any other
        /// non-null category ends up hidden, because the true set inside the block is overwritten
        /// by the last line.
        /// </summary>
        private void ToggleCategoryRow(CategoryRow k)
        {
            if (k != null)
            {
                if (k.Name.Contains(StringTable.GetString2(52000)))
                {
                    k.Visible = true;
                    return;
                }

                k.Visible = true;
            }
            k.Visible = false;
        }

        /// <summary>
        /// Editor rows at top level only make their parent category visible. Category rows go
        /// through ApplyRowVisibility, and their children are filtered only if the category is
        /// still visible. The try sits inside the loop, so an exception, such as a child that isn't
        /// a PGridEditorRow, ends work on that row only and the loop goes on to the next.
        /// </summary>
        private void ProcessGridRows(VGridRows rows)
        {
            foreach (BaseRow baseRow in rows) // BaseRow
            {
                try
                {
                    if (baseRow is EditorRow)
                    {
                        ShowRowCategory((EditorRow)baseRow);
                        continue;
                    }

                    CategoryRow k = baseRow as CategoryRow;

                    ApplyRowVisibility(k);

                    // Children of a category hidden by the filter above keep their current
                    // visibility.
                    if (k.ChildRows.Count > 0 && k.Visible)
                    {
                        foreach (BaseRow childRow in k.ChildRows) // PGridEditorRow
                        {
                            PGridEditorRow editor = (PGridEditorRow)childRow;
                            ApplyRowVisibility(editor);
                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Only ever hides rows, never shows them. A row whose trimmed name lacks the string-table
        /// entry is hidden. Without Enterprise, names containing Update, FetchLicense,
        /// FetchRegisteredUser or RenewLicense are hidden as well, matched case-sensitively, so
        /// "update" in lower case would stay visible.
        /// </summary>
        private void ApplyRowVisibility(BaseRow row)
        {
            string propName = row.Name.Trim();
            if (!propName.Contains(StringTable.GetString2(51428)))
            {
                row.Visible = false;
                return;
            }

            if (!QlmServerUtils.QlmApp.qlmEntEnabled) // not Enterprise
            {
                if (propName.Contains("Update") || 
                    propName.Contains("FetchLicense") || propName.Contains("FetchRegisteredUser") || propName.Contains("RenewLicense"))
                        row.Visible = false;
            }
        }

        /// <summary>
        /// Returns at once after the form is disposed. Otherwise it sets wizardControl2 as the
        /// grid's selected object, so the grid shows and edits that control's properties. It does
        /// nothing if either control is null.
        /// </summary>
        private void SyncPropertyGridWithWizard()
        {
            if (IsDisposed)
                return;

            if (qlmProductProperties != null)
            {
                if (wizardControl2 != null)
                    qlmProductProperties.SelectedObject = wizardControl2;
            }
        }
    }
}
