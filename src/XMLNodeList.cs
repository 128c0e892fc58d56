using System.Collections;

/// <summary>
/// The child elements of one name under an XMLNode, in document order (each item an XMLNode).
/// </summary>
public class XMLNodeList : ArrayList
{
}
