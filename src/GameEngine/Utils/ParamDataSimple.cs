/*
 * A serializable flat parameter record: a type code plus counted int and string arrays, with no
 * child records.
 */
using System;
using UnityEngine;

namespace GameEngine.Utils
{
    [System.Serializable]
    public class ParamDataSimple
    {
        public int param_type=-1;

        public int param_int_num =0;
        public int[] param_int_array;

        public int param_string_num =0;
        public string[] param_string_array;        
    }
}
