/*
 * Tests the users file, per-user options and the custom plate dialog against a users file copied
 * to a temp folder, with two users added. Modal dialogs are driven by Drive. A WinForms timer
 * ticks inside the dialog's message loop and runs one step per tick until that step returns true.
 * Click posts button clicks with BeginInvoke, so they run after the step has returned. Top finds a
 * visible form of a given type, and the Ui helpers read private controls and invoke private
 * handlers by reflection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;
using static ZalriliaTests.Ui;

namespace ZalriliaTests
{
    public class UsersTests
    {
        internal static Form Top<TForm>()
        {
            // Returns null when no visible form of the type is open, and steps treat that as a
            // reason to wait for another tick.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f is TForm && f.Visible);
        }

        internal static void Click(Form form, string button)
        {
            Button b = Field<Button>(form, button);
            // The click is posted rather than performed, so a click that opens a modal dialog does
            // not block the timer tick that issued it.
            form.BeginInvoke(new Action(() => b.PerformClick()));
        }

        /// <summary>
        /// Runs the steps, one per timer tick, while the modal dialog that <paramref name="modal"/> opens is up. A step
        /// that does not come about, or a dialog still up after the last step, fails the test after 20 s.
        /// </summary>
        internal static void Drive(Action modal, params Func<bool>[] steps)
        {
            int done = 0;
            Exception failure = null;
            DateTime progress = DateTime.Now;
            // A Windows Forms timer ticks on the UI thread, so its handler keeps running while
            // modal() pumps the dialog's loop.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    // The 20 s limit counts from the last step that came about, not from the start
                    // of the dialog.
                    if (DateTime.Now - progress > TimeSpan.FromSeconds(20))
                        throw new TimeoutException(done < steps.Length ? "dialog step " + done + " did not come about" : "the dialog stayed open");
                    // A step that returns false is retried on the next tick; one that returns true
                    // moves on and resets the progress time.
                    if (done < steps.Length && steps[done]()) { done++; progress = DateTime.Now; }
                }
                catch (Exception ex)
                {
                    failure = ex;
                    // On failure, done is set to the end and every open form is closed, so modal()
                    // returns and the exception is rethrown after it.
                    done = steps.Length;
                    timer.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                }
            };
            timer.Start();
            try
            {
                modal();
            }
            finally
            {
                timer.Stop();
            }
            // The step's exception is kept as the inner exception, so its message survives.
            if (failure != null) throw new Exception("a dialog step failed", failure);
            // The timer only counts steps, so a dialog that closes early leaves done short of the
            // step count and fails here.
            Assert.Equal(steps.Length, done);
        }

        /// <summary>A users file in a temp folder, with the user "demo" selected and an empty config directory.</summary>
        internal static string SelectDemo()
        {
            ApplicationParamater.NominalInfo = new Nominal { ShowEUL = "EUL-1" };
            string dir = TestPaths.NewTempDir();
            string usersFile = Path.Combine(dir, "Users.config");
            File.Copy(CommonControlTests.ShippedFile(@"Users\Users.config"), usersFile);
            UserManager.LoadUsers(usersFile);
            // demo is added first, so in the tests below Users[0] is demo and Users[1] is basic.
            UserManager.Users.Add(new UserInfo("demo", "pw1", true, false));
            UserManager.Users.Add(new UserInfo("basic", "", false, false));
            UserManager.Users.Selected = UserManager.Users[0];
            UserManager.SaveUsers();
            // The user's own files live beside the program; each test starts the user afresh.
            Directory.Delete(UserManager.UserConfigDirectory, true);
            Directory.CreateDirectory(UserManager.UserConfigDirectory);
            return usersFile;
        }

        [Fact]
        public void UsersFileKeepsItsUsersAndTheSelectedOne()
        {
            string usersFile = SelectDemo();
            // Selecting the second user shows that the saved selection is not simply the first
            // entry.
            UserManager.Users.Selected = UserManager.Users[1];
            UserManager.SaveUsers();

            UserManager.LoadUsers(usersFile);
            Assert.Equal(new[] { "demo", "basic" }, UserManager.Users.Select(u => u.UserName).ToArray());
            Assert.Equal("basic", UserManager.Users.Selected.UserName);
            Assert.Equal("pw1", UserManager.Users[0].Password);
            Assert.True(UserManager.Users[0].Remember);
            // Only an instance taken from the list is expected to be accepted; a new UserInfo with
            // an existing name is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => UserManager.Users.Selected = new UserInfo("demo", "x", false, false));
        }

        [Fact]
        public void UserOptionsAreSavedAndLoadedBack()
        {
            SelectDemo();
            UserManager.LoadUserConfig();
            // Each value is set to something new, saved, changed again and then reloaded, so the
            // asserts show that the file's values are the ones restored.
            ApplicationOptions.Default.MdiLayoutMode = 2;
            ApplicationOptions.Default.ToolBarVisible = false;
            ApplicationOptions.Default.QuoteView.PricePanelWidth = 321;
            UserManager.SaveUserConfig();
            Assert.True(File.Exists(Path.Combine(UserManager.UserConfigDirectory, "Options.xml")));

            ApplicationOptions.Default.MdiLayoutMode = 4;
            ApplicationOptions.Default.ToolBarVisible = true;
            ApplicationOptions.Default.QuoteView.PricePanelWidth = 250;
            UserManager.LoadUserConfig();
            Assert.Equal(2, ApplicationOptions.Default.MdiLayoutMode);
            Assert.False(ApplicationOptions.Default.ToolBarVisible);
            Assert.Equal(321, ApplicationOptions.Default.QuoteView.PricePanelWidth);
        }

        [Fact]
        public void CustomPlateFormAddsFillsRenamesAndDeletesPlates()
        {
            SelectDemo();
            // One goods row and a matching keyboard-wizard row are loaded, so typing in the wizard
            // can find 00005.
            CommonControlTests.LoadGoodsTable(new[] { "81", "00005", "HSBC", "10", "3" });
            var wizard = new DataTable();
            wizard.Columns.AddRange(Caches.InitKeysWizardColumn());
            wizard.Rows.Add("81", "00005", "10", "00005", "HSBC", "81", "HSBC", (int)WizardType.Goods);
            Caches.Add(MemoryCacheType.KeysWizardData, wizard);
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00005");
            UserManager.LoadUserConfig();
            // A fresh user config starts with the single ZXG plate.
            Assert.Equal(new[] { "ZXG" }, UserManager.CustomPlate.Select(p => p.Code).ToArray());

            // Each plate takes two steps: wait for the plate form with no edit dialog above it and
            // click add, then fill in the name in the edit dialog and confirm it.
            Func<string, Func<bool>[]> addPlate = name => new Func<bool>[]
            {
                () => { Form f = Top<CustomPlateForm>(); if (f == null || Top<PlateEditForm>() != null) return false; Click(f, "btnPlateAdd"); return true; },
                () => { var p = (PlateEditForm)Top<PlateEditForm>(); if (p == null) return false; p.PlateName = name; Click(p, "btnOk"); return true; },
            };
            Drive(() => UserManager.ShowCustomPlateDialog(null), addPlate("My1").Concat(addPlate("My2")).Concat(new Func<bool>[]
            {
                // Typing in the add box opens the keyboard wizard; choosing the goods adds it to the focused plate (My2).
                () =>
                {
                    Form f = Top<CustomPlateForm>();
                    if (f == null || Top<PlateEditForm>() != null) return false;
                    TextBox add = Field<TextBox>(f, "txtAdd");
                    // The key-press handler is private, so it is called by reflection, and the
                    // call is posted with BeginInvoke because it opens the modal wizard.
                    f.BeginInvoke(new Action(() => f.GetType().GetMethod("txtAdd_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { add, new KeyPressEventArgs('5') })));
                    return true;
                },
                () =>
                {
                    Form w = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "WizardForm" && f.Visible);
                    if (w == null) return false;
                    w.GetType().GetMethod("SetInput").Invoke(w, new object[] { "00005" });
                    // SetInput puts the code into the wizard, and the private Choose confirms the
                    // choice.
                    w.GetType().GetMethod("Choose", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w, null);
                    return true;
                },
                // Rename My2 in the grid, then delete My1.
                () => { Form f = Top<CustomPlateForm>(); if (f == null) return false; Click(f, "button1"); return true; },
                () =>
                {
                    Form f = Top<CustomPlateForm>();
                    var view = Field<GridView>(f, "viewPlate");
                    // The step waits until the grid is in edit mode after button1, then sets the
                    // active editor's value.
                    if (!view.IsEditing) return false;
                    var editor = Field<DevExpress.XtraGrid.GridControl>(f, "gridPlate").Controls.OfType<DevExpress.XtraEditors.BaseEdit>().First();
                    editor.EditValue = "My2-renamed";
                    // The grid's private two-argument CloseEditor is called by reflection to end
                    // the edit with the new name.
                    view.GetType().GetMethod("CloseEditor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { true, false });
                    return true;
                },
                () => { Form f = Top<CustomPlateForm>(); Field<GridView>(f, "viewPlate").FocusedRowHandle = 1; Click(f, "btnPlateDelete"); return true; },
                () => { Click(Top<CustomPlateForm>(), "btnOk"); return true; },
            }).ToArray());

            // Reloading from the config folder checks what the OK button wrote to the file, not
            // the in-memory list.
            UserManager.LoadUserCustomPlate(UserManager.UserConfigDirectory);
            // My2 keeps its code U2 after My1 is deleted; the rename changes only its name.
            Assert.Equal(new[] { "ZXG", "U2" }, UserManager.CustomPlate.Select(p => p.Code).ToArray());
            Plate renamed = UserManager.CustomPlate["U2"];
            Assert.Equal("My2-renamed", renamed.Name);
            // Assert.Single returns the plate's only goods, which must equal the goods added
            // through the wizard.
            Assert.True(Assert.Single(renamed.GoodsList).Equals(goods));
        }
    }
}
