#if UNITY_EDITOR || DEBUG
#define REC_CHARA_CREATE_STACK
#endif
using System;
using UnityEngine;
using System.Collections.Generic;
using GameEngine.CharaNS;
using GameEngine.Utils;
using Logger = GameEngine.Utils.Logger;


public enum CHARA_MGR_TYPE
{
    HERO,
    WALKER,
    MAIN_MON,
    _3D_OBJ,
    PET,
    ARObj,
    FIGHTER,
    CUSTOM,
    Other,

    ALL,
    DUMMY,
}

namespace GameEngine.CharaNS
{
    public class CharaMgr
    {
        internal const ulong BATTLE_UID_START = 100;

        
        private CharaMgr()
        {
        }

        private static CharaMgr instance = null;
        public static CharaMgr Instance
        {
            get
            {
                if (instance == null)
                    instance = new CharaMgr();
                return instance;
            }
        }

        private static Comparison<CharaShowInfo> showPriorityComparison = (CharaShowInfo a, CharaShowInfo b) =>
        {
            return b.show_priority.CompareTo(a.show_priority);
        };

        private class CharaShowInfo
        {
            public ulong uid;
            public bool cur_show_state;
            public int set_priority;
            public int show_priority;
        }

        struct RoleID
        {
            public CHARA_MGR_TYPE mgr_type;
            public ulong uni_id;
        }
        private static List<RoleID> _cacheRemoveList = new List<RoleID>();

        static public void onRoleDestroy(Character role)
        {
            if (role.mgr_type != CHARA_MGR_TYPE.HERO || !role.isMainRole)
            {
                RoleID removeCache = new RoleID();
                removeCache.mgr_type = role.mgr_type;
                removeCache.uni_id = role.uni_id;
                _cacheRemoveList.Add(removeCache);
            }
        }

        
        private Dictionary<ulong, Character>[] _charaDicList = new Dictionary<ulong, Character>[(int)CHARA_MGR_TYPE.Other + 1];
        private bool[] _charaDicShowList = new bool[(int)CHARA_MGR_TYPE.Other + 1];
        private Character _mainChara;
        private Dictionary<ulong, Character> _dummyDic = new Dictionary<ulong, Character>();
        private int _dummyUniqueID = 1;
        private int[] _charaDefaultLayer = new int[(int)CHARA_MGR_TYPE.Other + 1];
        
        public void Init()
        {
            for (int i = 0; i < (int)CHARA_MGR_TYPE.Other + 1; ++i)
            {
                _charaDicList[i] = new Dictionary<ulong, Character>();
                _charaDicShowList[i] = true;
            }
            initDefaultLayer();
            SetLimitShowNum(CHARA_MGR_TYPE.WALKER, 20);
            SetLimitShowNum(CHARA_MGR_TYPE.PET, 6);
        }

        void initDefaultLayer()
        {
            _charaDefaultLayer[(int)CHARA_MGR_TYPE.HERO] = LayerMask.NameToLayer("hero");
            _charaDefaultLayer[(int)CHARA_MGR_TYPE.WALKER] = LayerMask.NameToLayer("ignoreMon");
            _charaDefaultLayer[(int)CHARA_MGR_TYPE.PET] = LayerMask.NameToLayer("ignoreMon");
            _charaDefaultLayer[(int)CHARA_MGR_TYPE.MAIN_MON] = LayerMask.NameToLayer("monster");
            _charaDefaultLayer[(int)CHARA_MGR_TYPE.Other] = LayerMask.NameToLayer("ignoreMon");
            _charaDefaultLayer[(int)CHARA_MGR_TYPE._3D_OBJ] = LayerMask.NameToLayer("Model");
            _charaDefaultLayer[(int)CHARA_MGR_TYPE.ARObj] = LayerMask.NameToLayer("ARObject");
        }

        Character CreateGameRole(CHARA_MGR_TYPE type, string name)
        {
            Character role = null;
            GameObject newChara = new GameObject(name);
            switch (type)
            {
                default:
                    role = newChara.AddComponent<Character>();
                    break;
            }
            return role;
        }

        public Character AddRole(CHARA_MGR_TYPE mgr_type, ulong uni_id)
        {
            if (mgr_type >= CHARA_MGR_TYPE.ALL)
            {
                Logger.Error("AddRole接口不能调用特殊类型");
                return null;
            }
            RoleID roleId = new RoleID();
            roleId.mgr_type = mgr_type;
            roleId.uni_id = uni_id;
            if (_cacheRemoveList.Contains(roleId))
                _cacheRemoveList.Remove(roleId);

            Character chara = GetRole(mgr_type, uni_id, false);
            if (chara != null)
                return chara;

            string name = mgr_type + "@" + uni_id;
            chara = CreateGameRole(mgr_type, name);
            chara.setLayer(_charaDefaultLayer[(int)mgr_type]);
            chara.mgr_type = mgr_type;
            chara.uni_id = uni_id;

            var charaDic = GetRoleDic(mgr_type);
            charaDic[uni_id] = chara;

            chara.hide_by_check = AddToShowCheck(mgr_type, uni_id);
            chara.ActiveRole(_charaDicShowList[(int)mgr_type], false);
            return chara;
        }

        public Character GetRole(CHARA_MGR_TYPE mgr_type, ulong uni_id, bool getFromCache = true)
        {
            if (mgr_type >= CHARA_MGR_TYPE.ALL)
            {
                if (mgr_type == CHARA_MGR_TYPE.ALL)
                {
                    var typeCount = _charaDicList.Length;
                    for (int i = 0; i < typeCount; ++i)
                    {
                        if (_charaDicList[i].ContainsKey(uni_id))
                            return _charaDicList[i][uni_id];
                    }
                }
            }
            else
            {
                if (mgr_type == CHARA_MGR_TYPE.HERO && _mainChara != null && _mainChara.uni_id == uni_id)
                    return _mainChara;

                var charaDic = GetRoleDic(mgr_type);
                if (charaDic.ContainsKey(uni_id))
                    return charaDic[uni_id];
            }

            return null;
        }

        public void RemoveRole(CHARA_MGR_TYPE type, ulong uni_id)
        {
            if (type >= CHARA_MGR_TYPE.ALL)
            {
                Logger.Error("RemoveRole接口不能调用特殊类型");
                return;
            }
            if (type == CHARA_MGR_TYPE.HERO && _mainChara != null && _mainChara.uni_id == uni_id)
                return;
            RemoveFromShowCheck(type, uni_id);

            var charaDic = GetRoleDic(type);
            if (charaDic.ContainsKey(uni_id))
            {
                charaDic[uni_id].dispose();
                charaDic.Remove(uni_id);
            }
        }

        public void RemoveRoles(CHARA_MGR_TYPE type)
        {
            if (type >= CHARA_MGR_TYPE.ALL)
            {
                Logger.Error("RemoveRoles接口不能调用特殊类型");
                return;
            }
            var charaDic = GetRoleDic(type);
            RemoveTypeShowCheck(type);
            var enumer = charaDic.GetEnumerator();
            while (enumer.MoveNext())
            {
                enumer.Current.Value.dispose();
            }
            charaDic.Clear();
        }

        public void ClearAllRole()
        {
            _cacheRemoveList.Clear();

            var listCount = _charaDicList.Length;
            for (int i = 0; i < listCount; ++i)
            {
                var charaDic = _charaDicList[i];
                var enumer = charaDic.GetEnumerator();
                while (enumer.MoveNext())
                {
                    enumer.Current.Value.dispose();
                }
                charaDic.Clear();
                RemoveTypeShowCheck((CHARA_MGR_TYPE)i);
            }
        }

        public void HideAllRole()
        {
            var listCount = _charaDicList.Length;
            for (int i = 0; i < listCount; ++i)
            {
                var charaDic = _charaDicList[i];
                _charaDicShowList[i] = false;

                var enumer = charaDic.GetEnumerator();
                while (enumer.MoveNext())
                {
                     var pair = enumer.Current;
                     if (pair.Value.gameObject.activeSelf)
                         pair.Value.gameObject.SetActive(false);
                }
            }
        }

        public void ShowAllRole()
        {
            var listCount = _charaDicList.Length;
            for (int i = 0; i < listCount; ++i)
            {
                var charaDic = _charaDicList[i];
                _charaDicShowList[i] = true;

                var enumer = charaDic.GetEnumerator();
                while (enumer.MoveNext())
                {
                    var pair = enumer.Current;
                    pair.Value.gameObject.SetActive(true);
                }
                need_show_check_arr[i] = true;
            }
            UpdateWalkerShow();
        }

        public void SetRoleTypeShow(CHARA_MGR_TYPE type, bool is_show)
        {
            _charaDicShowList[(int)type] = is_show;
            var charaDic = GetRoleDic(type);
            var enumer = charaDic.GetEnumerator();
            while (enumer.MoveNext())
            {
                var pair = enumer.Current;
                if (type == CHARA_MGR_TYPE.HERO && pair.Value.isMainRole)
                    continue;
                pair.Value.gameObject.SetActive(is_show);
            }
            need_show_check_arr[(int)type] = true;
            UpdateWalkerShow();
        }

        public Dictionary<ulong, Character> GetRoleDic(CHARA_MGR_TYPE type)
        {
            if (type >= CHARA_MGR_TYPE.ALL)
                return null;

            if (_charaDicList[(int)type] == null)
                _charaDicList[(int)type] = new Dictionary<ulong, Character>();
            return _charaDicList[(int)type];
        }

        public Character CreateDummy(CHARA_MGR_TYPE type)
        {
            Character chara = CreateGameRole(type, "Dummy" + _dummyUniqueID);
            chara.uni_id = (ulong)_dummyUniqueID;
            chara.setLayer(_charaDefaultLayer[(int)type]);
            chara.mgr_type = type;
            _dummyDic[chara.uni_id] = chara;
            _dummyUniqueID++;

            return chara;
        }

        public Character GetDummy(ulong uni_id)
        {
            if (_dummyDic.ContainsKey(uni_id))
                return _dummyDic[uni_id];
            return null;
        }

        public void RemoveDummy(Character dummy)
        {
            if (dummy == null)
                return;

            if (_dummyDic.ContainsKey(dummy.uni_id))
            {
                _dummyDic[dummy.uni_id].dispose();
                _dummyDic.Remove(dummy.uni_id);
            }
            else
            {
                var enumer = _dummyDic.GetEnumerator();
                bool is_real_remove = false;
                while (enumer.MoveNext())
                {
                    var pair = enumer.Current;
                    if (dummy == pair.Value)
                    {
                        dummy.dispose();
                        _dummyDic.Remove(pair.Key);
                        is_real_remove = true;
                        break;
                    }
                }
                if (is_real_remove)
                {
                    Logger.Error("移除的dummy的uni_id被更改了, 目前遍历匹配移除");
                }
                else
                {
                    dummy.dispose();
                    Logger.Error("此dummy不存在于dummy字典中, 直接dispose");
                }
            }
        }

        public void RemoveAllDummy()
        {
            var enumer = _dummyDic.GetEnumerator();
            while (enumer.MoveNext())
            {
                var chara = enumer.Current.Value;
                chara.dispose();
            }
            _dummyDic.Clear();
        }

        public void RemoveDummyByType(CHARA_MGR_TYPE type)
        {
            if (type >= CHARA_MGR_TYPE.ALL)
            {
                Logger.Error("RemoveDummyByType接口不能调用特殊类型");
                return;
            }
            var list = new List<ulong>();
            var enumer = _dummyDic.GetEnumerator();
            while (enumer.MoveNext())
            {
                var pair = enumer.Current;
                if (pair.Value.mgr_type == type)
                {
                    pair.Value.dispose();
                    list.Add(pair.Key);
                }
            }
            var listCount = list.Count;
            for (int i = 0; i < listCount; ++i)
                _dummyDic.Remove(list[i]);
        }

        public void update(float elapsedTime)
        {
            CharaLogicCtrl.updateSeekRequest();
#if REC_CHARA_CREATE_STACK
            Character.updateFrameCheckCnt();
#endif
            var count = _cacheRemoveList.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; ++i)
                {
                    var removeInfo = _cacheRemoveList[i];
                    RemoveRole(removeInfo.mgr_type, removeInfo.uni_id);
                }
                _cacheRemoveList.Clear();
            }
            CharaModelPool.Instance.HandleInstModels();
            UpdateWalkerShow();
        }

#region 显示数量控制
        /// <summary>
        /// 初始化
        /// </summary>
        void InitLimitShow()
        {
            for (int i = 0; i < (int)CHARA_MGR_TYPE.Other + 1; ++i)
            {
                enable_limit_arr[i] = false;
                need_show_check_arr[i] = false;
                limit_show_num_arr[i] = 0;
                last_update_cnt_arr[i] = 0;
                limit_change_arr[i] = false;
            }
        }
        public void SetLimitShowNum(CHARA_MGR_TYPE type, int num)
        {
            if (num == 0)
                num = 999;
            enable_limit_arr[(int)type] = true;
            limit_show_num_arr[(int)type] = num;
            limit_change_arr[(int)type] = true;
            need_show_check_arr[(int)type] = true;
        }

        private bool[] enable_limit_arr = new bool[(int)CHARA_MGR_TYPE.Other + 1];
        private bool[] need_show_check_arr = new bool[(int)CHARA_MGR_TYPE.Other + 1];
        private int[] limit_show_num_arr = new int[(int)CHARA_MGR_TYPE.Other + 1];
        private int[] last_update_cnt_arr = new int[(int)CHARA_MGR_TYPE.Other + 1];
        private bool[] limit_change_arr = new bool[(int)CHARA_MGR_TYPE.Other + 1];
        private Dictionary<ulong, CharaShowInfo>[] show_info_dic_arr = new Dictionary<ulong, CharaShowInfo>[(int)CHARA_MGR_TYPE.Other + 1];

        /// <summary>
        /// 角色本身的显示隐藏相应于角色管理器产生的局部变量
        /// 这个当角色被添加到角色管理器中会被设置
        /// </summary>
        bool AddToShowCheck(CHARA_MGR_TYPE type, ulong uid)
        {
            if (!enable_limit_arr[(int)type])
                return false;

            if (show_info_dic_arr[(int)type] == null)
                show_info_dic_arr[(int)type] = new Dictionary<ulong, CharaShowInfo>();
            if (!show_info_dic_arr[(int)type].ContainsKey(uid))
            {
                var uid_info = new CharaShowInfo();
                uid_info.uid = uid;
                show_info_dic_arr[(int)type][uid] = uid_info;
            }
            need_show_check_arr[(int)type] = true;
            return true;
        }
        void RemoveFromShowCheck(CHARA_MGR_TYPE type, ulong uid)
        {
            if (!enable_limit_arr[(int)type])
                return;
            if (show_info_dic_arr[(int)type] == null)
                return;
            if (show_info_dic_arr[(int)type].ContainsKey(uid))
                show_info_dic_arr[(int)type].Remove(uid);
            need_show_check_arr[(int)type] = true;
        }
        void RemoveTypeShowCheck(CHARA_MGR_TYPE type)
        {
            if (show_info_dic_arr[(int)type] == null)
                return;
            show_info_dic_arr[(int)type].Clear();
            need_show_check_arr[(int)type] = true;
        }
        /// <summary>
        /// 刷新是否当前显示
        /// </summary>
        void UpdateWalkerShow()
        {
            for (int i = 0; i < (int)CHARA_MGR_TYPE.Other + 1; ++i)
            {
                if (!_charaDicShowList[i])
                    continue;
                if (!enable_limit_arr[i])
                    continue;
                if (show_info_dic_arr[i] == null)
                    continue;
                if (need_show_check_arr[i])
                {
                    bool need_sort = false;
                    if (last_update_cnt_arr[i] > limit_show_num_arr[i] || limit_change_arr[i])
                    {
                        need_sort = true;
                        limit_change_arr[i] = false;
                    }
                    if (show_info_dic_arr[i].Count > limit_show_num_arr[i])
                        need_sort = true;

                    last_update_cnt_arr[i] = show_info_dic_arr[i].Count;
                    if (need_sort)
                    {
                        var sort_list = new List<CharaShowInfo>();
                        var enumer = show_info_dic_arr[i].GetEnumerator();
                        var posDict = new Dictionary<int, int>();
                        while (enumer.MoveNext())
                        {
                            var pair = enumer.Current;
                            var showInfo = pair.Value;
                            showInfo.show_priority = 0;
                            if (showInfo.cur_show_state)
                                showInfo.show_priority += 100;

                            var screenRole = GetRole((CHARA_MGR_TYPE)i, showInfo.uid);
                            if (screenRole != null)
                            {
                                if (screenRole.isMainRole)
                                    showInfo.show_priority += 100000;

                                var pos = screenRole.GetPos();
                                int key = (int)pos.x * 1000 + (int)pos.y;
                                if (posDict.ContainsKey(key))
                                    posDict[key]++;
                                else
                                    posDict[key] = 1;
                                showInfo.show_priority -= posDict[key];
                            }
                            else
                                continue;

                            sort_list.Add(showInfo);
                        }
                        sort_list.Sort(showPriorityComparison);
                        int show_cnt = 0;
                        var sortCount = sort_list.Count;
                        for (int j = 0; j < sortCount; ++j)
                        {
                            var showInfo = sort_list[j];
                            var screenRole = GetRole((CHARA_MGR_TYPE)i, showInfo.uid);
                            if (screenRole != null)
                            {
                                if (show_cnt < limit_show_num_arr[i])
                                {
                                    if (!screenRole.gameObject.activeSelf)
                                        screenRole.gameObject.SetActive(true);
                                    screenRole.hide_by_check = false;
                                    showInfo.cur_show_state = true;
                                }
                                else
                                {
                                    if (screenRole.gameObject.activeSelf)
                                        screenRole.gameObject.SetActive(false);
                                    screenRole.hide_by_check = true;
                                    showInfo.cur_show_state = false;
                                }
                            }
                            show_cnt++;
                        }
                    }
                    else
                    {
                        var enumer = show_info_dic_arr[i].GetEnumerator();
                        while (enumer.MoveNext())
                        {
                            enumer.Current.Value.cur_show_state = true;
                            var screenRole = GetRole((CHARA_MGR_TYPE)i, enumer.Current.Value.uid);
                            if (screenRole != null)
                                screenRole.hide_by_check = false;
                        }
                    }
                    need_show_check_arr[i] = false;
                }
            }
        }
#endregion
    }
}
