/*
 * These tests drive the settings window as a user would, through its menus, named boxes and modal
 * dialogs, and then check the boxes or the saved settings file. Each test runs in a fresh
 * temporary folder that is also the current directory and the config root, so that relative files
 * and settings land there and are deleted afterwards. Helpers find controls by name or text, and
 * use reflection to click or drop onto controls that have no public way to do so. Answer must be
 * called before the click that opens a dialog, because that click blocks until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MovieScreenSaverForm.Tests
{
    /// <summary>
    /// 設定画面をユーザーと同じようにメニューとボックスから操作するテスト
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the original directory and
        /// environment value are captured before the constructor changes them.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string startFolder = Directory.GetCurrentDirectory();
        readonly string startConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public MainFormTests()
        {
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            //Mono の ApplicationData はこの変数のフォルダになるので、設定ファイルもテストのフォルダに置く
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
        }

        //ユーザーのアプリケーションデータにある設定ファイル(Mono では \ がファイル名の一部になる)
        static string SettingFile
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MovieScreenSaver\\MovieScreenSaverSetting.xml"; }
        }

        /// <summary>
        /// Undoes the constructor in reverse order, then deletes the temporary folder recursively,
        /// including the settings file under its config folder.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", startConfig);
            Directory.SetCurrentDirectory(startFolder);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Start_without_settings_file_opens_empty()
        {
            using (MainForm form = Open())
            {
                Assert.Empty(Groups(form));
            }
        }

        [Fact]
        public void Add_and_delete_entries_keep_the_last_one()
        {
            using (MainForm form = Open())
            {
                Menu(form, "項目", "追加");
                Menu(form, "項目", "追加");
                Menu(form, "項目", "追加");
                // Each added group gets the next index as a name suffix.
                Assert.Equal(new[] { "video0", "video1", "video2" }, Groups(form).Select(g => g.Name));

                // Three deletes after three adds leave video0, so deletion stops at the last
                // remaining group.
                Menu(form, "項目", "削除");
                Menu(form, "項目", "削除");
                Menu(form, "項目", "削除");
                Assert.Equal(new[] { "video0" }, Groups(form).Select(g => g.Name));
            }
        }

        [Fact]
        public void OnOff_is_saved_and_loaded()
        {
            using (MainForm form = Open())
            {
                Menu(form, "項目", "追加");
                Menu(form, "項目", "追加");
                // Clicking the ONOFF1 checkbox unchecks it, and that disables its video1 group.
                Click(Box(form, "ONOFF1"));
                Assert.False(Box(form, "video1").Enabled);
                Menu(form, "ファイル", "保存");
            }
            // The settings file is read as code page 932, and one entry is expected to be saved as
            // True and the other as False.
            string xml = File.ReadAllText(SettingFile, Encoding.GetEncoding(932));
            Assert.Contains("OnOff=\"True\"", xml);
            Assert.Contains("OnOff=\"False\"", xml);

            // A new window loads the file on Show, so both the checkbox states and the disabled
            // group must come back from the file.
            using (MainForm form = Open())
            {
                Assert.True(((CheckBox)Box(form, "ONOFF0")).Checked);
                Assert.False(((CheckBox)Box(form, "ONOFF1")).Checked);
                Assert.False(Box(form, "video1").Enabled);
            }
        }

        [Fact]
        public void Saved_entry_loads_back_into_a_new_window()
        {
            string[] saved;
            using (MainForm form = Open())
            {
                Menu(form, "項目", "追加");
                Box(form, "videoPath0").Text = "C:\\movie\\動画.mp4";
                Box(form, "teropTextPath0").Text = "C:\\movie\\telop.txt";
                Box(form, "picturePath0").Text = "C:\\movie\\picture.png";
                Box(form, "startMin0").Text = "1";
                Box(form, "startSec0").Text = "30";
                Box(form, "endMin0").Text = "12";
                Box(form, "endSec0").Text = "5";
                Box(form, "volume0").Text = "80";
                Box(form, "speed0").Text = "70";
                Box(form, "fontName0").Text = "MS Gothic";
                Box(form, "fontSize0").Text = "20";
                Box(form, "fontStyle0").Text = "Bold";
                Box(form, "fontColor0").BackColor = System.Drawing.Color.FromArgb(255, 10, 20, 30);
                Box(form, "bgColor0").BackColor = System.Drawing.Color.FromArgb(255, 40, 50, 60);
                // The snapshot is taken before saving, so the reloaded window must match what was
                // typed and not only what was written.
                saved = Fields(form);
                Menu(form, "ファイル", "保存");
            }
            // Minutes and seconds are saved as total seconds: 1 min 30 s gives 90, and 12 min 5 s
            // gives 12×60+5 = 725.
            Assert.Contains("start=\"90\" end=\"725\"", File.ReadAllText(SettingFile, Encoding.GetEncoding(932)));

            using (MainForm form = Open())
            {
                Assert.Equal(saved, Fields(form));
            }
        }

        [Fact]
        public void Browse_buttons_put_the_chosen_file_in_their_box()
        {
            File.WriteAllText("chosen.mp4", "");
            //Mono のファイルダイアログは前回のフォルダで開き、それが消えていればエラーを出すので、このフォルダにしておく
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
            using (MainForm form = Open())
            {
                Menu(form, "項目", "追加");
                foreach (string name in new[] { "video", "terop", "picture" })
                {
                    // The answer is queued before the click, because PerformClick blocks while the
                    // modal dialog is open.
                    Answer(dialog =>
                    {
                        //ファイル名の欄（ファイルの種類の欄の上）
                        All(dialog).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = Path.Combine(folder, "chosen.mp4");
                        dialog.AcceptButton.PerformClick();
                    });
                    ((Button)Box(form, name + "FileBtn0")).PerformClick();
                }
                Assert.Equal(Path.Combine(folder, "chosen.mp4"), Box(form, "videoPath0").Text);
                Assert.Equal(Path.Combine(folder, "chosen.mp4"), Box(form, "teropTextPath0").Text);
                Assert.Equal(Path.Combine(folder, "chosen.mp4"), Box(form, "picturePath0").Text);

                // Cancelling must leave text that was typed earlier unchanged.
                Box(form, "videoPath0").Text = "kept.mp4";
                Answer(dialog => ButtonOf(dialog, "Cancel").PerformClick());
                ((Button)Box(form, "videoFileBtn0")).PerformClick();
                Assert.Equal("kept.mp4", Box(form, "videoPath0").Text);
            }
        }

        [Fact]
        public void Dropped_file_path_goes_into_the_box()
        {
            using (MainForm form = Open())
            {
                Menu(form, "項目", "追加");
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { "/movies/dropped.mp4" });
                // OnDragDrop is protected, so it is invoked directly with FileDrop data, as a drop
                // on the path box would deliver it.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Box(form, "picturePath0"), new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link) });
                Assert.Equal("/movies/dropped.mp4", Box(form, "picturePath0").Text);
            }
        }

        [Fact]
        public void Terop_button_sets_font_and_colours_from_the_dialogs()
        {
            using (MainForm form = Open())
            {
                Menu(form, "項目", "追加");
                // The two answers are taken in order: the font dialog is answered first, then the
                // colour dialog.
                Answer(fontDialog =>
                {
                    // The lists are picked by their position in the dialog's Controls: the second
                    // is taken as the style list and the first as the size list.
                    List<ListBox> lists = fontDialog.Controls.OfType<ListBox>().ToList();
                    lists[1].SelectedItem = "Bold";
                    lists[0].SelectedItem = "20";
                    ComboBox colors = All(fontDialog).OfType<ComboBox>().First(c => c.GetType().Name == "ColorComboBox");
                    colors.SelectedItem = colors.Items.OfType<object>().First(c => c.ToString() == "Green");
                    ButtonOf(fontDialog, "OK").PerformClick();
                }, colorDialog =>
                {
                    //基本の色の2段目の左端が赤
                    Control red = All(colorDialog).Where(c => c.GetType().Name == "SmallColorControl")
                        .OrderBy(c => c.Top).ThenBy(c => c.Left).ElementAt(8);
                    Click(red);
                    ButtonOf(colorDialog, "OK").PerformClick();
                });
                ((Button)Box(form, "teropFormBtn0")).PerformClick();

                Assert.NotEqual("", Box(form, "fontName0").Text);
                Assert.Equal("20", Box(form, "fontSize0").Text);
                Assert.Equal("Bold", Box(form, "fontStyle0").Text);
                // Colours are compared by ARGB value, because Color equality also compares whether
                // the colour is a named one.
                Assert.Equal(System.Drawing.Color.Green.ToArgb(), Box(form, "fontColor0").BackColor.ToArgb());
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), Box(form, "bgColor0").BackColor.ToArgb());

                //キャンセルでは何も変わらない
                string[] before = Fields(form);
                Answer(fontDialog => ButtonOf(fontDialog, "Cancel").PerformClick(), colorDialog => ButtonOf(colorDialog, "Cancel").PerformClick());
                ((Button)Box(form, "teropFormBtn0")).PerformClick();
                Assert.Equal(before, Fields(form));
            }
        }

        [Fact]
        public void Preview_full_screen_starts_the_screen_saver()
        {
            using (MainForm form = Open())
            {
                Menu(form, "プレビュー", "全画面");
                // The preview writes preview.log into the current directory, which is the test
                // folder.
                Assert.Contains("started /MovieScreenSaver.scr", StandInLog());
            }
        }

        [Fact]
        public void Preview_child_window_starts_the_child_window_screen_saver()
        {
            using (MainForm form = Open())
            {
                Menu(form, "プレビュー", "子画面");
                Assert.Contains("started /MovieScreenSaver/ChildWindowMovieScreenSaver.exe", StandInLog());
            }
        }

        /// <summary>
        /// スクリーンセーバーの代役（stubs/）が作業フォルダに書く行を待って読む
        /// </summary>
        static string StandInLog()
        {
            // Polls for up to 100 × 100 ms, about 10 seconds, and then reads the file anyway, so
            // the read throws if it never appears.
            for (int i = 0; i < 100 && !File.Exists("preview.log"); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            // The extra pause gives the writer time to finish the line after the file has been
            // created.
            System.Threading.Thread.Sleep(100);
            return File.ReadAllText("preview.log");
        }

        /// <summary>
        /// 設定画面を開く（Load イベントで設定ファイルを読み込む）
        /// </summary>
        static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// First throws when no menu or item has that text.
        /// </summary>
        static void Menu(Form form, string menu, string item)
        {
            ToolStripMenuItem top = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == menu);
            top.DropDownItems.OfType<ToolStripMenuItem>().First(m => m.Text == item).PerformClick();
        }

        static Control Box(Form form, string name)
        {
            // Single throws on zero or several matches, so each name must be unique across all
            // groups, which the index suffix provides.
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Sorting is by name as a string, so video10 would come before video2; the tests stay
        /// below ten groups.
        /// </summary>
        static GroupBox[] Groups(Form form)
        {
            return All(form).OfType<GroupBox>().OrderBy(g => g.Name).ToArray();
        }

        /// <summary>
        /// Each entry is name=text/ARGB, sorted so that comparisons do not depend on control order.
        /// </summary>
        static string[] Fields(Form form)
        {
            return Groups(form).SelectMany(g => g.Controls.OfType<TextBox>())
                .Select(t => t.Name + "=" + t.Text + "/" + t.BackColor.ToArgb()).OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// Returns the controls depth first, each before its own children, at any depth.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static Button ButtonOf(Form dialog, string text)
        {
            return dialog.Controls.OfType<Button>().First(b => b.Text == text);
        }

        /// <summary>
        /// ボタン以外のコントロールをクリックする
        /// </summary>
        static void Click(Control box)
        {
            // OnClick is protected, so reflection raises Click on controls such as checkboxes and
            // colour swatches.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// 次に開くモーダルダイアログに順に答える
        /// </summary>
        static void Answer(params Action<Form>[] answers)
        {
            // The dialogs run their own message loop, so this form timer keeps ticking while the
            // click that opened them blocks.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            Form answered = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The last visible form other than the MainForm is taken as the open dialog.
                Form dialog = Application.OpenForms.OfType<Form>().LastOrDefault(f => !(f is MainForm) && f.Visible);
                // The same dialog stays open between ticks until its answer closes it, so it is
                // answered only once.
                if (dialog == null || dialog == answered) return;
                answered = dialog;
                // The timer stops before the final answer runs, so no tick fires after the queue
                // is empty.
                if (queue.Count == 1) timer.Stop();
                queue.Dequeue()(dialog);
            };
            timer.Start();
        }
    }
}
