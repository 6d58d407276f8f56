/*
 * Reads and edits <add key value> entries under <appSettings> in a fixed .exe.config file,
 * resolved against the working directory. Every public operation reloads the file through
 * loadConfigDoc and finds the appSettings node before acting on it; the writing ones then save
 * through saveConfigDoc, so no XML is cached between calls. loadConfigDoc also sets docName, which
 * saveConfigDoc uses as the output path, so a load must come before each save. GetValue and
 * modifyElement turn failures into status text, removeElement into false and KeyList into null,
 * while SetValue returns false only for errors after the appSettings node is found.
 */
using System;
using System.Xml;
using System.Configuration;

namespace POSConfig
{
    /// <summary>
    ///  ReadWriteConfig
    ///
    ///  該Class提供了以操作Config檔(資料庫或.exe檔 均可)下的<appSettings>之Setting
    /// </summary>
    public class ReadWriteConfig
    {

        private int _configType;
        public int ConfigType
        {
            get
            {
                return _configType;
            }
            set
            {
                _configType = value;
            }
        }



        /// <summary>
        /// Overwritten with the fixed file name on every load, so a value assigned from outside
        /// lasts only until the next operation.
        /// </summary>
        public string docName = string.Empty;
        /// <summary>
        /// Holds the appSettings node from the most recent load; each operation reassigns it before
        /// use.
        /// </summary>
        private XmlNode node = null;
        /// <summary>
        /// Last status text; GetValue and modifyElement set it and then return it.
        /// </summary>
        private string message = "";

        public ReadWriteConfig()
        {

        }


        ///   <summary>
        ///        GetValue(string key) 指定「Key」即可回傳指定「Value」
        ///       根據Key得到Value
        ///   </summary>
        ///   <param   name="key">Key（指定的Key）</param>
        ///   <returns>Value</returns>
        public  string  GetValue(string key)
        {
            try
            {
                //開啟XML檔
                XmlDocument cfgDoc = new XmlDocument();
                //載入XML檔
                loadConfigDoc(cfgDoc);
                node = cfgDoc.SelectSingleNode("//appSettings");//選取<appSettings>節點

                if (node == null)
                {
                    // Thrown inside the try, so the catch below turns it into the failure text
                    // instead of letting it escape.
                    throw new InvalidOperationException("appSettings section not found");
                }

                //選取<appSettings>下的<add>節點，並判定該節點屬性值是否為「Key」
                XmlElement xe = (XmlElement)node.SelectSingleNode("add[@key='" + key + "']");

                // A missing key yields the not-exists text rather than null or an exception.
                if (xe == null)
                {
                    message = "此key不存在！";
                    return message;
                }

                message = xe.GetAttribute("value");

                return message;
            }
            catch
            {
                // Reached for any exception, including a load failure or a key containing an
                // apostrophe, which breaks the XPath expression built from it.
                message = "操作异常，获取value值失败！";
                return message;
            }
        }


        ///   <summary>
        ///        SetValue(string key,string value) 存入一個屬性名稱為key 指定值為value的<Add>元素
        ///   </summary>
        ///   <param   name="key"/>屬性key的值
        ///   <param   name="value"/>屬性value的值
        ///   <returns>TRUE（執行成功）</returns>
        public bool SetValue(string key, string value)
        {
            //開啟XML檔
            XmlDocument cfgDoc = new XmlDocument();
            //載入XML檔
            loadConfigDoc(cfgDoc);

            // Unlike GetValue, the load and this check sit outside the try, so a missing file or
            // missing appSettings throws to the caller instead of returning false.
            node = cfgDoc.SelectSingleNode("//appSettings");//選取<appSettings>節點

            if (node == null)
            {
                throw new InvalidOperationException("appSettings section not found");
            }
            try
            {
                //選取<appSettings>下的<add>節點，並判定該節點屬性值是否為「Key」
                XmlElement xe = (XmlElement)node.SelectSingleNode("add[@key='" + key + "']");
                // Updates an existing entry in place or appends a new one, so calling again with
                // the same key updates rather than adds.
                if (xe != null)//若節點存在，設定新的屬性值
                {
                    xe.SetAttribute("value", value);
                }
                else
                {
                    XmlElement xe2 = cfgDoc.CreateElement("add");//創建新的<add>元素
                    //設定該節點「key」屬性值
                    xe2.SetAttribute("key", key);
                    //設定該節點「value」屬性值
                    xe2.SetAttribute("value", value);
                    //將此節點加入<appSettings>
                    node.AppendChild(xe2);
                }


                //增加設定完後，存檔
                saveConfigDoc(cfgDoc, docName);
                // True only after the document has been written back to docName.
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        ///        saveConfigDoc儲存設定
        /// </summary>
        /// <param name="cfgDoc"></param>
        /// <param name="cfgDocPath"></param>
        private void saveConfigDoc(XmlDocument cfgDoc, string cfgDocPath)
        {
            try
            {
                // A null encoding makes XmlTextWriter write UTF-8, and the file at cfgDocPath is
                // overwritten in full with indented XML.
                XmlTextWriter textWriter = new XmlTextWriter(cfgDocPath, null);
                textWriter.Formatting = Formatting.Indented;
                cfgDoc.WriteTo(textWriter);
                textWriter.Flush();
                textWriter.Close();
            }
            catch
            {
                // Rethrows unchanged, so each caller's own catch decides the result.
                throw;
            }
        }



        /// <summary>
        ///     讀取config檔的<appSettings> 
        /// </summary>
        public XmlNodeList KeyList()
        {
            XmlDocument cfgDoc = new XmlDocument();
            //讀取XML檔
            loadConfigDoc(cfgDoc);
            node = cfgDoc.SelectSingleNode("//appSettings");//選取<appSettings>節點

            if (node == null)
            {
                throw new InvalidOperationException("appSettings section not found");
            }

            try
            {
                //選取<appSettings>下全部的<add>節點
                XmlNodeList elemList = node.SelectNodes("add");

                // Returns null both when no <add> entries exist and on error, so callers must
                // check for null before iterating.
                if (elemList.Count > 0)
                {
                    // 回傳XmlNodeList
                    return elemList;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        ///        key 移除一個Element
        /// </summary>
        /// <param name="elementKey"></param>
        /// <returns></returns>
        public bool removeElement(string elementKey)
        {
            try
            {
                //開啟XML檔
                XmlDocument cfgDoc = new XmlDocument();
                //讀取XML檔
                loadConfigDoc(cfgDoc);
                node = cfgDoc.SelectSingleNode("//appSettings");//選取<appSettings>節點

                if (node == null)
                {
                    throw new InvalidOperationException("appSettings section not found");
                }
                //選取<appSettings>下的<add>節點，並判定該節點屬性值是否為指定的Key
                node.RemoveChild(node.SelectSingleNode("add[@key='" + elementKey + "']"));

                // Saved only if RemoveChild succeeded; a key that is not present passes a null
                // node to RemoveChild, which throws and leads to false.
                saveConfigDoc(cfgDoc, docName);
                return true;
            }
            catch
            {
                return false;
            }
        }




        /// <summary>
        ///        Element的值
        /// </summary>
        /// <param name="elementKey"></param>
        /// <param name="elementValue"></param>
        /// <returns></returns>
        public string modifyElement(string elementKey, string elementValue)
        {
            try
            {
                //開啟XML檔
                XmlDocument cfgDoc = new XmlDocument();
                //讀取XML檔
                loadConfigDoc(cfgDoc);

                node = cfgDoc.SelectSingleNode("//appSettings");//選取<appSettings>節點

                if (node == null)
                {
                    throw new InvalidOperationException("appSettings section not found");
                }
                //選取<appSettings>下的<add>節點，並判定該節點屬性值是否為「Key」
                XmlElement xe = (XmlElement)node.SelectSingleNode("add[@key='" + elementKey + "']");

                // Unlike SetValue, a missing key is not created; the not-exists text is returned
                // and nothing is saved.
                if (xe == null)
                {
                    message = "此key不存在！";
                    return message;
                }

                xe.SetAttribute("value", elementValue);//設定Value值
                saveConfigDoc(cfgDoc, docName);//設定完後，存檔

                message = "修改成功！";
                return message;
            }

            catch
            {
                message = "操作异常，修改失败！";
                return message;
            }
        }

        /// <summary>
        /// Loads the config file into the given document, records its path in docName and returns
        /// the same document it received.
        /// </summary>
        private XmlDocument loadConfigDoc(XmlDocument cfgDoc)
        {
            docName = "JalnotoPOS.exe.config";
            // Turns off resolution of external resources such as DTDs referenced by the file.
            cfgDoc.XmlResolver = null;
            cfgDoc.Load(docName);

            return cfgDoc;
        }
    }
}
