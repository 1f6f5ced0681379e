using System;
using System.Xml.Serialization;

namespace GarroTix
{
    /// <summary>
    /// 工具对象类
    /// </summary>
    [XmlRoot("root", IsNullable = false)]
    public class IDEObject
    {
        /// <summary>
        /// Produces &lt;root&gt;&lt;items&gt;&lt;item .../&gt;&lt;/items&gt;&lt;/root&gt;.
        /// </summary>
        [XmlArray("items"), XmlArrayItem("item")]
        public IDEItem[] objIDE { get; set; }
    }

    /// <summary>
    /// 工具子类
    /// </summary>
    [XmlRoot("item")]
    public class IDEItem
    {
        [XmlAttribute("key")]
        public string strKey { get; set; }

        [XmlAttribute("name")]
        public string strName { get; set; }
        /// <summary>
        /// Serialized as a float attribute, so a value like "1.5" must parse as a number.
        /// </summary>
        [XmlAttribute("version")]
        public Single fltVersion { get; set; }

        [XmlAttribute("flag")]
        public bool blnFlag { get; set; }
    }

}
