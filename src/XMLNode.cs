using System.Collections;

/// <summary>
/// One parsed XML element. Keys: each child element name maps to an XMLNodeList, "@name" to an
/// attribute value, "_text" to the element's text. The node Parse returns is the document, whose
/// only child list is the root element.
/// </summary>
public class XMLNode : Hashtable
{
    /// <summary>
    /// The children named by path, which alternates names and indexes: "state" gives the state
    /// children of this node, "a>0>b" the b children of the first a child. A missing step gives
    /// an empty list.
    /// </summary>
    public XMLNodeList GetNodeList(string path)
    {
        string[] steps = path.Split('>');
        XMLNode node = this;
        for (int i = 0; ; i += 2)
        {
            XMLNodeList list = node[steps[i]] as XMLNodeList;
            if (list == null)
            {
                return new XMLNodeList();
            }
            if (i + 1 >= steps.Length)
            {
                return list;
            }
            int index = int.Parse(steps[i + 1]);
            if (index < 0 || index >= list.Count || i + 2 >= steps.Length)
            {
                return new XMLNodeList();
            }
            node = (XMLNode)list[index];
        }
    }
}
