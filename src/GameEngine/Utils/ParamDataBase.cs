/*
 * A recursive parameter record: a type code, an int array, a string array and child records, each
 * array paired with an explicit count. Clone makes a deep copy, and writeFile and readFile share
 * one binary layout: the type, then each count followed by its items, with children written
 * recursively. The XML methods pass the field work to ToolConfigHelper and store the type by name.
 */
using System.IO;
using System.Xml;
using LuaInterface;

namespace GameEngine.Utils
{
    public class ParamDataBase
    {
        /// <summary>
        /// Stays -1 until readFile, readFromXML or a caller sets a type.
        /// </summary>
        public int param_type = -1;

        /// <summary>
        /// readFile sizes the array from this count, so it must equal the array's length for a
        /// written record to read back aligned.
        /// </summary>
        public int param_int_num = 0;
        public int[] param_int_array;

        public int param_string_num = 0;
        public string[] param_string_array;

        public int param_data_num = 0;
        public ParamDataBase[] param_data_array;

        [NoToLua]
        public ParamDataBase Clone()
        {
            ParamDataBase cobj = new ParamDataBase();

            cobj.param_type = this.param_type;

            cobj.param_int_num = this.param_int_num;
            // Arrays are copied only when their count is positive, so a zero count leaves the
            // copy's array null.
            if (this.param_int_num > 0)
            {
                cobj.param_int_array = (int[])this.param_int_array.Clone();
            }

            cobj.param_string_num = this.param_string_num;
            if (this.param_string_num > 0)
            {
                cobj.param_string_array = (string[])this.param_string_array.Clone();
            }

            cobj.param_data_num = this.param_data_num;
            if (this.param_data_num > 0)
            {
                cobj.param_data_array = new ParamDataBase[this.param_data_num];
                for (int i = 0; i < this.param_data_num; i++)
                {
                    // Each child is cloned recursively, so the copy shares no records with the
                    // original; the string array is a new array holding the same immutable
                    // strings.
                    cobj.param_data_array[i] = this.param_data_array[i].Clone();
                }
            }

            return cobj;
        }

        internal void writeFile(System.IO.BinaryWriter bw)
        {
            bw.Write(this.param_type);

            bw.Write(this.param_int_num);
            if (this.param_int_array != null)
            {
                for (int i = 0, imax = this.param_int_array.Length; i < imax; i++)
                {
                    bw.Write(this.param_int_array[i]);
                }
            }

            bw.Write(this.param_string_num);
            if (this.param_string_array != null)
            {
                for (int i = 0, imax = this.param_string_array.Length; i < imax; i++)
                {
                    // BinaryWriter writes each string length-prefixed, matching
                    // BinaryReader.ReadString in readFile; a null entry throws.
                    bw.Write(this.param_string_array[i]);
                }
            }

            bw.Write(this.param_data_num);
            if (this.param_data_array != null)
            {
                for (int i = 0, imax = this.param_data_array.Length; i < imax; i++)
                {
                    this.param_data_array[i].writeFile(bw);
                }
            }
        }

        internal void writeToXML(XmlDocument xml, XmlElement data_node,
            ConfigType config_type)
        {
            // The type is stored by name under the attribute "类型", the same attribute readFromXML
            // resolves back to a code.
            string str = ToolConfigHelper.instance.GetParamDataName(this.param_type, config_type);

            data_node.SetAttribute("类型", str);

            ToolConfigHelper.instance.WriteParamDataToXML(xml, data_node, this, config_type);
        }

        internal void readFromXML(XmlElement data_node,
            ConfigType config_type)
        {
            this.param_type = ToolConfigHelper.instance.GetParamTypeByName(XMLUtils.getNodeAttributeStr(data_node, "类型"), config_type);


            ToolConfigHelper.instance.ReadParamDataFromXML(data_node, this, config_type);
        }

        internal void readFile(BinaryReader br)
        {
            this.param_type = br.ReadInt32();

            this.param_int_num = br.ReadInt32();
            if (this.param_int_num > 0)
            {
                this.param_int_array = new int[this.param_int_num];
                for (int i = 0; i < this.param_int_num; i++)
                {
                    this.param_int_array[i] = br.ReadInt32();
                }
            }
            else
            {
                // After reading, an empty array and an absent one look the same: both are null
                // with a zero count.
                this.param_int_array = null;
            }

            this.param_string_num = br.ReadInt32();
            if (this.param_string_num > 0)
            {
                this.param_string_array = new string[this.param_string_num];
                for (int i = 0; i < this.param_string_num; i++)
                {
                    this.param_string_array[i] = br.ReadString();
                }
            }
            else
            {
                this.param_string_array = null;
            }

            this.param_data_num = br.ReadInt32();
            if (this.param_data_num > 0)
            {
                this.param_data_array = new ParamDataBase[this.param_data_num];
                for (int i = 0; i < this.param_data_num; i++)
                {
                    // Children are read depth-first, in the order writeFile wrote them.
                    this.param_data_array[i] = new ParamDataBase();
                    this.param_data_array[i].readFile(br);
                }
            }
            else
            {
                this.param_data_array = null;
            }
        }

    }
}
