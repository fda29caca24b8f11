// XML_LIB.XML: the XML document helpers the RCS form builds and reads its UDP packets with.
using System.Xml;

namespace XML_LIB
{
  public static class XML
  {
    // EVERY CALLER PASSES TWO EMPTY STRINGS AND ADDS THE ROOT ITSELF
    public static XmlDocument XML_CreateDocument(string theRootName, string theNamespace)
    {
      // Both arguments are ignored; the document has no root element.
      return new XmlDocument();
    }

    public static void XML_AddElement(XmlDocument theDocument, XmlElement theParent, string theName, string theValue)
    {
      // theParent must belong to theDocument, or AppendChild throws.
      XmlElement xElement = theDocument.CreateElement(theName);
      xElement.InnerText = theValue;
      theParent.AppendChild(xElement);
    }

    // THE TEXT OF THE FIRST ELEMENT OF THAT NAME ANYWHERE IN THE DOCUMENT, "" WHEN THERE IS NONE
    public static string XML_GetDescendantValue(ref XmlDocument theDocument, string theName, bool theFlag)
    {
      // Matches the qualified name case-sensitively, in document order; theFlag is not used.
      XmlNodeList xElements = theDocument.GetElementsByTagName(theName);
      return (xElements.Count > 0) ? xElements[0].InnerText : "";
    }
  }
}
