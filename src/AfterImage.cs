/*
 * Draws a fading trail of afterimages behind a character by regularly baking its skinned meshes
 * into hidden static copies. A static table maps each uid to one instance. The static Update must
 * be called every frame: it applies queued removals first, then advances each instance. Each
 * instance takes a snapshot group on a timer, or when its first renderer moves past a set
 * distance, keeps only the newest groups up to a cap, and fades each copy's _Alpha by age and list
 * position. Dispose and the trimming step destroy each copy's own mesh, material and object.
 */
using UnityEngine;
using System.Collections.Generic;
using GameEngine.LoadSys;

public class AfterImage
{
    
    /// <summary>
    /// One inner list per snapshot, oldest first, holding one copy per entry of _renderList in the
    /// same order; trimming and fading index it by age.
    /// </summary>
    List<List<ImageInfo>> _meshGoList = new List<List<ImageInfo>>();
    List<SkinnedMeshRenderer> _renderList = new List<SkinnedMeshRenderer>();

    int _cur_image_num = 1;
    int _max_image_num = 5;
    float _refresh_time = 0.1f;
    Color _fix_color = Color.white;
    Vector3 _lastAddPos = Vector3.zero;

    static Shader _curShader = null;
    /// <summary>
    /// Looked up once through ShaderMgr, then shared by every instance; GetMaterial builds each
    /// copy's material from it.
    /// </summary>
    static Shader CurShader
    {
        get 
        {
            if (_curShader == null)
            {
                _curShader = ShaderMgr.instance.FindShader("X1/AfterImage");
            }
            return _curShader;
        }
    }

    #region 静态函数

    /// <summary>
    /// Holds at most one afterimage per uid; enabling an existing uid disposes the old instance
    /// before the new one is stored.
    /// </summary>
    static Dictionary<ulong, AfterImage> afterImageDic = new Dictionary<ulong, AfterImage>();

    public static void EnableAfterImage(ulong uid, GameObject gameObject, int ai_type, int type_param1, int type_param2, int image_num, float refresh_time, float refresh_dist, int color_type, Color fix_color) 
    {
        if (afterImageDic.ContainsKey(uid))
        {
            AfterImage ai = afterImageDic[uid];
            ai.Dispose();
            afterImageDic[uid] = null;
        }

        AfterImage new_ai = new AfterImage();
        new_ai.Init(gameObject, ai_type, type_param1, type_param2, image_num, refresh_time, refresh_dist, (AfterImageColorType)color_type, fix_color);
        afterImageDic[uid] = new_ai;
    }

    static List<ulong> remove_list = new List<ulong>();
    /// <summary>
    /// Removal is deferred to the next Update, where it applies to whatever instance is registered
    /// under the uid then; unknown uids are ignored.
    /// </summary>
    public static void DisableAfterImage(ulong uid)
    {
        remove_list.Add(uid);
    }

    /// <summary>
    /// Disposes and forgets every instance at once; uids queued by DisableAfterImage stay queued.
    /// </summary>
    public static void RemoveAllAfterImage()
    {
        var enumer = afterImageDic.GetEnumerator();
        while (enumer.MoveNext())
        {
            var pair = enumer.Current;
            var afterImage = pair.Value;
            afterImage.Dispose();
        }
        afterImageDic.Clear();
    }

    /// <summary>
    /// Queued removals run before the enumeration below, so the dictionary is never changed while
    /// it is being enumerated.
    /// </summary>
    public static void Update(float elapsedTime)
    {
        foreach (var uid in remove_list)
        {
            if (afterImageDic.ContainsKey(uid))
            {
                AfterImage ai = afterImageDic[uid];
                ai.Dispose();
                afterImageDic.Remove(uid);
            }
        }
        remove_list.Clear();

        var enumer = afterImageDic.GetEnumerator();
        while (enumer.MoveNext())
        {
            var pair = enumer.Current;
            var afterImage = pair.Value;
            afterImage.update(elapsedTime);
        }
    }

    #endregion

    /// <summary>
    /// With a null gameObject nothing is bound, so update returns at once for this instance's whole
    /// life.
    /// </summary>
    void Init(GameObject gameObject, int ai_type, int type_param1, int type_param2, int image_num, float refresh_time, float refresh_dist, AfterImageColorType color_type, Color fix_color)
    {
        if (gameObject != null)
        {
            _bindGameObject = gameObject;
            SkinnedMeshRenderer[] smrs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            _renderList.AddRange(smrs);

            _max_image_num = image_num;
            if (_max_image_num == 0)
                _max_image_num = 5;
            _refresh_time = refresh_time;
            _refresh_dist = refresh_dist;
            _color_type = color_type;
            _fix_color = fix_color;
            // Starting the timer at _refresh_time makes the first update take a snapshot
            // immediately.
            deltaTime = _refresh_time;
            _ai_type = ai_type;
            _type_param1 = type_param1;
            _type_param2 = type_param2;
        }
    }

    /// <summary>
    /// Destroys each copy's baked mesh, material and GameObject, then unbinds so any later update
    /// does nothing.
    /// </summary>
    void Dispose()
    {
        for (int j = 0; j < _meshGoList.Count; j++)
        {
            if (_meshGoList[j] != null)
            {
                for (int i = 0; i < _meshGoList[j].Count; i++)
                {
                    if (_meshGoList[j][i] != null)
                    {
                        GameObject.DestroyImmediate(_meshGoList[j][i].meshRender.GetComponent<MeshFilter>().sharedMesh);
                        GameObject.DestroyImmediate(_meshGoList[j][i].meshRender.sharedMaterial);
                        GameObject.DestroyImmediate(_meshGoList[j][i].meshRender.gameObject);
                    }
                }
            }
        }
        _meshGoList.Clear();
        _bindGameObject = null;
    }

    /// <summary>
    /// Time since the last timed snapshot; reset to 0 on a snapshot frame without adding that
    /// frame's elapsedTime.
    /// </summary>
    float deltaTime;

    GameObject _bindGameObject;
    int _ai_type;
    int _type_param1;
    int _type_param2;
    AfterImageColorType _color_type;
    float _refresh_dist;
    /// <summary>
    /// With _refresh_time 0.1 and 0.04 s frames, the first call snapshots and resets deltaTime, the
    /// next three raise it to 0.04, 0.08 and 0.12, and the call after that snapshots again.
    /// </summary>
    public void update(float elapsedTime)
    {
        if (_bindGameObject == null)
            return;
        bool is_add_image = false;
        if (deltaTime >= _refresh_time)
        {
            is_add_image = true;
            deltaTime = 0;
        }
        else
            deltaTime += elapsedTime;
        // The distance is measured from the first renderer to _lastAddPos, the renderer's position
        // at the last snapshot (without the copy's 0.5 z offset).
        if (_refresh_dist > 0 && _renderList.Count > 0 && Vector3.Distance(_renderList[0].gameObject.transform.position, _lastAddPos) > _refresh_dist)
        {
            is_add_image = true;
        }

        if (is_add_image)
        {
            addImage();
        }

        // Each update adds at most one group, so normally the list is one over the cap and the
        // oldest group, at index 0, is destroyed and removed.
        if (_meshGoList.Count > _max_image_num)
        {
            for (int j = 0; j < _meshGoList.Count - _max_image_num; j++)
            {
                if (_meshGoList[j] != null)
                {
                    for (int i = 0; i < _meshGoList[j].Count; i++)
                    {
                        if (_meshGoList[j][i] != null)
                        {
                            GameObject.DestroyImmediate(_meshGoList[j][i].meshRender.GetComponent<MeshFilter>().sharedMesh);
                            GameObject.DestroyImmediate(_meshGoList[j][i].meshRender.sharedMaterial);
                            GameObject.DestroyImmediate(_meshGoList[j][i].meshRender.gameObject);
                        }
                    }
                }
            }

            for (int j = 0; j < _meshGoList.Count - _max_image_num; j++)
                _meshGoList.RemoveAt(0);
        }

        for (int i = 0; i < _meshGoList.Count; i++)
        {
            if (_meshGoList[i] != null)
            {
                // Older groups get less alpha: with five groups and a cap of 5, the newest (i = 4)
                // gets 0.8 - 1/5 = 0.6 and the oldest (i = 0) gets 0.8 - 5/5 = -0.2.
                float max_alpha = 0.8f - (_meshGoList.Count - i) * (1.0f / _max_image_num);
                for (int j = 0; j < _meshGoList[i].Count; j++)
                {
                    if (_meshGoList[i][j] != null)
                    {
                        updateMaterial(_meshGoList[i][j], max_alpha, elapsedTime);
                    }
                }
            }
        }
    }

    /// <summary>
    /// One baked copy; live_time is its age, capped in updateMaterial.
    /// </summary>
    class ImageInfo
    {
        public MeshRenderer meshRender;
        public float live_time;
    }
    
    void updateMaterial(ImageInfo imageInfo, float max_alpha, float elapsedTime)
    {
        imageInfo.live_time += elapsedTime;
        // The span a copy ages over, for example 0.1 s times 5 images = 0.5 s.
        float total_time = _refresh_time * _max_image_num;
        if (imageInfo.live_time > total_time)
            imageInfo.live_time = total_time;
        if (_ai_type == 1)
        {
            // Type 1 scales the copy linearly from _type_param1/100 toward 0.9: with 150 it is 1.5
            // at birth, 1.2 at half of total_time and 0.9 at the end.
            float cur_scale_ratio = (imageInfo.live_time / total_time);
            float max_size = _type_param1 / 100.0f;
            float new_size = max_size + (0.9f - max_size) * cur_scale_ratio;
            imageInfo.meshRender.gameObject.transform.localScale = new Vector3(new_size, new_size, new_size);
        }
        if (imageInfo.meshRender.material.HasProperty("_Alpha"))
        {
            // The floor of 0.3 applies only here. With total_time 0.5, live_time 0.25 and
            // max_alpha 0.6 the result is 0.3; materials without _Alpha are left alone.
            imageInfo.meshRender.material.SetFloat("_Alpha", max_alpha * (1.0f - imageInfo.live_time / Mathf.Max(0.3f, total_time)));    
        }
    }
    
    void addImage()
    {
        if (_bindGameObject == null)
            return;
        List<ImageInfo> imList = new List<ImageInfo>();
        for (int i = 0; i < _renderList.Count; i++)
        {
            string meshName = string.Format("meshName_{0}", i);
            GameObject meshGo = new GameObject(meshName);
            // These copies are hidden, not saved and not destroyed on scene load, so Dispose and
            // the trim must destroy them explicitly, with their baked mesh and material.
            meshGo.hideFlags = HideFlags.HideAndDontSave;

            // Copies sit 0.5 units further along world z than their source renderer.
            meshGo.transform.position = new Vector3(_renderList[i].gameObject.transform.position.x, _renderList[i].gameObject.transform.position.y, _renderList[i].gameObject.transform.position.z + 0.5f);
            if (i == 0)
                _lastAddPos = _renderList[i].gameObject.transform.position;
            meshGo.transform.rotation = _renderList[i].gameObject.transform.rotation;
            if (_ai_type == 1)
            {
                // The clamp writes back to the field, so updateMaterial's scale also starts from
                // at least 1.0.
                if (_type_param1 < 100)
                    _type_param1 = 100;
                float size_ratio = _type_param1 / 100.0f;
                meshGo.transform.localScale = new Vector3(size_ratio, size_ratio, size_ratio);
            }
            Mesh mesh = new Mesh();
            // BakeMesh captures the renderer's current skinned pose, so the copy stays frozen in
            // it.
            _renderList[i].BakeMesh(mesh);

            MeshFilter meshFilter = meshGo.AddComponent<MeshFilter>();
            meshFilter.mesh = mesh;
            MeshRenderer meshRenderer = meshGo.AddComponent<MeshRenderer>();
            meshRenderer.material = GetMaterial(_renderList[i].sharedMaterial) ;

            var newInf = new ImageInfo();
            newInf.meshRender = meshRenderer;
            imList.Add(newInf);
        }
        _meshGoList.Add(imList);
    }
    
    /// <summary>
    /// Each call creates a new Material with the source's main texture; the copy that gets it owns
    /// it.
    /// </summary>
    Material GetMaterial(Material mat)
    {
        Material newMat = new Material(CurShader);
        newMat.SetTexture("_MainTex", mat.mainTexture);
        if (newMat.HasProperty("_Color"))
        {
            // Only the alpha of _Color differs: 1 for ORG_COLOR, 0 for any other value. This also
            // overwrites the _fix_color field.
            if (_color_type == AfterImageColorType.ORG_COLOR)
            {
                _fix_color.a = 1.0f;
                newMat.SetColor("_Color", _fix_color);
            }
            else
            {
                _fix_color.a = 0.0f;
                newMat.SetColor("_Color", _fix_color);
            }
        }
        return newMat;
    }

    enum AfterImageColorType
    {
        ORG_COLOR = 0,
        PURE_COLOR = 1,
    };
}
