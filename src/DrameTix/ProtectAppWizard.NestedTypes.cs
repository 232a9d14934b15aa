/*
 * Nested helpers for the wizard form, plus a reflection-based extension class. CodeGenData pairs a
 * code-generation target with .NET settings and output names, and sorts by the target's text with
 * the numeric target value as tie-breaker. RequiredFile holds a file name with an optional folder
 * and filter, and QlmThemeDefinition holds string maps for theme colors, images and border radii.
 * The form methods use IsWizardActive as a re-entrancy guard around selection handling, and run
 * layout, editor appearance and page sync in stage-specific orders. PropertyGridExtensions looks
 * up non-public PropertyGridControl methods once, in its static constructor, and invokes them on
 * any grid.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using QlmLicenseLib;
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraPrinting;
using System.Text.Json;
using System.Xml.XPath;
using System.Reflection.PortableExecutable;

namespace DrameTix
{
    public partial class ProtectAppWizard : XtraForm
    {
            /// <summary>
            /// Sorts case-insensitively by the target's name, so a list of these orders
            /// alphabetically, not by enum value.
            /// </summary>
            public class CodeGenData : IComparable, IComparable<CodeGenData>
            {
                public QlmUIUtils.CodeGenerator.CodeGenTarget cgTarget;
                public QlmUIUtils.CodeGenerator.DotNetSettings dotNetSettings;

                public string filename;
                public string dialogPrefix;
                public string htmlHelp;

                public CodeGenData()
                {

                }

                public CodeGenData(QlmUIUtils.CodeGenerator.CodeGenTarget cgTarget)
                {
                    this.cgTarget = cgTarget;
                }

                /// <summary>
                /// Gives the target's enum name, or an empty string if that conversion throws.
                /// </summary>
                public override string ToString()
                {
                    string result = string.Empty;
                    try
                    {
                        result = this.cgTarget.ToString();
                    }
                    catch { }

                    return result;
                }

                /// <summary>
                /// A null other returns 1, so nulls sort before every instance. Null or empty names
                /// are both treated as empty, so two targets with unreadable names tie and drop to
                /// the numeric comparison.
                /// </summary>
                public int CompareTo(CodeGenData other)
                {
                    if (other is null) return 1;

                    try
                    {
                        string cmp1 = this.ToString();
                        if (string.IsNullOrEmpty(cmp1))
                        {
                            cmp1 = string.Empty;
                        }

                        string cmp2 = other.ToString();
                        if (string.IsNullOrEmpty(cmp2))
                        {
                            cmp2 = string.Empty;
                        }

                        string refVal = cmp2;
                        // Ordinal ignore-case means "Alpha" and "alpha" give 0 here and go on to
                        // the integer comparison below.
                        int result = String.Compare(cmp1, refVal, StringComparison.OrdinalIgnoreCase);
                        if (result != 0)
                        {
                            return result;
                        }
                        else
                        {
                            // Ties on text are broken by the underlying integer, so distinct
                            // targets with equal names still get a stable, distinct order.
                            return ((int)this.cgTarget).CompareTo((int)other.cgTarget);
                        }
                    }
                    catch
                    {
                        // If getting either name throws, ordering falls back to the integer values
                        // alone.
                        return ((int)this.cgTarget).CompareTo((int)other.cgTarget);
                    }
                }

                /// <summary>
                /// Non-generic path: null sorts first as above, another CodeGenData goes to the
                /// typed comparison, and any other type throws ArgumentException.
                /// </summary>
                int IComparable.CompareTo(object obj)
                {
                    if (obj is null) return 1;

                    CodeGenData cgData = obj as CodeGenData;
                    if (cgData != null)
                    {
                        return this.CompareTo(cgData);
                    }

                    throw new ArgumentException("Object is not a CodeGenData");
                }
            }

          /// <summary>
          /// Arguments left out by the shorter constructors leave Folder and Filter null.
          /// </summary>
          public class RequiredFile
          {
              private string m_filename;
              public string Filename
              {
                  get { return m_filename; }
                  set { m_filename = value; }
              }

              private string m_folder;
              public string Folder
              {
                  get { return m_folder; }
                  set { m_folder = value; }
              }

              private string filter;
              public string Filter
              {
                  get { return filter; }
                  set { filter = value; }
              }

              public RequiredFile(string filename, string folder, string filter)
              {
                  this.Filename = filename;
                  this.Folder = folder;
                  this.Filter = filter;
              }

              public RequiredFile(string filename, string folder)
              {
                  this.Filename = filename;
                  this.Folder = folder;
              }

              public RequiredFile(string filename)
              {
                  this.Filename = filename;
              }
          }

        private class QlmThemeDefinition
        {
            /// <summary>
            /// Each map starts empty, so a new definition has no null dictionaries unless a setter
            /// assigns null.
            /// </summary>
            public Dictionary<string, string> Colors { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, string> Images { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, string> BorderRadius { get; set; } = new Dictionary<string, string>();
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            // The calls below can raise this handler again. The flag makes those nested calls
            // return at once.
            if (IsWizardActive) return;

            IsWizardActive = true;
            OnProductSelectionChanged(codeGenOutputCombo, EventArgs.Empty);
            SelectProductByName(codeGenOutputCombo.Text);
            IsWizardActive = false;
        }

        private void RunStageOne()
        {
            // Skips all work once the form is disposed or before its window handle exists, since
            // layout and appearance need a live window.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            // Page controls are synced before the editor appearance is applied; stage two reverses
            // these two steps.
            LayoutControls();
            SyncPageControls();
            ApplyEditorAppearance();
        }

        private void RunStageTwo()
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            // Same guard as stage one, but the editor appearance is applied before the page
            // controls are synced.
            LayoutControls();
            ApplyEditorAppearance();
            SyncPageControls();
        }

        private void RunStageThree()
        {
            // Unlike the other stages there is no disposed or handle check, so this runs whatever
            // the form's state.
            LayoutControls();
            ApplyEditorAppearance();
            SyncPageControls();
        }
    }

    internal static class PropertyGridExtensions
    {
        static MethodInfo resetDefaultValueMethod;
        static MethodInfo canResetDefaultValueMethod;

        public static void ResetDefaultValue(this PropertyGridControl grid, DevExpress.XtraVerticalGrid.Rows.BaseRow row)
        {
            // Calls the grid's non-public ResetDefaultValue with the row as its single argument.
            resetDefaultValueMethod.Invoke(grid, new object[] { row });
        }

        public static bool CanResetDefaultValue(this PropertyGridControl grid, DevExpress.XtraVerticalGrid.Rows.RowProperties properties)
        {
            // The invoked method returns an object, which is unboxed to bool here.
            return (bool)canResetDefaultValueMethod.Invoke(grid, new object[] { properties });
        }

        static PropertyGridExtensions()
        {
            // Passing the BaseRow parameter type picks that exact overload. The second lookup
            // matches by name only, so it needs a single non-public instance method of that name,
            // or GetMethod throws AmbiguousMatchException.
            resetDefaultValueMethod = typeof(PropertyGridControl).GetMethod("ResetDefaultValue", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(DevExpress.XtraVerticalGrid.Rows.BaseRow) }, null);
            canResetDefaultValueMethod = typeof(PropertyGridControl).GetMethod("CanResetDefaultValue", BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
