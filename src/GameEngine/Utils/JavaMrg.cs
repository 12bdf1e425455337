/*
 * Bridges the game to the Android activity. Start fetches the current activity from the Unity
 * player class, and most public methods then call a Java method of that name on it. They return
 * empty strings, false, or (for the microphone check) true when not on Android or before Start has
 * run. Public one-string methods take results back and pass them to delegates set through the
 * setters, or to UIInput's static input state. File helpers move Lua byte buffers to and from disk
 * and read or write the URL lists held by DriverInfo. Screenshots are queued by setting drawFlag
 * and rect, then taken in Update by coroutines that wait for the end of the frame.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using Pathfinding.Serialization.JsonFx;

namespace GameEngine.Utils
{
    /// <summary>
    /// Init creates the single instance as a component on the scene object named MonoObject. jo
    /// stays null until Unity runs Start on that component, so methods that check jo do nothing, or
    /// return defaults, before then.
    /// </summary>
    public class JavaMrg:MonoBehaviour {

        public delegate void EndTalkCallFunc();
        public delegate void EndPlayMusicCallFunc(String msg);
        public delegate void JavaCallback(String ret);

        private AndroidJavaClass jc = null;
        private AndroidJavaObject jo = null;
        /// <summary>
        /// Holds text appended by ShowMessage. It starts null, so getCurRecordMsg returns null
        /// until the first append. It is cleared only inside endTalk, and only when a talk callback
        /// is registered.
        /// </summary>
        private string contentMsg;
        
        private EndTalkCallFunc endTalkCallFunc;
        private EndPlayMusicCallFunc endPlayMusicCallFunc;
        /// <summary>
        /// Holds one listener. A second setSdkLuaListener call replaces the first, and
        /// onSdkCallback drops messages while none is set.
        /// </summary>
        private JavaCallback sdkLuaListener;


        /// <summary>
        /// Target file both for a widget screenshot and for CaptureScreenshotSave. Both paths share
        /// it, so the later assignment wins.
        /// </summary>
        private string drawPath = string.Empty;
        
        private static JavaMrg instance = null;

        // 当前允许的最大输入值，平台特有
        public int curMaxCharInput;
        // 输入值检测，平台特有
        public UIInput checkCharInput;

        /// <summary>
        /// Resolves the activity only on Android. On other platforms jc and jo stay null, which the
        /// jo checks below rely on.
        /// </summary>
        void Start() {
            if (Application.platform == RuntimePlatform.Android) {
                jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        /// <summary>
        /// Creates the component lazily on first use, and later calls return the same object. A
        /// direct call to Init adds another component and replaces the instance.
        /// </summary>
        public static JavaMrg getInstance() {
            if (instance == null) {
                Init();
            }
            return instance;
        }

        /// <summary>
        /// Besides creating the component, Init routes UIInput's keyboard request to showHalfKB and
        /// calls clearAMRDir on the temporary amr folder.
        /// </summary>
        public static void Init() { 
            instance = GameObject.Find("MonoObject").AddComponent<JavaMrg>();
            UIInput.ShowHalfKBAction = instance.showHalfKB;
            clearAMRDir();
        }

        

        /// <summary>
        /// Both Call overloads check only the platform, not jo, so on Android they expect Start to
        /// have already assigned the activity.
        /// </summary>
        public void Call(string methodName, params System.Object[] para) {
            if (Application.platform == RuntimePlatform.Android) {
                jo.Call(methodName, para);
            }
        }

        public void Call(string methodName) {
            if (Application.platform == RuntimePlatform.Android) {
                jo.Call(methodName);
            }
        }

        public  void ShowMessage(string msg) {
            // Appends rather than replaces: ShowMessage("ab") then ShowMessage("cd") leaves
            // "abcd", and appending to the initial null gives just the new text.
            contentMsg += msg;
        }

        /// <summary>
        /// The msg argument is ignored. The accumulated text is cleared after the callback runs, so
        /// the callback can still read it through getCurRecordMsg. Nothing is cleared when no
        /// callback is set.
        /// </summary>
        public void endTalk(string msg) {
            if (endTalkCallFunc!=null) {
                endTalkCallFunc();
                contentMsg = string.Empty;
            }
        }

        public void setEndTalkFun(EndTalkCallFunc val) {
            this.endTalkCallFunc = val;
        }

        public void endPlayMusic(string msg) {
            // Passes msg unchanged to the registered callback; without one the message is dropped.
            if (endPlayMusicCallFunc != null) {
                endPlayMusicCallFunc(msg);
            }
        }

        public void setEndPlayMusicCallFunc(EndPlayMusicCallFunc val) {
            this.endPlayMusicCallFunc = val;
        }

        public string getCurRecordMsg() {
            return contentMsg;
        }

        public void talkVolume(string msg) {
        }

        public void batteryChange(string value) {
        }

        public void networkChange(string value) {
        }

        

        /**
         * 获取wifi信息
         */ 
        public void getWifiInfo() {
            getInstance().Call("getWifiInfo");

        }

        public void setWifiInfo(string value) {
            string[] info = value.Split(':');

        }

        public void showJavaLog(string msg) {
        }


        private static void clearAMRDir() {
            // Same amr folder under temporaryCachePath that writeByteToFile creates.
            string path = Application.temporaryCachePath + "/amr/";
            FileUtils.DeleteDir(path, false);
        }

        public void writeByteToFile(LuaStringBuffer buffStr, string savePath) {
            byte[] bytes = buffStr.buffer;
            // A null or empty buffer returns without touching disk.
            if (bytes == null || bytes.Length <= 0) {
                return;
            }

            string amrPath = Application.temporaryCachePath + "/amr/";

            try {
                // The amr folder is created first, while the bytes go to savePath as given. The
                // write happens only when FileUtils.IsFileExists reports savePath missing, and
                // FileMode.CreateNew throws if a file is there anyway. Every exception is caught
                // and dropped, so the caller gets no sign of failure.
                FileUtils.MakeSureDirExists(amrPath);
                if(!FileUtils.IsFileExists(savePath)){
                    FileUtils.DeleteFile(savePath);
                    using (FileStream fs = System.IO.File.Open(savePath, FileMode.CreateNew)) {
                        BinaryWriter writer = new BinaryWriter(fs);
                        writer.Write(bytes);
                    }
                }
            } catch (System.Exception) {
            }
        }

        public LuaStringBuffer readFileToeString(string path) {
            // The whole file is read in one ReadBytes call sized by the stream length. If opening
            // or reading throws, the exception is discarded and the returned buffer wraps this
            // initial one-element array holding a single zero byte.
            byte[] bytes = new byte[1];
            try {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) {
                    BinaryReader reader = new BinaryReader(fs);
                    bytes = reader.ReadBytes((int)fs.Length);
                }
            } catch (Exception) {
            }
            return new LuaStringBuffer(bytes);
        }

        /// <summary>
        /// 更改背景图大小
        /// </summary>
        public void UpdateBGSize() {
            Logger.Warning("收到来自Java的消息，调用UpdateBGSize()");
            Logger.Warning("===== 1 调整DriverLoadingBG大小。当前Screen.width：{0}，Screen.height：{1}", Screen.width, Screen.height);
            // Resizing is deferred 0.1 seconds through vp_Timer. The two warnings log the screen
            // size at the request and again when OnUpdateBGSize runs, so a change in between shows
            // in the log.
            vp_Timer.In(0.1f, OnUpdateBGSize);
        }

        void OnUpdateBGSize() {
            Logger.Warning("===== 2 调整DriverLoadingBG大小。当前Screen.width：{0}，Screen.height：{1}", Screen.width, Screen.height);
            DriverLoadingBG.instance.UpdateBGSize();
        }

        #region 输入框处理
        /// <summary>
        /// Init assigns this to UIInput.ShowHalfKBAction, so UIInput reaches the native edit box
        /// through here. Before opening it, the current input's text is copied into UIInput.imeText
        /// unless it equals the literal prompt text. args go to the Java showeditBox method
        /// unchanged, the same method showHalfKBEx calls.
        /// </summary>
        public void showHalfKB(string[] args) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                // 显示输入框前先将原先的内容更新下
                if (UIInput.curIMEInput != null && UIInput.curIMEInput.value != "请点击输入")
                {
                    UIInput.imeText = UIInput.curIMEInput.value;
                }

                jo.Call("showeditBox", (object[])args);
            }            
        }

        // 显示无站内输入框
        // content 输入框当前内容
        // maxlength 最大输入长度
        // posx 输入框展示位置
        // size 输入框字体大小
        // width 输入框大小
        // height 输入框大小
        // single 是否为单行输入
        public void showHalfKBEx(string content, int maxlength, int posx, int posy, int size, int width, int height, int single) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                // 显示输入框前先将原先的内容更新下
                if (UIInput.curIMEInput != null && UIInput.curIMEInput.value != "请点击输入")
                {
                    UIInput.imeText = UIInput.curIMEInput.value;
                }

                // All eight values are sent as strings in this fixed order. For example, ("hi",
                // 20, 100, 200, 24, 300, 50, 1) becomes
                // {"hi","20","100","200","24","300","50","1"}.
                string[] args = { content, maxlength.ToString(), posx.ToString(), posy.ToString(), size.ToString(), width.ToString(), height.ToString(),single.ToString()};
                jo.Call("showeditBox", (object[])args);
            }
        }

        // 关闭无站内输入框
        public void CloseHalfKB(string value) {
            // 判断输入字符是否超出限制
            CheckCharInputLength();

            // Closing also sets UIInput.isSend, which CanelInput leaves untouched.
            UIInput.isIuputing = false;
            UIInput.isSend = true;
        }

        public void UpdateHalfKB(string value) {
            // Stores the latest native text without applying it to any widget;
            // CheckCharInputLength later reads this imeText.
            UIInput.imeText = value;
        }

        /// <summary>
        /// Example: with curMaxCharInput 10 and a 14-character imeText, checkCharInput.value
        /// becomes the first 10 characters. curMaxCharInput must not be negative, or Substring
        /// throws.
        /// </summary>
        void CheckCharInputLength()
        {
            // Truncation applies only to the input registered in checkCharInput, and only when it
            // is the current IME input. The length is checked on imeText, and the value is cut
            // from imeText, which may be longer than checkCharInput.value.
            if (checkCharInput != null && checkCharInput == UIInput.curIMEInput && UIInput.imeText.Length > curMaxCharInput)
            {
                // 重设输入值
                checkCharInput.value = UIInput.imeText.Substring(0, curMaxCharInput);
            }
        }

        // 点击输入框
        public void OnInputClick(string xy) {
            // Truncation runs before the click is passed on, so the widget's value is already
            // within the limit.
            CheckCharInputLength();

            // xy must be two integers joined by an underscore: "120_340" gives OnImeClick(120,
            // 340). Without an underscore pos[1] is out of range, and non-numeric parts make
            // int.Parse throw. UIInput.curIMEInput must be set.
            string[] pos = xy.Split('_');
            UIInput.curIMEInput.OnImeClick(int.Parse(pos[0]), int.Parse(pos[1]));
            UIInput.isIuputing = false;
        }

        // 取消输入
        public void CanelInput(string value) {
            // 判断输入字符是否超出限制
            CheckCharInputLength();

            UIInput.isIuputing = false;
        }
        #endregion

        #region 屏幕旋转相关
        /// <summary>
        /// 判断系统是否开启了屏幕旋转
        /// returns 系统是否开启了屏幕旋转
        /// </summary>
        public bool IsOpenRotationSetting() {
            bool rotationSetting = false;
            string retStr = string.Empty;
            if (jo != null) {
                retStr = jo.Call<string>("GetRotationSetting");
            }

            // Only jo is checked here, not the platform. The answer is true only for the exact
            // string "Yes"; any other return, including null or the empty default when jo is null,
            // gives false.
            rotationSetting = "Yes" == retStr;
            Logger.Warning("系统是否开启了屏幕旋转：{0}，字符串：{1}", rotationSetting, retStr);

            return rotationSetting;
        }

        // 横竖屏回调
        public void RotateSetChangeCallBack(string value) {
        }
        #endregion

        #region 截屏分享等相关
        // 获取相机拍照保存路径
        public string GetCameraPath() {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                return jo.Call<string>("getCameraPath");
            }
            return string.Empty;
        }

        // 刷新相册内容
        public void RefreshGalleryForFile(string filePath) {
            // Null or empty paths are ignored before any platform check.
            if(string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call ("RefreshGalleryForFile", new object[]{ filePath });
            }
        }

        // 复制文本到剪切板上
        public void CopyStrToClipboard(string str) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call ("CopyTextToPhone", new object[]{ str });
            }
        }

        // 初始化微信接口
        public void InitWXAPI(string appID) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call ("InitWXAPI", new object[]{ appID });                
            }            
        }

        // 通过微信分享文本
        public void ShareByWechatTxt(string text, int type) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call ("ShareByWechatTxt", new object[]{ text, type });
            }
        }

        // 通过微信分享图片
        public void ShareByWechat(string path)
        {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("ShareByWechat", new object[]{path});
            }
        }

        // 通过微信分享网页
        public void ShareWebpageByWechat(string url, string title, string desc, string path, int type) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("ShareWebpageByWechat", new object[]{url, title, desc, path, type});
            }
        }

        // 注册微博SDK appKey
        public void InitWBAPI(string appID) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("InitWBAPI", new object[]{appID});
            }            
        }

        // 分享到微博 路径和文本
        public void ShareByWeiBo(string path, string txt) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("ShareByWeiBo", new object[]{path, txt});
            }
        }

        // 获取第三方App是否安装
        // type只有3个型0-微信, 1-微信朋友圈, 2-微博
        public bool getAppInstall(int type) {
            // Off Android, or before Start, the answer is false.
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                return jo.Call<bool>("getAppInstall", new object[]{type});
            }
            return false;
        }
        #endregion

        #region Bugly
        public void InitBugly(string appID, string appKey, bool isDebug)
        {
            if(Application.platform == RuntimePlatform.Android && jo != null)
            {
                jo.Call("InitBugly", new object[]{ appID, appKey, isDebug });
            }
        }

        public void TestBuglyCrash()
        {
            GameObject a = null;
            // Dereferences a null GameObject, so every call ends in a NullReferenceException
            // thrown to the caller.
            a.transform.localPosition = Vector3.zero;
        }

        public void SetBuglyUserInfo(string info)
        {
            {
                // Unlike the jo wrappers, this method and SetBuglyBaseInfo call BuglyUtils on
                // every platform without a check.
                BuglyUtils.SetUserInfo(info);
            }
        }

        // 设置渠道信息
        public void SetBuglyBaseInfo(string channel, string version, string userTag, long delay)
        {
            {
                BuglyUtils.SetBaseAppInfo(channel, version, userTag, delay);
            }
        }
        #endregion

        #region 推送通知相关
        /**
         * 绑定推送账户
         */ 
        public void registerPush(string accout, string tag) {
            // The push methods pass their arguments to the Java methods of the same name and do
            // nothing off Android or before Start.
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("registerPush", new object[]{ accout, tag });
            }
        }

        /**
         * 绑定标签
         */ 
        public void setPushTag(string tag) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("setPushTag", new object[]{tag});
            }
        }

        /**
         * 解绑标签
         */ 
        public void deletePushTag(string tag) {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("deletePushTag", new object[]{tag});
            }
        }

        /**
         * 取消绑定
         */ 
        public void unregisterPush() {
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                jo.Call("unregisterPush");
            }
        }
        #endregion

        #region 获取手机相关信息
        public string getDeviceModel() {
            string ret = string.Empty;
            if (Application.platform == RuntimePlatform.Android && jo != null)
            {
                ret = jo.Call<string>("getDeviceModel"); 
            }
            return ret;
        }

            
        public string getNetworkState() 
        {
            string ret = string.Empty;
            if (Application.platform == RuntimePlatform.Android && jo != null)
            {
                ret = jo.Call<string>("getNetworkState"); 
            }
            return ret;
        }

        public string getMacAddress() {
            string ret = string.Empty;
            if (Application.platform == RuntimePlatform.Android && jo != null)
            {
                ret = jo.Call<string>("getMacAddress"); 
            }
            return ret;
        }

        /// <summary>
        /// 检测当前设备是否有麦克风/摄像头的使用权限
        /// </summary>
        /// <returns></returns>
        public bool canUseMicrophone()
        {
            // Defaults to true: off Android, or while jo is still null, access is reported as
            // allowed. Only the Java answer can make this false.
            bool canUse = true;
            if (Application.platform == RuntimePlatform.Android && jo != null)
            {
                canUse = jo.Call<bool>("canUseMicrophone");
            }
            else
            {
                return true;
            }
             

            return canUse;
        }

        public string getApkVerison() 
        {
            // Fixed value, not read from the installed package.
            return "1.0.1";
        }

        // 获取整包版本号
        public string getUpdateVersion() {
            // Falls back to "0" when DriverInfo has no local URL list loaded.
            if (DriverInfo.instance.localUrlList != null) {
                return DriverInfo.instance.localUrlList.gameUpdateVersion;
            }

            return "0";
        }
        #endregion

        #region CO
     

        

        /// <summary>
        /// 调用关联SDK  Java方法。返回结果值为字符串
        /// params 关联Java方法名与像关联方法传递的参数
        /// returns Java方法返回值 字符串
        /// </summary>
        public string callJavaFunction(string funcName, string typeList, params System.Object[] args) {
            // typeList names one Java type per argument, comma-separated. For example,
            // "string,int" with args ("abc", 3.0) sends {"abc", 3}. A count mismatch logs an error
            // and returns empty without calling Java. With no args, typeList is not read and the
            // method is called without parameters.
            string ret = string.Empty;
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                if (args != null && args.Length > 0)
                {
                    // Names are not trimmed, so "string, int" yields " int", which getJavaArgs
                    // does not recognise.
                    string[] typeArray = typeList.Split(',');
                    if (typeArray.Length != args.Length) {
                        Logger.Error("callJavaFunctionVoid typeList Error");
                        return string.Empty;
                    }

                    ret = jo.Call<string>(funcName, getJavaArgs(typeArray, args));
                }
                else
                {
                    ret = jo.Call<string>(funcName);
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts each argument by its type name. Only bool, int, float and string are
        /// recognised; any other name leaves that slot null. float passes the value through
        /// unconverted, so its runtime type is whatever the caller supplied. Convert.ToInt32 rounds
        /// halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private object[] getJavaArgs(string[] typeArray, object[] args)
        {
            object[] retArgs = new object[args.Length];
            for (int i = 0;i<args.Length;i++)
            {
                string type = typeArray[i];
                if (type.Equals("bool"))
                {
                    retArgs[i] = Convert.ToBoolean(args[i]);
                }
                else if (type.Equals("int"))
                {
                    retArgs[i] = Convert.ToInt32(args[i]);
                }
                else if (type.Equals("float"))
                { 
                    retArgs[i] = args[i];
                }
                else if (type.Equals("string"))
                {
                    retArgs[i] = Convert.ToString(args[i]);
                }
            }

            return retArgs;
        }

        /// <summary>
        /// 执行无返回结果的Java方法
        /// params 方法名+方法参数列表
        /// </summary>
        public void callJavaFunctionVoid(string funcName, string typeList, params System.Object[] args) {
            // Same argument checks and conversion as callJavaFunction, but the Java result is not
            // read.
            if (Application.platform == RuntimePlatform.Android && jo != null) {
                if (args != null && args.Length > 0)
                {
                    string[] typeArray = typeList.Split(',');
                    if (typeArray.Length != args.Length)
                    {
                        Logger.Error("callJavaFunctionVoid typeList Error");
                        return;
                    }

                  

                    jo.Call(funcName, getJavaArgs(typeArray, args));
                }
                else
                {
                    jo.Call(funcName);
                }
            }
        }

  

        public void setSdkLuaListener(JavaCallback callbackFunc) {
            this.sdkLuaListener = callbackFunc;
        }
        /// <summary>
        /// lua回调函数
        /// </summary>
        /// <param name="msg"></param>
        public void onSdkCallback(String msg) {
            if (this.sdkLuaListener!=null) {
                sdkLuaListener(msg);
            }
        }

        public bool isUseSdk() {
            // The editor always gets false. On devices the SDK is used only when the local URL
            // list exists and its sdkMode is exactly "1". getSdkMode reports "1" in both of those
            // other cases.
            if (Application.isEditor) {
                return false;
            }
            if (DriverInfo.instance.localUrlList != null) {
                return DriverInfo.instance.localUrlList.sdkMode.Equals("1");
            }
            return false;
        }

        public string getSdkMode() {
            if (Application.isEditor) {
                return "1";
            }
            if (DriverInfo.instance.localUrlList != null) {
                return DriverInfo.instance.localUrlList.sdkMode;
            }
            return "1";//默认用sdk
        }
        public bool isUpdateTest() {
            return Global.isUpdateTest;
        }
        public string getUrlListInfo() {
            // Serialises the list to JSON with JsonFx, or returns "{}" when none is loaded;
            // getServerUrlListInfo does the same for the server copy.
            if (DriverInfo.instance.localUrlList != null) {
                return JsonWriter.Serialize(DriverInfo.instance.localUrlList);
            }
            return "{}";
        }
        public string getServerUrlListInfo() {
            if (DriverInfo.instance.serverUrlList != null) {
                return JsonWriter.Serialize(DriverInfo.instance.serverUrlList);
            }
            return "{}";
        }

        public void saveUrlList(string key,string value, bool isWrite) {
            // Sets a public field named key on localOriUrlList by reflection. An unknown key is
            // skipped silently, yet the object is still written when isWrite is true. The field
            // must accept a string value, or SetValue throws. Only localOriUrlList changes, not
            // the localUrlList that the getters above read. The JSON goes to UrlListFilePath under
            // FileUtils.resRoot.
            if (DriverInfo.instance.localOriUrlList != null) { 
               if(DriverInfo.instance.localOriUrlList.GetType().GetField(key)!=null){
                   DriverInfo.instance.localOriUrlList.GetType().GetField(key).SetValue(DriverInfo.instance.localOriUrlList, value);
               }
               if (isWrite) {
                   string jsonStr = JsonWriter.Serialize(DriverInfo.instance.localOriUrlList);
                   string filePath = string.Format("{0}/{1}", FileUtils.resRoot, Plugins.DriverCommPaths.UrlListFilePath);
                   FileUtils.CreateOrWriteTxtFile(filePath, jsonStr);
               }
               
            }
        }

        #endregion

        #region GM
        // 判断是否为GM测试包
        public bool IsGMSymbols() {
            return false;
        }
        #endregion


        #region 截图相关
        private int drawFlag = 0;  //绘制标识 0 无 1 截图并保存 2 截图
        private Texture2D draw_tex;
        /// <summary>
        /// Progress of a texture capture: 0 after CaptureScreenshot, 1 while drawStep waits for the
        /// frame end, and 2 once the pixels are in draw_tex. CaptureScreenshotSave requires 2.
        /// </summary>
        private int draw_step = 0;
        /// <summary>
        /// Capture area in screen pixels; for widget captures, CaptureScreenshotByWidget has
        /// already flipped its y.
        /// </summary>
        private Rect rect = new Rect();

        void Update()
        {
            // Requests are polled once per frame, so only the latest request set before this
            // Update runs is taken. The flag is reset as soon as the coroutine starts.
            if (drawFlag == 1)
            {
                StartCoroutine(drawPic(rect.x, rect.y, rect.width, rect.height, drawPath));
                drawFlag = 0;
            }
            else if (drawFlag == 2)
            {
                // With no target texture the flag stays 2, and the request is retried every frame.
                if (draw_tex == null)
                    return;
                draw_step = 1;
                StartCoroutine(drawStep(rect.x, rect.y, rect.width, rect.height));
                drawFlag = 0;
            }
        }

        IEnumerator drawPic(float destx, float desty, float width, float height, string path)
        {
            // Waiting for the end of the frame lets ReadPixels read the fully rendered frame.
            yield return new WaitForEndOfFrame();
            Vector2 startPos = new Vector2(destx, desty);
            Vector2 endPos = new Vector2(destx + width, desty + height);
            // Min and Abs let a negative width or height still give a positive texture size and
            // read area.
            Texture2D tex = new Texture2D((int)Mathf.Abs(endPos.x - startPos.x), (int)Mathf.Abs(endPos.y - startPos.y), TextureFormat.RGB24, false);

            // The y flips back from the stored rect. Example: with Screen.height 1080, a widget
            // spanning y 100 to 300 is stored as y 780, height 200. endPos.y is then 980, and
            // ReadPixels starts at 1080 - 980 = 100.
            tex.ReadPixels(new Rect((startPos.x < endPos.x) ? startPos.x : endPos.x,
                                     (startPos.y < endPos.y) ? Screen.height - endPos.y : Screen.height - startPos.y,
                               Mathf.Abs(endPos.x - startPos.x), Mathf.Abs(endPos.y - startPos.y)), 0, 0);
            tex.Apply();
            byte[] bytes = tex.EncodeToPNG();

            File.WriteAllBytes(path, bytes);
            // The temporary texture is destroyed after encoding, leaving only the PNG file.
            Destroy(tex);
            yield return null;
        }

        IEnumerator drawStep(float destx, float desty, float width, float height)
        {
            yield return new WaitForEndOfFrame();
            Vector2 startPos = new Vector2(destx, desty);
            Vector2 endPos = new Vector2(destx + width, desty + height);
            // Reads into the caller's texture at its origin (0, 0).
            draw_tex.ReadPixels(new Rect((startPos.x < endPos.x) ? startPos.x : endPos.x,
                                    (startPos.y < endPos.y) ? Screen.height - endPos.y : Screen.height - startPos.y,
                              Mathf.Abs(endPos.x - startPos.x), Mathf.Abs(endPos.y - startPos.y)), 0, 0);
            draw_tex.Apply();
            draw_step = 2;

            // Lua learns of completion through this event, after which CaptureScreenshotSave can
            // write the texture.
            EventDispatcher.TriggerLuaEvent("SCREENSHOT_FINISH");
            yield return null;
        }

        public void CaptureScreenshotByWidget(UIWidget gameObject, string path)
        {
            this.drawFlag = 1;
            this.drawPath = path;
            this.rect = GameObjectHelper.GetUIWidgetPixelPos(gameObject);
            // ty and by are saved first because setting yMin alters the height while keeping yMax.
            // With Screen.height 1080 and edges 100 and 300, the rect ends with yMin 780 and yMax
            // 980.
            float ty = rect.yMin;
            float by = rect.yMax;
            rect.yMin = Screen.height - by;
            rect.yMax = Screen.height - ty;
        }

        public void CaptureScreenshot(Texture2D io_tex, int destx, int desty, int width, int height)
        {
            this.draw_tex = io_tex;
            this.drawFlag = 2;
            // No y flip here, unlike the widget path; destx and desty go to drawStep as given.
            this.rect = new Rect(destx, desty, width, height);
            this.draw_step = 0;
        }

        public void CaptureScreenshotSave(string path)
        {
            // Refuses to save until drawStep has finished for the current texture, since
            // CaptureScreenshot resets draw_step to 0.
            if (this.draw_step != 2 || this.draw_tex == null)
            {
                Logger.Error("截图保存出错");
                return;
            }
            this.drawPath = path;
            byte[] bytes = draw_tex.EncodeToPNG();
            File.WriteAllBytes(drawPath, bytes);
        }
        #endregion
    }
}
