using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

/// <summary>
/// One language file: its font (the root's font and size attributes) and its strings, each a
/// String element whose id attribute is the IDS_ key.
/// </summary>
public class CMultiLanguage
{
    private readonly XmlDocument m_doc;
    private Font m_font;

    public CMultiLanguage(String xmlPath)
    {
        m_doc = new XmlDocument();
        m_doc.XmlResolver = null;
        m_doc.Load(xmlPath);
    }

    /// <summary>The English file shipped beside the program.</summary>
    public static CMultiLanguage LoadDefault()
    {
        return new CMultiLanguage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "English.xml"));
    }

    /// <summary>Returns the text for the id, or "" when the file has none.</summary>
    public String GetStringFromXML(String strID)
    {
        foreach (XmlElement e in m_doc.DocumentElement.GetElementsByTagName("String"))
        {
            if (e.GetAttribute("id") == strID)
                return e.InnerText;
        }
        return "";
    }

    public Font GetFont()
    {
        if (m_font == null)
        {
            XmlElement root = m_doc.DocumentElement;
            m_font = new Font(root.GetAttribute("font"), float.Parse(root.GetAttribute("size"), CultureInfo.InvariantCulture));
        }
        return m_font;
    }
}
