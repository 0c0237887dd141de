using Common.Lobby;
using ELNOVO.Global;
using Xunit;

namespace Tests
{
    public class SmokeTests : GameTest
    {
        [Fact]
        public void StartReachesLobby()
        {
            Start();
            Assert.Equal("LobbyScene", UnityEngine.Engine.SceneName);
            Assert.Equal("0", Find<LobbyMgr>().tCoin.text);
            Run("tap LobbyMgr TouchConfig");
            Assert.True(GLOBAL.bPopupShow);
        }
    }
}
