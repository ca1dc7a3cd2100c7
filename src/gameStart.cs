/*
 * Boots the game once and then steers the scene flow. Awake keeps this object across loads, adds
 * the table components, makes the ad, save and GameManager singletons, subscribes to sceneLoaded
 * and loads "loading". Each later load is handled by scene name. "loading" goes on to home or game
 * depending on cur_level, and home and game get fresh canvases with their panels. "Passloading"
 * sets showSeleLevel, so the next home scene also opens the level-select panel and then clears the
 * flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// What the first scene held: creates the tables, save store, ads and GameManager, then builds each
/// scene as it loads.
/// </summary>
public class gameStart : MonoBehaviour
{
    //过关后回到首页时打开选关界面
    private bool showSeleLevel;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        gameObject.AddComponent<otherInfo>();
        gameObject.AddComponent<talkInfos>();
        gameObject.AddComponent<seleInfos>();
        gameObject.AddComponent<GameTIshi>();
        gameObject.AddComponent<readTipData>();
        ad_SQL.GetInstance();
        ad_script.GetInstance();
        GameManager.GetInstance();
        // Subscribing before the first load lets the handler also see "loading" itself.
        SceneManager.sceneLoaded += sceneLoaded;
        // 122 makes sceneLoaded send "loading" on to "home"; any other value sends it to "game".
        GameManager.cur_level = 122;
        Application.LoadLevelAsync("loading");
    }

    void sceneLoaded(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "loading":
                Application.LoadLevelAsync(GameManager.cur_level == 122 ? "home" : "game");
                break;
            case "Passloading":
                showSeleLevel = true;
                Application.LoadLevelAsync("home");
                break;
            case "home":
                buildCanvas();
                PanelManager.GetInstance().LoadOther("Prefabs/public/homePanel", GameObject.Find("Canvas_scene").transform);
                if (showSeleLevel)
                {
                    showSeleLevel = false;
                    PanelManager.GetInstance().LoadOther("Prefabs/public/seleLevelPanel", GameObject.Find("Canvas_ui/Root").transform);
                }
                break;
            case "game":
                buildCanvas();
                GameObject ui = PanelManager.GetInstance().LoadOther("Prefabs/public/uiPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
                ui.name = "uiPanel";
                new GameObject("gameSceneManager").AddComponent<gameSceneManager>();
                break;
        }
    }

    /// <summary>
    /// Builds bare Canvas_scene/PanelRoot and Canvas_ui/Root objects each time, since the scene
    /// load removed the last ones; the panel loads find them by exactly these names.
    /// </summary>
    void buildCanvas()
    {
        Transform canvas = new GameObject("Canvas_scene").transform;
        new GameObject("PanelRoot").transform.SetParent(canvas, false);
        canvas = new GameObject("Canvas_ui").transform;
        new GameObject("Root").transform.SetParent(canvas, false);
    }
}
