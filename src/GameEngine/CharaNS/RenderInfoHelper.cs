/*
 * Static caches build and memoize RenderInfo asset paths for character models. Callers first
 * register which texture ids exist for each model (PushExsitTexId) and which model's animation
 * controller it borrows (PushRefenceAnimId). GenRenderInfo then builds a string key and returns
 * the cached RenderInfo on a hit. On a miss it composes texture, body and animator paths under
 * CharaConstant.MODEL_NORMAL_URL, each ending in Global.ABFilePostfix, and caches the result. The
 * state is shared process-wide, so registrations must happen before the first GenRenderInfo call
 * for a key, because later registrations do not change a cached result.
 */
using System.Collections.Generic;
using System.Text;
using System;
using GameEngine.Utils;

namespace GameEngine.CharaNS
{
    public class RenderInfoHelper
    {
        /// <summary>
        /// modelId to the texture ids registered for it. Entries are only ever written as true.
        /// </summary>
        private static Dictionary<int, Dictionary<int, bool>> _exsitTexIdDict = new Dictionary<int, Dictionary<int, bool>>();

        /// <summary>
        /// Results of GenRenderInfo keyed by GetRenderInfoKey, only for the NORMAL and WING types.
        /// </summary>
        private static Dictionary<string, RenderInfo> _renderInfoDict = new Dictionary<string, RenderInfo>();

        /// <summary>
        /// modelId to the model id whose animator controller it uses.
        /// </summary>
        private static Dictionary<int, int> _refenceDict = new Dictionary<int, int>();

        public static void PushExsitTexId(int modelId, int texId)
        {
            // The inner dictionary is created on a model's first registration. A duplicate pair
            // just writes true again.
            if (!_exsitTexIdDict.ContainsKey(modelId))
            {
                _exsitTexIdDict[modelId] = new Dictionary<int, bool>();
            }
            _exsitTexIdDict[modelId][texId] = true;
        }

        private static bool CheckExsitTexId(int modelId, int texId)
        {
            // False when either the model or the texture id was never registered.
            if (_exsitTexIdDict.ContainsKey(modelId) && _exsitTexIdDict[modelId].ContainsKey(texId)) return _exsitTexIdDict[modelId][texId];

            return false;
        }

        public static void PushRefenceAnimId(int modelId, int refence_id)
        {
            // A later push for the same model overwrites the earlier one.
            _refenceDict[modelId] = refence_id;
        }

        public static int GetRefenceAnimId(int modelId)
        {
            // 0 means no reference, and GenRenderInfo only uses values above 0.
            if (_refenceDict.ContainsKey(modelId)) return _refenceDict[modelId];

            return 0;
        }

        public static bool IsJuexinModelId(int model_id)
        {
            // Example: 123450 counts as this kind and 99999 does not.
            return model_id >= 100000;
        }

        public static int GetJuexinModelId(int model_id)
        {
            if (IsJuexinModelId(model_id))
            {
                // Integer division truncates, so both 123450 and 123456 give 12345. Ids below the
                // threshold come back unchanged.
                return model_id/10;
            }
            return model_id;
        }

        private static string GetRenderInfoKey(CharaResType resType, int modelId, ACType acType, int texId,
            bool juexin)
        {
            // Example: resType 1, modelId 2001, acType 0, texId 3, juexin false gives
            // "1_2001_0_3_False". refence_id is not part of the key, so a second call that differs
            // only in refence_id gets the first call's result.
            return string.Format("{0}_{1}_{2}_{3}_{4}", (int) resType, modelId, (int) acType, texId, juexin);
        }

        public static RenderInfo GenRenderInfo(CharaResType resType, int modelId, ACType acType, int texId = 0,
            bool juexin = false, int refence_id = 0)
        {
            // The key is built from the same arguments as the cache lookup.
            string strKey = GetRenderInfoKey(resType, modelId, acType, texId, juexin);
            if (_renderInfoDict.ContainsKey(strKey))
            {
                return _renderInfoDict[strKey];
            }
            else
            {
                RenderInfo renderInfo = new RenderInfo();
                renderInfo.resType = resType;
                renderInfo.modelId = modelId;
                renderInfo.texId = texId;
                renderInfo.acType = acType;
                renderInfo.juexin = juexin;
                renderInfo.refenceModelId = refence_id;

                // The model folder, MODEL_NORMAL_URL followed by modelId. Every path below starts
                // from it.
                string streHead;

                // One builder is reused. Each path is read with ToString and then emptied with
                // Remove(0, Length), so the next path starts clean.
                StringBuilder stb = new StringBuilder();
                // Decides below whether the body model name gets the "juexin" suffix.
                bool yingzhuang = false;

                switch (resType)
                {
                    case CharaResType.NORMAL:
                    case CharaResType.WING:
                    {
                        stb.Append(CharaConstant.MODEL_NORMAL_URL).Append(modelId);
                        streHead = stb.ToString();
                        stb.Remove(0, stb.Length);

                        int texIdToLoad = texId;

                        // When juexin is false, the plain texId path is used if registered and the
                        // body keeps its plain name.
                        if (renderInfo.juexin)
                        {
                            ///////装效资源
                            if (renderInfo.resType == CharaResType.WING)
                            {
                                ////翅
                                ///////应装资源
                                if (CheckExsitTexId(modelId, texIdToLoad))
                                {
                                    // For WING, the texture is set only if texId is registered,
                                    // but the suffix flag below is set either way.
                                    stb.Append(streHead).Append("/Materials/").Append(modelId).Append("_t_")
                                        .Append(texIdToLoad)
                                        .Append(Global.ABFilePostfix);
                                    renderInfo.texture = stb.ToString();
                                    stb.Remove(0, stb.Length);
                                }

                                yingzhuang = true;
                            }
                            else
                            {
                                ////其它
                                if (CheckExsitTexId(modelId, texIdToLoad + 10))
                                {
                                    ///////应装资源
                                    texIdToLoad = texIdToLoad + 10;
                                    // For other types, texId + 10 is tried first, so texId 2
                                    // checks 12 and gives ".../Materials/2001_t_12" plus the
                                    // postfix. Next the fixed id 11 is tried, and then the plain
                                    // texId with no suffix.
                                    stb.Append(streHead).Append("/Materials/").Append(modelId).Append("_t_")
                                        .Append(texIdToLoad)
                                        .Append(Global.ABFilePostfix);
                                    renderInfo.texture = stb.ToString();
                                    stb.Remove(0, stb.Length);

                                    yingzhuang = true;
                                }
                                else if (CheckExsitTexId(modelId, 11))
                                {
                                    ///////应装资源
                                    stb.Append(streHead).Append("/Materials/").Append(modelId).Append("_t_11")
                                        .Append(Global.ABFilePostfix);
                                    // This path uses 11 whatever texId was passed in.
                                    renderInfo.texture = stb.ToString();
                                    stb.Remove(0, stb.Length);

                                    yingzhuang = true;
                                }
                                else
                                {
                                    ///////非装资源
                                    if (CheckExsitTexId(modelId, texIdToLoad))
                                    {
                                        // If the plain id is not registered either, texture stays
                                        // unset.
                                        stb.Append(streHead).Append("/Materials/").Append(modelId).Append("_t_")
                                            .Append(texIdToLoad)
                                            .Append(Global.ABFilePostfix);
                                        renderInfo.texture = stb.ToString();
                                        stb.Remove(0, stb.Length);
                                    }

                                    yingzhuang = false;
                                }
                            }
                        }
                        else
                        {
                            ///////非装资源
                            if (CheckExsitTexId(modelId, texIdToLoad))
                            {
                                stb.Append(streHead).Append("/Materials/").Append(modelId).Append("_t_").Append(texIdToLoad)
                                    .Append(Global.ABFilePostfix);
                                renderInfo.texture = stb.ToString();
                                stb.Remove(0, stb.Length);
                            }

                            yingzhuang = false;
                        }

                        // Example: modelId 2001 with the flag set gives streHead + "/mo2001juexin"
                        // + postfix, and without the flag streHead + "/mo2001".
                        stb.Append(streHead).Append("/").Append("mo").Append(modelId);
                        if (yingzhuang)
                        {
                            stb.Append("juexin");
                        }
                        stb.Append(Global.ABFilePostfix);
                        renderInfo.body_model = stb.ToString();
                        stb.Remove(0, stb.Length);

                        if (renderInfo.refenceModelId > 0)
                        {
                            // streHead is rebuilt for the reference model's folder. The texture
                            // and body paths above still use modelId.
                            stb.Append(CharaConstant.MODEL_NORMAL_URL).Append(renderInfo.refenceModelId);
                            streHead = stb.ToString();
                            stb.Remove(0, stb.Length);

                            string mcNum = renderInfo.refenceModelId.ToString();
                            // acType is padded to two digits. Example: reference 3005 with acType
                            // 1 gives ".../Controller/mc3005_01" plus the postfix.
                            mcNum += string.Format("_{0:00}", (int) acType);

                            stb.Append(streHead).Append("/Controller/").Append("mc")
                                .Append(mcNum).Append(Global.ABFilePostfix);
                            renderInfo.animator = stb.ToString();
                            stb.Remove(0, stb.Length);
                        }
                        else
                        {
                            // Without a reference, the controller comes from the model's own
                            // folder with the same "mcID_NN" pattern.
                            string mcNum = modelId.ToString();
                            mcNum += string.Format("_{0:00}", (int) acType);

                            stb.Append(streHead).Append("/Controller/").Append("mc")
                                .Append(mcNum).Append(Global.ABFilePostfix);
                            renderInfo.animator = stb.ToString();
                            stb.Remove(0, stb.Length);
                        }

                        break;
                    }
                    default:
                    {
                        // Only the plain fields are set here. The result is not cached, so each
                        // such call rebuilds it and logs again.
                        Logger.Error(String.Format("Error Role Define(roleType:{0}, modelId:{1})", resType, modelId));
                        return renderInfo;
                    }
                }

                // Only NORMAL and WING results reach the cache.
                _renderInfoDict[strKey] = renderInfo;
                return renderInfo;
            }
        }
    }
}
