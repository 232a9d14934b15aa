using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QlmWeb;
using Xunit;

namespace Qlm.Tests
{
    // The global search as the key list's ribbon command opens it, its search run from its own button.
    [Collection("WinForms")]
    public class GlobalSearchTests
    {
        [Fact]
        public void GlobalSearchRunsEveryStageAndAsksTheLicenceServerAtTheProfilesAddress()
        {
            string[] requests;
            int finalProgress = -1;
            using (var server = new LocalLicenceServer())
            using (var owner = new Form())
            {
                var statusItems = LocalLicenceServer.NewStatusItems();
                QlmWebUtils webUtils = server.Connect(owner, statusItems);
                webUtils.ConnectionOk = true;

                using (var form = new ManageKeysFrm(owner, webUtils, statusItems))
                using (var driver = new Timer { Interval = 200 })
                {
                    bool clicked = false;
                    var clock = Stopwatch.StartNew();
                    driver.Tick += (s, e) =>
                    {
                        GlobalSearchFrm search = Application.OpenForms.OfType<GlobalSearchFrm>().FirstOrDefault();
                        // Error paths' message boxes are answered, as a user would.
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                            if (open != owner && open != form && open != search && open.Modal) open.Close();
                        if (search == null)
                            return;
                        if (!clicked)
                        {
                            // The dialog's search button: its Click disables the search fields and starts the worker.
                            ((Button)search.Controls.Find(StringTable.GetString2(612212), true).Single()).PerformClick();
                            clicked = true;
                        }
                        else
                        {
                            // The last stage, the licence search, reports 100 once its server call has returned.
                            finalProgress = ((ProgressBar)search.Controls.Find(StringTable.GetString2(604172), true).Single()).Value;
                            if (finalProgress == 100 || clock.Elapsed > TimeSpan.FromSeconds(60))
                                search.Close();
                        }
                    };
                    driver.Start();
                    form.barBtnGlobalSearch_ItemClick(form, null);
                }
                requests = server.Requests;
            }

            Assert.Equal(100, finalProgress);
            Assert.NotEmpty(requests);
            Assert.All(requests, path => Assert.Contains(StringTable.GetString2(679398), path));
        }

        [Fact]
        public void AColumnPickedWithEnterSurvivesTheFocusLostAsThePopupCloses()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Email");
            using (var popup = new DbFieldListPopup(table.Columns))
            {
                var handler = typeof(DbFieldListPopup).GetMethod("Form_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                popup.Shown += (s, e) => handler.Invoke(popup, new object[] { popup, new KeyEventArgs(Keys.Enter) });
                popup.ShowDialog();
                // Closing the dialog hands the focus back to its owner, which raises Deactivate on Windows.
                typeof(DbFieldListPopup).GetMethod("Form_Deactivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(popup, new object[] { popup, EventArgs.Empty });

                Assert.Equal("Email", popup.SelectedItem);
            }
        }
    }
}
