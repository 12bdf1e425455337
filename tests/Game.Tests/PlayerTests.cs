/*
 * Starts GameMain, runs five frames and quits the engine while a Logger callback gathers every
 * message, then checks that the start line names Application.dataPath and the quit line counts the
 * five frames.
 */
using System.Collections.Generic;
using GameEngine.Utils;
using UnityEngine;
using Xunit;
using Logger = GameEngine.Utils.Logger;

namespace Game.Tests
{
    public class PlayerTests : TestHost
    {
        [Fact]
        public void GameMain_StartsAndTicksAsThePlayerRunsIt()
        {
            var lines = new List<string>();
            Logger.LogMsgCallBack cb = (msg, level) => lines.Add(msg);
            Logger.RegisterLogMsgCallBack(cb);
            try
            {
                new GameObject("GameMain", typeof(GameMain));
                Frames(5);
                Engine.Quit();
            }
            finally
            {
                // Unregistering in finally takes the callback off Logger even when a frame throws.
                Logger.UnRegisterLogMsgCallBack(cb);
            }
            Assert.Contains(lines, l => l.Contains("GameMain start, data path " + Application.dataPath));
            Assert.Contains(lines, l => l.Contains("GameMain quit after 5 frames"));
        }
    }
}
