/*
 * Drives the password-change dialog against an in-process TestServer. The test logs demo on, then
 * opens the dialog on an address whose query names the user. It types old, new and confirmation
 * values into the dialog's three text boxes and clicks OK. A wrong old password must re-enable OK
 * with an error in the state label. The right one must close the dialog with OK, after which only
 * the new password logs on. A multi-user licence must refuse the change before the server is
 * asked, and finally resets that static flag and closes every linker for later tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using static ZalriliaTests.Ui;

namespace ZalriliaTests
{
    public class PasswordTests
    {
        /// <summary>The password dialog as MainForm opens it: the address names the user, OK asks the central server.</summary>
        [Fact]
        public void PasswordChangesThroughTheServerOnlyWithTheRightOldPassword()
        {
            using (var server = new TestServer())
            {
                try
                {
                    // Precondition: demo/demo must log on first, so a failure here points at the
                    // server and not at the dialog.
                    Assert.Equal(LogOnState.Succeed, LinkerManager.LogOn("demo", "demo").State);
                    var uri = new Uri(ApplicationParamater.PassWordService + "PassWordService/ModifyPassWordPage.aspx?UserID=demo&&UserGroup=100");
                    using (var form = new ModifyPassWordForm(uri))
                    {
                        // The dialog takes its user from the UserID parameter of the address, not
                        // from the log-on.
                        Assert.Equal("demo", form.UserId);
                        // The boxes are taken in Controls order as old, new and confirmation;
                        // reordering the form's controls changes this mapping.
                        var boxes = form.Controls.OfType<TextBox>().ToArray();
                        Label state = Field<Label>(form, "m_State");
                        Button ok = Field<Button>(form, "m_Ok");
                        // Button.PerformClick raises Click only on a visible, enabled button, so
                        // the form is shown before any entry.
                        form.Show();
                        Action<string, string, string> enter = (o, n, c) => { boxes[0].Text = o; boxes[1].Text = n; boxes[2].Text = c; ok.PerformClick(); };

                        enter("wrong", "n1", "n1");
                        // Waiting for OK to be enabled again relies on the click disabling it
                        // until the answer arrives.
                        WaitFor(() => ok.Enabled, "no answer to the wrong password");
                        Assert.Equal("原密码不正确。", state.Text);

                        // The success is told in a message box; answering it closes the dialog with OK.
                        var closer = new Timer { Interval = 100 };
                        // The timer ticks on the UI thread while the modal message box pumps
                        // messages; it picks the visible form other than the dialog with that
                        // title, and stops itself once found.
                        closer.Tick += (s, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible && f.Text == "修改密码");
                            if (box != null) { closer.Stop(); box.Close(); }
                        };
                        closer.Start();
                        enter("demo", "n1", "n1");
                        WaitFor(() => form.DialogResult == DialogResult.OK, "the change was not confirmed");
                        closer.Stop();
                        Assert.Equal("密码已修改。", state.Text);
                    }
                    // The old password now being refused and the new one accepted proves the
                    // change reached the server.
                    Assert.Equal(LogOnState.Refused, LinkerManager.LogOn("demo", "demo").State);
                    Assert.Equal(LogOnState.Succeed, LinkerManager.LogOn("demo", "n1").State);

                    // A multi-user licence may not change it; nothing reaches the server.
                    ApplicationParamater.IsMultiLisence = true;
                    string message;
                    Assert.False(new ModifyPassWordForm(uri).ChangePassword("n1", "n2", "n2", out message));
                    Assert.Contains("多用户", message);
                    // Reads the server's own user store: the password is still n1, so the refused
                    // call sent nothing.
                    Assert.True(server.Server.Users.Check(server.Server.Users.Find("demo"), "n1"));
                }
                finally
                {
                    ApplicationParamater.IsMultiLisence = false;
                    LinkerManager.CloseAllLinker();
                }
            }
        }
    }
}
