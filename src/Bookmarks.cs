/*
 * Stores a tree of bookmarks, where folders hold bookmarks and nested folders, and loads or saves
 * it as an XML file with XmlSerializer. The file path is static, so every instance saves to the
 * path set by the last constructor call or load.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace SpeechCast
{
	public class Bookmarks
	{
        //お気に入りファイルのパス
        static string filePath_;

        //お気に入りルートフォルダ
        public Folder RootFolder = new Folder();

        //お気に入りアイテムの基本クラス
        [XmlInclude(typeof(Folder))]
        [XmlInclude(typeof(Bookmark))]
        public abstract class BookmarkBase
        {
            //名前
            public string Name = "";
        }
        //フォルダクラス
        public class Folder : BookmarkBase
        {
            //フォルダに含まれるお気に入りアイテム
            public List<BookmarkBase> Items = new List<BookmarkBase>();
        }

        //ブックマーククラス
        public class Bookmark : BookmarkBase
        {
            //URLを格納
            public string URL = "";
        }
        public Bookmarks()
        {

        }
        public Bookmarks(string filePath)
        {
            filePath_ = filePath;
        }

        //XMLファイルより設定を読み込む
        public static Bookmarks Deserialize(string filePath)
        {
            // Recording the path here lets Serialize on the returned object write back to the file
            // it was read from.
            filePath_ = filePath;
            Bookmarks b;
            System.Xml.Serialization.XmlSerializer sz = new System.Xml.Serialization.XmlSerializer(typeof(SpeechCast.Bookmarks));
            // FileMode.Open throws when the file is missing, and nothing here catches it, so
            // callers must handle a first run without a file.
            using (System.IO.FileStream fs = new System.IO.FileStream(filePath_, System.IO.FileMode.Open))
            using (XmlReader reader = XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                b = (SpeechCast.Bookmarks)sz.Deserialize(reader);
            }
            return b;
        }

        //XMLファイルへ設定を保存する
        public void Serialize()
        {
            System.Xml.Serialization.XmlSerializer sz = new System.Xml.Serialization.XmlSerializer(typeof(SpeechCast.Bookmarks));
            //ディレクトリが無い時は作成する
            string dir = Path.GetDirectoryName(filePath_);
            if (!(Directory.Exists(dir)))
                Directory.CreateDirectory(dir);

            try
            {
                // FileMode.Create truncates an existing file. Failures while writing are shown in
                // a message box and not rethrown.
                using (System.IO.FileStream fs = new System.IO.FileStream(filePath_, System.IO.FileMode.Create))
                {
                    sz.Serialize(fs, this);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
