/*
 * Saves and loads the screen saver's per-group settings as an XML file under the user's
 * application data folder. Saving is a three-step sequence that shares the writer field. readXml
 * creates the folder and file and opens the root video element, write is called once per GroupBox
 * to append a videoN element built from that box's TextBoxes, and writeClose ends the root and
 * closes the file. Loading goes through pathRead, which parses the whole file, passes the root to
 * path, and returns one 16-string array per child of the root, in file order.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace MovieScreenSaverXML
{
	/// <summary>
	///     XMLファイルアクセスクラス
	/// </summary>
	public class XmlFileAccess
	{
		/// <summary>
		/// Shared by readXml, write and writeClose; it stays null until readXml runs, so the other
		/// two depend on that call coming first.
		/// </summary>
		private XmlTextWriter writer;

		/// <summary>
		/// The folder path ends with a backslash so xmlName can be appended directly; reading and
		/// writing both use this combined path.
		/// </summary>
		private string programPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MovieScreenSaver\\";
		private string xmlName = "MovieScreenSaverSetting.xml";

		public XmlFileAccess()
		{	
			
		}

		/// <summary>
		/// XMLファイルが存在している場所を読み込み、ArrayListに入れるメソッド
		/// </summary>
		/// <returns>ファイルの保存場所を入れたArrayList</returns>
		public ArrayList pathRead()
		{
			ArrayList list = new ArrayList();

			//XML操作クラスの作成
			XmlDocument doc = new XmlDocument();

			//xmlファイルの読み込み
			using(FileStream stream = File.OpenRead(this.programPath + this.xmlName))
			{
				// The stream is closed as soon as the document is loaded; if the file is missing,
				// File.OpenRead throws before any list is built.
				doc.Load(stream);
			}

			//xmlファイルの先頭(ルート)を取得する
			XmlNode rootNode = doc.DocumentElement; 
			
			//ルート以下の全ノードを取得する
			this.path(rootNode, list);

			//戻り値
			return list;
		}

		/// <summary>
		///  pathReadメソッドで使用する関数
		/// </summary>
		/// <param name="node">ルート以下のノード</param>
		/// <param name="alist">返り値を入れるArrayList</param>
		public void path(XmlNode node, ArrayList alist)
		{
			// Slot layout: 0-3 hold the video path text, start, end and volume; 4-11 hold the
			// telop file text, fontType, fontSize, fontColor, fontStyle, fontName, backgroundColor
			// and speed; 12-13 hold the picture path text and its backgroundColor; 14-15 hold the
			// Setting text and OnOff. GetAttribute returns an empty string for a missing
			// attribute.
			string[] ele_str = new string[16];
			//XMLファイルにノードが存在していればArrayListに入れる。
			if(node != null && node.Value != null)
			{
				XmlNodeList list = node.ChildNodes;
				XmlNode item = list.Item(0);

				ele_str[0] = item.InnerText;
				ele_str[1] = ((XmlElement)item).GetAttribute("start");
				ele_str[2] = ((XmlElement)item).GetAttribute("end");
				ele_str[3] = ((XmlElement)item).GetAttribute("volume");

				item = list.Item(1);
				ele_str[4] = item.InnerText;
				ele_str[5] = ((XmlElement)item).GetAttribute("fontType");
				ele_str[6] = ((XmlElement)item).GetAttribute("fontSize");
				ele_str[7] = ((XmlElement)item).GetAttribute("fontColor");
				ele_str[8] = ((XmlElement)item).GetAttribute("fontStyle");
				ele_str[9] = ((XmlElement)item).GetAttribute("fontName");
				ele_str[10] = ((XmlElement)item).GetAttribute("backgroundColor");
				ele_str[11] = ((XmlElement)item).GetAttribute("speed");

				item = list.Item(2);
				ele_str[12] = item.InnerText;
				ele_str[13] = ((XmlElement)item).GetAttribute("backgroundColor");

				item = list.Item(3);
				ele_str[14] = item.InnerText;
				ele_str[15] = ((XmlElement)item).GetAttribute("OnOff");


				alist.Add(ele_str);
				ele_str = new string[16];
			}
			
			//子要素がなければ、弾き出す。
			if(node.HasChildNodes)
			{
				// Each child of the root is one videoN group, and its first four children are read
				// by position. They must therefore be elements in the order write emits them
				// (videoPath, LineFile, Picture, Setting), or the XmlElement casts fail;
				// indentation whitespace is dropped by XmlDocument's default loading.
				XmlNode retNode = node.FirstChild;
				
				do
				{
					XmlNodeList list = retNode.ChildNodes;
					XmlNode item = list.Item(0);

					ele_str[0] = item.InnerText;
					ele_str[1] = ((XmlElement)item).GetAttribute("start");
					ele_str[2] = ((XmlElement)item).GetAttribute("end");
					ele_str[3] = ((XmlElement)item).GetAttribute("volume");

					item = list.Item(1);
					ele_str[4] = item.InnerText;
					ele_str[5] = ((XmlElement)item).GetAttribute("fontType");
					ele_str[6] = ((XmlElement)item).GetAttribute("fontSize");
					ele_str[7] = ((XmlElement)item).GetAttribute("fontColor");
					ele_str[8] = ((XmlElement)item).GetAttribute("fontStyle");
					ele_str[9] = ((XmlElement)item).GetAttribute("fontName");
					ele_str[10] = ((XmlElement)item).GetAttribute("backgroundColor");
					ele_str[11] = ((XmlElement)item).GetAttribute("speed");

					item = list.Item(2);
					ele_str[12] = item.InnerText;
					ele_str[13] = ((XmlElement)item).GetAttribute("backgroundColor");

					item = list.Item(3);
					ele_str[14] = item.InnerText;
					ele_str[15] = ((XmlElement)item).GetAttribute("OnOff");

					//次兄弟要素
					retNode = retNode.NextSibling;
					alist.Add(ele_str);
					// A fresh array per group keeps each list entry independent; reusing one array
					// would make every entry show the last group's values.
					ele_str = new string[16];
					
				} while(retNode != null);
			}
		}

		/// <summary>
		///  XMLファイルを作成するメソッド
		/// </summary>
		public void readXml()
		{	
			//初めて保存するときは、ユーザーのアプリケーションデータに保存先フォルダを作る
			Directory.CreateDirectory(this.programPath);

			//XMLファイル
			writer = new XmlTextWriter(this.programPath + this.xmlName, System.Text.Encoding.GetEncoding(932));
			// The writer opened above uses code page 932 and replaces any existing settings file.
			// The root element started below stays open so write can add children; only writeClose
			// ends it.
			writer.Formatting = Formatting.Indented;

			//Xml宣言
			writer.WriteStartDocument(true);

			//rootElement
			writer.WriteStartElement("video"); 
		}

		/// <summary>
		///     XMLファイルを書き込むメソッド
		/// </summary>
		public void write(int index, GroupBox gb, bool OnOffFlag)
		{
			
			//スクリーンセーバーのオン、オフ
			string strOnOffFlag  = OnOffFlag.ToString();

			// These defaults are used when the GroupBox has no matching TextBox; speed, fontSize
			// and volume also have their own fallbacks for non-numeric text.
			string strBgColor = "0,0,0,,";
			string strFontColor = "0,0,0,0";
			string strFontStyle = "";
			string strFontSize = "0";
			string strFontName = "";
			string strVolume =  "0";
			string strEndSec =  "0";
			string strStartSec = "0";
			string strPicturePath = "";
			string strTelopPath = "";
			string strVideoPath = "";
			string strSpeed = "1";

			//GroupBoxのTextBoxに入力されている値を変数に代入
			foreach(Control myControl in gb.Controls)
			{
				// Matching is by exact type name, so TextBox subclasses and all other controls are
				// skipped.
				if(myControl.GetType().ToString() == "System.Windows.Forms.TextBox")
				{
					TextBox tempTextBox = (TextBox)myControl;		
					// Each box is chosen by name prefix, and the name must be longer than the
					// prefix: speed1 matches but a box named exactly speed does not. Negative
					// numbers are stored as absolute values, and non-numeric speed text becomes
					// 50.
					if(tempTextBox.Name.Length > 5 && tempTextBox.Name.Substring(0, 5) == "speed"){
						try{
							int temp = Math.Abs(int.Parse(tempTextBox.Text));
							strSpeed = temp.ToString();
						}catch(FormatException){
							strSpeed = "50";
						}
					}else if(tempTextBox.Name.Length > 7 && tempTextBox.Name.Substring(0, 7) == "bgColor"){
						// The colour comes from the box's BackColor, not its text, as R,G,B,A byte
						// values; for example, opaque red gives 255,0,0,255.
						strBgColor = tempTextBox.BackColor.R.ToString();
						strBgColor += "," + tempTextBox.BackColor.G.ToString();
						strBgColor += "," + tempTextBox.BackColor.B.ToString();
						strBgColor += "," + tempTextBox.BackColor.A.ToString();
					}else if(tempTextBox.Name.Length > 9 && tempTextBox.Name.Substring(0, 9) == "fontColor"){
						strFontColor = tempTextBox.BackColor.R.ToString();
						strFontColor += "," + tempTextBox.BackColor.G.ToString();
						strFontColor += "," + tempTextBox.BackColor.B.ToString();
						strFontColor += "," + tempTextBox.BackColor.A.ToString();
					}else if(tempTextBox.Name.Length > 9 && tempTextBox.Name.Substring(0, 9) == "fontStyle"){
						strFontStyle = tempTextBox.Text;
					}else if(tempTextBox.Name.Length > 8 && tempTextBox.Name.Substring(0, 8) == "fontSize"){
						try{
							// The text is parsed as a double and truncated toward zero before Abs,
							// so 12.7 becomes 12 and -9.5 becomes 9; non-numeric text becomes 11.
							int temp = Math.Abs((int)double.Parse(tempTextBox.Text));
							strFontSize = temp.ToString();
						}catch(FormatException){
							strFontSize = "11";
						}
					}else if(tempTextBox.Name.Length > 8 && tempTextBox.Name.Substring(0, 8) == "fontName"){
						strFontName = tempTextBox.Text;
					}else if(tempTextBox.Name.Length > 6 && tempTextBox.Name.Substring(0, 6) == "volume"){
						try{
							int temp = Math.Abs(int.Parse(tempTextBox.Text));
							strVolume = temp.ToString();
						}catch(FormatException){
							strVolume =  "0";
						}
					}else if(tempTextBox.Name.Length > 6 && tempTextBox.Name.Substring(0, 6) == "endSec"){
						strEndSec = tempTextBox.Text;
					}else if(tempTextBox.Name.Length > 6 && tempTextBox.Name.Substring(0, 6) == "endMin"){
						try{
							// Minutes are added to the seconds already held in strEndSec to give
							// total seconds; for example, endMin 2 with endSec 30 gives 150. This
							// works only when the endSec box comes earlier in gb.Controls; if it
							// comes later, its raw text overwrites the total. Non-numeric minutes
							// or seconds give 0.
							int temp = Math.Abs(int.Parse(tempTextBox.Text)) *60 + Math.Abs(int.Parse(strEndSec));
							strEndSec = temp.ToString();
						}catch(FormatException){
							strEndSec =  "0";
						}
					}else if(tempTextBox.Name.Length > 8 && tempTextBox.Name.Substring(0, 8) == "startSec"){
						strStartSec = tempTextBox.Text;
					}else if(tempTextBox.Name.Length > 8 && tempTextBox.Name.Substring(0, 8) == "startMin"){
						try{
							// Uses the same minutes-to-seconds conversion as the end time, and
							// likewise depends on the startSec box being visited first.
							int temp = Math.Abs(int.Parse(tempTextBox.Text)) *60 + Math.Abs(int.Parse(strStartSec));
							strStartSec = temp.ToString();
						}catch(FormatException){
							strStartSec = "0";
						}
					}else if(tempTextBox.Name.Length > 11 && tempTextBox.Name.Substring(0, 11) == "picturePath"){
						strPicturePath = tempTextBox.Text;
					}else if(tempTextBox.Name.Length > 13 && tempTextBox.Name.Substring(0, 13) == "teropTextPath"){
						strTelopPath = tempTextBox.Text;
					}else if(tempTextBox.Name.Length > 9 && tempTextBox.Name.Substring(0, 9) == "videoPath"){
						strVideoPath =  tempTextBox.Text;
					}
				}
			}
			
			//第一引数で入力された期(indexの値)を元にXML内部で作成するelementを変える。
			writer.WriteStartElement("video" + index.ToString());
			
			//ムービー相対パス
			writer.WriteStartElement("videoPath");
			// Each WriteStartAttribute closes the attribute opened before it, so only the last one
			// needs WriteEndAttribute; text written after that becomes the element's content.
			writer.WriteStartAttribute("start", "");
			writer.WriteString(strStartSec);
			writer.WriteStartAttribute("end", "");
			writer.WriteString(strEndSec);
			writer.WriteStartAttribute("volume", "");
			writer.WriteString(strVolume);
			writer.WriteEndAttribute();
			writer.WriteString(strVideoPath);
			writer.WriteEndElement();


			//テロップテキスト
			writer.WriteStartElement("LineFile");
			// Both fontType and fontStyle receive the fontStyle box's text; path reads them back
			// into slots 5 and 8.
			writer.WriteStartAttribute("fontType", "");
			writer.WriteString(strFontStyle);
			writer.WriteStartAttribute("fontSize", "");
			writer.WriteString(strFontSize);
			writer.WriteStartAttribute("fontName", "");
			writer.WriteString(strFontName);
			writer.WriteStartAttribute("fontColor", "");
			writer.WriteString(strFontColor);
			writer.WriteStartAttribute("backgroundColor", "");
			writer.WriteString(strBgColor);
			writer.WriteStartAttribute("fontStyle", "");
			writer.WriteString(strFontStyle);
			writer.WriteStartAttribute("speed", "");
			writer.WriteString(strSpeed);
			writer.WriteEndAttribute();
			writer.WriteString(strTelopPath);
			writer.WriteEndElement();
			
			//画像相対パス、背景の色
			writer.WriteStartElement("Picture");
			writer.WriteStartAttribute("backgroundColor", "");
			// The picture background is always written as 0,0,0,255; the bgColor box's value goes
			// only into LineFile.
			writer.WriteString("0,0,0,255");
			writer.WriteEndAttribute();
			writer.WriteString(strPicturePath);
			writer.WriteEndElement();

			//スクリーンセーバーのオン、オフ
			writer.WriteStartElement("Setting");
			// bool.ToString writes True or False here.
			writer.WriteStartAttribute("OnOff", "");
			writer.WriteString(strOnOffFlag);
			writer.WriteString("");
			writer.WriteEndElement();


			// Closes the videoN element; the root stays open for further write calls.
			writer.WriteEndElement();
		}

		/// <summary>
		///     XMLの書き込みを終了させるメソッド
		/// </summary>
		public void writeClose()
		{
			// Ends the root element opened in readXml, then Close flushes and releases the file;
			// write must not be called after this.
			writer.WriteEndElement();
			
			//xmlファイルを閉じる
			writer.Close();
		}
	}
}
