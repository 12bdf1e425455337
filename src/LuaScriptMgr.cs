/*
 * Owns one Lua virtual machine for the game through a lazily created singleton. Start or
 * StartServer calls Init, which creates the state, opens native libraries including cjson, clears
 * the stack and binds C# types. A start step then adds require search paths, starts the state and
 * tunes the collector. Once running, the manager runs chunks and files, calls global functions and
 * fetches tables, and LuaGC spaces out non-forced collections with a stored timestamp. Close
 * disposes the state and nulls it, which IsValue and Init both read as not initialised, so a later
 * Start builds a fresh state.
 */
using System;
using UnityEngine;

using LuaFramework;
using LuaInterface;

/// <summary>
/// Lua管理器
/// </summary>
public class LuaScriptMgr
{
    // LuaScriptMgr单件模式
    private static LuaScriptMgr instance = null;

    // LUA垃圾回收的时间间隔
    private const float gc_delta_time = 5f;

    private LuaState lua;               // Lua虚拟机
    private LuaLoader loader;           // lua文件加载的处理件

    private float last_gc_time;         // 上次Lua垃圾回收的时间

    public LuaScriptMgr() {
    }

    public static LuaScriptMgr Instance {
        get {
            // The constructor does nothing, so the Lua state stays null until Start or StartServer
            // runs.
            if (instance == null)
                instance = new LuaScriptMgr();

            return instance;
        }
    }

    /// <summary>
    /// 安全删除单件
    /// </summary>
    public static void SafeDestroy() {
        if (instance != null) {
            // Close runs before the reference is dropped so the state is disposed; the next
            // Instance access yields a new, uninitialised manager.
            instance.Close();
            instance = null;
        }
    }

    /// <summary>
    /// 安全判断C#与lua是否建立或初始化中
    /// </summary>
    public static bool IsValue() {
        // Both checks are needed because the singleton can exist before Start, with lua still
        // null.
        return (instance != null && instance.lua != null);
    }

    /// <summary>
    /// 获得lua中的lua state
    /// </summary>
    public LuaState GetLuaState() {
        return lua;
    }

    /// <summary>
    /// 初始化管理器
    /// 如果不做自定义的绑定, func传null。
    /// </summary>
    private void Init(Action func, bool simulation_server = false) {
        if (lua == null) { // 是否初始化完成，根据lua == null为据
            loader = new LuaLoader();           // 创建loader, 加载lua代码
            lua = new LuaState();               // lua虚拟机
            this.OpenLibs();                    // 开启基本库
            // Runs after OpenLibs, so values left on the stack while opening libraries, such as
            // the table pushed in OpenCJson, are dropped before binding.
            lua.LuaSetTop(0);                   // 清掉lua虚拟机里的堆栈，确保干净的无垃圾

            LuaBinder.Bind(lua, func);          // 执行C#到lua的绑定注册操作和自定义注册函数

            // With a callback, Init does not start the state itself; Start and StartServer wrap
            // the callback so the start step runs inside it.
            if (func == null) {
                StartAfterBind(simulation_server);
            }
        }
        else {  // 如果已经初始化了，直接执行func
            if (func != null) {
                func();
            }
        }
    }
    /// <summary>
    /// 就是init函数的快捷方式
    /// </summary>
    public void Start(Action func = null) {
        // A null callback goes straight to Init, which starts the state itself. If the state
        // already exists, nothing is started again, and a null callback then means no work at all.
        if (func == null || lua != null) {
            Init(func);
        }
        else {
            // The wrapper runs the start step and then the caller's callback. If the state already
            // exists, Init only calls the caller's callback (above).
            Init(
                () => {
                    StartAfterBind();
                    func();
                }
            );
        }
    }
    /// <summary>
    /// 就是init函数的快捷方式; 使用模拟服务器的搜索路径
    /// </summary>
    public void StartServer(Action func = null) {
        // Same branching as Start, but true selects the simulation server search paths in both the
        // direct and the wrapped start.
        if (func == null || lua != null) {
            Init(func, true);
        }
        else {
            Init(
                () => {
                    StartAfterBind(true);
                    func();
                }
            );
        }
    }

    private void StartAfterBind(bool simulation_server = false) {

        if (simulation_server) {
            InitServerLuaPath();    // 服务器虚拟机的搜索路径
        }
        else {
            InitLuaPath();          // 初始化lua文件的搜索路径
        }
        InitLuaBundle();            // 得到lua文件ab包资源

        // Search paths are added first so that scripts loaded at start can be resolved by require.
        lua.Start();                // 启动虚拟机，加载lua脚本到虚拟机
        lua.LuaGC(LuaGCOptions.LUA_GCSETPAUSE, 100);    // 设置Pause 使用新参数后，没有新分配内存时，下一次垃圾回收会在100这个百分比时进行，即达到此比例，立刻开启下一轮垃圾回收
        lua.LuaGC(LuaGCOptions.LUA_GCSETSTEPMUL, 500);  // 设置单步运行速度            进来新分配内存时，系统根据这个比例要多执行几次垃圾回收
        lua.LuaGC(LuaGCOptions.LUA_GCRESTART, 0);       // 开启垃圾回收，上面的GC参数会影响垃圾回收
    }

    protected void OpenCJson() {
        lua.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        lua.OpenLibs(LuaDLL.luaopen_cjson);
        // The -2 index relies on the _LOADED table sitting just below the value on top. Storing
        // the module there lets require('cjson') return it without searching files.
        lua.LuaSetField(-2, "cjson");

        lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
        lua.LuaSetField(-2, "cjson.safe");
    }

    /// <summary>
    /// 开启Lua基本库
    /// </summary>
    private void OpenLibs() {
        lua.OpenLibs(LuaDLL.luaopen_pb);
        lua.OpenLibs(LuaDLL.luaopen_sproto_core);
        lua.OpenLibs(LuaDLL.luaopen_protobuf_c);
        lua.OpenLibs(LuaDLL.luaopen_lpeg);
        lua.OpenLibs(LuaDLL.luaopen_bit);
        lua.OpenLibs(LuaDLL.luaopen_socket_core);
        //加载cjson.safe
        OpenCJson();
    }
    /// <summary>
    /// 初始化Lua文件搜索路径
    /// 让require加载lua文件时，能去搜索到需要的文件
    /// </summary>
    private void InitLuaPath() {
        string search_path = LuaConst.SearchLuaPath;
        lua.AddSearchPath(search_path);
        // Non-Chinese languages add a language-specific config folder before the Chinese config
        // folder, which is still added.
        if (LanguageDefine.instance.language != LanguageDefine.LanguageType.CHN) {
            lua.AddSearchPath(search_path + "Config/" + LanguageDefine.GetLanguageStr(LanguageDefine.instance.language) + "Config/");
        }
        lua.AddSearchPath(search_path + "/Config/ChnConfig");
        lua.AddSearchPath(search_path + "/Config");
        lua.AddSearchPath(search_path + "/GameScript");
        lua.AddSearchPath(search_path + "/GameScript/TBBattle");
        lua.AddSearchPath(search_path + "/GameScript/DataHelper");
    }
    /// <summary>
    /// 初始化模拟服务器的lua文件搜索路径
    /// </summary>
    private void InitServerLuaPath() {
        string search_path = LuaConst.SearchLuaPath;
        lua.AddSearchPath(search_path);
        // The server variant uses the server config folder in place of the language config
        // folders.
        lua.AddSearchPath(search_path + "/Config/SvrConfig");
        lua.AddSearchPath(search_path + "/GameScript");
        lua.AddSearchPath(search_path + "/GameScript/TBBattle");
        lua.AddSearchPath(search_path + "/GameScript/DataHelper");
    }
    /// <summary>
    /// 初始化ab包中的lua文件
    /// </summary>
    private void InitLuaBundle() {
    }
    /// <summary>
    /// 执行lua字符串chunk —— 可以写一段短脚本
    /// </summary>
    public object[] DoString(string chunk) {
        return lua.DoString(chunk, "LuaState.cs");
    }
    /// <summary>
    /// 执行filename路径下的lua文件
    /// </summary>
    public object[] DoFile(string filename) {
        return lua.DoFile(filename);
    }

    /// <summary>
    /// 调用lua中的函数的统一接口
    /// 找不到函数时返回null
    /// </summary>
    public object[] CallFunction(string funcName, params object[] args) {
        // A missing function yields null rather than an exception, so callers must check the
        // result.
        LuaFunction func = lua.GetFunction(funcName, true);
        if (func != null) {
            return func.Call(args);
        }
        return null;
    }

    /// <summary>
    /// 表面上是调用lua函数的统一接口，实际上是兼容写法，就是调用CallFucntion
    /// </summary>
    public object[] CallLuaFunction(string funcName, params object[] args) {
        return CallFunction(funcName, args);
    }

    /// <summary>
    /// 获得table
    /// </summary>
    public LuaTable GetLuaTable(string table_name) {
        return this.lua.GetTable(table_name, true);
    }
    /// <summary>
    /// 获取function
    /// </summary>
    public LuaFunction GetFunction(string name) {
        return this.lua.GetFunction(name, true);
    }

    public int LuaGCCount() {
        return lua.LuaGC(LuaGCOptions.LUA_GCCOUNT, 0);    // （已申请内存 - 已释放内存）的K数 + 余数为byte
    }

    /// <summary>
    /// force是强制垃圾回收；否则是"time.unscaledTime - last_gc_time > 5f"5f五秒时间间隔进行垃圾回收
    /// </summary>
    public void LuaGC(bool force) {
        // Returns quietly before Start or after Close.
        if (lua == null) return;
        if (force) {
            lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT, 0);
        }
        else {
            // 非强制垃圾回收每5秒一次
            float now_time = Time.unscaledTime;
            // last_gc_time starts at 0, so the first timed collection waits until more than 5
            // seconds of unscaled time have passed. Example: with last 10, now 14.9 skips, and now
            // 15.1 collects and stores 15.1. Forced collections leave the timestamp unchanged.
            if (now_time - last_gc_time > gc_delta_time) {
                lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT, 0);
                last_gc_time = now_time;
            }
        }
    }

    /// <summary>
    /// 清除管理器资源
    /// </summary>
    public void Close() {
        if (lua != null) {
            lua.Dispose();
        }
        // Nulling lua makes IsValue false and lets a later Init rebuild the state; a second Close
        // does nothing further.
        lua = null;
        loader = null;
    }
}
