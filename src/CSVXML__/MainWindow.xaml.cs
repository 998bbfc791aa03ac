/*
 * Splits a postal-code CSV into one group per prefecture and one per leading two zip digits, and
 * writes each group as both a CSV and an XML file. The button handlers fill the input-path and
 * output-folder text boxes through a common file dialog, and the split button passes both texts to
 * ReadCsv. ReadCsv parses all rows with CsvHelper, buckets them into two dictionaries whose keys
 * are registered in advance, then writes the files. CsvRead separately scans the selected file as
 * Shift_JIS and matches one column by its header name.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System;
using Microsoft.WindowsAPICodePack.Dialogs;
using CsvHelper;
using CsvHelper.Configuration;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using CSVsplit;


namespace CSVXML分割
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The 47 keys for the prefecture dictionary and the output file names; a record's Pref
        /// must match one of these exactly.
        /// </summary>
        public string[] Prefs =
    {
        "北海道", "青森県", "岩手県", "宮城県", "秋田県", "山形県", "福島県",
        "茨城県", "栃木県", "群馬県", "埼玉県", "千葉県", "東京都", "神奈川県",
        "新潟県", "富山県", "石川県", "福井県", "山梨県", "長野県", "岐阜県",
        "静岡県", "愛知県", "三重県", "滋賀県", "京都府", "大阪府", "兵庫県",
        "奈良県", "和歌山県", "鳥取県", "島根県", "岡山県", "広島県", "山口県",
        "徳島県", "香川県", "愛媛県", "高知県", "福岡県", "佐賀県", "長崎県",
        "熊本県", "大分県", "宮崎県", "鹿児島県", "沖縄県"
    };
        public MainWindow()
        {
            InitializeComponent();
            // Starts the input path at the user's Desktop folder, which SelectFile then uses as
            // the dialog's initial directory.
            CSVPath.Text= Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Desktop";
        }
        /// <summary>
        /// Shows a folder picker when isDirMode is true, otherwise a file picker filtered to .csv
        /// and .tsv; returns the chosen path, or an empty string on cancel, which the button
        /// handlers write into their text boxes.
        /// </summary>
        private string SelectFile(bool isDirMode)
        {
            using (CommonOpenFileDialog cofd = new CommonOpenFileDialog())
            {
                cofd.IsFolderPicker = isDirMode;
                cofd.InitialDirectory = CSVPath.Text;
                cofd.Title = "ファイル選択ダイアログ";

                if (!isDirMode)
                    cofd.Filters.Add(new CommonFileDialogFilter("CSV", "*.csv,*.tsv"));

                if (cofd.ShowDialog() == CommonFileDialogResult.Ok)
                    return cofd.FileName;
            }

            return "";
        }
        /// <summary>読み込みしたファイルのレコードを返す</summary>
        /// <param name="col">読み込みファイルの列名</param>
        /// <param name="val">抽出したいレコード値</param>
        /// <returns>抽出したレコード値</returns>
        public List<string> CsvRead(string col, string val)
        {
            List<string> recs = new List<string>();

            // On .NET Core, GetEncoding("Shift_JIS") only succeeds once the code-pages provider is
            // registered.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            using StreamReader sr = new StreamReader(CSVPath.Text, Encoding.GetEncoding("Shift_JIS"));

            int i = 0;
            int s = 0;  //抽出したいレコードはどこか？

            while (!sr.EndOfStream)   //CSVファイルの終わりまで繰り返す
            {
                string line = sr.ReadLine();    //CSVファイルから1行読み込む
                string[] values = line.Split(','); //カンマ区切りで1行を分割する

                if (i == 0)
                {
                    // Finds the header index of col; if several headers match, the last one wins,
                    // and if none matches, s stays 0 and the first column is compared.
                    int j = -1;
                    foreach (string a in values)
                    {
                        j++;
                        if (a == col) s = j;
                    }
                    // Only the first line is treated as a header; each later line is kept whole
                    // when its field s equals val exactly.
                    i = 1;
                }
                else if (values[s] == val)
                {
                    //読み込んだデータ1行をリストに格納
                    recs.Add(line);
                }

            }

            sr.Close();

            return recs;
        }

        /// <summary>郵便番号データ(CSV)をXMLに変換して保存 </summary>
        /// <param name="filePathR">郵便番号CSV読み込み用ファイルパス、末尾ファイル名含む</param>
        /// <param name="filePathW">都道府県別XML出力先、最後のスラッシュはなし</param>
        public void ReadCsv(string filePathR, string filePathW)
        {
            //csvヘルパー
            var conf = new CsvConfiguration(CultureInfo.InvariantCulture);
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            conf.Encoding = Encoding.GetEncoding("UTF-8");
            //郵便番号のインスタンスを保持するList
            List<ZipData> zipDatas = new List<ZipData>();
            //郵便番号を都道府県ごとに区分する辞書
            Dictionary<string, List<ZipData>> zipDatasByPref = new Dictionary<string, List<ZipData>>();
            //郵便番号を上2桁ごとに区分する辞書
            Dictionary<string, List<ZipData>> zipDatasByZipTop2 = new Dictionary<string, List<ZipData>>();
            XmlSerializer write_serializer; //Listを出力するシリアルライザ

            //辞書に都道府県を登録しておく
            foreach (var pref in Prefs)
            {
                // Every key is registered up front, so Add never meets a missing list and each
                // prefecture file is written even when it is empty.
                zipDatasByPref[pref] = new List<ZipData>();
            }
            for(int i=0; i <=99; i++)
            {
                // Keys run from "00" to "99"; D2 pads single digits, so 5 becomes "05", matching
                // Substring(0, 2) of a zip such as "0500000".
                zipDatasByZipTop2[i.ToString("D2")] = new List<ZipData>();
            }


            //Listをシリアライズしてファイル出力できるようにする
            write_serializer = new XmlSerializer(typeof(List<ZipData>));

            //全CSVファイルデータ 読み込み
            using (var sr = new StreamReader(filePathR))
            {
                // CsvHelper maps header names to ZipData property names; because GetRecords is
                // lazy, ToList reads every row before the reader is disposed.
                using (var csv = new CsvReader(sr, conf))
                {
                    //郵便番号データ読み込み
                    zipDatas = csv.GetRecords<ZipData>().ToList();
                }
            }

            //辞書に投入
            foreach (ZipData zd in zipDatas)
            {
                // A Pref outside the 47 names makes the indexer throw KeyNotFoundException, and a
                // Zip shorter than two characters makes Substring throw; either one stops the run
                // before any file is written.
                zipDatasByPref[zd.Pref].Add(zd);
                zipDatasByZipTop2[zd.Zip.Substring(0, 2)].Add(zd);
            }


            //都道府県ごとにファイルに書き込みして出力
            foreach (string pref in Prefs)
            {
                // filePathW must not end in a separator; each prefecture gets a CSV and an XML
                // file, overwriting any existing ones.
                using (var sw = new StreamWriter(filePathW + "\\" + pref + ".csv"))
                {
                    using (var csv = new CsvWriter(sw, conf))
                    {
                        csv.WriteRecords(zipDatasByPref[pref]);
                    }
                }
                //XMLシリアライズによる書き込み
                using (var sw = new System.IO.StreamWriter(filePathW + "\\" + pref + ".xml"))
                {
                    //書き込みリストシリアライズ
                    write_serializer.Serialize(sw, zipDatasByPref[pref]);
                }
            }

            // Then 100 more pairs, 00.csv/00.xml through 99.csv/99.xml, so one run writes 294
            // files.
            for (int i=0; i <= 99; i++)
            {
                using (var sw = new StreamWriter(filePathW + "\\" + i.ToString("D2") + ".csv"))
                {
                    using (var csv = new CsvWriter(sw, conf))
                    {
                        csv.WriteRecords(zipDatasByZipTop2[i.ToString("D2")]);
                    }
                }
                //XMLシリアライズによる書き込み
                using (var sw = new System.IO.StreamWriter(filePathW + "\\" + i.ToString("D2") + ".xml"))
                {
                    //書き込みリストシリアライズ
                    write_serializer.Serialize(sw, zipDatasByZipTop2[i.ToString("D2")]);
                }
            }

            // Reached only when every file was written; any exception above skips it.
            MessageBox.Show("OK");

        }

        private void CSVSepBtn_Click(object sender, RoutedEventArgs e)
        {
            ReadCsv(CSVPath.Text, CSVPathW.Text);
        }
        private void CSVSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            CSVPath.Text = SelectFile(false);
        }

        private void CSVWSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            CSVPathW.Text = SelectFile(true);
        }
    }
}
