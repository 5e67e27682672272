/*
 * This class reads and writes the base class's file as XML. ReadAll and WriteAll move the whole
 * file to and from a DataSet. ReadAppoint and WriteAppoint load the file into an XmlDocument,
 * select nodes under the root element with key1 as an XPath expression, and match key2 against the
 * names of those nodes' direct children. WriteAppoint edits the loaded document in memory and
 * rewrites the entire file only after every update has succeeded. All writing uses the encoding
 * chosen in the base class.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

namespace Omron.EasyKM.Library.Common.FileIO
{
    /// <summary>
    /// Xmlファイルを読み書きする機能を提供するラッパークラス
    /// </summary>
    public class XmlFileReadWriter : AbstractFileReadWriter
    {
        #region メソッド
        public XmlFileReadWriter()
        {
        }

        public XmlFileReadWriter(string filePath)
            :
            base(filePath)
        {
        }

        public XmlFileReadWriter(string filePath, Encoding code)
            :
            base(filePath, code)
        {
        }

        /// <summary>
        /// ファイル全読込み
        /// </summary>
        /// <returns>読込んだファイルデータ</returns>
        public override DataSet ReadAll()
        {
            // A fresh DataSet has no schema, so ReadXml infers its tables and columns from the
            // file's structure.
            DataSet _data = new DataSet();

            try
            {
                foreach (DataTable dt in _data.Tables)
                {
                    dt.BeginLoadData();
                }

                _data.ReadXml(FilePath);

                foreach (DataTable dt in _data.Tables)
                {
                    dt.EndLoadData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _data;
        }

        /// <summary>
        /// ファイル指定部読込み
        /// </summary>
        /// <param name="key1">
        /// 最上位親ノード
        /// </param>
        /// <param name="key2">
        /// 最上位親Nodeの直下子ノード(指定しない場合は親ノードの値を返す)
        /// </param>
        /// <returns>読み込んだファイルデータ</returns>
        public override string ReadAppoint(string key1, string key2)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // file.
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.Load(FilePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            XmlElement root = xmlDocument.DocumentElement;
            // key1 is evaluated relative to the root element: for <Root><A><B>5</B></A></Root>,
            // key1 "A" selects the A element and key2 "B" returns "5".
            XmlNodeList nodelist = root.SelectNodes(key1);

            foreach (XmlNode oneXmlNode in nodelist)
            {
                // Matches with empty content, such as <A/>, are skipped so that a later match with
                // content can supply the value.
                if (oneXmlNode.InnerXml.Length == 0)
                {
                    continue;
                }
                else if (key2.Length == 0)
                {
                    // With no key2, the first non-empty match returns the concatenated text of all
                    // its descendants; in the example, "A" alone also yields "5". key2 must not be
                    // null, because its Length is read.
                    return oneXmlNode.InnerText;
                }
                else
                {
                    if (oneXmlNode.ChildNodes.Count != 0)
                    {
                        for (int i = 0; i < oneXmlNode.ChildNodes.Count; i++)
                        {
                            // Only direct children are compared. Name is the qualified name and
                            // the comparison is case-sensitive, and the first matching child of
                            // the first matching parent is the one returned.
                            if (oneXmlNode.ChildNodes.Item(i).Name == key2)
                            {
                                return oneXmlNode.ChildNodes.Item(i).InnerText;
                            }
                        }
                    }
                    continue;
                }
            }
            // The same empty string comes back when nothing matched and when the matched value is
            // empty.
            return "";
        }

        /// <summary>
        /// ファイル全書き込み
        /// </summary>
        /// <param name="data">書込みデータ</param>
        public override void WriteAll(DataSet data)
        {
            try
            {
                //XmlText文で書き込んだタグを、WriteXMLにてEncodingを書き換えると
                //Xmlの整合性が失われて、
                //JAVAでのパースエラーを引き起こす為、先頭行をWriteXml後に書きこむことにする。
                using (StreamWriter sw = new StreamWriter(FilePath, false, System.Text.Encoding.GetEncoding(GetCharacterCodeString())))
                {
                    // The declaration names the same encoding that the StreamWriter uses, so the
                    // header and the bytes agree.
                    sw.Write("<?xml version=\"1.0\"" + " encoding=\"" + GetCharacterCodeString() + "\"?>\r\n");
                    data.WriteXml(sw);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ファイル指定部書込み
        /// </summary>
        /// <param name="key1">
        /// 最上位親ノード
        /// </param>
        /// <param name="key2">
        /// 最上位親Nodeの直下子ノード(指定しない場合は親ノードの値を上書きする)
        /// </param>
        /// <param name="value">書き込む値</param>
        public override void WriteAppoint(string key1, string key2, string value)
        {
            //下位ノードの値を変更した場合はtrue
            bool hitFlg = false;

            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            
            try
            {
                xmlDocument.Load(FilePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            XmlElement root = xmlDocument.DocumentElement;
            XmlNodeList nodelist = root.SelectNodes(key1);

            // When key1 selects nothing, an XPathException with no message is thrown before any
            // write, and the file is left unchanged.
            if (nodelist.Count == 0)
            {
                throw new XPathException();
            }
            else
            {
                foreach (XmlNode oneXmlNode in nodelist)
                {
                    // Without key2, only the first match is considered. It is overwritten only if
                    // it has no child elements; otherwise XPathException is thrown.
                    if (key2.Length == 0)
                    {
                        // Only element children count here, so a node holding just text is
                        // overwritten, and assigning InnerText replaces all of its content.
                        if (oneXmlNode.SelectSingleNode("*") == null)
                        {
                            oneXmlNode.InnerText = value;
                            break;
                        }
                        else
                        {
                            throw new XPathException();
                        }
                    }
                    else
                    {
                        // ChildNodes includes text nodes: <A>5</A> has one child named "#text",
                        // which never matches an element name given as key2.
                        if (oneXmlNode.ChildNodes.Count != 0)
                        {
                            // With key2 set, every node selected by key1 is visited, and the first
                            // child named key2 in each one receives the value.
                            for (int i = 0; i < oneXmlNode.ChildNodes.Count; i++)
                            {
                                if (oneXmlNode.ChildNodes.Item(i).Name == key2)
                                {
                                    oneXmlNode.ChildNodes.Item(i).InnerText = value;
                                    hitFlg = true;
                                    break;
                                }
                            }

                            if (!hitFlg)
                            {
                                throw new XPathException();
                            }
                        }
                        else
                        {
                            throw new XPathException();
                        }
                    }
                }
            }

            // 出力するXML文書の設定
            XmlWriterSettings settings = new XmlWriterSettings();
            // The name is fully qualified because the base class's nested Encoding enum hides
            // System.Text.Encoding inside this class.
            settings.Encoding = System.Text.Encoding.GetEncoding(GetCharacterCodeString());
            
            //出力するXMLの書式設定 (改行を行い、子ノードはスペース2個分インデント)
            settings.Indent = true;

            // The file is overwritten only at this point, after all the in-memory edits. Because
            // Indent is set, the whole document is written out reformatted, not just the changed
            // node.
            using (XmlWriter xmlWriter = XmlWriter.Create(FilePath, settings))
            {
                try
                {
                    //XMLファイルに書き込む
                    xmlDocument.Save(xmlWriter);
                }
                catch (System.Xml.XmlException ex)
                {
                    //XMLに書き込めなかったらエラー
                    throw ex;
                }
            }
        }
        #endregion
    }
}
