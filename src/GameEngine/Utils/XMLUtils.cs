/*
 * Reads typed attribute values from XML elements, returning a caller-given default when the
 * attribute or child element is absent.
 */
using System.Xml;

namespace GameEngine.Utils
{
    public class XMLUtils
    {
        public static int getNodeAttributeInt(XmlElement node, string attrName, int defaultValue = 0)
        {
            string attrT = string.Empty;
            if (node.HasAttribute(attrName))
            {
                attrT = node.GetAttribute(attrName);
                // The default only covers a missing attribute; a present but non-numeric value
                // makes int.Parse throw.
                return int.Parse(attrT);
            }
            return defaultValue;
        }
        public static string getNodeAttributeStr(XmlElement node, string attrName, string defaultValue = "")
        {
            if (node.HasAttribute(attrName))
                return node.GetAttribute(attrName);
            return defaultValue;
        }

        public static bool getNodeAttributeBool(XmlElement node, string attrName, bool defaultValue = false)
        {
            string attrT = string.Empty;
            if (node.HasAttribute(attrName))
            {
                attrT = node.GetAttribute(attrName);
                // Only a value that parses to 1 counts as true; "0" or "2" give false, and "true"
                // throws.
                return int.Parse(attrT) == 1;
            }
        return defaultValue;
    }

        public static string getChildAttributeStr(XmlElement node, string child_name, string attrName, string defaultValue)
        {
            // child_name is an XPath evaluated relative to node, and the first match is taken.
            XmlElement child_node = (XmlElement)node.SelectSingleNode(child_name);
            if (child_node == null)
                return defaultValue;
            if (child_node.HasAttribute(attrName))
                return child_node.GetAttribute(attrName);
            return defaultValue;
        }
    }
}
