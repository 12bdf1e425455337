/*
 * Moves parameter trees between ParamDataBase objects and XML elements one level per call, with
 * each child node handled by its own writeToXML or readFromXML, so the whole tree is walked
 * recursively. Type names round-trip through decimal text.
 */
using System.Xml;

namespace GameEngine.Utils
{
    /// <summary>
    /// Writes and reads a ParamDataBase tree as XML: each int and string as a child element with a
    /// "值" attribute, each child node as a "数据" element carrying its own "类型".
    /// A type's name is its number: there is no tool table of names in the game's data.
    /// </summary>
    public class ToolConfigHelper
    {
        public static readonly ToolConfigHelper instance = new ToolConfigHelper();

        public string GetParamDataName(int type, ConfigType config_type)
        {
            return type.ToString();
        }

        public int GetParamTypeByName(string name, ConfigType config_type)
        {
            int type;
            // Any name that isn't a decimal int gives -1: "12" gives 12, "abc" gives -1.
            return int.TryParse(name, out type) ? type : -1;
        }

        public void WriteParamDataToXML(XmlDocument xml, XmlElement data_node, ParamDataBase data, ConfigType config_type)
        {
            // The loops run to the count fields, not to the array lengths, so each array must hold
            // at least its count.
            for (int i = 0; i < data.param_int_num; i++)
            {
                XmlElement node = xml.CreateElement("int");
                node.SetAttribute("值", data.param_int_array[i].ToString());
                data_node.AppendChild(node);
            }
            for (int i = 0; i < data.param_string_num; i++)
            {
                XmlElement node = xml.CreateElement("string");
                node.SetAttribute("值", data.param_string_array[i]);
                data_node.AppendChild(node);
            }
            for (int i = 0; i < data.param_data_num; i++)
            {
                XmlElement node = xml.CreateElement("数据");
                // The child fills node with its own elements before node joins data_node.
                data.param_data_array[i].writeToXML(xml, node, config_type);
                data_node.AppendChild(node);
            }
        }

        public void ReadParamDataFromXML(XmlElement data_node, ParamDataBase data, ConfigType config_type)
        {
            // These bare-name queries match only direct children, so a nested 数据 element's ints
            // stay with that child.
            XmlNodeList ints = data_node.SelectNodes("int");
            XmlNodeList strings = data_node.SelectNodes("string");
            XmlNodeList children = data_node.SelectNodes("数据");
            // Indices follow document order within each group, and the groups may be interleaved
            // in the XML.
            data.param_int_num = ints.Count;
            // An empty group leaves a null array with count zero, not an empty array.
            data.param_int_array = ints.Count > 0 ? new int[ints.Count] : null;
            for (int i = 0; i < ints.Count; i++)
            {
                data.param_int_array[i] = XMLUtils.getNodeAttributeInt((XmlElement)ints[i], "值");
            }
            data.param_string_num = strings.Count;
            data.param_string_array = strings.Count > 0 ? new string[strings.Count] : null;
            for (int i = 0; i < strings.Count; i++)
            {
                data.param_string_array[i] = XMLUtils.getNodeAttributeStr((XmlElement)strings[i], "值");
            }
            data.param_data_num = children.Count;
            data.param_data_array = children.Count > 0 ? new ParamDataBase[children.Count] : null;
            for (int i = 0; i < children.Count; i++)
            {
                // Each child gets a fresh object that its own readFromXML fills, recursing down
                // the tree.
                data.param_data_array[i] = new ParamDataBase();
                data.param_data_array[i].readFromXML((XmlElement)children[i], config_type);
            }
        }
    }
}
