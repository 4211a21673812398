/*
 * Loads saved screen-saver entries into XMLvideoPath, then copies one entry at a time into the
 * text boxes of a GroupBox, finding each box by name prefix. It also fills path boxes from a file
 * dialog or a drag-and-drop, and sets font and colors through dialogs. loadXML must run before
 * setData, because XMLvideoPath starts as an empty array.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MovieScreenSaverXML;

namespace MovieScreenSaverForm
{
    /// <summary>
    /// MainFormのロジッククラス
    /// </summary>
    class MainFormLogic
    {
        /// <summary>
        /// XMLファイルから読み込んだ設定（1項目につき1つのstring[16]）
        /// </summary>
        public string[][] XMLvideoPath = new string[0][];

        /// <summary>
        /// XMLファイルを読み込むメソッド（ファイルが無ければ項目なし）
        /// </summary>
        public void loadXML()
        {
            XmlFileAccess xml = new XmlFileAccess();
            try
            {
                // An IOException leaves XMLvideoPath as it was, so on the first run it stays
                // empty.
                XMLvideoPath = (string[][])xml.pathRead().ToArray(typeof(string[]));
            }
            catch (IOException)
            {
                //設定ファイルがまだ無ければ、項目なしのまま
            }
        }

        /// <summary>
        /// 読み込んだ設定をグループボックスのコントロールに入れるメソッド
        /// </summary>
        /// <param name="index">設定の番号</param>
        /// <param name="gb">入れ先のグループボックス</param>
        public void setData(int index, GroupBox gb)
        {
            // index must be inside XMLvideoPath, and the entry must hold at least 16 strings
            // because data[15] is read; elements 5, 13 and 14 are not read here.
            string[] data = XMLvideoPath[index];
            // Start and end are stored as total seconds, so 125 becomes 2 minutes and 5 seconds in
            // the lines below.
            int start = int.Parse(data[1]);
            int end = int.Parse(data[2]);

            setText(gb, "videoPath", data[0]);
            setText(gb, "startMin", (start / 60).ToString());
            setText(gb, "startSec", (start % 60).ToString());
            setText(gb, "endMin", (end / 60).ToString());
            setText(gb, "endSec", (end % 60).ToString());
            setText(gb, "volume", data[3]);
            setText(gb, "teropTextPath", data[4]);
            setText(gb, "fontSize", data[6]);
            setText(gb, "fontStyle", data[8]);
            setText(gb, "fontName", data[9]);
            setText(gb, "speed", data[11]);
            setText(gb, "picturePath", data[12]);
            // Colors are stored as strings and shown only as the box background, not as text.
            findTextBox(gb, "fontColor").BackColor = toColor(data[7]);
            findTextBox(gb, "bgColor").BackColor = toColor(data[10]);

            //スクリーンセーバーのオン、オフ
            gb.Enabled = bool.Parse(data[15]);
        }

        /// <summary>
        /// ファイル選択ダイアログで選んだファイルのパスをテキストボックスに入れるメソッド
        /// </summary>
        /// <param name="txt">パスを入れるテキストボックス</param>
        /// <param name="dialog">ファイル選択ダイアログ</param>
        public void setFilePath(TextBox txt, OpenFileDialog dialog)
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txt.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// テキストボックスにドロップされたファイルのパスを入れるメソッド
        /// </summary>
        /// <param name="txt">ドロップ先のテキストボックス</param>
        /// <param name="e"></param>
        public void MouseDragDrop(TextBox txt, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first of several dropped files is used.
                txt.Text = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            }
        }

        /// <summary>
        /// フォントダイアログと色ダイアログでテロップのフォントと色を設定するメソッド
        /// </summary>
        /// <param name="gb">設定するグループボックス</param>
        public void setTerop(GroupBox gb)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.ShowColor = true;
            // Cancelling the font dialog leaves the font fields unchanged, but the background
            // color dialog below still opens.
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                setText(gb, "fontName", fontDialog.Font.Name);
                setText(gb, "fontSize", fontDialog.Font.Size.ToString());
                setText(gb, "fontStyle", fontDialog.Font.Style.ToString());
                findTextBox(gb, "fontColor").BackColor = fontDialog.Color;
            }

            //テロップの背景色
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                findTextBox(gb, "bgColor").BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// 名前がnameで始まるテキストボックスをグループボックスから探すメソッド
        /// </summary>
        private TextBox findTextBox(GroupBox gb, string name)
        {
            // The first matching control in Controls order wins, and a prefix match means
            // "fontSize" also matches a box named "fontSizeBox". When nothing matches, null is
            // returned, and the caller's property assignment then throws NullReferenceException.
            foreach (Control control in gb.Controls)
            {
                if (control is TextBox && control.Name.StartsWith(name))
                {
                    return (TextBox)control;
                }
            }
            return null;
        }

        /// <summary>
        /// 名前がnameで始まるテキストボックスに文字列を入れるメソッド
        /// </summary>
        private void setText(GroupBox gb, string name, string text)
        {
            findTextBox(gb, name).Text = text;
        }

        /// <summary>
        /// "R,G,B,A"の文字列を色に変換するメソッド
        /// </summary>
        private Color toColor(string rgba)
        {
            string[] c = rgba.Split(',');
            // The order is R,G,B,A, but FromArgb takes alpha first, so "255,0,0,128" gives red
            // with alpha 128. Non-numeric parts make int.Parse throw, and values outside 0–255
            // make FromArgb throw ArgumentException.
            return Color.FromArgb(int.Parse(c[3]), int.Parse(c[0]), int.Parse(c[1]), int.Parse(c[2]));
        }
    }
}
