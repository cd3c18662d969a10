/*
 * Defines the shapes of a version-list XML document. TargetFile is the root and holds repeated
 * File entries, each with a file name, version text and target folder. VersionInfo carries the
 * same three values plus a flag that marks whether the file is due for download.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DownLoadFileVersion
{
    [XmlRoot("TargetFile")]
    public class TargetFile
    {
        List<XmlElementFile> file;

        /// <summary>
        /// On a list, XmlElement makes each entry a File element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("File")] //XMLの要素名になる
        public List<XmlElementFile> File
        {
            get { return file; }
            set { file = value; }
        }
    }

    public class XmlElementFile
    {
        string strFileName;
        string strFileVersion;
        string strTargetFolder;

        [XmlElement("FileName")]
        public string FileName
        {
            get { return strFileName; }
            set { strFileName = value; }
        }

        [XmlElement("FileVersion")]
        public string FileVersion
        {
            get { return strFileVersion; }
            set { strFileVersion = value; }
        }

        [XmlElement("TargetFolder")]
        public string TargetFolder
        {
            get { return strTargetFolder; }
            set { strTargetFolder = value; }
        }
    }

    public class VersionInfo
    {
        string strFileName;
        string strFileVersion;
        string strTargetFolder;
        /// <summary>
        /// Set by the version comparison and read by the download form to choose which entries to
        /// fetch.
        /// </summary>
        bool bolDownLoadFlg;

        public string FileName
        {
            get { return strFileName; }
            set { strFileName = value; }
        }

        public string FileVersion
        {
            get { return strFileVersion; }
            set { strFileVersion = value; }
        }

        public string TargetFolder
        {
            get { return strTargetFolder; }
            set { strTargetFolder = value; }
        }

        public bool DownLoadFlg
        {
            get { return bolDownLoadFlg; }
            set { bolDownLoadFlg = value; }
        }
    }
}
