/*
 * Lets the user edit a list of video entries as rows of controls built at run time, save them
 * through XmlFileAccess, and launch two external programs. Each row index i owns one slot in every
 * parallel array below: a checkbox ONOFF[i] and a group box videoGroup[i] holding the path,
 * timing, volume, speed and terop font fields. videoCnt counts live rows; createList only appends
 * at index videoCnt and deletion only removes the last row, so indices 0 to videoCnt-1 are always
 * filled. Every row control's Name ends in its index, and the shared click and drag handlers parse
 * that suffix to find the right array slot. Per-row file, drag-drop and terop work goes to a new
 * MainFormLogic each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MovieScreenSaverXML;

namespace MovieScreenSaverForm
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// One instance is reused for every save, so each save runs the same readXml, write,
        /// writeClose sequence on it.
        /// </summary>
        XmlFileAccess xml = new XmlFileAccess();

        /// <summary>
        /// One checkbox per row; every array here has 100 slots, so row indices run from 0 to 99.
        /// Its Checked state is kept equal to videoGroup[i].Enabled.
        /// </summary>
        CheckBox[] ONOFF = new CheckBox[100];

        /// <summary>
        /// Each row's group box; the controls stored at index i in the arrays below are its
        /// children, and the group box is the object passed to the save, load and terop logic.
        /// </summary>
        GroupBox[]  videoGroup = new GroupBox[100];
        TextBox[]   videoPath = new TextBox[100];
        TextBox[]   teropTextPath = new TextBox[100];
        TextBox[]   picturePath = new TextBox[100];
        Label[]     videoPathLabel = new Label[100];
        Label[]     teropTextPathLabel = new Label[100];
        Label[]     picturePathLabel = new Label[100];
        Button[]    videoFileBtn = new Button[100];
        Button[]    teropFileBtn = new Button[100];
        Button[]    pictureFileBtn = new Button[100];

        /// <summary>
        /// Start and end times are split into minute and second boxes. All six boxes hold plain
        /// text and start at "0", except speed, which starts at "50".
        /// </summary>
        TextBox[] startMin = new TextBox[100];
        TextBox[] startSec = new TextBox[100];
        TextBox[] endMin = new TextBox[100];
        TextBox[] endSec = new TextBox[100];
        TextBox[] volume = new TextBox[100];
        TextBox[] speed = new TextBox[100];
        Label[] startLabel = new Label[100];
        Label[] endLabel = new Label[100];
        Label[] volumeLabel = new Label[100];
        Label[] speedLabel = new Label[100];

        //テロップの設定
        Button[] teropFormBtn = new Button[100];
        TextBox[] fontName = new TextBox[100];       //テロップのフォント
        TextBox[] fontSize = new TextBox[100];       //テロップのフォントサイズ
        TextBox[] fontStyle = new TextBox[100];      //テロップのフォントスタイル
        TextBox[] fontColor = new TextBox[100];      //テロップのフォントカラー
        TextBox[] bgColor = new TextBox[100];        //テロップの背景色
        Label[] fontNameLabel = new Label[100];
        Label[] fontSizeLabel = new Label[100];
        Label[] fontStyleLabel = new Label[100];
        Label[] fontColorLabel = new Label[100];
        Label[] bgColorLabel = new Label[100];

        /// <summary>
        /// Number of rows created, and also the index the next createList fills. It equals the
        /// count of non-null entries at the front of ONOFF and videoGroup.
        /// </summary>
        private int videoCnt = 0;
        /// <summary>
        /// Last scroll offsets saved by MainForm_Deactivate. AutoScrollPosition reports them as
        /// zero or negative, for example -400 after scrolling 400 pixels down.
        /// </summary>
        private int scrollX = 0;
        private int scrollY = 0;
        /// <summary>
        /// Row index of the group box last clicked; groupboxClick is the only code shown that sets
        /// it.
        /// </summary>
        private int checkIndex = 0;

        public MainForm()
        {
            // Creates only the menu, panel and dialog; the rows are added later in MainForm_Load.
            InitializeComponent();
        }

        /// <summary>
        /// 起動時のLoadイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // loadXML must run before XMLvideoPath is read and before setData, because both the
            // row count and the row data come from the loaded file.
            MainFormLogic lg = new MainFormLogic();
            lg.loadXML();

            // One row per stored video path. createList builds row i (videoCnt goes from i to
            // i+1), so videoGroup[i] exists when setData fills it. With zero paths no row is
            // created.
            for (int i = 0; i < lg.XMLvideoPath.Length; i++)
            {
                createList();
                lg.setData(i, videoGroup[i]);
                // Copying the group's Enabled state into the checkbox after setData keeps the two
                // in step, which OnOffClick depends on because it toggles the group separately
                // from the checkbox.
                ONOFF[i].Checked = videoGroup[i].Enabled;
            }
            // Sizes the panel to the form right away by reusing the resize handler.
            MainForm_Resize(sender, e);
        }

        private void MainForm_Resize(object sender, System.EventArgs e)
        {
            // The panel follows the form's outer size minus fixed margins: a form 914 wide and 700
            // tall gives a panel 899 by 630.
            panel1.Width = this.Width - 15;
            panel1.Height = this.Height - 70;
            
        }

        private void MainForm_Activated(object sender, System.EventArgs e)
        {
            // The getter read in Deactivate returns negative offsets, but the setter takes
            // positive ones, so Math.Abs converts them: a stored -400 is restored as 400. This
            // returns the view to where it was before the form lost focus.
            panel1.AutoScrollPosition = new Point(Math.Abs(scrollX), Math.Abs(scrollY));
        }

        private void MainForm_Deactivate(object sender, System.EventArgs e)
        {
            // Captured before the form loses focus so that Activated can restore it.
            scrollX = panel1.AutoScrollPosition.X;
            scrollY = panel1.AutoScrollPosition.Y;
        }

        /// <summary>
        /// 保存ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Each row is written between readXml and writeClose, so any new writes must stay
            // inside that bracket.
            xml.readXml();
            // Only rows 0 to videoCnt-1 are saved, in index order, each with its group box and its
            // checkbox state. The first argument is always 0.
            for (int i = 0; i < videoCnt; i ++)
            {
                xml.write(0, videoGroup[i], ONOFF[i].Checked);
            }
            xml.writeClose();
        }

        /// <summary>
        /// プレビューボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 再生ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the screen saver file by path from the Windows system folder. Process.Start
            // throws if the file is not there, and nothing waits for the program to exit.
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\MovieScreenSaver.scr");
        }
        /// <summary>
        /// 子画面ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 子画面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a separate executable under the Program Files folder; like the full-screen
            // preview, this does not wait for it or check its result.
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\MovieScreenSaver\\ChildWindowMovieScreenSaver.exe");
        }

        /// <summary>
        /// リスト追加ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // Appends one blank row below the last one.
            createList();

        }

        /// <summary>
        /// リスト削除ボタンのクリックイベント（一番下を削除）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The guard keeps at least one row, so the last remaining row can't be deleted.
            if (videoCnt > 1)
            {
                // Row i's checkbox and group box sit at panel positions 2i and 2i+1. createList
                // adds the checkbox first and resetList adds the group first, but either way the
                // pair stays adjacent. For n = videoCnt the last row is at 2n-2 and 2n-1, and
                // removing the higher index first keeps the lower one valid. For example, n = 3
                // removes position 5, then 4.
                panel1.Controls.RemoveAt(videoCnt * 2 - 1);
                panel1.Controls.RemoveAt(videoCnt * 2 - 2);
                // Only these two slots are cleared. The other arrays keep the old controls until
                // createList overwrites that index.
                videoGroup[videoCnt-1] = null;
                ONOFF[videoCnt-1] = null;
                videoCnt--;
                // Rebuilds the panel from the arrays so that its child order again matches indices
                // 0 to videoCnt-1.
                resetList();
            }
        }


        /// <summary>
        /// リスト再構築
        /// </summary>
        public void resetList()
        {
            // Clear detaches the controls, but the arrays still hold them, so they are re-added
            // unchanged with their values and handlers.
            panel1.Controls.Clear();

            for (int i = 0; i < videoCnt; i++)
            {
                // Adds the group and then the checkbox for each row, keeping each row's pair at
                // positions 2i and 2i+1 for the delete handler.
                panel1.Controls.Add(videoGroup[i]);
                panel1.Controls.Add(ONOFF[i]);
            }
        }

        /// <summary>
        /// 動画リストの追加
        /// </summary>
        public void createList() {


            //チェックボックス作成
            ONOFF[videoCnt] = new System.Windows.Forms.CheckBox();
            // New rows start checked, matching the group box's default Enabled value of true.
            ONOFF[videoCnt].Checked = true;
            // Rows are stacked 200 pixels apart. The checkbox of row n is at y = 10 + 200n and its
            // group box at y = 33 + 200n, so the checkbox sits 23 pixels above the group, and the
            // 168-high group leaves a 32-pixel gap before the next row. For row 2: checkbox at y
            // 410, group at y 433.
            if (videoCnt == 0)
            {
                ONOFF[videoCnt].Location = new System.Drawing.Point(10, 10);
            }
            else
            {
                ONOFF[videoCnt].Location = new System.Drawing.Point(10, ONOFF[videoCnt - 1].Location.Y + 200);
            }    
            // The "ONOFF" prefix is five characters, and OnOffClick reads the index with
            // Substring(5), so changing the prefix breaks that lookup.
            ONOFF[videoCnt].Name = "ONOFF"+videoCnt.ToString();
            ONOFF[videoCnt].Click += new System.EventHandler(OnOffClick);
            ONOFF[videoCnt].Text = "OnOff";

            //グループボックス作成
            videoGroup[videoCnt] = new GroupBox();
            videoGroup[videoCnt].Width = 822;
            videoGroup[videoCnt].Height = 168;
            // Clicking the empty area of a group box records its index in checkIndex.
            videoGroup[videoCnt].Click += new System.EventHandler(groupboxClick);
            videoGroup[videoCnt].Text = "video"+videoCnt.ToString();
            // "video" is also five characters; groupboxClick parses the index from Substring(5) of
            // this Name.
            videoGroup[videoCnt].Name = "video" + videoCnt.ToString();
            if(videoCnt == 0){
                videoGroup[videoCnt].Location = new System.Drawing.Point(10,33);
            }else{
                videoGroup[videoCnt].Location = new System.Drawing.Point(10, videoGroup[videoCnt - 1].Location.Y + 200);
            }
            
            //テキストボックス
            videoPathLabel[videoCnt] = new Label();
            videoPathLabel[videoCnt].Text = "ビデオ";
            videoPathLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            videoPathLabel[videoCnt].Width = 40;
            // Path row layout: the label is at x 8 with width 40, and the text box is at x 48
            // (label x + width), raised 4 pixels to y 16. The browse button is at 48 + 720 + 10 =
            // 778 and ends at 816, inside the 822-wide group. The terop and picture rows repeat
            // this pattern at y 45 and 72.
            videoPathLabel[videoCnt].Location = new System.Drawing.Point(8, 20);

            videoPath[videoCnt] = new TextBox();
            videoPath[videoCnt].Name = "videoPath" + videoCnt.ToString();
            videoPath[videoCnt].Text = "";
            videoPath[videoCnt].Width = 720;
            videoPath[videoCnt].Height = 19;
            // AllowDrop, together with the DragEnter handler that always grants Link, lets files
            // be dropped on the box; DragDrop then passes the box to MainFormLogic.MouseDragDrop.
            videoPath[videoCnt].AllowDrop = true;
            videoPath[videoCnt].Location = new System.Drawing.Point(videoPathLabel[videoCnt].Location.X + videoPathLabel[videoCnt].Width, videoPathLabel[videoCnt].Location.Y - 4);
            videoPath[videoCnt].DragDrop += new System.Windows.Forms.DragEventHandler(textDragDrop);
            videoPath[videoCnt].DragEnter += new System.Windows.Forms.DragEventHandler(textDragEnter);

            videoFileBtn[videoCnt] = new Button();
            // filePathClick compares and strips this 12-character "videoFileBtn" prefix to recover
            // the row index.
            videoFileBtn[videoCnt].Name = "videoFileBtn" + videoCnt.ToString();
            videoFileBtn[videoCnt].Text = "・・・";
            videoFileBtn[videoCnt].Width = 38;
            videoFileBtn[videoCnt].Click += new System.EventHandler(filePathClick);
            videoFileBtn[videoCnt].Location = new System.Drawing.Point(videoPath[videoCnt].Location.X + videoPath[videoCnt].Width + 10, videoPath[videoCnt].Location.Y);


            teropTextPathLabel[videoCnt] = new Label();
            teropTextPathLabel[videoCnt].Text = "テロップ";
            teropTextPathLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            teropTextPathLabel[videoCnt].Width = 40;
            teropTextPathLabel[videoCnt].Location = new System.Drawing.Point(8, 45);

            teropTextPath[videoCnt] = new System.Windows.Forms.TextBox();
            teropTextPath[videoCnt].Name = "teropTextPath" + videoCnt.ToString();
            teropTextPath[videoCnt].Text = "";
            teropTextPath[videoCnt].Width = 720;
            teropTextPath[videoCnt].Height = 19;
            teropTextPath[videoCnt].AllowDrop = true;
            teropTextPath[videoCnt].Location = new System.Drawing.Point(teropTextPathLabel[videoCnt].Location.X + teropTextPathLabel[videoCnt].Width, teropTextPathLabel[videoCnt].Location.Y - 4);
            teropTextPath[videoCnt].DragDrop += new System.Windows.Forms.DragEventHandler(textDragDrop);
            teropTextPath[videoCnt].DragEnter += new System.Windows.Forms.DragEventHandler(textDragEnter);

            teropFileBtn[videoCnt] = new Button();
            // This prefix has the same length as "videoFileBtn", so filePathClick handles both
            // with Substring(12).
            teropFileBtn[videoCnt].Name = "teropFileBtn" + videoCnt.ToString();
            teropFileBtn[videoCnt].Text = "・・・";
            teropFileBtn[videoCnt].Width = 38;
            teropFileBtn[videoCnt].Click += new System.EventHandler(filePathClick);
            teropFileBtn[videoCnt].Location = new System.Drawing.Point(teropTextPath[videoCnt].Location.X + teropTextPath[videoCnt].Width + 10, teropTextPath[videoCnt].Location.Y);

            picturePathLabel[videoCnt] = new Label();
            picturePathLabel[videoCnt].Text = "画像";
            picturePathLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            picturePathLabel[videoCnt].Width = 40;
            picturePathLabel[videoCnt].Location = new System.Drawing.Point(8, 72);

            picturePath[videoCnt] = new TextBox();
            picturePath[videoCnt].Name = "picturePath" + videoCnt.ToString();
            picturePath[videoCnt].Text = "";
            picturePath[videoCnt].Width = 720;
            picturePath[videoCnt].Height = 19;
            picturePath[videoCnt].AllowDrop = true;
            picturePath[videoCnt].Location = new System.Drawing.Point(picturePathLabel[videoCnt].Location.X + picturePathLabel[videoCnt].Width, picturePathLabel[videoCnt].Location.Y - 4);
            picturePath[videoCnt].DragDrop += new System.Windows.Forms.DragEventHandler(textDragDrop);
            picturePath[videoCnt].DragEnter += new System.Windows.Forms.DragEventHandler(textDragEnter);

            pictureFileBtn[videoCnt] = new Button();
            // This prefix is 14 characters. filePathClick's 12-character test gives
            // "pictureFileB", which matches neither earlier branch, so the name falls through to
            // the 14-character check.
            pictureFileBtn[videoCnt].Name = "pictureFileBtn" + videoCnt.ToString();
            pictureFileBtn[videoCnt].Text = "・・・";
            pictureFileBtn[videoCnt].Width = 38;
            pictureFileBtn[videoCnt].Click += new System.EventHandler(filePathClick);
            pictureFileBtn[videoCnt].Location = new System.Drawing.Point(picturePath[videoCnt].Location.X + picturePath[videoCnt].Width + 10, picturePath[videoCnt].Location.Y);



            // Baseline y for the timing row inside the group; the text boxes sit 4 pixels higher
            // than their labels.
            int FunctionLine = 108;
            startLabel[videoCnt] = new Label();
            startLabel[videoCnt].Text = "開始";
            startLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            startLabel[videoCnt].Width = 40;
            startLabel[videoCnt].Location = new System.Drawing.Point(8, FunctionLine);

            startMin[videoCnt] = new System.Windows.Forms.TextBox();
            startMin[videoCnt].Name = "startMin" + videoCnt.ToString();
            startMin[videoCnt].Text = "0";
            startMin[videoCnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            startMin[videoCnt].Width = 34;
            startMin[videoCnt].Height = 19;
            startMin[videoCnt].Location = new System.Drawing.Point(startLabel[videoCnt].Location.X + startLabel[videoCnt].Width, startLabel[videoCnt].Location.Y - 4);

            startSec[videoCnt] = new System.Windows.Forms.TextBox();
            startSec[videoCnt].Name = "startSec" + videoCnt.ToString();
            startSec[videoCnt].Text = "0";
            startSec[videoCnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            startSec[videoCnt].Width = 34;
            startSec[videoCnt].Height = 19;
            // Positions chain left to right from the previous control: startMin at 48, startSec at
            // 48+34+6 = 88, endLabel 127, endMin 167, endSec 207, volumeLabel 246, volume 286,
            // speedLabel 325, speed 365. Moving or resizing one control shifts everything after
            // it.
            startSec[videoCnt].Location = new System.Drawing.Point(startMin[videoCnt].Location.X + startMin[videoCnt].Width + 6, FunctionLine - 4);

            endLabel[videoCnt] = new Label();
            endLabel[videoCnt].Text = "終了";
            endLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            endLabel[videoCnt].Width = 40;
            endLabel[videoCnt].Location = new System.Drawing.Point(startSec[videoCnt].Location.X + startSec[videoCnt].Width + 5, FunctionLine);

            endMin[videoCnt] = new System.Windows.Forms.TextBox();
            endMin[videoCnt].Name = "endMin" + videoCnt.ToString();
            endMin[videoCnt].Text = "0";
            endMin[videoCnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            endMin[videoCnt].Width = 34;
            endMin[videoCnt].Height = 19;
            endMin[videoCnt].Location = new System.Drawing.Point(endLabel[videoCnt].Location.X + endLabel[videoCnt].Width, FunctionLine - 4);

            endSec[videoCnt] = new System.Windows.Forms.TextBox();
            endSec[videoCnt].Name = "endSec" + videoCnt.ToString();
            endSec[videoCnt].Text = "0";
            endSec[videoCnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            endSec[videoCnt].Width = 34;
            endSec[videoCnt].Height = 19;
            endSec[videoCnt].Location = new System.Drawing.Point(endMin[videoCnt].Location.X + endMin[videoCnt].Width + 6, FunctionLine - 4);

            volumeLabel[videoCnt] = new Label();
            volumeLabel[videoCnt].Text = "音量";
            volumeLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            volumeLabel[videoCnt].Width = 40;
            volumeLabel[videoCnt].Location = new System.Drawing.Point(endSec[videoCnt].Location.X + endSec[videoCnt].Width + 5, FunctionLine);

            volume[videoCnt] = new System.Windows.Forms.TextBox();
            volume[videoCnt].Name = "volume" + videoCnt.ToString();
            volume[videoCnt].Text = "0";
            volume[videoCnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            volume[videoCnt].Width = 34;
            volume[videoCnt].Height = 19;
            volume[videoCnt].Location = new System.Drawing.Point(volumeLabel[videoCnt].Location.X + volumeLabel[videoCnt].Width, FunctionLine - 4);

            speedLabel[videoCnt] = new Label();
            speedLabel[videoCnt].Text = "速度";
            speedLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            speedLabel[videoCnt].Width = 40;
            speedLabel[videoCnt].Location = new System.Drawing.Point(volume[videoCnt].Location.X + volume[videoCnt].Width + 5, FunctionLine);

            speed[videoCnt] = new System.Windows.Forms.TextBox();
            speed[videoCnt].Name = "speed" + videoCnt.ToString();
            // Speed is the only timing field with a nonzero default.
            speed[videoCnt].Text = "50";
            speed[videoCnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            speed[videoCnt].Width = 36;
            speed[videoCnt].Height = 19;
            speed[videoCnt].Location = new System.Drawing.Point(speedLabel[videoCnt].Location.X + speedLabel[videoCnt].Width, FunctionLine - 4);


            //ボタン作成
            teropFormBtn[videoCnt] = new System.Windows.Forms.Button();
            // "teropFormBtn" is also 12 characters, which teropFormBtnClick relies on when it
            // calls Substring(12).
            teropFormBtn[videoCnt].Name = "teropFormBtn" + videoCnt.ToString();
            teropFormBtn[videoCnt].Text = "テロップ";
            teropFormBtn[videoCnt].Width = 51;
            teropFormBtn[videoCnt].Click += new System.EventHandler(teropFormBtnClick);
            // Placed 20 pixels after the speed box: 365 + 36 + 20 = 421, at y 104.
            teropFormBtn[videoCnt].Location = new System.Drawing.Point(speed[videoCnt].Location.X + speed[videoCnt].Width + 20, FunctionLine - 4);

            // The terop font row is 32 pixels below the timing row, at y 140, with its labels 4
            // pixels lower at 144.
            int TeropLine = FunctionLine + 32;

            fontNameLabel[videoCnt] = new Label();
            fontNameLabel[videoCnt].Text = "フォントの名前";
            fontNameLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            fontNameLabel[videoCnt].Width = 80;
            fontNameLabel[videoCnt].Location = new System.Drawing.Point(10, TeropLine + 4);

            fontName[videoCnt] = new System.Windows.Forms.TextBox();
            fontName[videoCnt].Name = "fontName" + videoCnt.ToString();
            fontName[videoCnt].Text = "";
            fontName[videoCnt].Width = 74;
            fontName[videoCnt].Height = 19;
            // Chained like the timing row: fontName at 90, fontSizeLabel 164, fontSize 244,
            // fontStyleLabel 285, fontStyle 365, fontColorLabel 421, fontColor 501, bgColorLabel
            // 557, bgColor 637.
            fontName[videoCnt].Location = new System.Drawing.Point(fontNameLabel[videoCnt].Location.X + fontNameLabel[videoCnt].Width, TeropLine);


            fontSizeLabel[videoCnt] = new Label();
            fontSizeLabel[videoCnt].Text = "フォントサイズ";
            fontSizeLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            fontSizeLabel[videoCnt].Width = 80;
            fontSizeLabel[videoCnt].Location = new System.Drawing.Point(fontName[videoCnt].Location.X + fontName[videoCnt].Width, TeropLine + 4);

            fontSize[videoCnt] = new System.Windows.Forms.TextBox();
            fontSize[videoCnt].Name = "fontSize" + videoCnt.ToString();
            fontSize[videoCnt].Text = "11";
            fontSize[videoCnt].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            fontSize[videoCnt].Width = 41;
            fontSize[videoCnt].Height = 19;
            fontSize[videoCnt].Location = new System.Drawing.Point(fontSizeLabel[videoCnt].Location.X + fontSizeLabel[videoCnt].Width, TeropLine);

            fontStyleLabel[videoCnt] = new Label();
            fontStyleLabel[videoCnt].Text = "フォントスタイル";
            fontStyleLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            fontStyleLabel[videoCnt].Width = 80;
            fontStyleLabel[videoCnt].Location = new System.Drawing.Point(fontSize[videoCnt].Location.X + fontSize[videoCnt].Width, TeropLine + 4);

            fontStyle[videoCnt] = new System.Windows.Forms.TextBox();
            fontStyle[videoCnt].Name = "fontStyle" + videoCnt.ToString();
            fontStyle[videoCnt].Text = "";
            fontStyle[videoCnt].Width = 56;
            fontStyle[videoCnt].Height = 19;
            fontStyle[videoCnt].Location = new System.Drawing.Point(fontStyleLabel[videoCnt].Location.X + fontStyleLabel[videoCnt].Width, TeropLine);

            fontColorLabel[videoCnt] = new Label();
            fontColorLabel[videoCnt].Text = "フォントの色";
            fontColorLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            fontColorLabel[videoCnt].Width = 80;
            fontColorLabel[videoCnt].Location = new System.Drawing.Point(fontStyle[videoCnt].Location.X + fontStyle[videoCnt].Width, TeropLine + 4);

            fontColor[videoCnt] = new System.Windows.Forms.TextBox();
            fontColor[videoCnt].Name = "fontColor" + videoCnt.ToString();
            fontColor[videoCnt].Text = "";
            fontColor[videoCnt].Width = 56;
            fontColor[videoCnt].Height = 19;
            fontColor[videoCnt].Location = new System.Drawing.Point(fontColorLabel[videoCnt].Location.X + fontColorLabel[videoCnt].Width, TeropLine);

            // Read-only and disabled, so the user can't type a color here; only code can set its
            // Text.
            fontColor[videoCnt].ReadOnly = true;
            fontColor[videoCnt].Enabled = false;

            bgColorLabel[videoCnt] = new Label();
            bgColorLabel[videoCnt].Text = "背景色";
            bgColorLabel[videoCnt].TextAlign = System.Drawing.ContentAlignment.TopRight;
            bgColorLabel[videoCnt].Width = 80;
            bgColorLabel[videoCnt].Location = new System.Drawing.Point(fontColor[videoCnt].Location.X + fontColor[videoCnt].Width, TeropLine + 4);

            bgColor[videoCnt] = new System.Windows.Forms.TextBox();
            bgColor[videoCnt].Name = "bgColor" + videoCnt.ToString();
            bgColor[videoCnt].Text = "";
            bgColor[videoCnt].Width = 56;
            bgColor[videoCnt].Height = 19;
            bgColor[videoCnt].Location = new System.Drawing.Point(bgColorLabel[videoCnt].Location.X + bgColorLabel[videoCnt].Width, TeropLine);

            bgColor[videoCnt].ReadOnly = true;
            bgColor[videoCnt].Enabled = false;



            // Every row control becomes a child of the group box. Disabling the group through
            // OnOffClick therefore disables all of them at once, and the group is the single
            // object handed to the save, load and terop logic.
            videoGroup[videoCnt].Controls.Add(fontName[videoCnt]);
            videoGroup[videoCnt].Controls.Add(fontSize[videoCnt]);
            videoGroup[videoCnt].Controls.Add(fontStyle[videoCnt]);
            videoGroup[videoCnt].Controls.Add(fontColor[videoCnt]);
            videoGroup[videoCnt].Controls.Add(bgColor[videoCnt]);
            videoGroup[videoCnt].Controls.Add(fontNameLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(fontSizeLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(fontStyleLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(fontColorLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(bgColorLabel[videoCnt]);

            videoGroup[videoCnt].Controls.Add(teropFormBtn[videoCnt]);

            videoGroup[videoCnt].Controls.Add(startLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(endLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(volumeLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(speedLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(startSec[videoCnt]);
            videoGroup[videoCnt].Controls.Add(startMin[videoCnt]);
            videoGroup[videoCnt].Controls.Add(endSec[videoCnt]);
            videoGroup[videoCnt].Controls.Add(endMin[videoCnt]);
            videoGroup[videoCnt].Controls.Add(volume[videoCnt]);
            videoGroup[videoCnt].Controls.Add(speed[videoCnt]);
            videoGroup[videoCnt].Controls.Add(videoPath[videoCnt]);
            videoGroup[videoCnt].Controls.Add(teropTextPath[videoCnt]);
            videoGroup[videoCnt].Controls.Add(picturePath[videoCnt]);
            videoGroup[videoCnt].Controls.Add(videoPathLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(teropTextPathLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(picturePathLabel[videoCnt]);
            videoGroup[videoCnt].Controls.Add(videoFileBtn[videoCnt]);
            videoGroup[videoCnt].Controls.Add(teropFileBtn[videoCnt]);
            videoGroup[videoCnt].Controls.Add(pictureFileBtn[videoCnt]);

            // The checkbox is added before its group, giving it panel position 2i and the group
            // 2i+1, which the delete handler's index arithmetic depends on.
            panel1.Controls.Add(ONOFF[videoCnt]);
            panel1.Controls.Add(videoGroup[videoCnt]);
            // Incremented last, so every array write above used the new row's index.
            videoCnt++;
        }

        /// <summary>
        /// テキストに対するドラッグドロップイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textDragDrop(object sender, DragEventArgs e)
        {
            // All three path boxes of every row share this handler; the sender identifies which
            // box receives the dropped data.
            TextBox txt = (TextBox)sender;
            MainFormLogic lg = new MainFormLogic();
            lg.MouseDragDrop(txt, e);
        }

        /// <summary>
        /// テキストに対するドラッグエンターイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textDragEnter(object sender, DragEventArgs e)
        {
            // Grants Link for any dragged data; deciding what to accept is left to MouseDragDrop.
            e.Effect = DragDropEffects.Link;
        }

        /// <summary>
        /// OnOffのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOffClick(object sender, EventArgs e)
        {
            // The checkbox flips its own Checked on click, while this handler flips the group's
            // Enabled. The two stay in step only if they matched before, which Load and createList
            // ensure.
            CheckBox ck = (CheckBox)sender;

            // Substring(5) strips "ONOFF"; for example, "ONOFF12" gives row 12.
            if (videoGroup[int.Parse(ck.Name.Substring(5))].Enabled == false)
            {
                videoGroup[int.Parse(ck.Name.Substring(5))].Enabled = true;
            }
            else
            {
                videoGroup[int.Parse(ck.Name.Substring(5))].Enabled = false;
            }
        }

        /// <summary>
        /// ファイルパスボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filePathClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            MainFormLogic lg = new MainFormLogic();
            // Substring(0, 12) is always in range here because each button name is at least 13
            // characters long.
            if (btn.Name.Substring(0, 12) == "videoFileBtn")
            {
                // Hands the row's text box and the form's single shared dialog to setFilePath.
                lg.setFilePath(videoPath[int.Parse(btn.Name.Substring(12))],openFileDialog1);
            }
            else if (btn.Name.Substring(0, 12) == "teropFileBtn")
            {
                lg.setFilePath(teropTextPath[int.Parse(btn.Name.Substring(12))],openFileDialog1);
            }
            else if (btn.Name.Substring(0, 14) == "pictureFileBtn")
            {
                lg.setFilePath(picturePath[int.Parse(btn.Name.Substring(14))],openFileDialog1);
            }
        }

        /// <summary>
        /// グループボックスのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void groupboxClick(object sender,EventArgs e)
        {
            GroupBox gb = (GroupBox)sender;
            // "video3" gives 3. Clicks on child controls go to those controls, not to the group,
            // so only the group's empty area sets this.
            checkIndex = int.Parse(gb.Name.Substring(5));
        }

        /// <summary>
        /// テロップ編集ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void teropFormBtnClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            MainFormLogic lg = new MainFormLogic();
            // Passes the row's whole group box to setTerop; for example, button "teropFormBtn4"
            // passes videoGroup[4].
            lg.setTerop(videoGroup[int.Parse(btn.Name.Substring(12))]);
        }
    }
}
