/*
 * Holds a list of ParamDataSimple entries on a component and returns them as a new array.
 */
using GameEngine.Utils;
using System.Collections.Generic;
using UnityEngine;

public class BindParamData : MonoBehaviour
{
    public List<ParamDataSimple> param_data_list= new List<ParamDataSimple>();

    public ParamDataSimple[] GetParamList()
    {
        return param_data_list.ToArray();
    }

}
