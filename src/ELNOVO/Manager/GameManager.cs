/*
 * Keeps the chosen game, difficulty and run state across scene loads. Switching the state to Start
 * begins the timing of a live GamePlay.
 */
using ELNOVO.Global;

namespace ELNOVO.Manager
{
    public class GameManager : Singleton<GameManager>
    {
        public Enums.GameScenes GameType { get; set; }

        private Enums.ModeGame modeGame = Enums.ModeGame.Easy;
        private Enums.StateGame stateGame = Enums.StateGame.None;

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public Enums.ModeGame GetModeGame()
        {
            return modeGame;
        }

        public void UpdateModeGame(Enums.ModeGame mode)
        {
            modeGame = mode;
        }

        public void UpdateState(Enums.StateGame state)
        {
            stateGame = state;
            // ReferenceEquals tests the static field itself, which Singleton clears in OnDestroy.
            // So with no GamePlay in the scene, no call is made.
            if (stateGame == Enums.StateGame.Start && !ReferenceEquals(GamePlay.Instance, null))
            {
                GamePlay.Instance.StartTiming();
            }
        }
    }
}
