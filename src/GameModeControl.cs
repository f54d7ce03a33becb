/*
 * Singleton that stores the last game mode; the init panel resets it to NONE.
 */
using UnityEngine;

public class GameModeControl : Singleton<GameModeControl> {
    private GAME_MODE lastGameMode;
    private GameModeControl() {
        
    }

    public GAME_MODE LastGameMode {
        get { return lastGameMode; }
        set { lastGameMode = value; }
    }
}
