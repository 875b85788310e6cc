/*
 * Builds the About dialog in code. When Nominal's AboutBox section is present and enabled, it
 * supplies the title, text lines, description, optional left image and module list; otherwise only
 * the main form text and a version line appear. The version comes by reflection from the assembly
 * that defines AboutBox, and one OK button both accepts and cancels.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>关于: the texts of Nominal.config's AboutBox (when enabled), else the program's name and version; DllShow adds the program's modules.</summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            NominalAboutBox n = ApplicationParamater.NominalInfo.AboutBox;
            // own is false when the section is null, and every later use of n is guarded by it, so
            // a missing section is never dereferenced.
            bool own = n != null && n.Enabled;
            Assembly a = typeof(AboutBox).Assembly;
            // An enabled section with an empty Text still falls back to the default title.
            Text = own && !string.IsNullOrEmpty(n.Text) ? n.Text : "关于 " + ApplicationParamater.NominalInfo.MainFormText;
            ClientSize = new Size(440, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BorderStyle = BorderStyle.None };
            string version = "版本 " + a.GetName().Version;
            // Null text lines join as empty lines, and the empty string leaves a blank line
            // between the version and the description.
            text.Text = own
                ? string.Join(Environment.NewLine, new[] { n.TextLine, n.TextLine2, n.TextLine3, n.TextLine4, version, string.Empty, n.Description })
                : string.Join(Environment.NewLine, new[] { ApplicationParamater.NominalInfo.MainFormText, version });
            // Lists the assemblies referenced by this library's assembly, not those of the running
            // executable.
            if (own && n.DllShow)
                foreach (AssemblyName r in a.GetReferencedAssemblies())
                    text.AppendText(Environment.NewLine + r.Name + " " + r.Version);
            // The text box is added before the Left and Bottom controls, so it is docked last and
            // fills whatever space they leave.
            Controls.Add(text);
            // The image path is relative to the startup folder; a missing file leaves the picture
            // out.
            if (own && !string.IsNullOrEmpty(n.LeftImage) && File.Exists(Path.Combine(Application.StartupPath, n.LeftImage)))
            {
                PictureBox left = new PictureBox { Dock = DockStyle.Left, Width = 120, SizeMode = PictureBoxSizeMode.Zoom };
                left.Image = Image.FromFile(Path.Combine(Application.StartupPath, n.LeftImage));
                Controls.Add(left);
            }
            Controls.Add(ok);
            // Enter and Esc both close the dialog with OK.
            AcceptButton = CancelButton = ok;
        }
    }
}
