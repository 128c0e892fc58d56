using System.Xml;

/// <summary>
/// Reads XML text into XMLNode tables (see XMLNode for the layout).
/// </summary>
public class XMLParser
{
    /// <summary>
    /// The document node; its child list under the root element's name holds the root element.
    /// Malformed XML throws XmlException.
    /// </summary>
    public XMLNode Parse(string content)
    {
        XmlDocument doc = new XmlDocument();
        // A byte order mark decoded into the text is not XML.
        doc.LoadXml(content.TrimStart('\uFEFF'));
        XMLNode root = new XMLNode();
        AddChild(root, doc.DocumentElement);
        return root;
    }

    static void AddChild(XMLNode parent, XmlElement element)
    {
        XMLNodeList list = parent[element.Name] as XMLNodeList;
        if (list == null)
        {
            list = new XMLNodeList();
            parent[element.Name] = list;
        }
        list.Add(ToNode(element));
    }

    static XMLNode ToNode(XmlElement element)
    {
        XMLNode node = new XMLNode();
        foreach (XmlAttribute attribute in element.Attributes)
        {
            node["@" + attribute.Name] = attribute.Value;
        }
        string text = null;
        foreach (XmlNode child in element.ChildNodes)
        {
            if (child is XmlElement)
            {
                AddChild(node, (XmlElement)child);
            }
            else if (child is XmlText || child is XmlCDataSection)
            {
                text += child.Value;
            }
        }
        if (text != null)
        {
            node["_text"] = text;
        }
        return node;
    }
}
