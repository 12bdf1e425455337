/*
 * Bridges the game to native iOS code: each private static extern bound to __Internal is paired
 * with a public static wrapper. Instance methods take strings delivered back from the native side
 * and pass them to delegates held on the single instance. getInstance lazily creates that instance
 * by adding the component to the object named MonoObject, which also runs the amr cache cleanup
 * and InitTalk. Recorded speech text and a temporary path live on the instance. A screen-region
 * capture runs as a coroutine started from Update, reading pixels at end of frame and saving a
 * PNG.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;

namespace GameEngine.Utils
{
	public class IOSMrg : MonoBehaviour
	{
		

		/// <summary>
		/// Callback shapes: endTalk's callback takes no argument, while the playback, replay and
		/// SDK callbacks take the string the native side sends.
		/// </summary>
		public delegate void EndTalkCallFunc ();

		EndTalkCallFunc endTalkCallFunc;
		public delegate void EndPlayMusicCallFunc (string msg);
		public delegate void ReplayCallBack (string msg);
		public delegate void SDKCallback (string ret);
		/// <summary>
		/// Assigned only by Init; getInstance returns it after the first call.
		/// </summary>
		static IOSMrg instance = null;
        string contentMsg;
        string tempPath;

        EndPlayMusicCallFunc endPlayMusicCallFunc;
		SDKCallback sdkLuaListener;
		ReplayCallBack replayCallBack;

		void Start ()
		{
		}

		/// <summary>
		/// Lazy accessor; the first call performs Init, so the MonoObject object must exist by
		/// then.
		/// </summary>
		public static IOSMrg getInstance ()
		{
			if (instance == null) {
				Init ();
			}
			return instance;
		}
        public static void Init()
        {
            // GameObject.Find returns null when no active object is named MonoObject, and
            // AddComponent then throws. Calling Init directly while an instance exists adds a
            // second component and replaces instance.
            instance = GameObject.Find("MonoObject").AddComponent<IOSMrg>();
            clearAMRDir();
            InitTalk();
        }


		private static void clearAMRDir()
		{
			// The amr folder under Unity's temporary cache path is handed to FileUtils.DeleteDir
			// on every Init.
			string path = Application.temporaryCachePath + "/amr/";
			FileUtils.DeleteDir(path,false);

		}
		#region 微信sdk封装
		/// <summary>
		/// __Internal binds to symbols linked statically into the player binary rather than to a
		/// separate library file.
		/// </summary>
		[DllImport ("__Internal")]
		 static extern void _InitWXAPI (string appID);
		public static void InitWXAPI (string appID)
		{
		}


		[DllImport ("__Internal")]
		 static extern void _ShareByWechatTxt (string text, int type);
		public static void ShareByWechatTxt (string text, int type)
		{

		}


		[DllImport ("__Internal")]
		 static extern void _ShareByWechat (string path);
		public static void ShareByWechat (string path)
		{
		}

		[DllImport ("__Internal")]
		 static extern void _ShareWebpageByWechat (string url, string title, string desc, string path, int type);

		public static void ShareWebpageByWechat (string url, string title, string desc, string path, int type)
		{
		}

        [DllImport("__Internal")]
        static extern bool _getAppInstall(int type);
        public static bool getAppInstall(int type)
        {
            return false;
        }
		#endregion

		#region 语音封装
		[DllImport ("__Internal")]
		 static extern bool _InitTalk ();
		public static  void InitTalk ()
		{
		}
		[DllImport ("__Internal")]
		 static extern bool _StartTalk (string path);
		public static void StartTalk (string path)
		{
		}
		[DllImport ("__Internal")]
		 static extern bool _StopTalk ();
		public static void StopTalk ()
		{
		}

		[DllImport ("__Internal")]
		 static extern bool _Play (string path);
		public static void Play (string path)
		{
		}

		[DllImport ("__Internal")]
		 static extern bool _wavToAmr (string path);
		public static void wavToAmr (string path)
		{
		}
		[DllImport ("__Internal")]
		 static extern bool _amrToWav (string path);
		public static void amrToWav (string path)
		{
		}

		/// <summary>
		/// Runs the end-of-recording callback and then empties the accumulated text; with no
		/// callback set, the text is kept.
		/// </summary>
		public void endTalk ()
		{
			if (endTalkCallFunc != null) {
				endTalkCallFunc ();
                contentMsg = string.Empty;
            }
		}


		public void setEndTalkFun (EndTalkCallFunc val) //录音结束的回调接口（ios录音结束的回调在C#里，安卓录音结束的回调在java里）
		{
		}

        /// <summary>
        /// May be null before any message has arrived.
        /// </summary>
        public string getCurRecordMsg()
        {
            return contentMsg;
        }

        public void ShowMessage(string msg) //相对于录音时候的，自己已经说的话
        {
            // Appends, so text builds up across calls until endTalk clears it; a null contentMsg
            // concatenates as empty.
            contentMsg += msg;
        }

        public void setTempPath(string msg) //SDk中在录音auth申请完回调给C#的临时路径
        {
            tempPath = msg;
        }

        public string getTempPath()
        {
            return tempPath;
        }

        public void endPlayMusic (string msg) //播放语音结束的回调（ios录音结束的回调在C#里，安卓录音结束的回调在java里）
		{
            // Forwards the native playback-end string to the registered delegate, if any.
            if (endPlayMusicCallFunc != null) {
				endPlayMusicCallFunc (msg);
			}
		}

		public void setEndPlayMusicCallFunc (EndPlayMusicCallFunc val) //播放语音结束的回调接口（ios录音结束的回调在C#里，安卓录音结束的回调在java里）
		{
		}

		#endregion

		#region  SDK封装
		[DllImport ("__Internal")]
		private static extern void _initSDK(bool flag, string appID, string appKey, string channelID);	
		public static void initSDK(bool flag, string appID, string appKey, string channelID)
		{
		}
			
		[DllImport ("__Internal")]
		private static extern void	_login();
		public static void login()
		{

		}
		[DllImport ("__Internal")]
		private static extern void	_logout();
		public  static void logout()
		{

		}
		[DllImport ("__Internal")]
		private static extern void	_pay(string roldId, string roleName,int roleLev,int serId,string serName,string orderId,int proId,string proName,string proDesc,int price,string proExt,int amount);
		public static void pay(string roldId, string roleName,int roleLev,int serId,string serName,string orderId,int proId,string proName,string proDesc,int price,string proExt,int amount)
		{		
		}

        [DllImport ("__Internal")]
		private static extern void _roleLog(string server_id, string server_name, string role_id, string role_name,
			string role_level, string balance, string vip_level, string guild_name,
			 string guild_id,
			 string fighting,
			 int dataType);
		public static void roleLog(string server_id, string server_name, string role_id, string role_name,
		                           string role_level, string balance, string vip_level, string guild_name,
		                           string guild_id,
		                           string fighting,
		                           int dataType)
		{
		}

		[DllImport ("__Internal")]
		 static extern bool _canUseMicrophone ();
		public static bool canUseMicrophone ()
		{
            return true;
		}



		[DllImport ("__Internal")]
		private static extern void _registerPush (string accout, string tag);
		public static void registerPush (string accout, string tag)
		{
		}

		[DllImport ("__Internal")]
		private static extern void _setPushTag (string tag);
		public static void setPushTag (string tag)
		{
		}

		[DllImport ("__Internal")]
		private static extern void _deletePushTag (string tag);
		public static void deletePushTag (string tag)
		{
		}

		[DllImport ("__Internal")]
		private static extern void _unregisterPush ();
		public static void unregisterPush ()
		{
		}

		#endregion
		#region  WeiBo Interface
		[DllImport ("__Internal")]
		private static extern  void _InitWBAPI (string appID);
		public static void InitWBAPI (string appID)
		{
		}

		[DllImport ("__Internal")]
		private static extern void _ShareByWeiBo(string path,string txt);
		public static void ShareByWeiBo (string path,string txt)
		{
		}
		#endregion


		#region 微信方面
		[DllImport ("__Internal")]
		 static extern void _SavePhoto (string path);
		public static void SavePhoto (string path)
		{
		}
		#endregion
		#region 文本复制相关
		[DllImport ("__Internal")]
		private static extern void _copyTextToClipboard (string txt);
		public static void copyTextToClipboard (string txt)
		{
		}
		#endregion


		#region 应用内播放广告
		[DllImport ("__Internal")]
		 static extern void _playAdsInVc ();
		public static void playAdsInVc ()
		{
		}
		#endregion
		#region 播放no2广告
		[DllImport ("__Internal")]
		 static extern void _adPlayInitWithId (string txt);

		
		public static void adPlayInitWithId (string txt)
		{
		}
		#endregion
		#region 推送
		[DllImport ("__Internal")]
		 static extern void _registerLocalNotification (int alertTime, string  notify_id, string title, string content);
		public static void registerLocalNotification (int alertTime, string  notify_id, string title, string content)
		{
		}
		[DllImport ("__Internal")]
		 static extern void _cancelLocalNotificationWithKey (string notify_id);
		public static void cancelLocalNotificationWithKey (string notify_id)
		{
		}
		#endregion

		#region 	TS

		[DllImport ("__Internal")]
		 static extern bool _isSupportReplay ();
		public static  bool isSupportReplay ()
		{
            return false;
		}

		[DllImport ("__Internal")]
		 static extern void _startRecordingReplay ();
		public static  void startRecordingReplay ()
		{
		}

		[DllImport ("__Internal")]
		 static extern void _stopRecordingReplay ();
		public static  void stopRecordingReplay ()
		{
		}

		[DllImport ("__Internal")]
		 static extern void _discardRecording ();
		public static  void discardRecording ()
		{
		}

		[DllImport ("__Internal")]
		 static extern void _displayRecordingContent ();
		public static  void displayRecordingContent ()
		{
		}
		public void setReplayCallBack (string msg)
		{
			// Forwards the native replay message to replayCallBack when one is set.
			if (replayCallBack != null) {
				replayCallBack (msg);
			}
		}

		public void setReplayCallBackFun (ReplayCallBack val)
		{
		}
		#endregion


        #region Channel ID
        [DllImport("__Internal")]
        private static extern int _channelId();
        public static int channelId()
        {
            return 1;
        }

        [DllImport("__Internal")]
        private static extern int _subChannelId();
        public static int subChannelId()
        {
            return 1;
        }
        #endregion

        #region version && extension
        [DllImport("__Internal")]
        private static extern int _isJoy();
        public static int isJoy()
        {
            return 0;
        }

        /// <summary>
        /// Returns a native pointer rather than a string; Cdecl and Ansi describe the C calling
        /// convention and narrow-character strings of the native side.
        /// </summary>
        [DllImport("__Internal", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern System.IntPtr _sdkVersion();
        public static string sdkVersion()
        {
            return string.Empty;

        }

        [DllImport("__Internal", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern System.IntPtr _packageVersion();
        public static string packageVersion()
        {
            return string.Empty;
        }

        [DllImport("__Internal", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern System.IntPtr _sdkExtension();
        public static string sdkExtension()
        {
            return string.Empty;
        }

        #endregion

        #region iPad Pro iOS9.0以上提供的3DTouch按压程度
        public static float pressureCount()
        {
            return 0.0f;
        }
        #endregion

        //屏幕截图方式
        bool drawFlag = false;
        /// <summary>
        /// Capture request read by Update: rect is in screen pixels with y measured from the top,
        /// and drawPath is the PNG destination.
        /// </summary>
        Rect rect = new Rect();
        string drawPath = string.Empty;
        private void Update()
        {

            if (drawFlag)
            {
                // Starts one capture per request and clears the flag in the same frame, so the
                // next frame does not start another.
                StartCoroutine(drawPic(rect.x, rect.y, rect.width, rect.height, drawPath));
                drawFlag = false; //只抓图一次
            }
        }

        public IEnumerator drawPic(float destx, float desty, float width, float height, string path)
        {
            // ReadPixels reads the current render target, which holds the finished frame only
            // after rendering ends.
            yield return new WaitForEndOfFrame();
            Vector2 startPos = new Vector2(destx, desty);
            Vector2 endPos = new Vector2(destx + width, desty + height);
            // Abs keeps the texture size positive even when width or height is negative.
            Texture2D tex = new Texture2D(((int)Mathf.Abs(endPos.x - startPos.x)),
                (int)Mathf.Abs(endPos.y - startPos.y), TextureFormat.RGB24, false);
            // ReadPixels counts y from the bottom, so the top-based rectangle is flipped. Example:
            // desty 50 and height 100 on a 1080-pixel screen read from y = 1080 - 150 = 930; with
            // width 200 that is a 200 by 100 region.
            tex.ReadPixels(new Rect(startPos.x < endPos.x ? startPos.x : endPos.x,
                startPos.y < endPos.y ? Screen.height - endPos.y : Screen.height - startPos.y,
                Math.Abs(endPos.x - startPos.x), Math.Abs(endPos.y - startPos.y)), 0, 0);
            tex.Apply();


            // The PNG bytes overwrite any existing file at path, then the texture is destroyed to
            // free its memory.
            byte[] bytes = tex.EncodeToPNG();
            File.WriteAllBytes(path, bytes);
            Destroy(tex);
            yield return null;
        }

        public void CaptureScreenshotByWidget (UIWidget gameObject, string path) {

        }



        public void CaptureScreenshot(int destx, int desty, int width, int height, string path)
        {
        }


        #region setMSG
        public void SetSDKCallback (string msg)
		{
			// Passes the native SDK message to the listener set by setSdkLuaListener; nothing
			// happens before one is set.
			if (sdkLuaListener != null) {
				sdkLuaListener (msg);
			}
		}

		public void setSdkLuaListener (SDKCallback callbackFunc)
		{
			// Replaces any earlier listener; passing null clears it.
			sdkLuaListener = callbackFunc;
		}
        #endregion

        #region buglyAnalysis
        public void SetBuglyUserInfo(string info)
        {
        }
        #endregion
    }
}
